/*
 * Holds one private person's account record: account numbers and state, open and close dates,
 * amounts that each have their own currency code and pay date, the person's identity fields, and
 * old account identifiers kept beside the current ones. The constructor gives each child
 * collection an empty list, so addresses, citizenships, control persons, documents and third
 * parties can be added at once. B2NIcrsThirdparty points back here through PrivatePersonId and its
 * B2NIcrsPrivatePerson reference.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NIcrsPrivatePerson
    {
        /// <summary>
        /// The lists are only non-null right after construction; the setters are public, so a
        /// caller can still assign null to any collection later.
        /// </summary>
        public B2NIcrsPrivatePerson()
        {
            B2NIcrsAddress = new List<B2NIcrsAddress>();
            B2NIcrsCitizenship = new List<B2NIcrsCitizenship>();
            B2NIcrsControlPerson = new List<B2NIcrsControlPerson>();
            B2NIcrsDul = new List<B2NIcrsDul>();
            B2NIcrsThirdparty = new List<B2NIcrsThirdparty>();
        }

        public int Id { get; set; }
        public string AccountType { get; set; }
        public string AccountNoType { get; set; }
        public string AccountNo { get; set; }
        public string AcctcontractType { get; set; }
        /// <summary>
        /// Dates are DateTime?, so null means no date was given and is not confused with
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? OpenDate { get; set; }
        public string Category { get; set; }
        public string AccountState { get; set; }
        /// <summary>
        /// These short? fields accept any short value or null; no range is checked here.
        /// </summary>
        public short? EnforceAccountClosed { get; set; }
        public short? AccountJoint { get; set; }
        /// <summary>
        /// Nothing ties an amount to its currency string, so AmountRest may be set while
        /// AmountRestCurr stays null, and the same holds for each amount and currency pair below.
        /// </summary>
        public decimal? AmountRest { get; set; }
        public string AmountRestCurr { get; set; }
        public decimal? AmountDiv { get; set; }
        public string AmountDivCurr { get; set; }
        public DateTime? PayDateDiv { get; set; }
        public decimal? AmountInt { get; set; }
        public string AmountIntCurr { get; set; }
        public DateTime? PayDateInt { get; set; }
        public decimal? AmountTotal { get; set; }
        public string AmountTotalCurr { get; set; }
        public DateTime? PayDateTotal { get; set; }
        public decimal? AmountOthers { get; set; }
        public string AmountOthersCurr { get; set; }
        public DateTime? PayDateOthers { get; set; }
        public short? ThirdParty { get; set; }
        public short? ClientType { get; set; }
        public string Inn { get; set; }
        public string ReasonNoInn { get; set; }
        public string NamePersonType { get; set; }
        public short? TranslitType { get; set; }
        public string NamePersonLat { get; set; }
        public string NamePersonCyr { get; set; }
        public string BirthDatePlace { get; set; }
        public string ReasonNoBirthDatePlace { get; set; }
        public short? ConfirmDiffCountryCode { get; set; }
        public string AccountAbsId { get; set; }
        public string LegalPersonAbsId { get; set; }
        public string DocRefId { get; set; }
        public string CorrDocRefId { get; set; }
        public short? ChangeSign { get; set; }
        public string QueryResult { get; set; }
        public string ReasonNoContractHolder { get; set; }
        public string IdType { get; set; }
        public string ForeighPhone { get; set; }
        public string StandingOrder { get; set; }
        public string Warrant { get; set; }
        public string AddressPostRestante { get; set; }
        public string JustForExclusion { get; set; }
        public short? InclusionSign { get; set; }
        public string ClientNo { get; set; }
        public string ClientCurator { get; set; }
        public string ClientCategory { get; set; }
        public DateTime? CloseDate { get; set; }
        /// <summary>
        /// Old and current identifiers are separate properties, and no code here copies a value
        /// from one to the other when MigrationDate is set.
        /// </summary>
        public string AccountAbsIdOld { get; set; }
        public string AccountNoOld { get; set; }
        public DateTime? MigrationDate { get; set; }

        /// <summary>
        /// Each collection is typed as ICollection, so any implementation can be assigned, not only
        /// the List from the constructor.
        /// </summary>
        public virtual ICollection<B2NIcrsAddress> B2NIcrsAddress { get; set; }
        public virtual ICollection<B2NIcrsCitizenship> B2NIcrsCitizenship { get; set; }
        public virtual ICollection<B2NIcrsControlPerson> B2NIcrsControlPerson { get; set; }
        public virtual ICollection<B2NIcrsDul> B2NIcrsDul { get; set; }
        public virtual ICollection<B2NIcrsThirdparty> B2NIcrsThirdparty { get; set; }
    }
}
