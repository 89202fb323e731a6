/*
 * Changes one part of a document's form according to the requested action. Protect clears the
 * obsolete-form notification flag. Any other action asks the database for the current form Id and
 * points the document at it. Nothing is saved when the document is not found.
 */
using System;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Document.Info;
using System.Linq;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    public class UpdateDocFormCommandFactory : ObjectFactory
    {
        public UpdateDocFormCommand Execute(UpdateDocFormCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var dbDoc = (from e in ctx.DbContext.B2NDocument where e.Id == cmd.DocId select e).FirstOrDefault();
                if (dbDoc != null)
                {
                    if (cmd.DocFormAction == ObsoleteDocFormActions.Protect)
                    {
                        dbDoc.ObsoleteFormNotify = false;
                    }
                    else
                    {
                        Guid? docFormId;
                        // The Id comes back through an out parameter. When it is null the document
                        // keeps its current form, though SaveChanges still runs.
                        ctx.DbContext.GetActualDocFormId(cmd.DocId, out docFormId);
                        if (docFormId != null)
                        {
                            dbDoc.DocFormId = docFormId.Value;
                        }
                    }

                    ctx.DbContext.SaveChanges();
                }
            }

            return cmd;
        }
    }
}
