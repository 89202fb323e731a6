/*
 * Resolves the B2N id linked to a B2W object for an import command and deletes links whose B2N
 * target no longer exists. In merge mode a link is first matched by B2W id and type, with a null
 * context on either side counting as a match. For most types it then falls back to matching by
 * context and type alone. Outside merge mode only B2W id and type are compared. The found B2N id
 * is written to IdB2N only if the B2N table for that type still holds the id; otherwise the link
 * row is removed and IdB2N stays null.
 */
using Csla;
using DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command;

using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.B2WMasterImport.B2NImportLinkB2W.Command
{
    public class GetLinkCommandFactory : ObjectFactory
    {
        public GetLinkCommand Execute(GetLinkCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Reset first so the caller sees null whenever no usable link is found, including
                // after a link is deleted.
                cmd.IdB2N = null;
                PgSqlServer.B2NImportLinkB2W dto = null;
                //PA-2300 - import vlezna dokumenta uvek gleda po ID_DOKUMENTA + OBJECT_TYPE + OBJECT_CONTEXT
                if (cmd.IsMerge)
                {
                    // A row passes the context test if its ObjectContext is null, cmd.Context is
                    // null, or both are equal. For example, cmd.Context "X" matches rows with
                    // context "X" or null, but not "Y".
                    dto = ctx.DbContext.B2NImportLinkB2W.FirstOrDefault(i => i.B2WId == cmd.B2WId && i.ObjectType == (int)cmd.ObjectType &&
                        ((i.ObjectContext == null || cmd.Context == null) || (i.ObjectContext == cmd.Context)));

                    // The fallback ignores the B2W id, so a link created for another B2W id with
                    // the same context and type is reused. It is skipped for a blank context and
                    // for Employe, Envoy and ReportStream.
                    if (dto == null && !string.IsNullOrWhiteSpace(cmd.Context)
                        && cmd.ObjectType != DrasaVex.Domain.Enums.B2WObjectType.Employe
                        && cmd.ObjectType != DrasaVex.Domain.Enums.B2WObjectType.Envoy
                        && cmd.ObjectType != DrasaVex.Domain.Enums.B2WObjectType.ReportStream)
                    {
                        dto = ctx.DbContext.B2NImportLinkB2W.FirstOrDefault(i => i.ObjectContext == cmd.Context && i.ObjectType == (int)cmd.ObjectType);
                    }
                    
                }
                else
                {
                    //ovde filter po B2W_ID, OBJECT_TYPE
                    dto = ctx.DbContext.B2NImportLinkB2W.FirstOrDefault(i => i.B2WId == cmd.B2WId && i.ObjectType == (int)cmd.ObjectType);
                }
                if (dto != null)
                {
                    var toImport = false;
                    // toImport stays false for any object type without a case below, so such a
                    // link is always deleted rather than returned.
                    switch (cmd.ObjectType)
                    {
                        case Domain.Enums.B2WObjectType.TaxPayer:
                            toImport = ctx.DbContext.B2NTaxPayer.Any(r => r.Id == dto.B2NId);
                            break;
                        case Domain.Enums.B2WObjectType.Warrant:
                            toImport = ctx.DbContext.B2NWarrant.Any(r => r.Id == dto.B2NId);
                            break;
                        case Domain.Enums.B2WObjectType.LegalPerson:
                            toImport = ctx.DbContext.B2NLegalPerson.Any(r => r.Id == dto.B2NId);
                            break;
                        case Domain.Enums.B2WObjectType.NaturalPerson:
                            toImport = ctx.DbContext.B2NPrivatePerson.Any(r => r.Id == dto.B2NId);
                            break;
                        case Domain.Enums.B2WObjectType.ReportStream:
                            toImport = ctx.DbContext.B2NReportStream.Any(r => r.Id == dto.B2NId);
                            break;
                        case Domain.Enums.B2WObjectType.Employe:
                            toImport = ctx.DbContext.B2NEmployee.Any(r => r.Id == dto.B2NId);
                            break;
                        case Domain.Enums.B2WObjectType.Envoy:
                            toImport = ctx.DbContext.B2NEnvoy.Any(r => r.Id == dto.B2NId);
                            break;
                        case Domain.Enums.B2WObjectType.Document:
                            toImport = ctx.DbContext.B2NDocument.Any(r => r.Id == dto.B2NId);
                            break;
                    }
                    if (toImport)
                        cmd.IdB2N = dto.B2NId;
                    else
                    {
                        // SaveChanges runs immediately, so the link is deleted inside this call.
                        ctx.DbContext.B2NImportLinkB2W.Remove(dto);
                        ctx.DbContext.SaveChanges();
                    }
                }
            }
            return cmd;
        }
    }
}
