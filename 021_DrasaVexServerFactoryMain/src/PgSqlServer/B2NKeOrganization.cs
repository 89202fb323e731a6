/*
 * Holds an organization entry keyed by a Guid Id, with OrgName, OrgInn, OrgKpp and CertificateSn,
 * plus KeOrgId and AccountId as text.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NKeOrganization
    {
        public Guid Id
        {
            get;
            set;
        }

        public string OrgName
        {
            get;
            set;
        }

        public string OrgInn
        {
            get;
            set;
        }

        public string OrgKpp
        {
            get;
            set;
        }

        /// <summary>
        /// A string rather than a Guid, so it is not typed to hold a B2NKeAccount.Id directly.
        /// </summary>
        public string AccountId
        {
            get;
            set;
        }

        public string CertificateSn
        {
            get;
            set;
        }

        public string KeOrgId
        {
            get;
            set;
        }
    }
}
