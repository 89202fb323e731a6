/*
 * Carries one person row linked to a legal or a private person. In a single flat record it
 * combines fields that the address and citizenship rows keep separately: country and tax
 * identifier with reasons for their absence, name, the five address fields, birth data, a domestic
 * tax number, a document and result codes. Every property is a plain pass-through to its private
 * field with no validation, so nulls and empty strings are kept as given. The owner appears both
 * as nullable keys and as virtual objects, and nothing here keeps them in step.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// Лицо, контролирующее юридическое лицо для 986
    /// </summary>
    public class B2NIcrsControlPerson
    {
        /// <summary>
        /// Zero until assigned, since this class never generates it.
        /// </summary>
        private int _id;
        /// <summary>
        /// Both owner keys are nullable and independent of each other, so a row may name a legal
        /// owner, a private owner, both or neither.
        /// </summary>
        private int? _legalPersonId;
        private int? _privatePersonId;
        /// <summary>
        /// A free string with no fixed set of values enforced here. The same holds for the name
        /// type and address type fields.
        /// </summary>
        private string _personType;
        private string _countryCode;
        private string _tinCode;
        /// <summary>
        /// Kept alongside the tax code with no rule linking them, so a row can carry both, one or
        /// neither. The same pattern repeats below for birth data and for the domestic tax number.
        /// </summary>
        private string _reasonNoTin;
        private string _reasonNoTinDesc;
        private string _namePersonType;
        private string _namePerson;
        /// <summary>
        /// These five address fields match those of the separate address row but are stored inline.
        /// Changing one here touches no address row.
        /// </summary>
        private string _addressType;
        private string _addressCountry;
        private string _addressFix;
        private string _addressFixFree;
        private string _addressFree;
        private string _birthDatePlace;
        private string _reasonNoBirthDatePlace;
        /// <summary>
        /// Held as a string, so leading zeros and non-digit characters pass through unchanged.
        /// </summary>
        private string _inn;
        private string _reasonNoInn;
        /// <summary>
        /// A nullable short rather than a bool: null means unset and stays distinct from 0, and any
        /// short value is accepted.
        /// </summary>
        private short? _confirmDiffCountryCode;
        /// <summary>
        /// A string identifier separate from the numeric legal person key, and this class does not
        /// relate the two.
        /// </summary>
        private string _legalPersonAbsId;
        private string _foreighPhone;
        private string _addressPostRestante;
        private string _namePersonCyr;
        private string _idtype;
        private string _detectionCode;
        private string _resultCode;
        /// <summary>
        /// One document string kept inline, unlike the separate document class, which stores one
        /// document value per row keyed by private person.
        /// </summary>
        private string _dul;
        /// <summary>
        /// Follows the same nullable short pattern as the confirmation flag, so null and 0 are
        /// different states.
        /// </summary>
        private short? _translitType;
        private string _resultCodeOffshore;
        /// <summary>
        /// Assigning this object leaves the legal person key field unchanged, and setting the key
        /// leaves this object unchanged. Keep both consistent when building a row by hand.
        /// </summary>
        private B2NIcrsLegalPerson _b2NIcrsLegalPerson;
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
        /// PERSON_TYPE
        /// </summary>
        public string PersonType { get => _personType; set => _personType = value; }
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
        /// NAMEPERSON_TYPE
        /// </summary>
        public string NamePersonType { get => _namePersonType; set => _namePersonType = value; }
        /// <summary>
        /// NAMEPERSON
        /// </summary>
        public string NamePerson { get => _namePerson; set => _namePerson = value; }
        /// <summary>
        /// ADDRESS_TYPE
        /// </summary>
        public string AddressType { get => _addressType; set => _addressType = value; }
        /// <summary>
        /// ADDRESS_COUNTRY
        /// </summary>
        public string AddressCountry { get => _addressCountry; set => _addressCountry = value; }
        /// <summary>
        /// ADDRESS_FIX
        /// </summary>
        public string AddressFix { get => _addressFix; set => _addressFix = value; }
        /// <summary>
        /// ADDRESS_FIX_FREE
        /// </summary>
        public string AddressFixFree { get => _addressFixFree; set => _addressFixFree = value; }
        /// <summary>
        /// ADDRESS_FREE
        /// </summary>
        public string AddressFree { get => _addressFree; set => _addressFree = value; }
        /// <summary>
        /// BIRTH_DATE_PLACE
        /// </summary>
        public string BirthDatePlace { get => _birthDatePlace; set => _birthDatePlace = value; }
        /// <summary>
        /// REASON_NO_BIRTH_DATE_PLACE
        /// </summary>
        public string ReasonNoBirthDatePlace { get => _reasonNoBirthDatePlace; set => _reasonNoBirthDatePlace = value; }
        /// <summary>
        /// INN
        /// </summary>
        public string Inn { get => _inn; set => _inn = value; }
        /// <summary>
        /// REASON_NO_INN
        /// </summary>
        public string ReasonNoInn { get => _reasonNoInn; set => _reasonNoInn = value; }
        /// <summary>
        /// CONFIRM_DIFF_COUNTRY_CODE
        /// </summary>
        public short? ConfirmDiffCountryCode { get => _confirmDiffCountryCode; set => _confirmDiffCountryCode = value; }
        /// <summary>
        /// LEGAL_PERSON_ABS_ID
        /// </summary>
        public string LegalPersonAbsId { get => _legalPersonAbsId; set => _legalPersonAbsId = value; }
        /// <summary>
        /// FOREIGH_PHONE
        /// </summary>
        public string ForeighPhone { get => _foreighPhone; set => _foreighPhone = value; }
        /// <summary>
        /// ADDRESS_POST_RESTANTE
        /// </summary>
        public string AddressPostRestante { get => _addressPostRestante; set => _addressPostRestante = value; }
        /// <summary>
        /// NAMEPERSON_CYR
        /// </summary>
        public string NamePersonCyr { get => _namePersonCyr; set => _namePersonCyr = value; }
        /// <summary>
        /// IDTYPE
        /// </summary>
        public string Idtype { get => _idtype; set => _idtype = value; }
        /// <summary>
        /// DETECTION_CODE
        /// </summary>
        public string DetectionCode { get => _detectionCode; set => _detectionCode = value; }
        /// <summary>
        /// RESULT_CODE
        /// </summary>
        public string ResultCode { get => _resultCode; set => _resultCode = value; }
        /// <summary>
        /// DUL
        /// </summary>
        public string Dul { get => _dul; set => _dul = value; }
        /// <summary>
        /// TRANSLIT_TYPE
        /// </summary>
        public short? TranslitType { get => _translitType; set => _translitType = value; }
        /// <summary>
        /// RESULT_CODE_OFFSHORE
        /// </summary>
        public string ResultCodeOffshore { get => _resultCodeOffshore; set => _resultCodeOffshore = value; }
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
