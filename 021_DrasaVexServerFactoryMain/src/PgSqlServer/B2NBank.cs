/*
 * Bank entity tied to one B2NLegalPerson by the required LegalPersonId, carrying RegNumber, Bik,
 * Mfo and ReportReceiver strings.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NBank
    {
        public System.Guid Id { get; set; }
        public System.Guid LegalPersonId { get; set; }
        public string RegNumber { get; set; }
        public string Bik { get; set; }
        public string Mfo { get; set; }
        public string ReportReceiver { get; set; }
        public virtual B2NLegalPerson B2NLegalPerson { get; set; }
    }
}
