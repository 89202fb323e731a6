/*
 * Clears one CRS sheet. It deletes the sheet's cells except those whose keys start with any
 * CrsList.ServiceCell entry, then resets the sheet's caption and excluded flag. Both statements
 * run in one transaction that is committed at the end.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Principal;
using Csla;
using Csla.Core;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Rules;
using DrasaVex.Domain.CrsDocument.List;
using Npgsql;
using System.Data.Common;
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{


  /// <summary> Серверный метод класса ClearCrsSheetCommandFactory. </summary>
  public class ClearCrsSheetCommandFactory : Csla.Server.ObjectFactory
  {
    #region Методы

    [Csla.RunLocal]
    public DrasaVex.Domain.CrsDocument.Command.ClearCrsSheetCommand Execute
(DrasaVex.Domain.CrsDocument.Command.ClearCrsSheetCommand cmd2)
		{
			using (var trMgr = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
			{
			  using (var cmdDb = trMgr.Connection.CreateCommand())
			  {
				cmdDb.Transaction = trMgr.Transaction;
				cmdDb.CommandType = System.Data.CommandType.Text;
				cmdDb.CommandTimeout = 0;
				cmdDb.CommandText = "delete from B2N_CRS_SHEET_cell where crs_sheet_id = @sheetId";
				cmdDb.Parameters.AddWithValue("sheetId", cmd2.SheetId);
				int cellIndex = 0;
				// Each service entry adds a "not like" condition with a numbered parameter. With
				// two entries the filter gets @cell0 and @cell1, each bound to its entry followed
				// by %, so any key that begins with an entry is kept.
				foreach (string addressCell in CrsList.ServiceCell)
				{
				  cmdDb.CommandText += " and cell_key not like @cell" + cellIndex + " ";
				  cmdDb.Parameters.AddWithValue("cell" + cellIndex, addressCell + "%");
				  cellIndex++;
				}
				cmdDb.ExecuteNonQuery();
				// The parameters are cleared before the command is reused, so sheetId is not added
				// a second time.
				cmdDb.Parameters.Clear();
				cmdDb.CommandText = "update B2N_CRS_SHEET set caption = null, excluded = false where id = @sheetId";
				cmdDb.Parameters.AddWithValue("sheetId", cmd2.SheetId);
				cmdDb.ExecuteNonQuery();
			  }
			  trMgr.Commit();
			}
			return cmd2;
		}
    #endregion Методы
  }
}
