/*
 * Holds one certificate entry keyed by a Guid Id, with Owner, Fio, Sn, UlInn and Issuer as text, a
 * nullable date range and a nullable short ServerType.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NKeCertificates
    {
        public Guid Id
        {
            get;
            set;
        }

        public string Owner
        {
            get;
            set;
        }

        /// <summary>
        /// DateFrom and DateTo are both nullable and unchecked, so either may be missing, and
        /// nothing here keeps DateFrom at or before DateTo.
        /// </summary>
        public Nullable<DateTime> DateFrom
        {
            get;
            set;
        }

        public Nullable<DateTime> DateTo
        {
            get;
            set;
        }

        public string Fio
        {
            get;
            set;
        }

        public string Sn
        {
            get;
            set;
        }

        public string UlInn
        {
            get;
            set;
        }

        public string Issuer
        {
            get;
            set;
        }

        public Nullable<short> ServerType
        {
            get;
            set;
        }
    }
}
