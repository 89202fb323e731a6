using System.Collections.Generic;
using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Massive;

// The CRS sheet cells' SQL Server factories (twins of 021's).
namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    /// <summary> The cells of one CRS sheet, keys unpacked. </summary>
    public class SelectCrsSheetCommandFactory : ObjectFactory
    {
        public SelectCrsSheetCommand Execute(SelectCrsSheetCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                cmd.ListSheet = ctx.DbContext.B2NCrsSheetCell.Where(f => f.CrsSheetId == cmd.SheetId).ToList()
                    .Select(c => new CrsCell { SheetId = cmd.SheetId, CellKey = CrsSheet.UnPackKey(c.CellKey), CellValue = c.CellValue }).ToList();
            return cmd;
        }
    }

    /// <summary> Adds the cells given (sheet, packed key, value) and empties the command's list. </summary>
    public class WriteCrsCellListCommandFactory : ObjectFactory
    {
        public WriteCrsCellListCommand Execute(WriteCrsCellListCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                ctx.DbContext.B2NCrsSheetCell.AddRange(cmd.Cells.Select(i => new B2NCrsSheetCell { CrsSheetId = i.SheetId, CellKey = i.CellKey, CellValue = i.CellValue }));
                ctx.DbContext.SaveChanges();
            }
            cmd.Cells.Clear();
            return cmd;
        }
    }
}
