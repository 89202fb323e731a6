/*
 * Attaches an RbsName and an RbsCode to one B2NLegalPerson, whose Guid key LegalPersonId sits
 * beside the reference property.
 */
using System;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NBudgetOrg
    {
        public System.Guid Id { get; set; }
        public System.Guid LegalPersonId { get; set; }
        public string RbsName { get; set; }
        public string RbsCode { get; set; }
        public virtual B2NLegalPerson B2NLegalPerson { get; set; }
    }
}
