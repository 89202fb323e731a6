/*
 * Wraps a set of SQL Server stored procedures as typed methods on the Entity Framework context.
 * Each method builds its SqlParameter objects, runs one EXEC through Database.ExecuteSqlCommand
 * and returns the procedure's integer return status. Every optional argument follows the same
 * pattern: the parameter is first filled with the value or its type default, then switched to
 * DBNull.Value when the argument is absent, so the procedure receives NULL. Two methods also read
 * integer OUTPUT parameters and copy them into out arguments after the call. The methods share no
 * state beyond the context's Database connection, can be called in any order, and create fresh
 * parameter objects on every call.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;


namespace DrasaVex.Server.Factory.Main.SqlServer
{
	public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
	{
		/// <summary>
		/// Sends a caller-built DataTable as a table-valued parameter, together with two short
		/// names and a bit flag, and returns the procedure's return status. The DataTable's columns
		/// must match dbo.SaveBDCellsType in count, order and compatible types; otherwise SQL
		/// Server rejects the call and ExecuteSqlCommand throws.
		/// </summary>
		public int ImportBigDataCells(string dbname, string tbname, bool? onlymark, System.Data.DataTable list){
			// With an explicit Size of 20, SqlClient sends at most 20 characters, so a longer name
			// is cut rather than rejected. For example, a 25-character name reaches the procedure
			// as its first 20 characters.
			var paramDbname = new SqlParameter
			{
				ParameterName = "@DBNAME",
				SqlDbType = System.Data.SqlDbType.VarChar,
				Direction = System.Data.ParameterDirection.Input,
				Value = dbname,
				Size = 20
			};

			// A parameter whose Value is null counts as not supplied, and the command then fails.
			// Setting DBNull.Value instead makes the procedure receive an explicit NULL.
			if (dbname == null)
			{
				paramDbname.Value = DBNull.Value;
			}
			var paramTbname = new SqlParameter
			{
				ParameterName = "@TBNAME",
				SqlDbType = System.Data.SqlDbType.VarChar,
				Direction = System.Data.ParameterDirection.Input,
				Value = tbname,
				Size = 20
			};

			if (tbname == null)
			{
				paramTbname.Value = DBNull.Value;
			}
			// GetValueOrDefault keeps the initializer valid when onlymark is null, because it
			// yields false. The check below then replaces that false with DBNull, so null and
			// false stay distinct for the procedure.
			var paramOnlymark = new SqlParameter
			{
				ParameterName = "@ONLYMARK",
				SqlDbType = System.Data.SqlDbType.Bit,
				Direction = System.Data.ParameterDirection.Input,
				Value = onlymark.GetValueOrDefault()
			};

			if (!onlymark.HasValue)
			{
				paramOnlymark.Value = DBNull.Value;
			}
			// Structured marks a table-valued parameter. TypeName names the server-side table type
			// the rows are sent as, and that type has to exist in the target database.
			var paramList = new SqlParameter
			{
				ParameterName = "@LIST",
				SqlDbType = System.Data.SqlDbType.Structured,
				Direction = System.Data.ParameterDirection.Input,
				Value = list,
				TypeName = "dbo.SaveBDCellsType"
			};

			if (list == null)
			{
				paramList.Value = DBNull.Value;
			}
			// Receives the integer from the procedure's RETURN. No OUTPUT keyword is needed in the
			// command text, because the EXEC @procResult = form assigns it.
			var paramprocResult = new SqlParameter
			{
				ParameterName = "@procResult",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output
			};

			// After the return target, EXEC passes the arguments by position, so their order in
			// the text must follow the procedure's declared parameter order. The order of the C#
			// array does not matter, because the text refers to the parameters by name. Under
			// Entity Framework 6 the command runs in a transaction it opens when none exists, and
			// a SQL error surfaces as an exception before the return value is read.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportBigDataCells] @DBNAME, @TBNAME, @ONLYMARK, @LIST", paramDbname, paramTbname, paramOnlymark, paramList, paramprocResult);
			// Output values are filled only after the command completes, which is why this read
			// follows the call. SQL Server always assigns an int to the EXEC @var = target, and
			// that int is 0 when the procedure ends without an explicit RETURN.
			return ((int)paramprocResult.Value);
		}

		/// <summary>
		/// Calls ImportBigDataFromBook with two document ids, a part id, two names and a string
		/// table typed as dbo.TwoStringListType. The ids and the part id go through the same
		/// null-to-DBNull mapping. This side never checks any ordering between docIdFrom and
		/// docIdTo.
		/// </summary>
		public int ImportBigDataFromBook(System.Guid? docIdFrom, System.Guid? docIdTo, int? partId, string dbname, string tbname, System.Data.DataTable listcell){
			// For a null docIdFrom, the check below replaces the default Guid with DBNull, so the
			// procedure can tell an absent id from a supplied one.
			var paramDocIdFrom = new SqlParameter
			{
				ParameterName = "@DOC_ID_FROM",
				SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
				Direction = System.Data.ParameterDirection.Input,
				Value = docIdFrom.GetValueOrDefault()
			};

			if (!docIdFrom.HasValue)
			{
				paramDocIdFrom.Value = DBNull.Value;
			}
			var paramDocIdTo = new SqlParameter
			{
				ParameterName = "@DOC_ID_TO",
				SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
				Direction = System.Data.ParameterDirection.Input,
				Value = docIdTo.GetValueOrDefault()
			};

			if (!docIdTo.HasValue)
			{
				paramDocIdTo.Value = DBNull.Value;
			}
			// A null partId would otherwise be sent as 0, which looks like a valid int. The check
			// below sends NULL instead.
			var paramPartId = new SqlParameter
			{
				ParameterName = "@PART_ID",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Input,
				Value = partId.GetValueOrDefault(),
				Precision = 10,
				Scale = 0
			};

			if (!partId.HasValue)
			{
				paramPartId.Value = DBNull.Value;
			}
			var paramDbname = new SqlParameter
			{
				ParameterName = "@DBNAME",
				SqlDbType = System.Data.SqlDbType.VarChar,
				Direction = System.Data.ParameterDirection.Input,
				Value = dbname,
				Size = 20
			};

			if (dbname == null)
			{
				paramDbname.Value = DBNull.Value;
			}
			var paramTbname = new SqlParameter
			{
				ParameterName = "@TBNAME",
				SqlDbType = System.Data.SqlDbType.VarChar,
				Direction = System.Data.ParameterDirection.Input,
				Value = tbname,
				Size = 20
			};

			if (tbname == null)
			{
				paramTbname.Value = DBNull.Value;
			}
			// Each row of listcell becomes one row of the dbo.TwoStringListType table the
			// procedure reads. An empty DataTable sends zero rows, and its columns must still fit
			// the type.
			var paramListcell = new SqlParameter
			{
				ParameterName = "@LISTCELL",
				SqlDbType = System.Data.SqlDbType.Structured,
				Direction = System.Data.ParameterDirection.Input,
				Value = listcell,
				TypeName = "dbo.TwoStringListType"
			};

			if (listcell == null)
			{
				paramListcell.Value = DBNull.Value;
			}
			var paramprocResult = new SqlParameter
			{
				ParameterName = "@procResult",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output
			};

			// Only @procResult is written by the server. Every other parameter is input only, so
			// nothing besides the return status comes back from this call.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportBigDataFromBook] @DOC_ID_FROM, @DOC_ID_TO, @PART_ID, @DBNAME, @TBNAME, @LISTCELL", paramDocIdFrom, paramDocIdTo, paramPartId, paramDbname, paramTbname, paramListcell, paramprocResult);
			return ((int)paramprocResult.Value);
		}

		/// <summary>
		/// Runs ImportFormCrsTable for one document, passing two bit flags, an inn of up to 12
		/// characters, a 4-character year and a beg/end pair. Besides the return status, it reports
		/// three counts through out arguments. The out arguments are assigned on every path that
		/// returns. If ExecuteSqlCommand throws, the exception leaves the method and the caller
		/// gets no counts.
		/// </summary>
		public int ImportFormCrsTable(System.Guid? docId, bool? isClearTable, bool? isAddData, string inn, string year, int? beg, int? end, out int? countJl, out int? countFl, out int? countKl){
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
			// isClearTable and isAddData are sent as independent bits. Their combination is not
			// checked here, so both true or both false reach the procedure unchanged.
			var paramIsClearTable = new SqlParameter
			{
				ParameterName = "@isClearTable",
				SqlDbType = System.Data.SqlDbType.Bit,
				Direction = System.Data.ParameterDirection.Input,
				Value = isClearTable.GetValueOrDefault()
			};

			if (!isClearTable.HasValue)
			{
				paramIsClearTable.Value = DBNull.Value;
			}
			var paramIsAddData = new SqlParameter
			{
				ParameterName = "@isAddData",
				SqlDbType = System.Data.SqlDbType.Bit,
				Direction = System.Data.ParameterDirection.Input,
				Value = isAddData.GetValueOrDefault()
			};

			if (!isAddData.HasValue)
			{
				paramIsAddData.Value = DBNull.Value;
			}
			// inn is a VarChar of Size 12, so at most 12 characters are sent. For example, a
			// 14-character string arrives as its first 12.
			var paramInn = new SqlParameter
			{
				ParameterName = "@inn",
				SqlDbType = System.Data.SqlDbType.VarChar,
				Direction = System.Data.ParameterDirection.Input,
				Value = inn,
				Size = 12
			};

			if (inn == null)
			{
				paramInn.Value = DBNull.Value;
			}
			// year is a fixed-length Char of Size 4. A five-character string is cut to its first
			// four characters rather than rejected.
			var paramYear = new SqlParameter
			{
				ParameterName = "@year",
				SqlDbType = System.Data.SqlDbType.Char,
				Direction = System.Data.ParameterDirection.Input,
				Value = year,
				Size = 4
			};

			if (year == null)
			{
				paramYear.Value = DBNull.Value;
			}
			// beg and end are forwarded as given, and each becomes NULL when absent. Nothing here
			// checks that beg is not greater than end.
			var paramBeg = new SqlParameter
			{
				ParameterName = "@beg",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Input,
				Value = beg.GetValueOrDefault(),
				Precision = 10,
				Scale = 0
			};

			if (!beg.HasValue)
			{
				paramBeg.Value = DBNull.Value;
			}
			var paramEnd = new SqlParameter
			{
				ParameterName = "@end",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Input,
				Value = end.GetValueOrDefault(),
				Precision = 10,
				Scale = 0
			};

			if (!end.HasValue)
			{
				paramEnd.Value = DBNull.Value;
			}
			// These output-only parameters carry no value in; the server fills them. The command
			// text marks each one with OUTPUT, and without that keyword the server would not write
			// back to them.
			var paramCountJl = new SqlParameter
			{
				ParameterName = "@CountJL",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output,
				Precision = 10,
				Scale = 0
			};
			var paramCountFl = new SqlParameter
			{
				ParameterName = "@CountFL",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output,
				Precision = 10,
				Scale = 0
			};
			var paramCountKl = new SqlParameter
			{
				ParameterName = "@CountKl",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output,
				Precision = 10,
				Scale = 0
			};
			var paramprocResult = new SqlParameter
			{
				ParameterName = "@procResult",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output
			};

			// The three counts sit in the text at the positions the procedure declares for them,
			// each followed by OUTPUT. @procResult is not in that list because the EXEC
			// @procResult = prefix assigns it.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormCrsTable] @docId, @isClearTable, @isAddData, @inn, @year, @beg, @end, @CountJL OUTPUT, @CountFL OUTPUT, @CountKl OUTPUT", paramDocId, paramIsClearTable, paramIsAddData, paramInn, paramYear, paramBeg, paramEnd, paramCountJl, paramCountFl, paramCountKl, paramprocResult);

			// When IsSqlParameterNull reports the output as null, the out argument becomes null.
			// Otherwise the boxed int is unboxed to int?, so a count of 0 and a missing count stay
			// different.
			if (IsSqlParameterNull(paramCountJl))
			{
				countJl = null;
			}
			else
			{
				countJl = (int?)paramCountJl.Value;
			}
			if (IsSqlParameterNull(paramCountFl))
			{
				countFl = null;
			}
			else
			{
				countFl = (int?)paramCountFl.Value;
			}
			if (IsSqlParameterNull(paramCountKl))
			{
				countKl = null;
			}
			else
			{
				countKl = (int?)paramCountKl.Value;
			}
			return ((int)paramprocResult.Value);
		}

		/// <summary>
		/// Sends a bit jurFiz, a parentIdFrom/parentIdTo pair and a sheet number to
		/// ImportFormCrsTable_Address and returns only its status. The CitizenShip, ControlPerson
		/// and Dul methods below take the same four arguments.
		/// </summary>
		public int ImportFormCrsTableAddress(bool? jurFiz, int? parentIdFrom, int? parentIdTo, int? sheetNum){
			var paramJurFiz = new SqlParameter
			{
				ParameterName = "@JurFiz",
				SqlDbType = System.Data.SqlDbType.Bit,
				Direction = System.Data.ParameterDirection.Input,
				Value = jurFiz.GetValueOrDefault()
			};

			// A null jurFiz is sent as NULL rather than false, so the procedure can see three
			// states: 1, 0 and NULL.
			if (!jurFiz.HasValue)
			{
				paramJurFiz.Value = DBNull.Value;
			}
			var paramParentIdFrom = new SqlParameter
			{
				ParameterName = "@ParentIdFrom",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Input,
				Value = parentIdFrom.GetValueOrDefault(),
				Precision = 10,
				Scale = 0
			};

			// The pair is forwarded without comparison. For example, parentIdFrom 5 and parentIdTo
			// null send 5 and NULL.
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
			var paramprocResult = new SqlParameter
			{
				ParameterName = "@procResult",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output
			};

			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormCrsTable_Address] @JurFiz, @ParentIdFrom, @ParentIdTo, @SheetNum", paramJurFiz, paramParentIdFrom, paramParentIdTo, paramSheetNum, paramprocResult);
			return ((int)paramprocResult.Value);
		}

		/// <summary>
		/// Has the same parameter shape, null handling and return handling as
		/// ImportFormCrsTableAddress, but targets ImportFormCrsTable_CitizenShip.
		/// </summary>
		public int ImportFormCrsTableCitizenShip(bool? jurFiz, int? parentIdFrom, int? parentIdTo, int? sheetNum){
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
			var paramprocResult = new SqlParameter
			{
				ParameterName = "@procResult",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output
			};

			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormCrsTable_CitizenShip] @JurFiz, @ParentIdFrom, @ParentIdTo, @SheetNum", paramJurFiz, paramParentIdFrom, paramParentIdTo, paramSheetNum, paramprocResult);
			return ((int)paramprocResult.Value);
		}

		/// <summary>
		/// Has the same four arguments and status-only result as ImportFormCrsTableAddress, but
		/// targets ImportFormCrsTable_ControlPerson.
		/// </summary>
		public int ImportFormCrsTableControlPerson(bool? jurFiz, int? parentIdFrom, int? parentIdTo, int? sheetNum){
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
			var paramprocResult = new SqlParameter
			{
				ParameterName = "@procResult",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output
			};

			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormCrsTable_ControlPerson] @JurFiz, @ParentIdFrom, @ParentIdTo, @SheetNum", paramJurFiz, paramParentIdFrom, paramParentIdTo, paramSheetNum, paramprocResult);
			return ((int)paramprocResult.Value);
		}

		/// <summary>
		/// Sends one cell to ImportFormCrsTable_CreateCell: a sheet id, a key of up to 12
		/// characters, a value of up to 4000 characters, a sheet number and a row number. It
		/// returns the procedure's status.
		/// </summary>
		public int ImportFormCrsTableCreateCell(int? sheetId, string cellKey, string cellValue, int? sheetNum, int? rowNum){
			var paramSheetId = new SqlParameter
			{
				ParameterName = "@SheetId",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Input,
				Value = sheetId.GetValueOrDefault(),
				Precision = 10,
				Scale = 0
			};

			if (!sheetId.HasValue)
			{
				paramSheetId.Value = DBNull.Value;
			}
			// A key longer than 12 characters is cut to its first 12 by the Size setting, which
			// could make two different long keys arrive identical.
			var paramCellKey = new SqlParameter
			{
				ParameterName = "@CellKey",
				SqlDbType = System.Data.SqlDbType.VarChar,
				Direction = System.Data.ParameterDirection.Input,
				Value = cellKey,
				Size = 12
			};

			if (cellKey == null)
			{
				paramCellKey.Value = DBNull.Value;
			}
			// A value longer than 4000 characters is cut to its first 4000 by the Size setting.
			// For example, a 4100-character value loses its last 100 characters.
			var paramCellValue = new SqlParameter
			{
				ParameterName = "@CellValue",
				SqlDbType = System.Data.SqlDbType.VarChar,
				Direction = System.Data.ParameterDirection.Input,
				Value = cellValue,
				Size = 4000
			};

			if (cellValue == null)
			{
				paramCellValue.Value = DBNull.Value;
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
			var paramprocResult = new SqlParameter
			{
				ParameterName = "@procResult",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output
			};

			// The five values go by position in the order SheetId, CellKey, CellValue, SheetNum,
			// RowNum. Swapping two int arguments in the text would pass values to the wrong
			// procedure parameters with no type error to reveal it.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormCrsTable_CreateCell] @SheetId, @CellKey, @CellValue, @SheetNum, @RowNum", paramSheetId, paramCellKey, paramCellValue, paramSheetNum, paramRowNum, paramprocResult);
			return ((int)paramprocResult.Value);
		}

		/// <summary>
		/// Has the same four arguments and status-only result as ImportFormCrsTableAddress, but
		/// targets ImportFormCrsTable_Dul.
		/// </summary>
		public int ImportFormCrsTableDul(bool? jurFiz, int? parentIdFrom, int? parentIdTo, int? sheetNum){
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
			var paramprocResult = new SqlParameter
			{
				ParameterName = "@procResult",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output
			};

			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormCrsTable_Dul] @JurFiz, @ParentIdFrom, @ParentIdTo, @SheetNum", paramJurFiz, paramParentIdFrom, paramParentIdTo, paramSheetNum, paramprocResult);
			return ((int)paramprocResult.Value);
		}

		public int ImportFormCrsTableLegalPerson(System.Guid? docId, int? beg, int? end){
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
			var paramBeg = new SqlParameter
			{
				ParameterName = "@beg",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Input,
				Value = beg.GetValueOrDefault(),
				Precision = 10,
				Scale = 0
			};

			if (!beg.HasValue)
			{
				paramBeg.Value = DBNull.Value;
			}
			var paramEnd = new SqlParameter
			{
				ParameterName = "@end",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Input,
				Value = end.GetValueOrDefault(),
				Precision = 10,
				Scale = 0
			};

			if (!end.HasValue)
			{
				paramEnd.Value = DBNull.Value;
			}
			var paramprocResult = new SqlParameter
			{
				ParameterName = "@procResult",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output
			};

			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormCrsTable_LegalPerson] @docId, @beg, @end", paramDocId, paramBeg, paramEnd, paramprocResult);
			return ((int)paramprocResult.Value);
		}

		/// <summary>
		/// Has the same shape as ImportFormCrsTableLegalPerson, but calls
		/// ImportFormCrsTable_PrivatePerson with the same positional order of docId, beg and end.
		/// </summary>
		public int ImportFormCrsTablePrivatePerson(System.Guid? docId, int? beg, int? end){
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
			var paramBeg = new SqlParameter
			{
				ParameterName = "@beg",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Input,
				Value = beg.GetValueOrDefault(),
				Precision = 10,
				Scale = 0
			};

			if (!beg.HasValue)
			{
				paramBeg.Value = DBNull.Value;
			}
			var paramEnd = new SqlParameter
			{
				ParameterName = "@end",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Input,
				Value = end.GetValueOrDefault(),
				Precision = 10,
				Scale = 0
			};

			if (!end.HasValue)
			{
				paramEnd.Value = DBNull.Value;
			}
			var paramprocResult = new SqlParameter
			{
				ParameterName = "@procResult",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output
			};

			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormCrsTable_PrivatePerson] @docId, @beg, @end", paramDocId, paramBeg, paramEnd, paramprocResult);
			return ((int)paramprocResult.Value);
		}

		/// <summary>
		/// Mirrors ImportFormCrsTable for ImportFormFatcaTable: a document id and the two bit flags
		/// go in. CountSub, CountOwn and CountGr come back as nullable out arguments alongside the
		/// return status.
		/// </summary>
		public int ImportFormFatcaTable(System.Guid? docId, bool? isClearTable, bool? isAddData, out int? countSub, out int? countOwn, out int? countGr){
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
			var paramIsClearTable = new SqlParameter
			{
				ParameterName = "@isClearTable",
				SqlDbType = System.Data.SqlDbType.Bit,
				Direction = System.Data.ParameterDirection.Input,
				Value = isClearTable.GetValueOrDefault()
			};

			if (!isClearTable.HasValue)
			{
				paramIsClearTable.Value = DBNull.Value;
			}
			var paramIsAddData = new SqlParameter
			{
				ParameterName = "@isAddData",
				SqlDbType = System.Data.SqlDbType.Bit,
				Direction = System.Data.ParameterDirection.Input,
				Value = isAddData.GetValueOrDefault()
			};

			if (!isAddData.HasValue)
			{
				paramIsAddData.Value = DBNull.Value;
			}
			// Output-only count parameters receive their values only because the command text
			// marks each one with OUTPUT.
			var paramCountSub = new SqlParameter
			{
				ParameterName = "@CountSub",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output,
				Precision = 10,
				Scale = 0
			};
			var paramCountOwn = new SqlParameter
			{
				ParameterName = "@CountOwn",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output,
				Precision = 10,
				Scale = 0
			};
			var paramCountGr = new SqlParameter
			{
				ParameterName = "@CountGr",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output,
				Precision = 10,
				Scale = 0
			};
			var paramprocResult = new SqlParameter
			{
				ParameterName = "@procResult",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output
			};

			// The procedure receives these arguments by position, so docId, the two flags and the
			// three OUTPUT counts must stay in its declared order.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormFatcaTable] @docId, @isClearTable, @isAddData, @CountSub OUTPUT, @CountOwn OUTPUT, @CountGr OUTPUT", paramDocId, paramIsClearTable, paramIsAddData, paramCountSub, paramCountOwn, paramCountGr, paramprocResult);

			// Each count is copied on its own, so one can be null while the others carry numbers.
			// For example, the result could be countSub 3, countOwn null and countGr 0.
			if (IsSqlParameterNull(paramCountSub))
			{
				countSub = null;
			}
			else
			{
				countSub = (int?)paramCountSub.Value;
			}
			if (IsSqlParameterNull(paramCountOwn))
			{
				countOwn = null;
			}
			else
			{
				countOwn = (int?)paramCountOwn.Value;
			}
			if (IsSqlParameterNull(paramCountGr))
			{
				countGr = null;
			}
			else
			{
				countGr = (int?)paramCountGr.Value;
			}
			return ((int)paramprocResult.Value);
		}

		/// <summary>
		/// Calls ImportFormFatcaTable_Country with a subject id, a document id and a sheet number,
		/// and returns only the status. Each argument becomes NULL when absent.
		/// </summary>
		public int ImportFormFatcaTableCountry(int? subjectId, System.Guid? docId, int? sheetNum){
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
			var paramprocResult = new SqlParameter
			{
				ParameterName = "@procResult",
				SqlDbType = System.Data.SqlDbType.Int,
				Direction = System.Data.ParameterDirection.Output
			};

			// subjectId comes before docId in the text. Because EXEC binds by position, this order
			// must match the procedure's declaration, not the order of the C# parameter array.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportFormFatcaTable_Country] @subjectId, @docId, @SheetNum", paramSubjectId, paramDocId, paramSheetNum, paramprocResult);
			return ((int)paramprocResult.Value);
		}
	}
}
