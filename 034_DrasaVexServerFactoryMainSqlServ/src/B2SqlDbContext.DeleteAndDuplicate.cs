/*
 * Each method runs one SQL Server stored procedure through this context's
 * Database.ExecuteSqlCommand and returns the procedure's integer return status, never a row count.
 * Every method follows the same order: build one SqlParameter per argument and turn a missing
 * value into DBNull.Value. Then add an int output parameter that the "EXEC @procResult =" form
 * fills with the return status, and run the command. Output parameters are read only after it
 * returns, with IsSqlParameterNull choosing between null and the unboxed value. Apart from the
 * shared Database connection, the methods keep no state and can be called in any order.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Collections.Generic;
using Csla;
using Csla.Data;
using DrasaVex.Domain;
namespace DrasaVex.Server.Factory.Main.SqlServer
{
	public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
	{
		#region ExecuteSqlCommand
		
        ///<summary>
        ///DeleteFileByDocAndType
        ///</summary>
		public int DeleteFileByDocAndType(Guid? docId, int? fileType)
		{
			// Each nullable argument is first given its underlying value. If it has none, the next
			// line replaces that with DBNull.Value, so the procedure gets SQL NULL instead of the
			// type's default. Every nullable value-type argument in this class uses the same two
			// steps.
			var sqlDocId = new System.Data.SqlClient.SqlParameter { ParameterName = "@DOC_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docId.GetValueOrDefault() };
			if (docId == null) sqlDocId.Value = DBNull.Value;

			// fileType can be null apart from docId. Any int, negative or zero included, is passed
			// unchanged, and only null becomes SQL NULL on the next line.
			var sqlFileType = new System.Data.SqlClient.SqlParameter { ParameterName = "@FILE_TYPE", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = fileType.GetValueOrDefault(), Precision=10, Scale=0 };
			if (fileType == null) sqlFileType.Value = DBNull.Value;

			// This output parameter takes the procedure's RETURN status through the "EXEC
			// @procResult =" form. It has no Value until the command has run, so it must not be
			// read before ExecuteSqlCommand returns.
			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// Parameters are bound by the names in the SQL text, not by their place in the array.
			// Every name in the text must be in the array, or SQL Server rejects the batch for an
			// undeclared variable. The affected-row count that ExecuteSqlCommand returns is
			// dropped in favour of @procResult.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DeleteFileByDocAndType] @DOC_ID, @FILE_TYPE", new object[] { sqlDocId, sqlFileType, procResult });
			// SQL Server sets a return status on every EXEC of a procedure, zero when the
			// procedure has no RETURN, so an int is present after a successful call. A SQL error
			// surfaces as an exception from the line above, and this line is never reached.
			return (int) procResult.Value;
		}

        ///<summary>
        ///DeleteFileById
        ///</summary>
		public int DeleteFileById(Guid? id)
		{
			// Same pattern with one key: a null id is sent as SQL NULL, and the result is whatever
			// status DeleteFileById returns.
			var sqlId = new System.Data.SqlClient.SqlParameter { ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = id.GetValueOrDefault() };
			if (id == null) sqlId.Value = DBNull.Value;

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// Only the procedure name and @ID appear in the text, so the array holds just the key
			// and the status parameter.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DeleteFileById] @ID", new object[] { sqlId, procResult });
			return (int) procResult.Value;
		}

        ///<summary>
        ///DeleteInsurance
        ///</summary>
		public int DeleteInsurance(Guid? id)
		{
			// Same shape as DeleteFileById; only the procedure named in the EXEC text differs. A
			// change to the null handling has to be repeated in each sibling method.
			var sqlId = new System.Data.SqlClient.SqlParameter { ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = id.GetValueOrDefault() };
			if (id == null) sqlId.Value = DBNull.Value;

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// The return status is passed back untouched; this method gives no meaning to its
			// values.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DeleteInsurance] @ID", new object[] { sqlId, procResult });
			return (int) procResult.Value;
		}

        ///<summary>
        ///DeletePfrPerson
        ///</summary>
		public int DeletePfrPerson(Guid? id)
		{
			// Single nullable key, mapped to SQL NULL when absent, as in the other single-id
			// deletes.
			var sqlId = new System.Data.SqlClient.SqlParameter { ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = id.GetValueOrDefault() };
			if (id == null) sqlId.Value = DBNull.Value;

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DeletePfrPerson] @ID", new object[] { sqlId, procResult });
			return (int) procResult.Value;
		}

        ///<summary>
        ///DeleteReportStream
        ///</summary>
		public int DeleteReportStream(Guid? id)
		{
			// Single nullable key again; the pattern matches DeleteInsurance apart from the
			// procedure name.
			var sqlId = new System.Data.SqlClient.SqlParameter { ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = id.GetValueOrDefault() };
			if (id == null) sqlId.Value = DBNull.Value;

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DeleteReportStream] @ID", new object[] { sqlId, procResult });
			return (int) procResult.Value;
		}

        ///<summary>
        ///DeleteTaxPayer
        ///</summary>
		public int DeleteTaxPayer(Guid? id)
		{
			// Single nullable key; the null test is on the argument itself, because the
			// parameter's Value already holds the unwrapped value.
			var sqlId = new System.Data.SqlClient.SqlParameter { ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = id.GetValueOrDefault() };
			if (id == null) sqlId.Value = DBNull.Value;

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DeleteTaxPayer] @ID", new object[] { sqlId, procResult });
			return (int) procResult.Value;
		}

        ///<summary>
        ///DeleteUserLocks
        ///</summary>
		public int DeleteUserLocks(string pUserName, string pCompName)
		{
			// For string arguments the null test is on the parameter's Value, which is the string
			// itself. Size 250 limits what is sent: a 300-character user name reaches the server
			// as its first 250 characters, with no error on the client.
			var sqlPUserName = new System.Data.SqlClient.SqlParameter { ParameterName = "@p_UserName", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = pUserName, Size=250 };
			if (sqlPUserName.Value == null) sqlPUserName.Value = DBNull.Value;

			var sqlPCompName = new System.Data.SqlClient.SqlParameter { ParameterName = "@p_CompName", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = pCompName, Size=250 };
			// pCompName has the same 250-character limit and the same null mapping; the two
			// strings are checked separately, so either may be null.
			if (sqlPCompName.Value == null) sqlPCompName.Value = DBNull.Value;

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// Two string inputs plus the return status. The names in the text must match the
			// ParameterName values above exactly, including the p_ prefix.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DeleteUserLocks] @p_UserName, @p_CompName", new object[] { sqlPUserName, sqlPCompName, procResult });
			return (int) procResult.Value;
		}

        ///<summary>
        ///DeleteWarrants
        ///</summary>
		public int DeleteWarrants(Guid? objectId, byte? objectType)
		{
			// OBJECT_ID and OBJECT_TYPE are both optional, and each can be sent as SQL NULL on its
			// own.
			var sqlObjectId = new System.Data.SqlClient.SqlParameter { ParameterName = "@OBJECT_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = objectId.GetValueOrDefault() };
			if (objectId == null) sqlObjectId.Value = DBNull.Value;

			// byte maps to TinyInt, and both span 0 to 255, so no objectType value can overflow
			// the parameter.
			var sqlObjectType = new System.Data.SqlClient.SqlParameter { ParameterName = "@OBJECT_TYPE", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = objectType.GetValueOrDefault(), Precision=3, Scale=0 };
			if (objectType == null) sqlObjectType.Value = DBNull.Value;

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DeleteWarrants] @OBJECT_ID, @OBJECT_TYPE", new object[] { sqlObjectId, sqlObjectType, procResult });
			return (int) procResult.Value;
		}

        ///<summary>
        ///DublicateBigData
        ///</summary>
		public int DublicateBigData(Guid? docId, Guid? docIdNew, string dbname, string dbnameNew, string tbname, string tbnameNew, bool? copyprevdata, string parts)
		{
			// Eight inputs are built in the order the EXEC text lists them. The order only helps
			// reading, since binding is by name.
			var sqlDocId = new System.Data.SqlClient.SqlParameter { ParameterName = "@DOC_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docId.GetValueOrDefault() };
			if (docId == null) sqlDocId.Value = DBNull.Value;

			var sqlDocIdNew = new System.Data.SqlClient.SqlParameter { ParameterName = "@DOC_ID_NEW", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docIdNew.GetValueOrDefault() };
			if (docIdNew == null) sqlDocIdNew.Value = DBNull.Value;

			// Each of the four name strings is limited to Size 20. A 24-character name would reach
			// the procedure as its first 20 characters, which no longer matches the name that was
			// passed in.
			var sqlDbname = new System.Data.SqlClient.SqlParameter { ParameterName = "@DBNAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = dbname, Size=20 };
			if (sqlDbname.Value == null) sqlDbname.Value = DBNull.Value;

			var sqlDbnameNew = new System.Data.SqlClient.SqlParameter { ParameterName = "@DBNAME_NEW", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = dbnameNew, Size=20 };
			if (sqlDbnameNew.Value == null) sqlDbnameNew.Value = DBNull.Value;

			var sqlTbname = new System.Data.SqlClient.SqlParameter { ParameterName = "@TBNAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = tbname, Size=20 };
			if (sqlTbname.Value == null) sqlTbname.Value = DBNull.Value;

			var sqlTbnameNew = new System.Data.SqlClient.SqlParameter { ParameterName = "@TBNAME_NEW", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = tbnameNew, Size=20 };
			if (sqlTbnameNew.Value == null) sqlTbnameNew.Value = DBNull.Value;

			// bool? becomes Bit: true is sent as 1, false as 0, and null as SQL NULL.
			var sqlCopyprevdata = new System.Data.SqlClient.SqlParameter { ParameterName = "@COPYPREVDATA", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = copyprevdata.GetValueOrDefault() };
			if (copyprevdata == null) sqlCopyprevdata.Value = DBNull.Value;

			// PARTS has the same 20-character limit as the name strings.
			var sqlParts = new System.Data.SqlClient.SqlParameter { ParameterName = "@PARTS", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = parts, Size=20 };
			if (sqlParts.Value == null) sqlParts.Value = DBNull.Value;

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// The array holds all eight inputs plus the status parameter. Leaving one out would
			// break the batch, because each name is used in the text.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DublicateBigData] @DOC_ID, @DOC_ID_NEW, @DBNAME, @DBNAME_NEW, @TBNAME, @TBNAME_NEW, @COPYPREVDATA, @PARTS", new object[] { sqlDocId, sqlDocIdNew, sqlDbname, sqlDbnameNew, sqlTbname, sqlTbnameNew, sqlCopyprevdata, sqlParts, procResult });
			return (int) procResult.Value;
		}

        ///<summary>
        ///DublicatePartBigData
        ///</summary>
		public int DublicatePartBigData(Guid? docId, string dbname, string tbname, int? partidold, int? partidnew, DataTable listnum, string listunique)
		{
			// DublicatePartBigData mixes scalar inputs with a table-valued list. Every input is
			// nullable on its own.
			var sqlDocId = new System.Data.SqlClient.SqlParameter { ParameterName = "@DOC_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docId.GetValueOrDefault() };
			if (docId == null) sqlDocId.Value = DBNull.Value;

			var sqlDbname = new System.Data.SqlClient.SqlParameter { ParameterName = "@DBNAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = dbname, Size=20 };
			if (sqlDbname.Value == null) sqlDbname.Value = DBNull.Value;

			var sqlTbname = new System.Data.SqlClient.SqlParameter { ParameterName = "@TBNAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = tbname, Size=20 };
			if (sqlTbname.Value == null) sqlTbname.Value = DBNull.Value;

			// The two part ids are separate int? values. Either may be null without affecting the
			// other.
			var sqlPartidold = new System.Data.SqlClient.SqlParameter { ParameterName = "@PARTIDOLD", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = partidold.GetValueOrDefault(), Precision=10, Scale=0 };
			if (partidold == null) sqlPartidold.Value = DBNull.Value;

			var sqlPartidnew = new System.Data.SqlClient.SqlParameter { ParameterName = "@PARTIDNEW", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = partidnew.GetValueOrDefault(), Precision=10, Scale=0 };
			if (partidnew == null) sqlPartidnew.Value = DBNull.Value;

			// A Structured parameter sends the whole DataTable as a table-valued parameter.
			// TypeName must name the server table type dbo.TwoStringListType, and the DataTable's
			// columns must line up with that type by position and type, or execution fails. A null
			// table is replaced with DBNull.Value below.
			var sqlListnum = new System.Data.SqlClient.SqlParameter { ParameterName = "@LISTNUM", SqlDbType = System.Data.SqlDbType.Structured, Direction = System.Data.ParameterDirection.Input, Value = listnum, TypeName="dbo.TwoStringListType" };
			if (sqlListnum.Value == null) sqlListnum.Value = DBNull.Value;

			// listunique is limited to 4000 characters, so a 4500-character value is sent as its
			// first 4000.
			var sqlListunique = new System.Data.SqlClient.SqlParameter { ParameterName = "@LISTUNIQUE", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = listunique, Size=4000 };
			if (sqlListunique.Value == null) sqlListunique.Value = DBNull.Value;

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[DublicatePartBigData] @DOC_ID, @DBNAME, @TBNAME, @PARTIDOLD, @PARTIDNEW, @LISTNUM, @LISTUNIQUE", new object[] { sqlDocId, sqlDbname, sqlTbname, sqlPartidold, sqlPartidnew, sqlListnum, sqlListunique, procResult });
			return (int) procResult.Value;
		}

        ///<summary>
        ///ExportUnitItTable
        ///</summary>
		public int ExportUnitItTable(int? loadid, Guid? docid, string inn, string kpp, short? ptype, short? pno, int? pyear, short? template, short? corrno)
		{
			// Nine scalar inputs, each nullable on its own. The EXEC text spells the procedure
			// ExportUnitITTable, and the server resolves that spelling, not the method name.
			var sqlLoadid = new System.Data.SqlClient.SqlParameter { ParameterName = "@LOADID", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = loadid.GetValueOrDefault(), Precision=10, Scale=0 };
			if (loadid == null) sqlLoadid.Value = DBNull.Value;

			var sqlDocid = new System.Data.SqlClient.SqlParameter { ParameterName = "@DOCID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docid.GetValueOrDefault() };
			if (docid == null) sqlDocid.Value = DBNull.Value;

			// INN and KPP are limited to 12 and 9 characters. A longer value is cut to that length
			// before it reaches the server.
			var sqlInn = new System.Data.SqlClient.SqlParameter { ParameterName = "@INN", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = inn, Size=12 };
			if (sqlInn.Value == null) sqlInn.Value = DBNull.Value;

			var sqlKpp = new System.Data.SqlClient.SqlParameter { ParameterName = "@KPP", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = kpp, Size=9 };
			if (sqlKpp.Value == null) sqlKpp.Value = DBNull.Value;

			// short arguments map to SmallInt, which has the same range, so any short value fits.
			var sqlPtype = new System.Data.SqlClient.SqlParameter { ParameterName = "@PTYPE", SqlDbType = System.Data.SqlDbType.SmallInt, Direction = System.Data.ParameterDirection.Input, Value = ptype.GetValueOrDefault(), Precision=5, Scale=0 };
			if (ptype == null) sqlPtype.Value = DBNull.Value;

			var sqlPno = new System.Data.SqlClient.SqlParameter { ParameterName = "@PNO", SqlDbType = System.Data.SqlDbType.SmallInt, Direction = System.Data.ParameterDirection.Input, Value = pno.GetValueOrDefault(), Precision=5, Scale=0 };
			if (pno == null) sqlPno.Value = DBNull.Value;

			// pyear is sent as Int. Only PTYPE, PNO, TEMPLATE and CORRNO use SmallInt.
			var sqlPyear = new System.Data.SqlClient.SqlParameter { ParameterName = "@PYEAR", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = pyear.GetValueOrDefault(), Precision=10, Scale=0 };
			if (pyear == null) sqlPyear.Value = DBNull.Value;

			var sqlTemplate = new System.Data.SqlClient.SqlParameter { ParameterName = "@TEMPLATE", SqlDbType = System.Data.SqlDbType.SmallInt, Direction = System.Data.ParameterDirection.Input, Value = template.GetValueOrDefault(), Precision=5, Scale=0 };
			if (template == null) sqlTemplate.Value = DBNull.Value;

			var sqlCorrno = new System.Data.SqlClient.SqlParameter { ParameterName = "@CORRNO", SqlDbType = System.Data.SqlDbType.SmallInt, Direction = System.Data.ParameterDirection.Input, Value = corrno.GetValueOrDefault(), Precision=5, Scale=0 };
			if (corrno == null) sqlCorrno.Value = DBNull.Value;

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// Only the return status comes back; the nine arguments are all inputs.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ExportUnitITTable] @LOADID, @DOCID, @INN, @KPP, @PTYPE, @PNO, @PYEAR, @TEMPLATE, @CORRNO", new object[] { sqlLoadid, sqlDocid, sqlInn, sqlKpp, sqlPtype, sqlPno, sqlPyear, sqlTemplate, sqlCorrno, procResult });
			return (int) procResult.Value;
		}

        ///<summary>
        ///FindCrsData
        ///</summary>
		public int FindCrsData(Guid? docId, int? currSheet, string findValue, byte? findMode, DataTable cells, out int? findSheet)
		{
			// These parameter names are in lower camel case, unlike most in this class. They must
			// still match the EXEC text exactly.
			var sqlDocId = new System.Data.SqlClient.SqlParameter { ParameterName = "@docId", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docId.GetValueOrDefault() };
			if (docId == null) sqlDocId.Value = DBNull.Value;

			var sqlCurrSheet = new System.Data.SqlClient.SqlParameter { ParameterName = "@currSheet", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = currSheet.GetValueOrDefault(), Precision=10, Scale=0 };
			if (currSheet == null) sqlCurrSheet.Value = DBNull.Value;

			// findValue is limited to 300 characters, so a longer search text is cut before it is
			// sent.
			var sqlFindValue = new System.Data.SqlClient.SqlParameter { ParameterName = "@findValue", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = findValue, Size=300 };
			if (sqlFindValue.Value == null) sqlFindValue.Value = DBNull.Value;

			var sqlFindMode = new System.Data.SqlClient.SqlParameter { ParameterName = "@findMode", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = findMode.GetValueOrDefault(), Precision=3, Scale=0 };
			if (findMode == null) sqlFindMode.Value = DBNull.Value;

			// cells is sent as a table-valued parameter of type dbo.StringListType, so its
			// DataTable columns must match that type.
			var sqlCells = new System.Data.SqlClient.SqlParameter { ParameterName = "@cells", SqlDbType = System.Data.SqlDbType.Structured, Direction = System.Data.ParameterDirection.Input, Value = cells, TypeName="dbo.StringListType" };
			if (sqlCells.Value == null) sqlCells.Value = DBNull.Value;

			// This parameter is output-only. It gets no Value and needs no DBNull step. It gets a
			// result only because the EXEC text marks @findSheet with OUTPUT; without that keyword
			// it would be passed as an input and come back unchanged.
			var sqlFindSheet = new System.Data.SqlClient.SqlParameter { ParameterName = "@findSheet", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output, Precision=10, Scale=0 };

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[FindCrsData] @docId, @currSheet, @findValue, @findMode, @cells, @findSheet OUTPUT", new object[] { sqlDocId, sqlCurrSheet, sqlFindValue, sqlFindMode, sqlCells, sqlFindSheet, procResult });
			// Outputs are read only after the call. If the procedure leaves @findSheet NULL,
			// findSheet becomes null; otherwise the value is unboxed as int. Both branches assign
			// the out argument, as C# requires before returning.
			if (IsSqlParameterNull(sqlFindSheet)) findSheet = null; else findSheet = (int) sqlFindSheet.Value;
			return (int) procResult.Value;
		}

        ///<summary>
        ///GetActualDocFormId
        ///</summary>
		public int GetActualDocFormId(Guid? pDocId, out Guid? pRes)
		{
			// One Guid in and one Guid out, besides the return status.
			var sqlPDocId = new System.Data.SqlClient.SqlParameter { ParameterName = "@p_doc_id", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = pDocId.GetValueOrDefault() };
			if (pDocId == null) sqlPDocId.Value = DBNull.Value;

			// @p_res is an output-only Guid, so it has no input value and no null mapping.
			var sqlPRes = new System.Data.SqlClient.SqlParameter { ParameterName = "@p_res", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Output };

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[GetActualDocFormId] @p_doc_id, @p_res OUTPUT", new object[] { sqlPDocId, sqlPRes, procResult });
			// This turns the output into Guid? after the call: NULL from the server gives null,
			// and any other value is unboxed as Guid.
			if (IsSqlParameterNull(sqlPRes)) pRes = null; else pRes = (Guid) sqlPRes.Value;
			return (int) procResult.Value;
		}

        ///<summary>
        ///GetDocGenealogy
        ///</summary>
		public int GetDocGenealogy(Guid? docId, out Guid? docTypeId, out Guid? taxPayerId, out Guid? reportStreamId, out Guid? branchId, out Guid? parentTaxPayerId)
		{
			// One document id goes in, and five Guid ids and the return status come out.
			var sqlDocId = new System.Data.SqlClient.SqlParameter { ParameterName = "@doc_id", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docId.GetValueOrDefault() };
			if (docId == null) sqlDocId.Value = DBNull.Value;

			// The five output parameters are independent. The procedure may set some and leave
			// others NULL, and each one is mapped separately after the call.
			var sqlDocTypeId = new System.Data.SqlClient.SqlParameter { ParameterName = "@doc_type_id", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Output };

			var sqlTaxPayerId = new System.Data.SqlClient.SqlParameter { ParameterName = "@tax_payer_id", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Output };

			var sqlReportStreamId = new System.Data.SqlClient.SqlParameter { ParameterName = "@report_stream_id", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Output };

			var sqlBranchId = new System.Data.SqlClient.SqlParameter { ParameterName = "@branch_id", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Output };

			var sqlParentTaxPayerId = new System.Data.SqlClient.SqlParameter { ParameterName = "@parent_tax_payer_id", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Output };

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// Every output name carries OUTPUT in the text. Dropping it from one would stop that
			// value from coming back.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[GetDocGenealogy] @doc_id, @doc_type_id OUTPUT, @tax_payer_id OUTPUT, @report_stream_id OUTPUT, @branch_id OUTPUT, @parent_tax_payer_id OUTPUT", new object[] { sqlDocId, sqlDocTypeId, sqlTaxPayerId, sqlReportStreamId, sqlBranchId, sqlParentTaxPayerId, procResult });
			// Each out argument is set in both branches, so all five are assigned before the
			// return, whichever ones the procedure filled.
			if (IsSqlParameterNull(sqlDocTypeId)) docTypeId = null; else docTypeId = (Guid) sqlDocTypeId.Value;
			if (IsSqlParameterNull(sqlTaxPayerId)) taxPayerId = null; else taxPayerId = (Guid) sqlTaxPayerId.Value;
			if (IsSqlParameterNull(sqlReportStreamId)) reportStreamId = null; else reportStreamId = (Guid) sqlReportStreamId.Value;
			if (IsSqlParameterNull(sqlBranchId)) branchId = null; else branchId = (Guid) sqlBranchId.Value;
			if (IsSqlParameterNull(sqlParentTaxPayerId)) parentTaxPayerId = null; else parentTaxPayerId = (Guid) sqlParentTaxPayerId.Value;
			return (int) procResult.Value;
		}

        ///<summary>
        ///ImportBigData
        ///</summary>
		public int ImportBigData(string dbname, string tbname, short? partid, DataTable list)
		{
			// Two names limited to 20 characters, a SmallInt part number and a table-valued list;
			// there are no outputs besides the return status.
			var sqlDbname = new System.Data.SqlClient.SqlParameter { ParameterName = "@DBNAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = dbname, Size=20 };
			if (sqlDbname.Value == null) sqlDbname.Value = DBNull.Value;

			var sqlTbname = new System.Data.SqlClient.SqlParameter { ParameterName = "@TBNAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = tbname, Size=20 };
			if (sqlTbname.Value == null) sqlTbname.Value = DBNull.Value;

			var sqlPartid = new System.Data.SqlClient.SqlParameter { ParameterName = "@PARTID", SqlDbType = System.Data.SqlDbType.SmallInt, Direction = System.Data.ParameterDirection.Input, Value = partid.GetValueOrDefault(), Precision=5, Scale=0 };
			if (partid == null) sqlPartid.Value = DBNull.Value;

			// list is a table-valued parameter of type dbo.ExhangeBDType, spelled exactly as the
			// server type is named. The DataTable must match that type's column layout.
			var sqlList = new System.Data.SqlClient.SqlParameter { ParameterName = "@LIST", SqlDbType = System.Data.SqlDbType.Structured, Direction = System.Data.ParameterDirection.Input, Value = list, TypeName="dbo.ExhangeBDType" };
			if (sqlList.Value == null) sqlList.Value = DBNull.Value;

			var procResult = new System.Data.SqlClient.SqlParameter { ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// The status parameter is last in the array but first in the text, which is fine
			// because binding is by name.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[ImportBigData] @DBNAME, @TBNAME, @PARTID, @LIST", new object[] { sqlDbname, sqlTbname, sqlPartid, sqlList, procResult });
			return (int) procResult.Value;
		}

		#endregion ExecuteSqlCommand




	}
}
