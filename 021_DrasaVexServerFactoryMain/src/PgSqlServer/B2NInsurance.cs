/*
 * Holds a Guid-keyed record with a RegNumber, optionally tied to a B2NLegalPerson through the
 * nullable LegalPersonId and the matching reference, which this class does not keep in step.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NInsurance
    {
        public Guid Id
        {
            get;
            set;
        }

        public Nullable<Guid> LegalPersonId
        {
            get;
            set;
        }

        public string RegNumber
        {
            get;
            set;
        }

        public virtual B2NLegalPerson B2NLegalPerson
        {
            get;
            set;
        }
    }
}
