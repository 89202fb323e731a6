/*
 * Bulk-loads a CRS document's sheets and cells into PostgreSQL. It reserves one sequence number
 * per sheet, uses them as sheet ids, stamps each sheet with the document id and each cell with its
 * sheet's id. It then streams all sheets and afterwards all cells through two binary COPY imports
 * on the context's own connection, and empties the sheet list at the end.
 */
using DrasaVex.Domain.CrsDocument.Command;
using Csla.Data.EF6;
using Npgsql;
using System.Data;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using System.Linq;


namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
	public class LoadCrsDocCommandFactory : Csla.Server.ObjectFactory
	{
		public LoadCrsDocCommand Execute(LoadCrsDocCommand cmd)
		{
			// получим стартовое значение последовательности

			var num = CommonQueries.ReserveSequenceNumbers_Int32("B2N_SEQ_CRS_SHEET", cmd.ListSheet.Sheets.Count);

			// заполним его и все его дочерние объекты идентификаторами
			for (var i = 0; i < cmd.ListSheet.Sheets.Count; i++)
			{
				// Ids run on from the reserved start. For example, a start of 100 with three
				// sheets gives 100, 101 and 102, and every cell of the second sheet gets 101.
				cmd.ListSheet.Sheets[i].Id = num + i;
				cmd.ListSheet.Sheets[i].DocId = cmd.DocumentId;
				cmd.ListSheet.Sheets[i].Cells.ForEach(c => c.SheetId = num + i);
			}

			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				var connection = (NpgsqlConnection)ctx.DbContext.Database.Connection;
				// Binary COPY runs on the raw Npgsql connection, so it is opened here if the
				// context has not opened it yet.
				if (connection.State != ConnectionState.Open) connection.Open();

				// The COPY has no column list, so values must be written in the table's column
				// order.
				using (var importer = connection.BeginBinaryImport("copy B2N_CRS_SHEET from STDIN (FORMAT BINARY)"))
				{
					foreach (var sm in cmd.ListSheet.Sheets)
					{
						importer.StartRow();
						importer.Write(sm.Id, NpgsqlTypes.NpgsqlDbType.Integer);
						importer.Write(sm.DocId, NpgsqlTypes.NpgsqlDbType.Uuid);
						importer.Write(sm.DocRefId, NpgsqlTypes.NpgsqlDbType.Varchar);
						importer.Write(sm.CorrRefId, NpgsqlTypes.NpgsqlDbType.Varchar);
						importer.Write(sm.ModeWork, NpgsqlTypes.NpgsqlDbType.Smallint);
						importer.Write(sm.PayerNo, NpgsqlTypes.NpgsqlDbType.Varchar);
						importer.Write(sm.Caption, NpgsqlTypes.NpgsqlDbType.Varchar);
						importer.Write(sm.FormVersion, NpgsqlTypes.NpgsqlDbType.Varchar);
						importer.Write(sm.NumSheet, NpgsqlTypes.NpgsqlDbType.Integer);
					}
					// Without Complete, disposing the importer discards the streamed rows.
					importer.Complete();
				}

				// Cells are copied after the sheets their SheetId values refer to.
				using (var importer = connection.BeginBinaryImport("copy B2N_CRS_SHEET_CELL from STDIN (FORMAT BINARY)"))
				{
					foreach (var smc in cmd.ListSheet.Sheets.SelectMany(sm => sm.Cells).ToList())
					{
						importer.StartRow();
						importer.Write(smc.SheetId, NpgsqlTypes.NpgsqlDbType.Integer);
						importer.Write(smc.CellKey, NpgsqlTypes.NpgsqlDbType.Varchar);
						importer.Write(smc.CellValue, NpgsqlTypes.NpgsqlDbType.Varchar);
					}
					importer.Complete();
				}
			}
			

			// очищаем список листов
			cmd.ListSheet.Sheets.Clear();

			// The command goes back with an empty sheet list.
			return cmd;
		}
	}
}
