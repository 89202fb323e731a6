/*
 * Loads every cell row of one sheet, unpacks each stored key through CrsSheet.UnPackKey and places
 * the resulting CrsCell list on the command.
 */
using System.Collections.Generic;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
	/// <summary>
	///     Выбираем все данные ОФР офра
	/// </summary>
	public class SelectCrsSheetCommandFactory : Csla.Server.ObjectFactory
	{
		public SelectCrsSheetCommand Execute(SelectCrsSheetCommand cmd)
		{
			var listCrsCell = new List<CrsCell>();
			using (var ctxMgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				// A sheet with no rows yields an empty list rather than null.
				var model = ctxMgr.DbContext.B2NCrsSheetCell.Where(f => f.CrsSheetId == cmd.SheetId);
				foreach (var oneRow in model)
				{
					var m = new CrsCell
					{
						SheetId = cmd.SheetId,
						CellKey = CrsSheet.UnPackKey(oneRow.CellKey),
						CellValue = oneRow.CellValue
					};
					listCrsCell.Add(m);
				}
			}
			cmd.ListSheet = listCrsCell;
			return cmd;
		}
	}
}
