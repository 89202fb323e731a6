/*
 * Applies a signing or status change to one document row. The document is loaded by id. If it is
 * currently in progress, or the requested status is Sign, each of the four signer slots and the
 * signing date are recorded. When its FSS status was anything but NotSent, that status is also
 * reset and the document's circle rows and files of types 4 to 7 are removed. A request to move to
 * InProgress from any other state instead clears the four signed flags and the signing date. The
 * new status is then written and saved. An unknown document id changes nothing, and the command is
 * returned as passed in.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using B2PgDbContext = DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext;
using DrasaVex.Domain.Signers.Command;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.PgSql.Signers.Command
{
    public class DocumentChangeStatusAndSigningFactory : ObjectFactory
    {
        public DocumentChangeStatusAndSigning Execute(DocumentChangeStatusAndSigning cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var dto = ctx.DbContext.B2NDocument.FirstOrDefault(u => u.Id == cmd.DocumentId);
                if(dto != null)
                {
                    // Either condition is enough. A document already in progress takes signer
                    // changes for any requested status, and any document takes them when the
                    // target is Sign.
                    if (dto.Status == (short)DocumentStatus.InProgress || cmd.NewDocumentStatus == DocumentStatus.Sign)
                    {
                        if (cmd.HeadSign != null)
                        {
                            dto.IsHeadSign = true;
                            dto.HeadSignId = cmd.HeadSign;
                        }
                        else
                        {
                            dto.IsHeadSign = false;
                            dto.HeadSignId = null;
                        }

                        // A signer given with an empty warrant id keeps the stored warrant. For
                        // example, AccGen set with AccGenWarrantId equal to Guid.Empty leaves
                        // AccGeneralWarrantId unchanged, while a null AccGen clears both the
                        // signer and the warrant.
                        if (cmd.AccGen != null)
                        {
                            dto.IsAccGeneralSign = true;
                            dto.AccGeneralSignId = cmd.AccGen;
                            if (cmd.AccGenWarrantId != Guid.Empty)
                                dto.AccGeneralWarrantId = cmd.AccGenWarrantId;
                        }
                        else
                        {
                            dto.IsAccGeneralSign = false;
                            dto.AccGeneralSignId = null;
                            dto.AccGeneralWarrantId = null;
                        }

                        if (cmd.EnvoySign != null)
                        {
                            dto.IsEnvoySign = true;
                            dto.EnvoySignId = cmd.EnvoySign;
                            if(cmd.EnvoyWarrantId != Guid.Empty) dto.EnvoyWarrantId = cmd.EnvoyWarrantId;
                        }
                        else
                        {
                            dto.IsEnvoySign = false;
                            dto.EnvoySignId = null;
                            dto.EnvoyWarrantId = null;
                        }

                        if (cmd.ExecutorSign != null)
                        {
                            dto.IsExecutorSign = true;
                            dto.ExecutorSignId = cmd.ExecutorSign;
                        }
                        else
                        {
                            dto.IsExecutorSign = false;
                            dto.ExecutorSignId = null;
                        }
                        dto.SigningDate = cmd.SignDate;

                        // Удаляем трассу, так как документ изменен
                        if (dto.FssStatus != (int)DocumentFssStatus.NotSent)
                        {
                            dto.FssStatus = (int)DocumentFssStatus.NotSent;
                            var fssCircles = ctx.DbContext.B2NFssDocCircles.Where(f => f.DocId == dto.Id);

                            ctx.DbContext.B2NFssDocCircles.RemoveRange(fssCircles);

                            // The strict bounds select only FileType 4, 5, 6 and 7.
                            var filesT = ctx.DbContext.B2NFile.Where(f => f.DocumentId == dto.Id && (f.FileType > 3 && f.FileType < 8));

                            ctx.DbContext.B2NFile.RemoveRange(filesT);

                        }
                    }
                    else if(cmd.NewDocumentStatus == DocumentStatus.InProgress)
                    {
                        dto.IsHeadSign = false;
                        dto.IsAccGeneralSign = false;
                        dto.IsEnvoySign = false;
                        dto.IsExecutorSign = false;
                        dto.SigningDate = null;
                    }
                    // This runs for every found document, including when neither branch above
                    // applied, so any requested status is written.
                    dto.Status = (short)cmd.NewDocumentStatus;

                    // SaveChanges is called here whatever the context's reference count is.
                    ctx.DbContext.SaveChanges();
                }
            }
            return cmd;
        }
    }
}
