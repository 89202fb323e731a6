/*
 * Holds one legal-person account record as settable properties, using nullable dates, amounts and
 * short flags for values that may be absent, plus four child collections that the constructor
 * starts out empty.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer // notice: namespace should be differens from file (Table) name
{
    /// <summary>
    /// Has no behavior beyond storing values; every scalar property starts as null, except Id,
    /// which starts at 0, until a caller sets it.
    /// </summary>
    public class B2NIcrsLegalPerson
    {
        public int Id { get; set; }
        public string AccountType { get; set; }
        public string AccountNoType { get; set; }
        public string AccountNo { get; set; }
        public string AcctcontractType { get; set; }
        /// <summary>
        /// Nullable dates let a missing date stay null instead of falling back to
        /// DateTime.MinValue.
        /// </summary>
        public Nullable<System.DateTime> OpenDate { get; set; }
        public string Category { get; set; }
        public string AccountState { get; set; }
        /// <summary>
        /// Flags are nullable short, so null stays distinct from 0; the class puts no range on the
        /// values.
        /// </summary>
        public Nullable<short> EnforceAccountClosed { get; set; }
        public Nullable<short> AccountJoint { get; set; }
        /// <summary>
        /// Each amount has its own currency string, and some also have a payment date; nothing here
        /// ties them together, so setting an amount neither sets nor checks its currency.
        /// </summary>
        public Nullable<decimal> AmountRest { get; set; }
        public string AmountRestCurr { get; set; }
        public Nullable<decimal> AmountDiv { get; set; }
        public string AmountDivCurr { get; set; }
        public Nullable<System.DateTime> PayDateDiv { get; set; }
        public Nullable<decimal> AmountInt { get; set; }
        public string AmountIntCurr { get; set; }
        public Nullable<System.DateTime> PayDateInt { get; set; }
        public Nullable<decimal> AmountTotal { get; set; }
        public string AmountTotalCurr { get; set; }
        public Nullable<System.DateTime> PayDateTotal { get; set; }
        public Nullable<decimal> AmountOthers { get; set; }
        public string AmountOthersCurr { get; set; }
        public Nullable<System.DateTime> PayDateOthers { get; set; }
        public Nullable<short> ThirdParty { get; set; }
        public Nullable<short> ClientType { get; set; }
        public Nullable<short> Pbojul { get; set; }
        public string Inn { get; set; }
        public string ReasonNoInn { get; set; }
        public string Kpp { get; set; }
        public string OrganizationType { get; set; }
        public string NameOrgType { get; set; }
        public Nullable<short> TranslitType { get; set; }
        public string NameOrgLat { get; set; }
        public string TranslitNameOrgLat { get; set; }
        public string NameOrgCyr { get; set; }
        public Nullable<short> ConfirmDiffCountryCode { get; set; }
        public string AccountAbsId { get; set; }
        public string LegalPersonAbsId { get; set; }
        public string DocRefId { get; set; }
        public string CorrDocRefId { get; set; }
        public Nullable<short> ChangeSign { get; set; }
        public string QueryResult { get; set; }
        public string PlaceIncorporation { get; set; }
        public string MainOfficeAddress { get; set; }
        public string BossAddress { get; set; }
        public string JustForExclusion { get; set; }
        public Nullable<short> InclusionSign { get; set; }
        public string ClientNo { get; set; }
        public string ClientCurator { get; set; }
        public string ClientCategory { get; set; }
        public Nullable<System.DateTime> CloseDate { get; set; }
        /// <summary>
        /// The Old fields and MigrationDate are independent of AccountAbsId and AccountNo; nothing
        /// here copies values between them.
        /// </summary>
        public string AccountAbsIdOld { get; set; }
        public string AccountNoOld { get; set; }
        public Nullable<System.DateTime> MigrationDate { get; set; }
        /// <summary>
        /// These collections are virtual and typed as ICollection, so after construction a caller
        /// may replace any of them with another implementation or with null.
        /// </summary>
        public virtual ICollection<B2NIcrsAddress> B2NIcrsAddress { get; set; }
        public virtual ICollection<B2NIcrsCitizenship> B2NIcrsCitizenship { get; set; }
        public virtual ICollection<B2NIcrsControlPerson> B2NIcrsControlPerson { get; set; }
        public virtual ICollection<B2NIcrsThirdparty> B2NIcrsThirdparty { get; set; }

        public B2NIcrsLegalPerson()
        {
            // Starting each collection as an empty List lets a new object take added items without
            // a null check; assigning null later removes that guarantee.
            this.B2NIcrsAddress = new List<B2NIcrsAddress>();
            this.B2NIcrsCitizenship = new List<B2NIcrsCitizenship>();
            this.B2NIcrsControlPerson = new List<B2NIcrsControlPerson>();
            this.B2NIcrsThirdparty = new List<B2NIcrsThirdparty>();
        }

    }
}
