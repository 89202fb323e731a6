/*
 * Clears one CRS sheet in a single SQL transaction. It deletes the sheet's cells whose keys start
 * with none of the service-cell prefixes, then nulls the sheet's caption and resets its excluded
 * flag. The command object is returned unchanged.
 */
using System.Data.SqlClient;
using Csla.Data;
using DrasaVex.CoreLib;
using DrasaVex.Domain.CrsDocument.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    public class ClearCrsSheetCommandFactory : Csla.Server.ObjectFactory
    {

        /// <summary>
        /// Очищает ячейки листа, кроме служебных, и сбрасывает его заголовок.
        /// </summary>
        /// <param name="cmd2">Команда с идентификатором листа.</param>
		[Csla.RunLocal()]
        public ClearCrsSheetCommand Execute(ClearCrsSheetCommand cmd2)
        {
			using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
			{
                using (SqlCommand cmd = ctx.Connection.CreateCommand())
                {
                    cmd.Transaction = ctx.Transaction;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@sheetId", cmd2.SheetId);
                    cmd.CommandText = "delete from B2N_CRS_SHEET_cell where crs_sheet_id = @sheetId";
                    int index = 0;
                    // Each service prefix adds its own numbered parameter and an extra AND
                    // condition, so a cell is deleted only if its key matches no prefix. With two
                    // prefixes the text ends "and cell_key not like @cell0 + '%' and cell_key not
                    // like @cell1 + '%'".
                    foreach (string item in DrasaVex.Domain.CrsDocument.List.CrsList.ServiceCell)
                    {
                        string paramName = "@cell" + index++;
                        cmd.Parameters.AddWithValue(paramName, (object)item ?? string.Empty);
                        cmd.CommandText += " and cell_key not like " + paramName + " + '%' ";
                    }
                    cmd.ExecuteNonQuery();
                    // The update reuses the same command and its @sheetId parameter.
                    cmd.CommandText = "update B2N_CRS_SHEET set caption = null, excluded = 0 where id = @sheetId";
                    cmd.ExecuteNonQuery();
                }
				// Commit is reached only after both statements succeed.
				ctx.Commit();
			}
			// вернуть обновленные объекты бизнеса.
			return cmd2;

        }



    }
}
