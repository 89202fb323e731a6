/*
 * Holds an account entry keyed by a Guid Id, with a name, AccInn, AccKpp, CertificateSn and a
 * second, text identifier KeAccId.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NKeAccount
    {
        public Guid Id
        {
            get;
            set;
        }

        public string AccName
        {
            get;
            set;
        }

        public string AccInn
        {
            get;
            set;
        }

        public string AccKpp
        {
            get;
            set;
        }

        /// <summary>
        /// Plain text with no reference to B2NKeCertificates, so any match against its Sn is made
        /// by value.
        /// </summary>
        public string CertificateSn
        {
            get;
            set;
        }

        public string KeAccId
        {
            get;
            set;
        }
    }
}
