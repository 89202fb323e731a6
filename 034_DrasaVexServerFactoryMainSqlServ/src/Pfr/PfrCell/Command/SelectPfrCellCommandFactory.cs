/*
 * Reads every cell row of one subdocument from the database named in the command and returns the
 * same command with its cell list filled in.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Pfr.PfrCell.Command;
using DrasaVex.Domain.Pfr.PfrCell.Info;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.Pfr.PfrCell.Command
{
    public class SelectPfrCellCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Выбрать ячейки подраздела документа.
        /// </summary>
        [RunLocal]
        public SelectPfrCellCommand Execute(SelectPfrCellCommand cmd)
        {
          
            // This list is never null; it stays empty when the subdocument has no cells.
            var pfrCellList = new PfrCellList();

            string connString = ServerUtils.GetConnectionString(cmd.DbName);
            System.Collections.Generic.List<B2NPfrCell> cells;
            using (DbContextManager<B2SqlDbContext> dbContextManager = DbContextManager<B2SqlDbContext>.GetManager(connString))
            {
                  // ToList runs the query inside the using block, so the rows are already in
                  // memory when the context manager is disposed.
                  cells = dbContextManager.DbContext.B2NPfrCell
                   .Where(w => w.SubdocId == cmd.SubdocId)
                   .ToList();
            }

            pfrCellList.AddRange(cells.Select(item => new Domain.Pfr.PfrCell.Info.PfrCell {
                SubdocId = item.SubdocId,
                Key = item.Key,
                Value = item.Value,
                LineNum = item.LineNum,
                MiniNum = item.MiniNum,
                TableNum = item.TableNum
            }));

            // LoadProperty sets the result on the command without running property rules or
            // authorization, and the command itself is then returned.
            LoadProperty(cmd, SelectPfrCellCommand.PfrCellsProperty, pfrCellList);
            return cmd;
        }
    
    }
}
