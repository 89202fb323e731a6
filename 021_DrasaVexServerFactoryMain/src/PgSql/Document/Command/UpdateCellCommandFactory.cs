/*
 * Syncs the single key/value row for a document and cell key with the submitted value. An existing
 * row is deleted when the value is blank, or otherwise overwritten with the trimmed value. A new
 * row is added when none exists and the value is not blank. When two or more rows match, nothing
 * changes.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command {
    #region  Описание

    /// <summary>
    /// Обновляет/удаляет значение ячейки в таблице (Clone 151. NextKeyValueCommandFactory)
    /// </summary>
    #endregion
    public class UpdateCellCommandFactory : ObjectFactory {
        #region  Основные методы

        [EditorBrowsable(EditorBrowsableState.Never)]
        [RunLocal]
        public UpdateCellCommand Execute(UpdateCellCommand cmd) {
            B2NDocKeyValue kv = null;
            using (var ctx = DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext")) {

                // The rows are materialized so Count and the removal work on the same list.
                var lq = ctx.DbContext.B2NDocKeyValue.Where(p => p.DocId == cmd.DocId && p.KeyCell == cmd.Key).ToList();
                
                if (lq.Count == 1) {
                    if (string.IsNullOrWhiteSpace(cmd.Value))
                        ctx.DbContext.B2NDocKeyValue.Remove(lq.FirstOrDefault());
                    else
                        lq.FirstOrDefault().Value = cmd.Value.Trim();
                }
                else if (lq.Count == 0 && !string.IsNullOrWhiteSpace(cmd.Value)) {
                    kv = new B2NDocKeyValue {
                        Id = Guid.NewGuid(),
                        DocId = cmd.DocId,
                        KeyCell = cmd.Key,
                        KeyTemplate = cmd.Key.Substring(0, 12),
                        Isedited = false,
                        Value = cmd.Value.Trim()
                    };
                    ctx.DbContext.B2NDocKeyValue.Add(kv);
                }

                // This is called on every path, including ones that change nothing.
                ctx.DbContext.SaveChanges();
            }

            return cmd;
        }

        #endregion
    }
}
