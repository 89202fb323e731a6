/*
 * Deletes every file row of one document and attachment type, together with the workflow documents
 * that point at those files, in a single SaveChanges call.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.File.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.File.Command
{
    public class DeleteFilesCommandFactory : ObjectFactory
    {
        public DeleteFilesCommand Execute(DeleteFilesCommand cmd)
        {

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var list = ctx.DbContext.B2NFile.Where(kv => kv.DocumentId == cmd.DocumentId && kv.AttachmentType == (int)cmd.FileType);
                // When no file matches, nothing is removed and no save is issued.
                if (list.Any())
                {
                    // Picks the workflow documents whose DocFileId is among the matched file ids;
                    // they are removed along with the files and saved in the same call.
                    var linkedDocs = ctx.DbContext.B2NWorkflowDocument.Where(kv => list.Select(s => s.Id).Contains(kv.DocFileId.Value));

                    if (linkedDocs.Any())
                    {
                        ctx.DbContext.B2NWorkflowDocument.RemoveRange(linkedDocs);
                    }
                    ctx.DbContext.B2NFile.RemoveRange(list);
                    ctx.DbContext.SaveChanges();
                }
            }
            return cmd;
        }
    }
}
