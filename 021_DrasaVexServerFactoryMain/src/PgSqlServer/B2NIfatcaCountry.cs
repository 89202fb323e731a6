/*
 * Pairs a country code with a B2NIfatcaSubject; its fields match B2NIfatcaCitizenship, and only
 * the type name differs.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NIfatcaCountry
    {
        public int Id { get; set; }
        public int? SubjectId { get; set; }
        public string CountryCode { get; set; }

        public virtual B2NIfatcaSubject B2NIfatcaSubject { get; set; }
    }
}
