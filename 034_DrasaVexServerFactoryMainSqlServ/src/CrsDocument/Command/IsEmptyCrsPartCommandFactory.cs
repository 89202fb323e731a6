/*
 * Sets the command's Result to true when any CRS sheet of the document has a cell with a non-empty
 * value whose key does not start with one of the CrsList.ServiceCell prefixes.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Security.Principal;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    public class IsEmptyCrsPartCommandFactory : ObjectFactory
    {
        public IsEmptyCrsPartCommand Execute(IsEmptyCrsPartCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // This is evaluated as one database query. It is false when the document has no
                // sheets or only blank or service cells. For example, a sheet whose only filled
                // cell key starts with a ServiceCell prefix gives false.
                cmd.Result = ctx.DbContext.B2NCrsSheet
                    .Where(sm => sm.DocId == cmd.DocumentId)
                    .Include(d => d.B2NCrsSheetCell).Any(sm => sm.B2NCrsSheetCell.Any(c => !string.IsNullOrEmpty(c.CellValue)
                                                                                          && !DrasaVex.Domain.CrsDocument.List.CrsList.ServiceCell.Contains(c.CellKey.Substring(0, 6))));
            }
                
            return cmd;
        }
    }
}
