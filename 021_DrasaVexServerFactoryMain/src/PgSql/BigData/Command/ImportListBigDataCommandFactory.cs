/*
 * Bulk-imports a flat list of row and cell records into a document's big-data row and cell tables
 * in PostgreSQL. It reads the document to find its database and table numbers and picks the target
 * part. It then reserves id ranges by reading the next sequence values, and shifts every incoming
 * row and cell id by them. Rows are streamed with a binary COPY first and cells second, each copy
 * retried up to five times, inside one transaction that is rolled back on any failure. After the
 * commit the id sequences are moved past the highest ids written, and the command is returned with
 * its row data cleared.
 */
using Csla.Data.EF6;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Server.Factory.Main.PgSql.BigData.Operation;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla;
using Csla.Data;
using Csla.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class ImportListBigDataCommandFactory : ObjectFactory
    {
        public ImportListBigDataCommand Execute(ImportListBigDataCommand cmd)
        {
            //  сведения о документе
            B2NDocument
                document;
            // DocId must name an existing document: FirstOrDefault yields null for an unknown id,
            // and reading DbNo below would then throw.
            using (var dbCtx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                document = dbCtx.DbContext.B2NDocument.Include(t => t.B2NDocType.B2NDocForm_DocTypeId).FirstOrDefault(d => d.Id == cmd.DocId);

            var
                dbName = document.DbNo;
            var
                tbName = document.TableNo;
            var
                rowTable = dbName.GetTableRowName(tbName);
            var
                cellTable = dbName.GetTableCellName(tbName);

            var
                partList = PartOperationFactory.GetPartList(cmd.DocId, dbName, tbName);
            // The part list pairs keys with part numbers; the key whose value equals cmd.PartNo
            // becomes part_id of every new row, and if none matches, the default pair's key is
            // used.
            var
                partId = partList.FirstOrDefault(p => p.Value == cmd.PartNo).Key;
            CommonQueries.UpdateSequenceNumber(rowTable + "_id_seq", rowTable, "ID");
            CommonQueries.UpdateSequenceNumber(cellTable + "_id_seq", cellTable, "ID");
            // Incoming ids are local numbers that become database ids by adding this offset: if
            // nextval returns 100, newRowId is 101, so local row 0 is stored as 101 and local row
            // 5 as 106. Cell ids are shifted the same way by newCellId.
            var
                newRowId = CommonQueries.GetNextvalSequenceNumber_Int32(rowTable + "_id_seq") + 1;
            var
                newCellId = CommonQueries.GetNextvalSequenceNumber_Int32(cellTable + "_id_seq") + 1;
            // Both dictionaries hold the shifted ids actually written, with key equal to value;
            // they stop a row being written twice and give the maxima used to move the sequences
            // after the commit.
            var
                rowReverse = new Dictionary<int, int>();
            var
                cellsReverse = new Dictionary<long, long>();

            using (var tran = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                try
                {
                    // With no records nothing is copied or committed, yet the command still
                    // reports success.
                    if (cmd.OiLinearRows.Rows.Any())
                    {
                        // Each attempt restarts the whole row copy; success sets import to 5 to
                        // leave the loop, and the fifth failure rethrows to the outer rollback.
                        for (var import = 0; import < 5;)
                        {
                            // Cleared on each attempt so ids seen in a failed attempt don't
                            // suppress those rows in the retry.
                            rowReverse.Clear();

                            if (tran.Connection.State != ConnectionState.Open) tran.Connection.Open();
                            var bulkRowCopy = tran.Connection.BeginBinaryImport("copy " + rowTable + " (id, part_id, parent_cell_id) from STDIN (FORMAT BINARY)");
                            try
                            {
                                foreach (var s in cmd.OiLinearRows.Rows.Select(
                                             s => new
                                             {
                                                 rowId = s.GetInt32("rowId"),
                                                 cellId = s.GetNuInt64("cellId"),
                                                 childRowId = s.GetNuInt32("childRowId"),
                                                 childColNum = s.GetInt32("childColNum"),
                                                 cellValue = s.GetString("cellValue"),
                                                 colNum = s.GetInt32("colNum")
                                             }))
                                {
                                    // Many cell records share one row, so each shifted row id is
                                    // written only once; a record that carries childRowId
                                    // describes a child row and is keyed by that id instead of
                                    // rowId.
                                    var row = s.childRowId ?? s.rowId;
                                    if (!rowReverse.ContainsKey(row + newRowId))
                                    {
                                        rowReverse.Add(row + newRowId, row + newRowId);
                                        // Top-level rows get a null parent; child rows point at
                                        // cellId shifted by newCellId, the same id the owning cell
                                        // receives in the cell copy.
                                        if (!s.childRowId.HasValue)
                                        {
                                            bulkRowCopy.WriteRow(
                                                row + newRowId,
                                                partId,
                                                DBNull.Value
                                                );
                                        }
                                        else
                                        {
                                            bulkRowCopy.WriteRow(
                                                row + newRowId,
                                                partId,
                                                s.cellId + newCellId
                                                );
                                        }
                                    }
                                }
                                // Complete finishes the COPY; disposing the importer without it
                                // cancels the import.
                                bulkRowCopy.Complete();
                                import = 5;
                            }
                            catch (Exception e)
                            {
                                import++;
                                if (import == 5) throw;
                            }
                            finally
                            {
                                if (bulkRowCopy != null)
                                    bulkRowCopy.Dispose();
                            }
                        }

                        for (var import = 0; import < 5;)
                        {
                            cellsReverse.Clear();

                            if (tran.Connection.State != ConnectionState.Open) tran.Connection.Open();
                            // No column list is given, so the five values written per record must
                            // match the cell table's column order: id, row id, column number,
                            // value, and a boolean written as false.
                            var bulkCopy = tran.Connection.BeginBinaryImport("copy " + cellTable + " from STDIN (FORMAT BINARY)");
                            try
                            {
                                var allOk = false;
                                foreach (var s in cmd.OiLinearRows.Rows.Select(
                                             s => new
                                             {
                                                 cellId = s.GetInt64("cellId"),
                                                 rowId = s.GetInt32("rowId"),
                                                 colNum = s.GetInt16("colNum"),
                                                 cellValue = s.GetString("cellValue"),
                                                 childRowId = s.GetNuInt32("childRowId"),
                                                 childCellId = s.GetNuInt64("childCellId"),
                                                 childColNum = s.GetInt16("childColNum")
                                             }
                                         ))
                                {
                                    //  только заполненные ячейки
                                    if (string.IsNullOrEmpty(s.cellValue)) continue;

                                    // Only cells with a value are written; if none have one, the
                                    // loop exits after completing an empty copy and the cell sequence
                                    // stays unchanged.
                                    allOk = true;
                                    bulkCopy.StartRow();
                                    // запись ячейки
                                    if (!s.childCellId.HasValue) //   не запись строки
                                    {
                                        bulkCopy.Write(s.cellId + newCellId, NpgsqlDbType.Bigint);
                                        bulkCopy.Write(s.rowId + newRowId, NpgsqlDbType.Integer);
                                        bulkCopy.Write(s.colNum, unchecked(NpgsqlDbType.Smallint));
                                        bulkCopy.Write(s.cellValue, NpgsqlDbType.Varchar);
                                        bulkCopy.Write(false, NpgsqlDbType.Boolean);
                                        // Add throws on a duplicate cell id, and that exception
                                        // counts as one of the five failed attempts.
                                        cellsReverse.Add(s.cellId + newCellId, s.cellId + newCellId);
                                    }
                                    else //  запись строки
                                    {
                                        bulkCopy.Write(s.childCellId.Value + newCellId, NpgsqlDbType.Bigint);
                                        bulkCopy.Write(s.childRowId.Value + newRowId, NpgsqlDbType.Integer);
                                        bulkCopy.Write(s.childColNum, unchecked(NpgsqlDbType.Smallint));
                                        bulkCopy.Write(s.cellValue, NpgsqlDbType.Varchar);
                                        bulkCopy.Write(false, NpgsqlDbType.Boolean);
                                        cellsReverse.Add(s.childCellId.Value + newCellId, s.childCellId.Value + newCellId);
                                    }
                                }
                                if (!allOk) { bulkCopy.Complete(); break; }

                                bulkCopy.Complete();
                                import = 5;
                            }
                            catch (Exception e)
                            {
                                import++;
                                if (import == 5) throw;
                            }
                            finally
                            {
                                if (bulkCopy != null)
                                    bulkCopy.Dispose();
                            }
                        }

                        // The commit comes before the sequences move, so they are only advanced
                        // once rows and cells are stored.
                        tran.Commit();
                        // rowReverse cannot be empty here because every record adds its row; with
                        // a highest row id of 106 the row sequence is set from 107. Cells may all
                        // have empty values, hence the Any check before the cell sequence.
                        CommonQueries.UpdateSequenceNumber(rowTable + "_id_seq", rowTable, "ID", rowReverse.Max(m => m.Key) + 1);
                        if (cellsReverse.Any())
                            CommonQueries.UpdateSequenceNumber(cellTable + "_id_seq", cellTable, "ID", cellsReverse.Max(m => m.Key) + 1L);
                    }
                }
                catch
                {
                    // Any failure, including the fifth failed attempt of either copy, undoes
                    // everything written in this transaction before the exception is rethrown.
                    tran.Transaction.Rollback();
                    throw;
                }
            }

            cmd.Result = true;
            // The imported records are dropped so the returned command no longer carries them.
            cmd.LinearRows = null;
            cmd.OiLinearRows = null;
            return cmd;
        }
    }
}
