/*
 * Deletes all file rows of one document and attachment type. Workflow-document rows that reference
 * those files through DocFileId are removed first, then both removals are saved in one SaveChanges
 * call. The command object is returned unchanged.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Data.Sql;
using System.Data.SqlClient;

using Npgsql;
using NpgsqlTypes;

using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;

using DrasaVex.Domain.File.Command;
using DrasaVex.Domain.File.Info;

using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.File.Command
{
    public class DeleteFilesCommandFactory : ObjectFactory
    {
        public DeleteFilesCommand Execute(DeleteFilesCommand cmd)
        {

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // list is a query that has not run yet; Any, the subquery below and RemoveRange
                // each run it against the database.
                var list = ctx.DbContext.B2NFile.Where(kv => kv.DocumentId == cmd.DocumentId && kv.AttachmentType == (int)cmd.FileType);
                if (list.Any())
                {
                    // Workflow rows are removed together with their files, so no DocFileId is left
                    // pointing at a deleted file.
                    var flds = ctx.DbContext.B2NWorkflowDocument.Where(kv => list.Select(s => s.Id).Contains(kv.DocFileId.Value));
                    if (flds.Any())
                        ctx.DbContext.B2NWorkflowDocument.RemoveRange(flds);

                    ctx.DbContext.B2NFile.RemoveRange(list);
                    // When no file matches, this is never reached and the call writes nothing.
                    ctx.DbContext.SaveChanges();
                }
            }
            return cmd;
        }
    }
}
