/*
 * Describes one owner of a B2NIfatcaSubject, linked through the nullable SubjectId: owner type,
 * name, an address in several string forms, citizenship, birth date and place in one string, and
 * tax identifier and tax country code. Apart from the ids, every field is a string, so no date or
 * number format is checked.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NIfatcaOwner
    {
        public int Id { get; set; }
        public int? SubjectId { get; set; }
        public string OwnerType { get; set; }
        public string Name { get; set; }
        public string AddressCountry { get; set; }
        public string AddressFix { get; set; }
        public string AddressFixFree { get; set; }
        public string AddressFree { get; set; }
        public string Citizenship { get; set; }
        public string BirtDatePlace { get; set; }
        public string ItinSsnEin { get; set; }
        public string TaxCountryCode { get; set; }

        public virtual B2NIfatcaSubject B2NIfatcaSubject { get; set; }
    }
}
