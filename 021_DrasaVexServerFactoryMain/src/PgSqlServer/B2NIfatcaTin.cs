/*
 * Holds one TIN entry with a code and a country, tied to a subject through the nullable SubjectId
 * and the B2NIfatcaSubject reference.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NIfatcaTin
    {
        public int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable&lt;int&gt; matches the int B2NIfatcaSubject.Id; the number and the reference
        /// below are not kept in step by this class.
        /// </summary>
        public Nullable<int> SubjectId
        {
            get;
            set;
        }

        public string TinCode
        {
            get;
            set;
        }

        public string TinCountry
        {
            get;
            set;
        }

        public virtual B2NIfatcaSubject B2NIfatcaSubject
        {
            get;
            set;
        }
    }
}
