/*
 * Holds a third party's identifiers and short name, linked to a legal or private person owner
 * through nullable ids; nothing here requires exactly one.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NIcrsThirdparty
    {
        public int Id { get; set; }
        public int? LegalPersonId { get; set; }
        public int? PrivatePersonId { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string ShortName { get; set; }

        public virtual B2NIcrsLegalPerson B2NIcrsLegalPerson { get; set; }
        public virtual B2NIcrsPrivatePerson B2NIcrsPrivatePerson { get; set; }
    }
}
