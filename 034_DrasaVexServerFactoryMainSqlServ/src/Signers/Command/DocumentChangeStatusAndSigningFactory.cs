/*
 * Takes the document whose id the command carries and updates that stored document's signer
 * assignments and status from the command, then saves. If the stored document is InProgress or the
 * command asks for ReturnForModified, each signer slot is set from the command or cleared, the
 * signing date is copied, and a FSS status other than NotSent is reset along with its circle rows
 * and some of its files. Otherwise, a move back to InProgress clears every sign flag and the
 * signing date. The status is then taken from the command, and the command itself is returned.
 */
using DrasaVex.Domain.Signers.Command;
using System;
using System.Data.Entity;
using System.Linq;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.Signers.Command
{
    /// <summary>
    /// CSLA object factory whose Execute method receives the command object and returns it.
    /// </summary>
    public class DocumentChangeStatusAndSigningFactory:Csla.Server.ObjectFactory
    {
        public DocumentChangeStatusAndSigning Execute(DocumentChangeStatusAndSigning cmd)
        {
            // All reads, removals and updates go through this one context, so the single
            // SaveChanges below commits them together.
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // When no document has this id, nothing is changed or saved and the command is
                // returned as received.
                var dto = ctx.DbContext.B2NDocument.FirstOrDefault(u => u.Id == cmd.DocumentId);

                if (dto != null)
                {
                    #region رد شدن مکاتبه یا اصلاحیه ارشد، مدیر عامل یا فرستنده

                    // Either condition is enough: a document in any stored status takes this
                    // branch when the new status is ReturnForModified.
                    if (dto.Status == (short)DrasaVex.Domain.Enums.DocumentStatus.InProgress ||
                        cmd.NewDocumentStatus == DrasaVex.Domain.Enums.DocumentStatus.ReturnForModified)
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

                        if (cmd.AccGen != null)
                        {
                            dto.IsAccGeneralSign = true;
                            dto.AccGeneralSignId = cmd.AccGen;
                            // An empty warrant id leaves the stored warrant id as it was, while a
                            // null signer clears both the signer and the warrant.
                            if (cmd.AccGenWarrantId != Guid.Empty)
                            {
                                dto.AccGeneralWarrantId = cmd.AccGenWarrantId;
                            }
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
                            if (cmd.EnvoyWarrantId != Guid.Empty)
                            {
                                dto.EnvoyWarrantId = cmd.EnvoyWarrantId;
                            }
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
                        // The reset and deletions run only when the status is not already NotSent,
                        // so an unsent document keeps its circle rows and files.
                        if (dto.FssStatus != (int)DrasaVex.Domain.Enums.DocumentFssStatus.NotSent)
                        {
                            dto.FssStatus = (int)DrasaVex.Domain.Enums.DocumentFssStatus.NotSent;
                            var docCircles = ctx.DbContext.B2NFssDocCircles.Where(d => d.DocId == dto.Id);
                            ctx.DbContext.B2NFssDocCircles.RemoveRange(docCircles);
                            // The bounds are strict, so files of type Image or IamProduced are
                            // kept and only types between them are deleted.
                            var removeFiles = ctx.DbContext.B2NFile.Where(d =>
                                                                d.DocumentId == dto.Id &&
                                                                d.FileType > (short)DrasaVex.Domain.Enums.FileType.Image &&
                                                                d.FileType < (short)DrasaVex.Domain.Enums.FileType.IamProduced);
                            ctx.DbContext.B2NFile.RemoveRange(removeFiles);
                        }
                    }
                    #endregion

                    #region بازگشت مکاتبه به پیش نویس
                    else if (cmd.NewDocumentStatus == Domain.Enums.DocumentStatus.InProgress)
                    {
                        // Only the flags are cleared here; the stored signer and warrant ids stay
                        // as they were.
                        dto.IsHeadSign = false;
                        dto.IsAccGeneralSign = false;
                        dto.IsEnvoySign = false;
                        dto.IsExecutorSign = false;
                        dto.SigningDate = null;
                    }
                    #endregion

                    // The status is written on every path, including when neither branch above
                    // ran.
                    dto.Status = (short)cmd.NewDocumentStatus;

                    ctx.DbContext.SaveChanges();
                }
            }
            return cmd;
        }
    }
}
