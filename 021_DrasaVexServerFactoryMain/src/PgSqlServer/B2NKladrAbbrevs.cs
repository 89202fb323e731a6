/*
 * Holds one abbreviation with a short Id, a ShortName and a FullName, and the B2NKladrObjects that
 * refer to it; B2NKladrObjects.AbbrevId is a Nullable<short> to match this Id.
 */
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NKladrAbbrevs
    {
        public short Id
        {
            get;
            set;
        }

        public string ShortName
        {
            get;
            set;
        }

        public string FullName
        {
            get;
            set;
        }

        public virtual ICollection<B2NKladrObjects> B2NKladrObjects
        {
            get;
            set;
        }
        /// <summary>
        /// Starts the collection as an empty List so items can be added without a null check.
        /// </summary>
        public B2NKladrAbbrevs()
        {
            this.B2NKladrObjects = new List<B2NKladrObjects>();
        }
    }
}
