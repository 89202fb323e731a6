/*
 * Holds one subject record as plain auto-properties: an int Id, text fields for receiver, name,
 * address and client details, nullable amounts and dates, and four collections of related records.
 * Related B2NIfatcaCitizenship, B2NIfatcaCountry, B2NIfatcaOwner and B2NIfatcaTin items hang off
 * the subject through those collections, and B2NIfatcaTin points back with SubjectId and a
 * B2NIfatcaSubject reference. No property validates or converts its value, so any rule about
 * allowed text, amounts or dates lies with whoever fills the object.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NIfatcaSubject
    {
        public int Id
        {
            get;
            set;
        }

        public string ReceiverType
        {
            get;
            set;
        }

        public string OrganizationType
        {
            get;
            set;
        }

        public string NameType
        {
            get;
            set;
        }

        public string ReceiverName
        {
            get;
            set;
        }

        public string BirtDatePlace
        {
            get;
            set;
        }

        public string AddressType
        {
            get;
            set;
        }

        public string AddressCountry
        {
            get;
            set;
        }

        public string AddressFix
        {
            get;
            set;
        }

        public string AddressFixFree
        {
            get;
            set;
        }

        public string AddressFree
        {
            get;
            set;
        }

        /// <summary>
        /// ClosedSign is a nullable short, so null rather than 0 means no value was set.
        /// </summary>
        public Nullable<short> ClosedSign
        {
            get;
            set;
        }

        public string AccountNo
        {
            get;
            set;
        }

        /// <summary>
        /// Each amount is a separate nullable decimal, and nothing ties AmountTotal to the others:
        /// setting AmountRest, AmountDiv, AmountInt or AmountOthers leaves AmountTotal as it was.
        /// </summary>
        public Nullable<decimal> AmountRest
        {
            get;
            set;
        }

        public Nullable<decimal> AmountDiv
        {
            get;
            set;
        }

        public Nullable<decimal> AmountInt
        {
            get;
            set;
        }

        public Nullable<decimal> AmountTotal
        {
            get;
            set;
        }

        public Nullable<decimal> AmountOthers
        {
            get;
            set;
        }

        public string CurrencyCode
        {
            get;
            set;
        }

        public Nullable<DateTime> OpenDate
        {
            get;
            set;
        }

        public Nullable<DateTime> CloseDate
        {
            get;
            set;
        }

        public string IdentificationReason
        {
            get;
            set;
        }

        public Nullable<DateTime> DateConsent
        {
            get;
            set;
        }

        public string ContractDetails
        {
            get;
            set;
        }

        public string ClientNo
        {
            get;
            set;
        }

        public string ClientCurator
        {
            get;
            set;
        }

        public string ClientCategory
        {
            get;
            set;
        }

        /// <summary>
        /// Adding an item to any of these collections does not set that item's own back-reference;
        /// for example, a B2NIfatcaTin added here keeps whatever SubjectId it already had.
        /// </summary>
        public virtual ICollection<B2NIfatcaCitizenship> B2NIfatcaCitizenship
        {
            get;
            set;
        }

        public virtual ICollection<B2NIfatcaCountry> B2NIfatcaCountry
        {
            get;
            set;
        }

        public virtual ICollection<B2NIfatcaOwner> B2NIfatcaOwner
        {
            get;
            set;
        }

        public virtual ICollection<B2NIfatcaTin> B2NIfatcaTin
        {
            get;
            set;
        }

        /// <summary>
        /// Starts every collection as an empty List so callers can add items at once without a null
        /// check; a setter can still replace one with null later.
        /// </summary>
        public B2NIfatcaSubject()
        {
            this.B2NIfatcaCitizenship = new List<B2NIfatcaCitizenship>();
            this.B2NIfatcaCountry = new List<B2NIfatcaCountry>();
            this.B2NIfatcaOwner = new List<B2NIfatcaOwner>();
            this.B2NIfatcaTin = new List<B2NIfatcaTin>();
        }
    }
}
