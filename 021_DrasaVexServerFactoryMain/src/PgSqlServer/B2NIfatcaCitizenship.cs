/*
 * Stores one country code for a B2NIfatcaSubject, found through the nullable SubjectId or the
 * subject reference.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NIfatcaCitizenship
    {
        public int Id { get; set; }
        public int? SubjectId { get; set; }
        public string CountryCode { get; set; }

        public virtual B2NIfatcaSubject B2NIfatcaSubject { get; set; }
    }
}
