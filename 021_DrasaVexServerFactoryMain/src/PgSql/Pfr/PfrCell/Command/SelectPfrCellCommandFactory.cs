/*
 * Fills a SelectPfrCellCommand with the cells of one subdocument, read from the database the
 * command names. Execute opens an EF6 context through the CSLA context manager and reads the
 * matching rows before the context is disposed. It then copies each row into a PfrCell and loads
 * the resulting list into the command's cell property.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Pfr.PfrCell.Command;
using DrasaVex.Domain.Pfr.PfrCell.Info;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Pfr.PfrCell.Command
{
    /// <summary>
    /// Фабрика для <see cref="SelectPfrCellCommand"/>
    /// </summary>
    public class SelectPfrCellCommandFactory : ObjectFactory
    {
        [RunLocal]
        public SelectPfrCellCommand Execute(SelectPfrCellCommand cmd)
        {
            var pfrCellsList = new PfrCellList();

            var cs = ServerUtils.GetConnectionString(cmd.DbName);
            List<B2NPfrCell> pfrCellsData;
            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager(cs))
            {
                // ToList runs the query inside the using block, so the rows exist before the
                // context is released. A subdocument with no cells gives an empty list, not null.
                pfrCellsData = ctx.DbContext.B2NPfrCell.Where(w => w.SubdocId == cmd.SubdocId).ToList();
            }
            ((List<DrasaVex.Domain.Pfr.PfrCell.Info.PfrCell>)pfrCellsList).AddRange(pfrCellsData.Select(item => new DrasaVex.Domain.Pfr.PfrCell.Info.PfrCell
            {
                SubdocId = item.SubdocId,
                Key = item.Key,
                Value = item.Value,
                LineNum = item.LineNum,
                MiniNum = item.MiniNum,
                TableNum = item.TableNum
            }));

            // LoadProperty stores the list on the command without running business rules or
            // authorization checks for that property.
            LoadProperty(cmd, SelectPfrCellCommand.PfrCellsProperty, pfrCellsList);

            return cmd;

        }
    }
}
