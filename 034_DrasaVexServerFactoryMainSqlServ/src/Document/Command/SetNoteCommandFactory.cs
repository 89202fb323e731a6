/*
 * Saves a note on one document through the EF context and reports in Rez whether a document with
 * that id was found and saved.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    public class SetNoteCommandFactory : ObjectFactory
    {
        [RunLocal]
        public SetNoteCommand Execute(SetNoteCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Rez stays false when no document has DocumentId.
                cmd.Rez = false;
                var doc = ctx.DbContext.B2NDocument.FirstOrDefault(kv => kv.Id == cmd.DocumentId);
                if (doc != null)
                {
                    // A null, empty or whitespace-only note is stored as null, which clears the
                    // note.
                    doc.DocNote = string.IsNullOrWhiteSpace(cmd.Note) ? null : cmd.Note;
                    ctx.DbContext.SaveChanges();
                    cmd.Rez = true;
                }
            }
            return cmd;
        }
    }
}
