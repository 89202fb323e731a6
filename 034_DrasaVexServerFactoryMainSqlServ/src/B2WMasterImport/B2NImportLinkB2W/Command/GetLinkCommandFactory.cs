/*
 * Resolves the B2N id linked to a B2W object by finding a row in the B2NImportLinkB2W table and
 * checking that the linked entity still exists. Execute clears IdB2N and picks a lookup strategy
 * from IsMerge. It then checks the found link against the entity set matching ObjectType, and
 * either copies B2NId into the command or deletes the dangling link. The same command instance is
 * returned in every case.
 */
using System;
using Csla.Data.EF6;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command;
using DrasaVex.Server.Factory.Main.SqlServer;
using System.Linq;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.SqlServer.B2WMasterImport.B2NImportLinkB2W.Command
{
    public class GetLinkCommandFactory : Csla.Server.ObjectFactory
    {
        public GetLinkCommand Execute(GetLinkCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Cleared first so that a missing or invalid link leaves IdB2N null in the
                // returned command.
                cmd.IdB2N = null;

                Server.Factory.Main.SqlServer.B2NImportLinkB2W dto;
                if (cmd.IsMerge)
                {
                    // In merge mode, a null context on either side matches any context, so a link
                    // saved without a context still matches a command that has one.
                    dto = ctx.DbContext.B2NImportLinkB2W.FirstOrDefault(i => i.B2WId == cmd.B2WId &&
                                                                    (int)i.ObjectType == (int)cmd.ObjectType &&
                                                                    (i.ObjectContext == null || cmd.Context == null || i.ObjectContext == cmd.Context));

                    // The fallback ignores B2WId and matches on context and type alone. It runs
                    // only when the context is non-blank and the type is not employee, envoy or
                    // report stream.
                    if (dto == null && !String.IsNullOrWhiteSpace(cmd.Context) &&
                        cmd.ObjectType != B2WObjectType.Employe &&
                        cmd.ObjectType != B2WObjectType.Envoy &&
                        cmd.ObjectType != B2WObjectType.ReportStream)
                    {
                        // cmd.Context is non-null here, so the conditional always yields
                        // cmd.Context and this is plain equality.
                        dto = ctx.DbContext.B2NImportLinkB2W.FirstOrDefault(i => i.ObjectContext == (cmd.Context == null ? null : cmd.Context) &&
                                                                        (int)i.ObjectType == (int)cmd.ObjectType);
                    }
                }
                else
                    dto = ctx.DbContext.B2NImportLinkB2W.FirstOrDefault(i => i.B2WId == cmd.B2WId &&
                                                                    (int)i.ObjectType == (int)cmd.ObjectType);

                if (dto != null)
                {
                    // Any ObjectType without a case below leaves valid false, so its link is
                    // removed.
                    bool valid = false;
                    switch (cmd.ObjectType)
                    {
                        case B2WObjectType.TaxPayer:
                            valid = ctx.DbContext.B2NTaxPayer.Any(r => r.Id == dto.B2NId);
                            break;
                        case B2WObjectType.Warrant:
                            valid = ctx.DbContext.B2NWarrant.Any(r => r.Id == dto.B2NId);
                            break;
                        case B2WObjectType.LegalPerson:
                            valid = ctx.DbContext.B2NLegalPerson.Any(r => r.Id == dto.B2NId);
                            break;
                        case B2WObjectType.NaturalPerson:
                            valid = ctx.DbContext.B2NPrivatePerson.Any(r => r.Id == dto.B2NId);
                            break;
                        case B2WObjectType.ReportStream:
                            valid = ctx.DbContext.B2NReportStream.Any(r => r.Id == dto.B2NId);
                            break;
                        case B2WObjectType.Employe:
                            valid = ctx.DbContext.B2NEmployee.Any(r => r.Id == dto.B2NId);
                            break;
                        case B2WObjectType.Envoy:
                            valid = ctx.DbContext.B2NEnvoy.Any(r => r.Id == dto.B2NId);
                            break;
                        case B2WObjectType.Attachment:
                            valid = ctx.DbContext.B2NDocument.Any(r => r.Id == dto.B2NId);
                            break;
                    }

                    if (valid)
                    {
                        cmd.IdB2N = dto.B2NId;
                    }
                    else
                    {
                        // Removing and saving at once means the next lookup no longer returns this
                        // stale link, and IdB2N stays null.
                        ctx.DbContext.B2NImportLinkB2W.Remove(dto);
                        ctx.DbContext.SaveChanges();
                    }
                }
            }

            return cmd;
        }
    }
}
