/*
 * Sets a document's note and reports the outcome in cmd.Rez. It is true only after the change is
 * saved, and false when no document has DocumentId.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command {
    #region  Описание

    /// <summary>
    /// Обновляет примечание документа
    /// </summary>
    #endregion
    public class SetNoteCommandFactory : ObjectFactory {
        #region  Основные методы

        [RunLocal]
        public SetNoteCommand Execute(SetNoteCommand cmd) {
            using (var ctx = DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext")) {
                // Rez is reset first, so a missing document always reads as false.
                cmd.Rez = false;

                var doc = ctx.DbContext.B2NDocument.FirstOrDefault(kv => kv.Id == cmd.DocumentId);

                if (doc != null) {
                    // A blank or whitespace-only note clears the field to null. Any other note is
                    // stored as given, without trimming.
                    doc.DocNote = string.IsNullOrWhiteSpace(cmd.Note)
                        ? null
                        : cmd.Note;
                    ctx.DbContext.SaveChanges();
                    cmd.Rez = true;
                }
            }

            return cmd;
        }

        #endregion
    }
}
