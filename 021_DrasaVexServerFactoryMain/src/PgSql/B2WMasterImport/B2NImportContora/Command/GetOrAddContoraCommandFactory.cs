using System;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.B2WMasterImport.B2NImportContora.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.B2WMasterImport.B2NImportContora.Command
{
    /// <summary>
    /// The office of the given code under an agency of the given type (StateAgencyType): the one the database holds,
    /// else a new one of that agency, with a subject of the given name. Rez stays null when no agency of the type exists.
    /// </summary>
    public class GetOrAddContoraCommandFactory : ObjectFactory
    {
        public GetOrAddContoraCommand Execute(GetOrAddContoraCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.Name))
            {
                var office = ctx.DbContext.B2NStateAgencyOffice
                    .FirstOrDefault(o => o.Code == cmd.Code && o.B2NStateAgency.Type == cmd.Type);
                if (office == null)
                {
                    var agency = ctx.DbContext.B2NStateAgency.FirstOrDefault(a => a.Type == cmd.Type);
                    if (agency == null)
                        return cmd;
                    // Agencies' and offices' subjects are of type 2, as 039's Init ships them.
                    var subject = new B2NSubject { Id = Guid.NewGuid(), ShortName = cmd.Name, FullName = cmd.Name, Type = 2 };
                    ctx.DbContext.B2NSubject.Add(subject);
                    office = new B2NStateAgencyOffice { Id = Guid.NewGuid(), StateAgencyId = agency.Id, Code = cmd.Code, SubjectId = subject.Id };
                    ctx.DbContext.B2NStateAgencyOffice.Add(office);
                    ctx.DbContext.SaveChanges();
                }
                cmd.Rez = office.Id;
            }
            return cmd;
        }
    }
}
