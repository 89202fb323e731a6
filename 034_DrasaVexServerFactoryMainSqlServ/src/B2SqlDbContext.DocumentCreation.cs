/*
 * Wraps a set of SQL Server stored procedures that insert records (documents, employees, envoys,
 * files, foreign organisation reps) as typed C# methods on the EF6 database context. Each method
 * follows the same path: it builds one SqlParameter per argument, replaces null arguments with
 * DBNull, adds an output parameter that receives the procedure's return code, runs a single EXEC
 * through Database.ExecuteSqlCommand, and returns that code as an int. CreateDocument also reads
 * back an output document number. The methods share no state beyond the context's Database
 * connection, so they can be called in any order.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using System.CodeDom.Compiler;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
/// <summary>
/// Контекст БД
/// </summary>
	public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
	{
		public int CreateDocument(System.Guid? id, System.Guid? docTypeId, System.Int16? status, System.Guid? taxPayerId, System.Byte? unit, System.DateTime? regDate, string dbName, string tbName, System.Guid? reportStreamId, System.Guid? reportPeriodId, System.Guid? docFormId, System.Byte? calcStatus, System.Byte? checkStatus, System.Byte? xsdCheckStatus	, out int? docNumber)
		{
			// The cast to object lets the null-coalescing operator mix a Guid? with DBNull. A null
			// id is therefore sent as SQL NULL, never as Guid.Empty.
			var id_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@id", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = id ?? (System.Object)System.DBNull.Value};
			var docTypeId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@docTypeId", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docTypeId ?? (System.Object)System.DBNull.Value};
			// Precision and Scale are set for numeric types but carry no meaning for an integer
			// type such as smallint. The Int16 range (-32768..32767) already matches SQL smallint,
			// so no overflow can occur here.
			var status_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@status", SqlDbType = System.Data.SqlDbType.SmallInt, Direction = System.Data.ParameterDirection.Input, Value = status ?? (System.Object)System.DBNull.Value, Precision = 5, Scale = 0};
			var taxPayerId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@taxPayerId", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = taxPayerId ?? (System.Object)System.DBNull.Value};
			// The parameter is named @UNIT while the C# argument is unit. The name in this object
			// must match the placeholder in the EXEC text below, not the procedure's own parameter
			// name, because the EXEC passes arguments by position.
			var unit_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@UNIT", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = unit ?? (System.Object)System.DBNull.Value, Precision = 3, Scale = 0};
			// SqlDbType.Date sends only the calendar date, so any time part of regDate is dropped.
			// For example, 2020-05-01 17:30 arrives as 2020-05-01.
			var regDate_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@regDate", SqlDbType = System.Data.SqlDbType.Date, Direction = System.Data.ParameterDirection.Input, Value = regDate ?? (System.Object)System.DBNull.Value};
			// Size 20 caps how many characters SqlClient transmits for this input. A longer dbName
			// is silently cut to its first 20 characters rather than rejected.
			var dbName_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@dbName", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = dbName, Size = 20};
			// Strings cannot use the ?? DBNull pattern inline as cleanly, so null is swapped
			// afterwards. A parameter left with a CLR null Value is treated as not supplied, and
			// SQL Server reports a missing parameter instead of receiving NULL.
			if (dbName_param.Value == null)
				dbName_param.Value = System.DBNull.Value;
			var tbName_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@tbName", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = tbName, Size = 20};
			if (tbName_param.Value == null)
				tbName_param.Value = System.DBNull.Value;
			var reportStreamId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@reportStreamId", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = reportStreamId ?? (System.Object)System.DBNull.Value};
			var reportPeriodId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@reportPeriodId", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = reportPeriodId ?? (System.Object)System.DBNull.Value};
			var docFormId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@docFormId", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docFormId ?? (System.Object)System.DBNull.Value};
			var calcStatus_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@CALC_STATUS", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = calcStatus ?? (System.Object)System.DBNull.Value, Precision = 3, Scale = 0};
			var checkStatus_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@CHECK_STATUS", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = checkStatus ?? (System.Object)System.DBNull.Value, Precision = 3, Scale = 0};
			var xsdCheckStatus_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@XSD_CHECK_STATUS", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = xsdCheckStatus ?? (System.Object)System.DBNull.Value, Precision = 3, Scale = 0};
			// This is an output-only parameter with no Value set. The procedure writes the
			// generated document number into it, which requires the OUTPUT keyword after
			// @doc_number in the EXEC text.
			var docNumber_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@doc_number", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output, Precision = 10, Scale = 0};
			// This parameter is not a procedure argument. The EXEC @procResult = ... form stores
			// the procedure's RETURN value into it, and that becomes this method's result.
			var procResult_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output};
			// The EXEC text binds arguments by position, so the order of placeholders must match
			// the procedure's declared parameter order. The order of the C# parameter objects
			// after the string does not matter, since they are matched to placeholders by name.
			// The affected-row count returned by ExecuteSqlCommand is discarded.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreateDocument] @id, @docTypeId, @status, @taxPayerId, @UNIT, @regDate, @dbName, @tbName, @reportStreamId, @reportPeriodId, @docFormId, @CALC_STATUS, @CHECK_STATUS, @XSD_CHECK_STATUS, @doc_number OUTPUT",id_param, docTypeId_param, status_param, taxPayerId_param, unit_param, regDate_param, dbName_param, tbName_param, reportStreamId_param, reportPeriodId_param, docFormId_param, calcStatus_param, checkStatus_param, xsdCheckStatus_param, docNumber_param, procResult_param);

			// A NULL output comes back as DBNull, and unboxing DBNull to int? would throw. The
			// IsSqlParameterNull check therefore runs before the cast, so docNumber is null when
			// the procedure did not assign a number.
			docNumber = IsSqlParameterNull(docNumber_param) ? (int?)null : (int?) docNumber_param.Value;
			// This is an unboxing cast. It assumes the procedure always returns a value, which SQL
			// Server guarantees for EXEC @var = proc, since the return value defaults to 0 when no
			// RETURN is executed.
			return (int) procResult_param.Value;
		}

		/// <summary>
		/// This is an import variant that calls dbo.CreateDocumentForImport. It takes explicit
		/// correction and instance numbers and has no table name and no output document number, so
		/// only the return code comes back. Its placeholder names are PascalCase, but like the
		/// others they only need to match the EXEC text below.
		/// </summary>
		public int CreateDocumentForImport(System.Guid? id, System.Guid? streamId, System.Guid? periodId, System.Guid? docFormId, System.Int32? correctionNum, System.Int32? instanceNum, System.Int16? status, System.Byte? unit, System.DateTime? regDate, string dbName)
		{
			var id_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@Id", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = id ?? (System.Object)System.DBNull.Value};
			var streamId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@StreamId", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = streamId ?? (System.Object)System.DBNull.Value};
			var periodId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@PeriodId", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = periodId ?? (System.Object)System.DBNull.Value};
			var docFormId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@DocFormId", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docFormId ?? (System.Object)System.DBNull.Value};
			// The Int32 range matches SQL int directly. A null correctionNum or instanceNum is
			// sent as NULL rather than 0.
			var correctionNum_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@CorrectionNum", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = correctionNum ?? (System.Object)System.DBNull.Value, Precision = 10, Scale = 0};
			var instanceNum_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@InstanceNum", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = instanceNum ?? (System.Object)System.DBNull.Value, Precision = 10, Scale = 0};
			var status_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@Status", SqlDbType = System.Data.SqlDbType.SmallInt, Direction = System.Data.ParameterDirection.Input, Value = status ?? (System.Object)System.DBNull.Value, Precision = 5, Scale = 0};
			var unit_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@Unit", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = unit ?? (System.Object)System.DBNull.Value, Precision = 3, Scale = 0};
			var regDate_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@RegDate", SqlDbType = System.Data.SqlDbType.Date, Direction = System.Data.ParameterDirection.Input, Value = regDate ?? (System.Object)System.DBNull.Value};
			// This uses the same 20-character cap and null-to-DBNull rule as dbName in
			// CreateDocument.
			var dbName_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@DbName", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = dbName, Size = 20};
			if (dbName_param.Value == null)
				dbName_param.Value = System.DBNull.Value;
			var procResult_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output};
			// There is no OUTPUT clause here; @procResult is the only value read back. The ten
			// placeholders must stay in the procedure's declared order.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreateDocumentForImport] @Id, @StreamId, @PeriodId, @DocFormId, @CorrectionNum, @InstanceNum, @Status, @Unit, @RegDate, @DbName",id_param, streamId_param, periodId_param, docFormId_param, correctionNum_param, instanceNum_param, status_param, unit_param, regDate_param, dbName_param, procResult_param);

			// This returns the procedure's RETURN value, which is 0 if the procedure ends without
			// an explicit RETURN.
			return (int) procResult_param.Value;
		}

		/// <summary>
		/// Calls dbo.CreateEmployee with identifiers, contact strings, two flags, a position name
		/// and a validity date range, and returns the procedure's return code. Every argument is
		/// nullable and is forwarded as SQL NULL when absent. Nothing is read back except the
		/// return code.
		/// </summary>
		public int CreateEmployee(System.Guid? id, System.Guid? positionId, System.Guid? privatePersonId, System.Guid? employerId, string phone, string email, string fax, System.Boolean? isChiefExecutive, System.Boolean? showInBranches, string positionName, System.DateTime? beginDate, System.DateTime? endDate)
		{
			var id_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = id ?? (System.Object)System.DBNull.Value};
			var positionId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@POSITION_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = positionId ?? (System.Object)System.DBNull.Value};
			var privatePersonId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@PRIVATE_PERSON_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = privatePersonId ?? (System.Object)System.DBNull.Value};
			var employerId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@EMPLOYER_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = employerId ?? (System.Object)System.DBNull.Value};
			// Phone, email, fax and position name are each capped at 100 characters. Anything
			// longer is truncated by SqlClient before it reaches the server.
			var phone_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@PHONE", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = phone, Size = 100};
			if (phone_param.Value == null)
				phone_param.Value = System.DBNull.Value;
			var email_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@EMAIL", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = email, Size = 100};
			if (email_param.Value == null)
				email_param.Value = System.DBNull.Value;
			var fax_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@FAX", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = fax, Size = 100};
			if (fax_param.Value == null)
				fax_param.Value = System.DBNull.Value;
			// Bit parameters map true to 1 and false to 0. A null flag is sent as NULL, so the
			// procedure, not this code, decides any default.
			var isChiefExecutive_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@IS_CHIEF_EXECUTIVE", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = isChiefExecutive ?? (System.Object)System.DBNull.Value};
			var showInBranches_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@SHOW_IN_BRANCHES", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = showInBranches ?? (System.Object)System.DBNull.Value};
			var positionName_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@POSITION_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = positionName, Size = 100};
			if (positionName_param.Value == null)
				positionName_param.Value = System.DBNull.Value;
			// Both dates use SqlDbType.Date, so their time parts are discarded. No check here
			// ensures that beginDate precedes endDate.
			var beginDate_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@BEGIN_DATE", SqlDbType = System.Data.SqlDbType.Date, Direction = System.Data.ParameterDirection.Input, Value = beginDate ?? (System.Object)System.DBNull.Value};
			var endDate_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@END_DATE", SqlDbType = System.Data.SqlDbType.Date, Direction = System.Data.ParameterDirection.Input, Value = endDate ?? (System.Object)System.DBNull.Value};
			var procResult_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output};
			// The twelve placeholders are positional and must follow the procedure's parameter
			// order. Reordering the procedure's parameters without editing this string would pass
			// values into the wrong columns without any error when the types are compatible.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreateEmployee] @ID, @POSITION_ID, @PRIVATE_PERSON_ID, @EMPLOYER_ID, @PHONE, @EMAIL, @FAX, @IS_CHIEF_EXECUTIVE, @SHOW_IN_BRANCHES, @POSITION_NAME, @BEGIN_DATE, @END_DATE",id_param, positionId_param, privatePersonId_param, employerId_param, phone_param, email_param, fax_param, isChiefExecutive_param, showInBranches_param, positionName_param, beginDate_param, endDate_param, procResult_param);

			return (int) procResult_param.Value;
		}

		/// <summary>
		/// Calls dbo.CreateEnvoy with identifiers, name and code strings, a type code, a flag and
		/// an employee link, and returns the procedure's return code.
		/// </summary>
		public int CreateEnvoy(System.Guid? id, string inn, string kpp, string shortName, System.Int16? type, string fullName, System.Guid? envoyCertId, System.Guid? principalId, System.Boolean? showInBranches, System.Guid? employeeId)
		{
			var id_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = id ?? (System.Object)System.DBNull.Value};
			// @INN is capped at 12 characters and @KPP at 9. Longer input is truncated on send,
			// not rejected.
			var inn_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@INN", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = inn, Size = 12};
			if (inn_param.Value == null)
				inn_param.Value = System.DBNull.Value;
			var kpp_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@KPP", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = kpp, Size = 9};
			if (kpp_param.Value == null)
				kpp_param.Value = System.DBNull.Value;
			// The short and full names are each capped at 500 characters.
			var shortName_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@SHORT_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = shortName, Size = 500};
			if (shortName_param.Value == null)
				shortName_param.Value = System.DBNull.Value;
			// The mixed-case @Type matches the placeholder in the EXEC string exactly. Its value
			// range is that of Int16, the same as SQL smallint.
			var type_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@Type", SqlDbType = System.Data.SqlDbType.SmallInt, Direction = System.Data.ParameterDirection.Input, Value = type ?? (System.Object)System.DBNull.Value, Precision = 5, Scale = 0};
			var fullName_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@FULL_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = fullName, Size = 500};
			if (fullName_param.Value == null)
				fullName_param.Value = System.DBNull.Value;
			var envoyCertId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@ENVOY_CERT_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = envoyCertId ?? (System.Object)System.DBNull.Value};
			var principalId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@PRINCIPAL_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = principalId ?? (System.Object)System.DBNull.Value};
			var showInBranches_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@SHOW_IN_BRANCHES", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = showInBranches ?? (System.Object)System.DBNull.Value};
			var employeeId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@EMPLOYEE_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = employeeId ?? (System.Object)System.DBNull.Value};
			var procResult_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output};
			// The ten placeholders are positional. No output value other than the return code is
			// collected.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreateEnvoy] @ID, @INN, @KPP, @SHORT_NAME, @Type, @FULL_NAME, @ENVOY_CERT_ID, @PRINCIPAL_ID, @SHOW_IN_BRANCHES, @EMPLOYEE_ID",id_param, inn_param, kpp_param, shortName_param, type_param, fullName_param, envoyCertId_param, principalId_param, showInBranches_param, employeeId_param, procResult_param);

			return (int) procResult_param.Value;
		}

		/// <summary>
		/// Calls dbo.CreateFile to store a file's bytes and metadata against a document id, and
		/// returns the procedure's return code. The full byte array is sent in one command.
		/// </summary>
		public int CreateFile(System.Guid? id, System.Guid? docId, string fileName, System.Int32? fileType, System.Int32? attachmentType, System.Byte[] fileData, System.DateTime? modified, string subFolder)
		{
			var id_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = id ?? (System.Object)System.DBNull.Value};
			var docId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@DOC_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docId ?? (System.Object)System.DBNull.Value};
			var fileName_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@FILE_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = fileName, Size = 500};
			if (fileName_param.Value == null)
				fileName_param.Value = System.DBNull.Value;
			var fileType_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@FILE_TYPE", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = fileType ?? (System.Object)System.DBNull.Value, Precision = 10, Scale = 0};
			var attachmentType_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@ATTACHMENT_TYPE", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = attachmentType ?? (System.Object)System.DBNull.Value, Precision = 10, Scale = 0};
			// No Size is set, so SqlClient derives the length from the array. For example, a
			// 2048-byte array is sent as varbinary(2048). A null array becomes NULL through the
			// check below, while an empty array is sent as a zero-length value, not NULL.
			var fileData_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@FILE_DATA", SqlDbType = System.Data.SqlDbType.VarBinary, Direction = System.Data.ParameterDirection.Input, Value = fileData};
			if (fileData_param.Value == null)
				fileData_param.Value = System.DBNull.Value;
			// This uses SqlDbType.DateTime rather than Date, so the time of day is kept. The SQL
			// datetime range starts at 1753-01-01, so a value such as DateTime.MinValue makes
			// SqlClient throw before execution.
			var modified_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@MODIFIED", SqlDbType = System.Data.SqlDbType.DateTime, Direction = System.Data.ParameterDirection.Input, Value = modified ?? (System.Object)System.DBNull.Value};
			// The subfolder is capped at 500 characters, the same as the file name.
			var subFolder_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@SUB_FOLDER", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = subFolder, Size = 500};
			if (subFolder_param.Value == null)
				subFolder_param.Value = System.DBNull.Value;
			var procResult_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output};
			// The eight placeholders are positional and must follow the procedure's declared
			// order.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreateFile] @ID, @DOC_ID, @FILE_NAME, @FILE_TYPE, @ATTACHMENT_TYPE, @FILE_DATA, @MODIFIED, @SUB_FOLDER",id_param, docId_param, fileName_param, fileType_param, attachmentType_param, fileData_param, modified_param, subFolder_param, procResult_param);

			return (int) procResult_param.Value;
		}

		/// <summary>
		/// Calls dbo.CreateForeignOrgRep with a legal-person link, organisation name and code, and
		/// two integer country ids, and returns the procedure's return code.
		/// </summary>
		public int CreateForeignOrgRep(System.Guid? id, System.Guid? legalPersonId, string orgName, string foreignTpCode, System.Int32? regCountryId, string regCountryAddress, System.Int32? locationCountryId)
		{
			var id_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = id ?? (System.Object)System.DBNull.Value};
			var legalPersonId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@LEGAL_PERSON_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = legalPersonId ?? (System.Object)System.DBNull.Value};
			var orgName_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@ORG_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = orgName, Size = 500};
			if (orgName_param.Value == null)
				orgName_param.Value = System.DBNull.Value;
			// The foreign taxpayer code is capped at 100 characters. The organisation name and
			// registration address above and below are capped at 500.
			var foreignTpCode_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@FOREIGN_TP_CODE", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = foreignTpCode, Size = 100};
			if (foreignTpCode_param.Value == null)
				foreignTpCode_param.Value = System.DBNull.Value;
			// The country ids are plain ints. A null id is sent as NULL and never as 0.
			var regCountryId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@REG_COUNTRY_ID", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = regCountryId ?? (System.Object)System.DBNull.Value, Precision = 10, Scale = 0};
			var regCountryAddress_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@REG_COUNTRY_ADDRESS", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = regCountryAddress, Size = 500};
			if (regCountryAddress_param.Value == null)
				regCountryAddress_param.Value = System.DBNull.Value;
			var locationCountryId_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@LOCATION_COUNTRY_ID", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = locationCountryId ?? (System.Object)System.DBNull.Value, Precision = 10, Scale = 0};
			var procResult_param = new System.Data.SqlClient.SqlParameter {ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output};
			// The seven placeholders are positional. As in every method here, @procResult receives
			// the RETURN value through the EXEC assignment form.
			Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[CreateForeignOrgRep] @ID, @LEGAL_PERSON_ID, @ORG_NAME, @FOREIGN_TP_CODE, @REG_COUNTRY_ID, @REG_COUNTRY_ADDRESS, @LOCATION_COUNTRY_ID",id_param, legalPersonId_param, orgName_param, foreignTpCode_param, regCountryId_param, regCountryAddress_param, locationCountryId_param, procResult_param);

			// The unboxing cast relies on the procedure having produced a return value, which the
			// EXEC assignment always supplies once execution completes without an exception.
			return (int) procResult_param.Value;
		}
	}
}
