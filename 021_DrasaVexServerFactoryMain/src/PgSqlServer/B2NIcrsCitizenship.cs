/*
 * Carries one citizenship row: a country code, a tax identifier or the reason it is missing, and
 * several result codes, linked to a legal or a private person. Every property passes straight
 * through to a private field with no checks or conversion, so empty strings and nulls are stored
 * as received. The owner is held twice, as nullable keys and as virtual objects, and the class
 * keeps no link between the two.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// Сведения о гражданстве для 986
    /// </summary>
    public class B2NIcrsCitizenship
    {
        private int _id;
        private int? _legalPersonId;
        private int? _privatePersonId;
        private string _countryCode;
        private string _tinCode;
        /// <summary>
        /// Stored apart from the tax code field. Nothing here clears one when the other is set, so
        /// a row can carry both a code and a reason.
        /// </summary>
        private string _reasonNoTin;
        private string _reasonNoTinDesc;
        private string _idtype;
        private string _resultCode;
        private string _resultCodeOffshore;
        /// <summary>
        /// A nullable short rather than a bool, so null (unset) stays distinct from 0, and values
        /// other than 0 and 1 are also accepted.
        /// </summary>
        private short? _foreignStateConnection;
        private B2NIcrsLegalPerson _b2NIcrsLegalPerson;
        /// <summary>
        /// Virtual, so a derived type can override the accessor. Assigning it does not change the
        /// private person key field.
        /// </summary>
        private B2NIcrsPrivatePerson _b2NIcrsPrivatePerson;
        /// <summary>
        /// id
        /// </summary>
        public int Id { get => _id; set => _id = value; }
        /// <summary>
        /// id юрика
        /// </summary>
        public int? LegalPersonId { get => _legalPersonId; set => _legalPersonId = value; }
        /// <summary>
        /// id физика
        /// </summary>
        public int? PrivatePersonId { get => _privatePersonId; set => _privatePersonId = value; }
        /// <summary>
        /// COUNTRY_CODE
        /// </summary>
        public string CountryCode { get => _countryCode; set => _countryCode = value; }
        /// <summary>
        /// TIN_CODE
        /// </summary>
        public string TinCode { get => _tinCode; set => _tinCode = value; }
        /// <summary>
        /// REASON_NO_TIN
        /// </summary>
        public string ReasonNoTin { get => _reasonNoTin; set => _reasonNoTin = value; }
        /// <summary>
        /// REASON_NO_TIN_DESC
        /// </summary>
        public string ReasonNoTinDesc { get => _reasonNoTinDesc; set => _reasonNoTinDesc = value; }
        /// <summary>
        /// IDTYPE
        /// </summary>
        public string Idtype { get => _idtype; set => _idtype = value; }
        /// <summary>
        /// RESULT_CODE
        /// </summary>
        public string ResultCode { get => _resultCode; set => _resultCode = value; }
        /// <summary>
        /// RESULT_CODE_OFFSHORE
        /// </summary>
        public string ResultCodeOffshore { get => _resultCodeOffshore; set => _resultCodeOffshore = value; }
        /// <summary>
        /// FOREIGN_STATE_CONNECTION
        /// </summary>
        public short? ForeignStateConnection { get => _foreignStateConnection; set => _foreignStateConnection = value; }
        /// <summary>
        /// Юрик
        /// </summary>
        public virtual B2NIcrsLegalPerson B2NIcrsLegalPerson { get => _b2NIcrsLegalPerson; set => _b2NIcrsLegalPerson = value; }
        /// <summary>
        /// Физик
        /// </summary>
        public virtual B2NIcrsPrivatePerson B2NIcrsPrivatePerson { get => _b2NIcrsPrivatePerson; set => _b2NIcrsPrivatePerson = value; }
    }
}
