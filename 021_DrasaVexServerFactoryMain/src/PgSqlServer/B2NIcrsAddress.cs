/*
 * Holds one address row as a plain data carrier. Each property reads and writes its own private
 * field with no checks, so any value, null or empty included, is kept as given. The owner is held
 * twice, as nullable numeric keys and as virtual objects, and nothing here keeps the two in step
 * or requires that exactly one owner be set.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// Адрес для 986
    /// </summary>
    public class B2NIcrsAddress
    {
        /// <summary>
        /// Stays 0 until assigned, since this class never sets it itself.
        /// </summary>
        private int _id;
        /// <summary>
        /// Nullable, so an address with no legal owner holds null rather than 0. Together with the
        /// private person key, both, one or neither key may be set.
        /// </summary>
        private int? _legalPersonId;
        private int? _privatePersonId;
        private string _addressType;
        private string _addressCountry;
        private string _addressFix;
        private string _addressFixFree;
        private string _addressFree;
        /// <summary>
        /// Setting this object leaves the legal person key field unchanged, and setting the key
        /// does not fill in this object.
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
        /// Юрик
        /// </summary>
        public virtual B2NIcrsLegalPerson B2NIcrsLegalPerson { get => _b2NIcrsLegalPerson; set => _b2NIcrsLegalPerson = value; }
        /// <summary>
        /// Физик
        /// </summary>
        public virtual B2NIcrsPrivatePerson B2NIcrsPrivatePerson { get => _b2NIcrsPrivatePerson; set => _b2NIcrsPrivatePerson = value; }
    }
}
