/*
 * Each method forwards one call to a SQL Server stored procedure through Entity Framework's
 * Database.ExecuteSqlCommand and returns that procedure's integer return status. Every method
 * follows the same sequence. It wraps each argument in a typed input SqlParameter and swaps a
 * missing nullable value or a null reference for DBNull.Value. It then adds an output parameter
 * @procResult, runs an EXEC statement that assigns the return status to it, and unboxes the
 * result. The methods share no state beyond the context's Database connection, and none calls
 * another, so any order the sheet, row and cell procedures expect must come from callers or the
 * database. Two methods send whole DataTables as table-valued parameters.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
    {
		/// <summary>
		/// Sends one cell of an imported FATCA table to ImportFormFatcaTable_CreateCell, identified
		/// by document, key, sheet and row, and returns the procedure's return status rather than a
		/// row count.
		/// </summary>
		public int ImportFormFatcaTableCreateCell(System.Guid? docId, string cellKey, string cellValue, int? sheetNum, int? rowNum)
		{
			// Value starts as GetValueOrDefault(), which is Guid.Empty for a null docId, and is
			// replaced by DBNull.Value just below. For example, docId = null first yields
			// Guid.Empty, then ends as NULL on the server, so Guid.Empty is never sent in place of
			// a missing id.
			var paramDocId = new SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = docId.GetValueOrDefault()
            };
            // This check must come after the initializer. Dropping it would turn every missing id
            // into the all-zero Guid instead of SQL NULL.
            if (!docId.HasValue)
            {
                paramDocId.Value = DBNull.Value;
            }
			// Size = 12 caps what SqlClient transmits for this varchar input, so characters of a
			// longer key past the twelfth are not sent. A null key becomes NULL just below.
			var paramCellKey = new SqlParameter
            {
                ParameterName = "@CellKey",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = cellKey,
                Size = 12
            };
            // SqlClient treats a parameter whose Value is a plain null reference as unset rather
            // than as SQL NULL, so null strings are converted to DBNull.Value before execution.
            if (paramCellKey.Value == null)
            {
                paramCellKey.Value = DBNull.Value;
            }
			// The cell text is sent as non-Unicode varchar limited to 4000 characters, a much
			// wider limit than the 12 used for the key.
			var paramCellValue = new SqlParameter
            {
                ParameterName = "@CellValue",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = cellValue,
                Size = 4000
            };
            if (paramCellValue.Value == null)
            {
                paramCellValue.Value = DBNull.Value;
            }
			// For int parameters the same pattern applies: a null sheet number first becomes 0
			// through GetValueOrDefault and is then overwritten with DBNull, so 0 on the server
			// always means a real sheet 0 was passed.
			var paramSheetNum = new SqlParameter
            {
                ParameterName = "@SheetNum",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = sheetNum.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!sheetNum.HasValue)
            {
                paramSheetNum.Value = DBNull.Value;
            }
			var paramRowNum = new SqlParameter
            {
                ParameterName = "@RowNum",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = rowNum.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!rowNum.HasValue)
            {
                paramRowNum.Value = DBNull.Value;
            }
			// The output parameter needs no Size because int is fixed-length. It stays unset until
			// ExecuteSqlCommand returns, so it is read only after the call.
			var paramProcResult = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // The placeholders bind by position to the procedure's own parameters, so the order
            // here (docId, CellKey, CellValue, SheetNum, RowNum) must match the procedure's
            // declaration. By default EF6 runs this command inside a transaction if none is
            // already open. The rows-affected count that ExecuteSqlCommand returns is discarded.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormFatcaTable_CreateCell] @docId, @CellKey, @CellValue, @SheetNum, @RowNum", paramDocId, paramCellKey, paramCellValue, paramSheetNum, paramRowNum, paramProcResult);
            // T-SQL sets an EXEC return status of 0 when the procedure ends without an explicit
            // RETURN value, so a successful run with no RETURN yields 0 here.
            return (int)paramProcResult.Value;
		}
		/// <summary>
		/// Creates a row entry through ImportFormFatcaTable_CreateRow. Unlike CreateCell, the
		/// document id is the last argument, both in the C# signature and in the EXEC text.
		/// </summary>
		public int ImportFormFatcaTableCreateRow(string rowKey, int? sheetNum, int? rowNum, System.Guid? docId)
		{
			// The row key follows the same 12-character varchar limit as the cell key, and null is
			// converted to DBNull.
			var paramRowKey = new SqlParameter
            {
                ParameterName = "@RowKey",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = rowKey,
                Size = 12
            };
            if (paramRowKey.Value == null)
            {
                paramRowKey.Value = DBNull.Value;
            }
			var paramSheetNum = new SqlParameter
            {
                ParameterName = "@SheetNum",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = sheetNum.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!sheetNum.HasValue)
            {
                paramSheetNum.Value = DBNull.Value;
            }
			var paramRowNum = new SqlParameter
            {
                ParameterName = "@RowNum",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = rowNum.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!rowNum.HasValue)
            {
                paramRowNum.Value = DBNull.Value;
            }
			// The placeholder here is @DocId, whereas CreateCell uses @docId. Each name only has
			// to match its own SqlParameter within this one command, so the two spellings do not
			// interfere.
			var paramDocId = new SqlParameter
            {
                ParameterName = "@DocId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = docId.GetValueOrDefault()
            };
            if (!docId.HasValue)
            {
                paramDocId.Value = DBNull.Value;
            }
			var paramProcResult = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // Order is RowKey, SheetNum, RowNum, DocId. If a caller swaps sheetNum and rowNum,
            // both still bind as int and no error surfaces, because the binding is positional.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormFatcaTable_CreateRow] @RowKey, @SheetNum, @RowNum, @DocId", paramRowKey, paramSheetNum, paramRowNum, paramDocId, paramProcResult);
            return (int)paramProcResult.Value;
		}
		/// <summary>
		/// Registers a sheet through ImportFormFatcaTable_CreateSheet using a report-part key,
		/// sheet number and document id. It does not itself create the rows or cells that the two
		/// methods above send.
		/// </summary>
		public int ImportFormFatcaTableCreateSheet(string reportPartKey, int? sheetNum, System.Guid? docId)
		{
			// The report-part key uses the same 12-character varchar cap and the same
			// null-to-DBNull rule as the row and cell keys.
			var paramReportPartKey = new SqlParameter
            {
                ParameterName = "@ReportPartKey",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = reportPartKey,
                Size = 12
            };
            if (paramReportPartKey.Value == null)
            {
                paramReportPartKey.Value = DBNull.Value;
            }
			var paramSheetNum = new SqlParameter
            {
                ParameterName = "@SheetNum",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = sheetNum.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!sheetNum.HasValue)
            {
                paramSheetNum.Value = DBNull.Value;
            }
			var paramDocId = new SqlParameter
            {
                ParameterName = "@DocId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = docId.GetValueOrDefault()
            };
            if (!docId.HasValue)
            {
                paramDocId.Value = DBNull.Value;
            }
			var paramProcResult = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // The EXEC passes three positional arguments in the order ReportPartKey, SheetNum,
            // DocId, then captures the return status.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormFatcaTable_CreateSheet] @ReportPartKey, @SheetNum, @DocId", paramReportPartKey, paramSheetNum, paramDocId, paramProcResult);
            return (int)paramProcResult.Value;
		}
		/// <summary>
		/// Runs ImportFormFatcaTable_GrTypeAcc for one document. The document id is its only input,
		/// and a null id is sent as NULL rather than Guid.Empty.
		/// </summary>
		public int ImportFormFatcaTableGrTypeAcc(System.Guid? docId)
		{
			var paramDocId = new SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = docId.GetValueOrDefault()
            };
            if (!docId.HasValue)
            {
                paramDocId.Value = DBNull.Value;
            }
			var paramProcResult = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // The command carries one input and one output parameter. Whatever the procedure
            // changes is visible to the caller only through the database, while the returned int
            // is just its status.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormFatcaTable_GrTypeAcc] @docId", paramDocId, paramProcResult);
            return (int)paramProcResult.Value;
		}
		/// <summary>
		/// Calls ImportFormFatcaTable_Owner with a subject id, document id and sheet number. Each
		/// nullable argument independently becomes NULL when missing, so any combination of the
		/// three can reach the procedure.
		/// </summary>
		public int ImportFormFatcaTableOwner(int? subjectId, System.Guid? docId, int? sheetNum)
		{
			// A null subjectId passes through GetValueOrDefault as 0 and is then replaced by
			// DBNull. Only a caller-supplied 0 reaches the server as 0.
			var paramSubjectId = new SqlParameter
            {
                ParameterName = "@subjectId",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = subjectId.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!subjectId.HasValue)
            {
                paramSubjectId.Value = DBNull.Value;
            }
			var paramDocId = new SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = docId.GetValueOrDefault()
            };
            if (!docId.HasValue)
            {
                paramDocId.Value = DBNull.Value;
            }
			var paramSheetNum = new SqlParameter
            {
                ParameterName = "@SheetNum",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = sheetNum.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!sheetNum.HasValue)
            {
                paramSheetNum.Value = DBNull.Value;
            }
			var paramProcResult = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // The argument order is subjectId, docId, SheetNum, which differs from the C#
            // parameter order of CreateCell, so copying a call between the two needs care.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormFatcaTable_Owner] @subjectId, @docId, @SheetNum", paramSubjectId, paramDocId, paramSheetNum, paramProcResult);
            return (int)paramProcResult.Value;
		}
		/// <summary>
		/// Invokes ImportFormFatcaTable_Subject for a document, using the same single-Guid shape as
		/// GrTypeAcc.
		/// </summary>
		public int ImportFormFatcaTableSubject(System.Guid? docId)
		{
			var paramDocId = new SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = docId.GetValueOrDefault()
            };
            if (!docId.HasValue)
            {
                paramDocId.Value = DBNull.Value;
            }
			var paramProcResult = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // The EXEC text, parameter array and return handling are identical to GrTypeAcc apart
            // from the procedure name.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormFatcaTable_Subject] @docId", paramDocId, paramProcResult);
            return (int)paramProcResult.Value;
		}
		/// <summary>
		/// Calls ImportFormFatcaTable_Tin with the same three inputs, in the same order and with
		/// the same null handling, as the Owner method.
		/// </summary>
		public int ImportFormFatcaTableTin(int? subjectId, System.Guid? docId, int? sheetNum)
		{
			var paramSubjectId = new SqlParameter
            {
                ParameterName = "@subjectId",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = subjectId.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!subjectId.HasValue)
            {
                paramSubjectId.Value = DBNull.Value;
            }
			var paramDocId = new SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = docId.GetValueOrDefault()
            };
            if (!docId.HasValue)
            {
                paramDocId.Value = DBNull.Value;
            }
			var paramSheetNum = new SqlParameter
            {
                ParameterName = "@SheetNum",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = sheetNum.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!sheetNum.HasValue)
            {
                paramSheetNum.Value = DBNull.Value;
            }
			var paramProcResult = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // Placeholders bind positionally as subjectId, docId, SheetNum, matching the order
            // used for the Owner procedure.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormFatcaTable_Tin] @subjectId, @docId, @SheetNum", paramSubjectId, paramDocId, paramSheetNum, paramProcResult);
            return (int)paramProcResult.Value;
		}
		/// <summary>
		/// Calls ImportFromCrsTable_ThirdParty with a flag, two parent-id bounds and a sheet
		/// number. This is the only method here whose procedure name begins ImportFromCrs rather
		/// than ImportFormFatca.
		/// </summary>
		public int ImportFromCrsTableThirdParty(bool? jurFiz, int? parentIdFrom, int? parentIdTo, int? sheetNum)
		{
			// A bool? maps to SQL bit: true is sent as 1 and false as 0. Null first becomes false
			// through GetValueOrDefault and is then replaced by DBNull, so a missing flag reaches
			// the server as NULL, not 0.
			var paramJurFiz = new SqlParameter
            {
                ParameterName = "@JurFiz",
                SqlDbType = System.Data.SqlDbType.Bit,
                Direction = System.Data.ParameterDirection.Input,
                Value = jurFiz.GetValueOrDefault()
            };
            if (!jurFiz.HasValue)
            {
                paramJurFiz.Value = DBNull.Value;
            }
			// Each bound is converted independently. Nothing here checks that ParentIdFrom is not
			// greater than ParentIdTo, and either bound may arrive as NULL on its own.
			var paramParentIdFrom = new SqlParameter
            {
                ParameterName = "@ParentIdFrom",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = parentIdFrom.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!parentIdFrom.HasValue)
            {
                paramParentIdFrom.Value = DBNull.Value;
            }
			var paramParentIdTo = new SqlParameter
            {
                ParameterName = "@ParentIdTo",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = parentIdTo.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!parentIdTo.HasValue)
            {
                paramParentIdTo.Value = DBNull.Value;
            }
			var paramSheetNum = new SqlParameter
            {
                ParameterName = "@SheetNum",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = sheetNum.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!sheetNum.HasValue)
            {
                paramSheetNum.Value = DBNull.Value;
            }
			var paramProcResult = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // Four positional inputs are passed in the order JurFiz, ParentIdFrom, ParentIdTo,
            // SheetNum, followed by the output status.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFromCrsTable_ThirdParty] @JurFiz, @ParentIdFrom, @ParentIdTo, @SheetNum", paramJurFiz, paramParentIdFrom, paramParentIdTo, paramSheetNum, paramProcResult);
            return (int)paramProcResult.Value;
		}
		/// <summary>
		/// Calls ImportUnitITTable with a load id and a document id. Both nullable inputs fall back
		/// to NULL when absent.
		/// </summary>
		public int ImportUnitItTable(int? loadid, System.Guid? docid)
		{
			// The load id is sent as int. A missing value becomes DBNull rather than 0 by the same
			// two-step assignment used throughout.
			var paramLoadid = new SqlParameter
            {
                ParameterName = "@LOADID",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = loadid.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!loadid.HasValue)
            {
                paramLoadid.Value = DBNull.Value;
            }
			var paramDocid = new SqlParameter
            {
                ParameterName = "@DOCID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = docid.GetValueOrDefault()
            };
            if (!docid.HasValue)
            {
                paramDocid.Value = DBNull.Value;
            }
			var paramProcResult = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // The placeholder names are upper case here (@LOADID, @DOCID). They only need to match
            // the ParameterName values in this call, and binding to the procedure stays
            // positional.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportUnitITTable] @LOADID, @DOCID", paramLoadid, paramDocid, paramProcResult);
            return (int)paramProcResult.Value;
		}
		/// <summary>
		/// Sends a batch of cells for one document to InsertCells in a single round trip, as a
		/// table-valued parameter instead of one call per cell.
		/// </summary>
		public int InsertCells(System.Guid? docId, System.Data.DataTable cells)
		{
			var paramDocId = new SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = docId.GetValueOrDefault()
            };
            if (!docId.HasValue)
            {
                paramDocId.Value = DBNull.Value;
            }
			// Structured plus TypeName tells SqlClient to send the DataTable as the user-defined
			// table type dbo.CellType. The DataTable's columns must line up with that type's
			// columns in order and compatible types, or execution fails on the server.
			var paramCells = new SqlParameter
            {
                ParameterName = "@cells",
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                Value = cells,
                TypeName = "dbo.CellType"
            };
            // A null DataTable is swapped for DBNull.Value. An empty but non-null DataTable is
            // sent as-is, with zero rows.
            if (paramCells.Value == null)
            {
                paramCells.Value = DBNull.Value;
            }
			var paramProcResult = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // docId comes before the table in the EXEC text, matching the positional order
            // expected by InsertCells.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[InsertCells] @docId, @cells", paramDocId, paramCells, paramProcResult);
            return (int)paramProcResult.Value;
		}
		/// <summary>
		/// Uses the same batch pattern as InsertCells, but sends its rows as dbo.DynamicType to
		/// InsertDynamic.
		/// </summary>
		public int InsertDynamic(System.Guid? docId, System.Data.DataTable dynamics)
		{
			var paramDocId = new SqlParameter
            {
                ParameterName = "@docId",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = docId.GetValueOrDefault()
            };
            if (!docId.HasValue)
            {
                paramDocId.Value = DBNull.Value;
            }
			// The DataTable must match the columns of dbo.DynamicType, not dbo.CellType. Passing a
			// table built for InsertCells here would only fail once it reaches the server.
			var paramDynamics = new SqlParameter
            {
                ParameterName = "@dynamics",
                SqlDbType = System.Data.SqlDbType.Structured,
                Direction = System.Data.ParameterDirection.Input,
                Value = dynamics,
                TypeName = "dbo.DynamicType"
            };
            if (paramDynamics.Value == null)
            {
                paramDynamics.Value = DBNull.Value;
            }
			var paramProcResult = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // The command passes the document id and the table, then reads the return status
            // exactly as in the other methods.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[InsertDynamic] @docId, @dynamics", paramDocId, paramDynamics, paramProcResult);
            return (int)paramProcResult.Value;
		}
		/// <summary>
		/// Passes ten values describing a navigator item to InsertFavorite: four Guids, four
		/// strings, a short and an int. Every one of them may be null and is then sent as NULL.
		/// </summary>
		public int InsertFavorite(System.Guid? itemId, System.Guid? parentItemId, System.Guid? taxPayerId, string navigatorItemType, string parentNavItemType, string itemName, string fullItemName, short? imageIndex, int? itemHashCode, System.Guid? documentId)
		{
			var paramItemId = new SqlParameter
            {
                ParameterName = "@ITEM_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = itemId.GetValueOrDefault()
            };
            if (!itemId.HasValue)
            {
                paramItemId.Value = DBNull.Value;
            }
			var paramParentItemId = new SqlParameter
            {
                ParameterName = "@PARENT_ITEM_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = parentItemId.GetValueOrDefault()
            };
            if (!parentItemId.HasValue)
            {
                paramParentItemId.Value = DBNull.Value;
            }
			// Each Guid input, including the parent item and tax-payer ids, uses the
			// Guid.Empty-then-DBNull sequence, so none of the four ids is ever sent as the
			// all-zero Guid in place of a missing value.
			var paramTaxPayerId = new SqlParameter
            {
                ParameterName = "@TAX_PAYER_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = taxPayerId.GetValueOrDefault()
            };
            if (!taxPayerId.HasValue)
            {
                paramTaxPayerId.Value = DBNull.Value;
            }
			// The two item-type strings are limited to 100 varchar characters, the item name to
			// 500 and the full name to 1000. Longer text is not transmitted beyond those sizes.
			var paramNavigatorItemType = new SqlParameter
            {
                ParameterName = "@NAVIGATOR_ITEM_TYPE",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = navigatorItemType,
                Size = 100
            };
            if (paramNavigatorItemType.Value == null)
            {
                paramNavigatorItemType.Value = DBNull.Value;
            }
			var paramParentNavItemType = new SqlParameter
            {
                ParameterName = "@PARENT_NAV_ITEM_TYPE",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = parentNavItemType,
                Size = 100
            };
            if (paramParentNavItemType.Value == null)
            {
                paramParentNavItemType.Value = DBNull.Value;
            }
			var paramItemName = new SqlParameter
            {
                ParameterName = "@ITEM_NAME",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = itemName,
                Size = 500
            };
            if (paramItemName.Value == null)
            {
                paramItemName.Value = DBNull.Value;
            }
			var paramFullItemName = new SqlParameter
            {
                ParameterName = "@FULL_ITEM_NAME",
                SqlDbType = System.Data.SqlDbType.VarChar,
                Direction = System.Data.ParameterDirection.Input,
                Value = fullItemName,
                Size = 1000
            };
            if (paramFullItemName.Value == null)
            {
                paramFullItemName.Value = DBNull.Value;
            }
			// short? maps to SmallInt, so any short value fits without conversion. Null is sent as
			// NULL rather than 0.
			var paramImageIndex = new SqlParameter
            {
                ParameterName = "@IMAGE_INDEX",
                SqlDbType = System.Data.SqlDbType.SmallInt,
                Direction = System.Data.ParameterDirection.Input,
                Value = imageIndex.GetValueOrDefault(),
                Precision = 5,
                Scale = 0
            };
            if (!imageIndex.HasValue)
            {
                paramImageIndex.Value = DBNull.Value;
            }
			// The hash code is sent as a plain int. A negative value such as -5 goes through
			// unchanged; only null is turned into NULL.
			var paramItemHashCode = new SqlParameter
            {
                ParameterName = "@ITEM_HASH_CODE",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Input,
                Value = itemHashCode.GetValueOrDefault(),
                Precision = 10,
                Scale = 0
            };
            if (!itemHashCode.HasValue)
            {
                paramItemHashCode.Value = DBNull.Value;
            }
			var paramDocumentId = new SqlParameter
            {
                ParameterName = "@DOCUMENT_ID",
                SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
                Direction = System.Data.ParameterDirection.Input,
                Value = documentId.GetValueOrDefault()
            };
            if (!documentId.HasValue)
            {
                paramDocumentId.Value = DBNull.Value;
            }
			var paramProcResult = new SqlParameter
            {
                ParameterName = "@procResult",
                SqlDbType = System.Data.SqlDbType.Int,
                Direction = System.Data.ParameterDirection.Output
            };

            // The ten inputs are placed positionally in the order ITEM_ID, PARENT_ITEM_ID,
            // TAX_PAYER_ID, the two type strings, the two names, IMAGE_INDEX, ITEM_HASH_CODE,
            // DOCUMENT_ID. Reordering the C# parameter array alone does not change binding, but
            // reordering the placeholders does.
            this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[InsertFavorite] @ITEM_ID, @PARENT_ITEM_ID, @TAX_PAYER_ID, @NAVIGATOR_ITEM_TYPE, @PARENT_NAV_ITEM_TYPE, @ITEM_NAME, @FULL_ITEM_NAME, @IMAGE_INDEX, @ITEM_HASH_CODE, @DOCUMENT_ID", paramItemId, paramParentItemId, paramTaxPayerId, paramNavigatorItemType, paramParentNavItemType, paramItemName, paramFullItemName, paramImageIndex, paramItemHashCode, paramDocumentId, paramProcResult);
            // The return status is unboxed to int. The procedure's effect, such as any inserted
            // row, is not returned here and must be read separately if needed.
            return (int)paramProcResult.Value;
        }
	}
}
