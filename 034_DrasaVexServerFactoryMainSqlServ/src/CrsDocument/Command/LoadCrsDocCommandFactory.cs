/*
 * Bulk-inserts a document's sheets and all their cells. It reserves one sequence number per sheet,
 * stamps each sheet with its new id and the command's DocumentId, and copies that id onto the
 * sheet's cells. It then streams the sheets into B2N_CRS_SHEET and the flattened cells into
 * B2N_CRS_SHEET_CELL with SqlBulkCopy over the DbContext's connection. The sheet list is emptied
 * before the command is returned.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Core;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Server.Factory.Main.SqlServer.Util;


namespace DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command
{
    public class LoadCrsDocCommandFactory : ObjectFactory
    {
        public LoadCrsDocCommand Execute(LoadCrsDocCommand cmd)
        {
            //Массовая загрузка
            long num = CommonQueries.ReserveSequenceNumbers_Int32("B2N_SEQ_CRS_SHEET", cmd.ListSheet.Sheets.Count);
            // The reserved value is used as the first of a consecutive block: with num = 500 and
            // three sheets, the sheets get ids 500, 501 and 502, and every cell takes the id of
            // its own sheet.
            for (int i = 0; i <cmd.ListSheet.Sheets.Count; i++)
            {
                cmd.ListSheet.Sheets[i].Id = (int)(num + i);
                cmd.ListSheet.Sheets[i].DocId = cmd.DocumentId;
                cmd.ListSheet.Sheets[i].Cells.ForEach(c => c.SheetId = (int)(num + i));
            }
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var ctx = dbContextManager.DbContext;

               
                SqlConnection conn = (SqlConnection) ctx.Database.Connection;
                // SqlBulkCopy needs an open connection; a connection the context has already
                // opened is reused as it is.
                if (conn.State != System.Data.ConnectionState.Open)
                    conn.Open();
                
                using (var reader = cmd.ListSheet.Sheets.GetDataReader())
                {
                    using (var bulkCopy = new SqlBulkCopy(conn))
                    {
                        bulkCopy.DestinationTableName = "B2N_CRS_SHEET";
                        // Only the mapped columns are written, each taken from the sheet property
                        // named first.
                        bulkCopy.ColumnMappings.Add("Id", "ID");
                        bulkCopy.ColumnMappings.Add("DocId", "DOC_ID");
                        bulkCopy.ColumnMappings.Add("DocRefId", "DOC_REF_ID");
                        bulkCopy.ColumnMappings.Add("CorrRefId", "CORR_DOC_REF_ID");
                        bulkCopy.ColumnMappings.Add("ModeWork", "MODE_WORK");
                        bulkCopy.ColumnMappings.Add("PayerNo", "PAYER_NO");
                        bulkCopy.ColumnMappings.Add("Caption", "CAPTION");
                        bulkCopy.ColumnMappings.Add("FormVersion", "FORM_VERSION");
                        bulkCopy.ColumnMappings.Add("NumSheet", "NUM_SHEET");

                        bulkCopy.WriteToServer(reader);
                    }
                }

                // Cells are copied after the sheets and carry the sheet ids set in the loop above.
                var list = cmd.ListSheet.Sheets.SelectMany(sm => sm.Cells).ToList();
                using (var reader = list.GetDataReader())
                {
                    using (var bulkCopy = new SqlBulkCopy(conn))
                    {
                        bulkCopy.DestinationTableName = "B2N_CRS_SHEET_CELL";
                        bulkCopy.ColumnMappings.Add("SheetId", "CRS_SHEET_ID");
                        bulkCopy.ColumnMappings.Add("CellKey", "CELL_KEY");
                        bulkCopy.ColumnMappings.Add("CellValue", "CELL_VALUE");

                        bulkCopy.WriteToServer(reader);
                    }
                }

                // Clearing the sheets keeps the loaded data from travelling back with the returned
                // command.
                cmd.ListSheet.Sheets.Clear();
                return cmd;
            }
        }
    }
}
