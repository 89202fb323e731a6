/*
 * Each method wraps one SQL Server stored procedure on the database behind this Entity Framework
 * context and returns the procedure's integer return status. Every method follows the same
 * sequence: it builds one typed input parameter per argument, turns each C# null into DBNull, adds
 * an output parameter that catches the status, and runs one EXEC statement through
 * Database.ExecuteSqlCommand. Output values are read only after that call returns, and UpdDocType
 * also passes back an identifier the procedure assigns. The methods share no state beyond the
 * context's connection, so each call stands alone and needs no particular order.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.CodeDom.Compiler;

    public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
    {
		/// <summary>
		/// Sends a person's subdocument data and a table of cells to Pfr_UpdateSubDoc in one round
		/// trip, and returns the status the procedure ends with. Every argument may be null and is
		/// then sent as SQL NULL. Strings longer than a parameter's Size are cut to that length
		/// when sent, so a 60-character surname reaches the server as its first 50 characters.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		public int PfrUpdateSubDoc(System.String dbName, System.Nullable<System.Int64> subDocId, System.String surname, System.String name, System.String patronymic, System.Nullable<System.Int16> repYear, System.Nullable<System.Byte> repMonth, System.Nullable<System.Byte> corrType, System.Nullable<System.Int32> num, System.String exData1, System.String exData2, System.String exData3, System.String snils, System.String inn, System.Nullable<System.DateTime> birthDate, System.Nullable<System.Int32> paspType, System.String paspSeries, System.String paspNumber, System.Data.DataTable cells)
		{
			// DbName uses VarChar, not NVarChar, so characters outside the server's code page for
			// that column may not survive the conversion.
			var parameterdbName = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@DbName", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = dbName, Size = 20 });
			// ADO.NET leaves a parameter whose Value is a C# null out of the call, and the
			// procedure then falls back to its own default. Replacing the null with DBNull sends
			// an explicit SQL NULL instead.
			if (parameterdbName.Value == null) { parameterdbName.Value = DBNull.Value; }
			// GetValueOrDefault keeps the initializer free of nulls. For a null subDocId it yields
			// 0, which the next line replaces with DBNull, so the procedure sees NULL rather than
			// 0.
			var parametersubDocId = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@SubDocId", SqlDbType = System.Data.SqlDbType.BigInt, Direction = System.Data.ParameterDirection.Input, Value = subDocId.GetValueOrDefault(), Precision = 19, Scale = 0 });
			// The check tests the original nullable argument, not the parameter's Value, because
			// the Value already holds the boxed default of 0.
			if (subDocId == null) { parametersubDocId.Value = DBNull.Value; }
			var parametersurname = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@Surname", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = surname, Size = 50 });
			if (parametersurname.Value == null) { parametersurname.Value = DBNull.Value; }
			var parametername = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@Name", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = name, Size = 50 });
			if (parametername.Value == null) { parametername.Value = DBNull.Value; }
			var parameterpatronymic = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@Patronymic", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = patronymic, Size = 50 });
			if (parameterpatronymic.Value == null) { parameterpatronymic.Value = DBNull.Value; }
			// Precision and Scale have no effect on integer types and are only descriptive here.
			// What counts is the SmallInt type, which limits the year to the range of a 16-bit
			// signed integer.
			var parameterrepYear = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@RepYear", SqlDbType = System.Data.SqlDbType.SmallInt, Direction = System.Data.ParameterDirection.Input, Value = repYear.GetValueOrDefault(), Precision = 5, Scale = 0 });
			if (repYear == null) { parameterrepYear.Value = DBNull.Value; }
			var parameterrepMonth = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@RepMonth", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = repMonth.GetValueOrDefault(), Precision = 3, Scale = 0 });
			if (repMonth == null) { parameterrepMonth.Value = DBNull.Value; }
			var parametercorrType = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@CorrType", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = corrType.GetValueOrDefault(), Precision = 3, Scale = 0 });
			if (corrType == null) { parametercorrType.Value = DBNull.Value; }
			var parameternum = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@Num", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = num.GetValueOrDefault(), Precision = 10, Scale = 0 });
			if (num == null) { parameternum.Value = DBNull.Value; }
			var parameterexData1 = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@ExData1", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = exData1, Size = 50 });
			if (parameterexData1.Value == null) { parameterexData1.Value = DBNull.Value; }
			var parameterexData2 = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@ExData2", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = exData2, Size = 50 });
			if (parameterexData2.Value == null) { parameterexData2.Value = DBNull.Value; }
			var parameterexData3 = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@ExData3", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = exData3, Size = 50 });
			if (parameterexData3.Value == null) { parameterexData3.Value = DBNull.Value; }
			var parametersnils = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@Snils", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = snils, Size = 50 });
			if (parametersnils.Value == null) { parametersnils.Value = DBNull.Value; }
			var parameterinn = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@Inn", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = inn, Size = 50 });
			if (parameterinn.Value == null) { parameterinn.Value = DBNull.Value; }
			// A Date parameter keeps only the calendar day. A birthDate of 1990-05-01 14:30
			// reaches the server as 1990-05-01.
			var parameterbirthDate = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@BirthDate", SqlDbType = System.Data.SqlDbType.Date, Direction = System.Data.ParameterDirection.Input, Value = birthDate.GetValueOrDefault() });
			if (birthDate == null) { parameterbirthDate.Value = DBNull.Value; }
			var parameterpaspType = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@PaspType", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = paspType.GetValueOrDefault(), Precision = 10, Scale = 0 });
			if (paspType == null) { parameterpaspType.Value = DBNull.Value; }
			// Passport series is the one field in this method sized at 70 rather than 50, so the
			// longer limit applies only to it.
			var parameterpaspSeries = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@PaspSeries", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = paspSeries, Size = 70 });
			if (parameterpaspSeries.Value == null) { parameterpaspSeries.Value = DBNull.Value; }
			var parameterpaspNumber = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@PaspNumber", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = paspNumber, Size = 50 });
			if (parameterpaspNumber.Value == null) { parameterpaspNumber.Value = DBNull.Value; }
			// A Structured parameter sends the DataTable as a table-valued parameter of the server
			// type dbo.PfrCellType. The table's columns must line up with that type's columns by
			// position and compatible type, or the call fails on the server.
			var parametercells = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@Cells", SqlDbType = System.Data.SqlDbType.Structured, Direction = System.Data.ParameterDirection.Input, Value = cells, TypeName = "dbo.PfrCellType" });
			if (parametercells.Value == null) { parametercells.Value = DBNull.Value; }
			// The output parameter receives the value of the procedure's RETURN statement through
			// the "EXEC @procResult =" form. It needs no initial Value because it is only written,
			// never read, by the server.
			var parameterprocResult = new System.Data.SqlClient.SqlParameter{ ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// The procedure's arguments are positional in the EXEC text, so their order in the
			// string must match the procedure's declared order. The SqlParameter objects
			// themselves bind by name, so their order in the argument list does not matter. By
			// default EF6 runs this command inside a transaction if none is already open.
			var procResult = this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[Pfr_UpdateSubDoc] @DbName, @SubDocId, @Surname, @Name, @Patronymic, @RepYear, @RepMonth, @CorrType, @Num, @ExData1, @ExData2, @ExData3, @Snils, @Inn, @BirthDate, @PaspType, @PaspSeries, @PaspNumber, @Cells", parameterdbName, parametersubDocId, parametersurname, parametername, parameterpatronymic, parameterrepYear, parameterrepMonth, parametercorrType, parameternum, parameterexData1, parameterexData2, parameterexData3, parametersnils, parameterinn, parameterbirthDate, parameterpaspType, parameterpaspSeries, parameterpaspNumber, parametercells, parameterprocResult);
			
            // The output value exists only after ExecuteSqlCommand returns. An EXEC with a
            // return-value target always receives an int, 0 if the procedure has no explicit
            // RETURN, so the cast gets a boxed Int32.
            return (int) parameterprocResult.Value;
		}

		/// <summary>
		/// Records an event for a report stream in the RegisterSharingEvent procedure, passing the
		/// period, group and two token strings, and returns the procedure's status. The parameter
		/// setup follows the same null-to-DBNull pattern as the other methods.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		public int RegisterSharingEvent(System.Nullable<System.Guid> reportStreamId, System.Nullable<System.Int32> pYear, System.Nullable<System.Int32> monthId, System.Nullable<System.Int32> grp, System.String uToken, System.Nullable<System.DateTime> lastTime, System.String originalToken)
		{
			// A null reportStreamId first becomes Guid.Empty through GetValueOrDefault and is then
			// replaced with DBNull on the next line. The procedure therefore never sees an
			// all-zero identifier in place of a missing one.
			var parameterreportStreamId = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@ReportStreamID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = reportStreamId.GetValueOrDefault() });
			if (reportStreamId == null) { parameterreportStreamId.Value = DBNull.Value; }
			var parameterpYear = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@PYear", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = pYear.GetValueOrDefault(), Precision = 10, Scale = 0 });
			if (pYear == null) { parameterpYear.Value = DBNull.Value; }
			var parametermonthId = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@MonthID", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = monthId.GetValueOrDefault(), Precision = 10, Scale = 0 });
			if (monthId == null) { parametermonthId.Value = DBNull.Value; }
			var parametergrp = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@Grp", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = grp.GetValueOrDefault(), Precision = 10, Scale = 0 });
			if (grp == null) { parametergrp.Value = DBNull.Value; }
			var parameteruToken = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@UToken", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = uToken, Size = 50 });
			if (parameteruToken.Value == null) { parameteruToken.Value = DBNull.Value; }
			// DateTime2 keeps the time of day down to sub-second precision, unlike the Date
			// parameters elsewhere in this class. lastTime therefore reaches the server with its
			// time portion intact.
			var parameterlastTime = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@LastTime", SqlDbType = System.Data.SqlDbType.DateTime2, Direction = System.Data.ParameterDirection.Input, Value = lastTime.GetValueOrDefault() });
			if (lastTime == null) { parameterlastTime.Value = DBNull.Value; }
			var parameteroriginalToken = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@OriginalToken", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = originalToken, Size = 50 });
			if (parameteroriginalToken.Value == null) { parameteroriginalToken.Value = DBNull.Value; }
			var parameterprocResult = new System.Data.SqlClient.SqlParameter{ ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// Seven inputs plus the return target. Their order in the EXEC string follows the
			// procedure's declared parameter list, not the order of the C# arguments.
			var procResult = this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[RegisterSharingEvent] @ReportStreamID, @PYear, @MonthID, @Grp, @UToken, @LastTime, @OriginalToken", parameterreportStreamId, parameterpYear, parametermonthId, parametergrp, parameteruToken, parameterlastTime, parameteroriginalToken, parameterprocResult);
			
            // The result is the procedure's return status, read from the output parameter after
            // execution.
            return (int) parameterprocResult.Value;
		}

		/// <summary>
		/// Passes one document identifier and a table of log rows to the SynchDynamic procedure and
		/// returns its status. This is the smallest wrapper in the class, with a single scalar and
		/// a single table-valued input.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		public int SynchDynamic(System.Nullable<System.Guid> docId, System.Data.DataTable logs)
		{
			// A null docId is sent as SQL NULL, not as Guid.Empty, because the next line replaces
			// the default value.
			var parameterdocId = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@docId", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docId.GetValueOrDefault() });
			if (docId == null) { parameterdocId.Value = DBNull.Value; }
			// The logs table goes to the server as the table type dbo.DynamicSynchType and must
			// match that type's column layout. A null table is sent as DBNull, not as an empty
			// table.
			var parameterlogs = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@logs", SqlDbType = System.Data.SqlDbType.Structured, Direction = System.Data.ParameterDirection.Input, Value = logs, TypeName = "dbo.DynamicSynchType" });
			if (parameterlogs.Value == null) { parameterlogs.Value = DBNull.Value; }
			var parameterprocResult = new System.Data.SqlClient.SqlParameter{ ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// The parameter names here are lower-case (@docId, @logs), matching the names given to
			// the SqlParameter objects. Names must agree between the text and the objects or
			// binding fails.
			var procResult = this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[SynchDynamic] @docId, @logs", parameterdocId, parameterlogs, parameterprocResult);
			
            return (int) parameterprocResult.Value;
		}

		/// <summary>
		/// Creates, updates or, through deleteThis, removes a form definition by sending all its
		/// attributes to upd_DOC_FORM, and returns the procedure's status. Bit parameters carry the
		/// flags, Date parameters carry the validity period and format date, and all nullable
		/// inputs become SQL NULL when absent.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		public int UpdDocForm(System.Nullable<System.Guid> id, System.Nullable<System.Guid> docTypeId, System.Nullable<System.DateTime> beginDate, System.Nullable<System.DateTime> endDate, System.Nullable<System.Int32> docFormNum, System.Nullable<System.Boolean> canCorrect, System.Nullable<System.Boolean> canInstantiate, System.String exportFormatType, System.String altName, System.Nullable<System.Guid> scatterToDocTypeId, System.Nullable<System.Byte> attachmentsSet, System.Nullable<System.Boolean> disabled, System.Nullable<System.Boolean> alterProfDetails, System.Nullable<System.Boolean> deleteThis, System.Nullable<System.Boolean> canSignExecutor, System.Nullable<System.DateTime> xmlFormatDate, System.String xmlFormatScheme, System.String xmlFormatVersion, System.Nullable<System.Int32> docFormReceiverId)
		{
			// The form is identified only by the id passed in. Unlike UpdDocType, this method
			// reads no identifier back from the server.
			var parameterid = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = id.GetValueOrDefault() });
			if (id == null) { parameterid.Value = DBNull.Value; }
			var parameterdocTypeId = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@DOC_TYPE_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docTypeId.GetValueOrDefault() });
			if (docTypeId == null) { parameterdocTypeId.Value = DBNull.Value; }
			// BEGIN_DATE and END_DATE use the Date type, so any time of day on these values is
			// dropped before the procedure sees them.
			var parameterbeginDate = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@BEGIN_DATE", SqlDbType = System.Data.SqlDbType.Date, Direction = System.Data.ParameterDirection.Input, Value = beginDate.GetValueOrDefault() });
			if (beginDate == null) { parameterbeginDate.Value = DBNull.Value; }
			var parameterendDate = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@END_DATE", SqlDbType = System.Data.SqlDbType.Date, Direction = System.Data.ParameterDirection.Input, Value = endDate.GetValueOrDefault() });
			if (endDate == null) { parameterendDate.Value = DBNull.Value; }
			var parameterdocFormNum = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@DOC_FORM_NUM", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = docFormNum.GetValueOrDefault(), Precision = 10, Scale = 0 });
			if (docFormNum == null) { parameterdocFormNum.Value = DBNull.Value; }
			var parametercanCorrect = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@CAN_CORRECT", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = canCorrect.GetValueOrDefault() });
			if (canCorrect == null) { parametercanCorrect.Value = DBNull.Value; }
			var parametercanInstantiate = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@CAN_INSTANTIATE", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = canInstantiate.GetValueOrDefault() });
			if (canInstantiate == null) { parametercanInstantiate.Value = DBNull.Value; }
			var parameterexportFormatType = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@EXPORT_FORMAT_TYPE", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = exportFormatType, Size = 50 });
			if (parameterexportFormatType.Value == null) { parameterexportFormatType.Value = DBNull.Value; }
			// ALT_NAME allows up to 500 characters, so longer alternative names are truncated to
			// 500 when sent.
			var parameteraltName = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@ALT_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = altName, Size = 500 });
			if (parameteraltName.Value == null) { parameteraltName.Value = DBNull.Value; }
			var parameterscatterToDocTypeId = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@SCATTER_TO_DOC_TYPE_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = scatterToDocTypeId.GetValueOrDefault() });
			if (scatterToDocTypeId == null) { parameterscatterToDocTypeId.Value = DBNull.Value; }
			// TinyInt covers 0 to 255, the same range as the C# byte argument, so any byte value
			// fits without conversion.
			var parameterattachmentsSet = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@ATTACHMENTS_SET", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = attachmentsSet.GetValueOrDefault(), Precision = 3, Scale = 0 });
			if (attachmentsSet == null) { parameterattachmentsSet.Value = DBNull.Value; }
			var parameterdisabled = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@DISABLED", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = disabled.GetValueOrDefault() });
			if (disabled == null) { parameterdisabled.Value = DBNull.Value; }
			var parameteralterProfDetails = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@ALTER_PROF_DETAILS", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = alterProfDetails.GetValueOrDefault() });
			if (alterProfDetails == null) { parameteralterProfDetails.Value = DBNull.Value; }
			// A null deleteThis is sent as NULL rather than false, so how NULL is treated is
			// decided by the procedure.
			var parameterdeleteThis = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@DeleteThis", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = deleteThis.GetValueOrDefault() });
			if (deleteThis == null) { parameterdeleteThis.Value = DBNull.Value; }
			var parametercanSignExecutor = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@CAN_SIGN_EXECUTOR", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = canSignExecutor.GetValueOrDefault() });
			if (canSignExecutor == null) { parametercanSignExecutor.Value = DBNull.Value; }
			var parameterxmlFormatDate = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@xml_format_date", SqlDbType = System.Data.SqlDbType.Date, Direction = System.Data.ParameterDirection.Input, Value = xmlFormatDate.GetValueOrDefault() });
			if (xmlFormatDate == null) { parameterxmlFormatDate.Value = DBNull.Value; }
			var parameterxmlFormatScheme = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@xml_format_scheme", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = xmlFormatScheme, Size = 250 });
			if (parameterxmlFormatScheme.Value == null) { parameterxmlFormatScheme.Value = DBNull.Value; }
			var parameterxmlFormatVersion = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@xml_format_version", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = xmlFormatVersion, Size = 50 });
			if (parameterxmlFormatVersion.Value == null) { parameterxmlFormatVersion.Value = DBNull.Value; }
			// The receiver id is the last positional argument in the EXEC text, so adding a
			// procedure parameter after it means appending to both the string and the argument
			// list.
			var parameterdocFormReceiverId = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@doc_form_receiver_id", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = docFormReceiverId.GetValueOrDefault(), Precision = 10, Scale = 0 });
			if (docFormReceiverId == null) { parameterdocFormReceiverId.Value = DBNull.Value; }
			var parameterprocResult = new System.Data.SqlClient.SqlParameter{ ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// Nineteen inputs plus the return target. A mismatch between this positional list and
			// the procedure's signature would pass values into the wrong procedure parameters
			// without any error from the client.
			var procResult = this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[upd_DOC_FORM] @ID, @DOC_TYPE_ID, @BEGIN_DATE, @END_DATE, @DOC_FORM_NUM, @CAN_CORRECT, @CAN_INSTANTIATE, @EXPORT_FORMAT_TYPE, @ALT_NAME, @SCATTER_TO_DOC_TYPE_ID, @ATTACHMENTS_SET, @DISABLED, @ALTER_PROF_DETAILS, @DeleteThis, @CAN_SIGN_EXECUTOR, @xml_format_date, @xml_format_scheme, @xml_format_version, @doc_form_receiver_id", parameterid, parameterdocTypeId, parameterbeginDate, parameterendDate, parameterdocFormNum, parametercanCorrect, parametercanInstantiate, parameterexportFormatType, parameteraltName, parameterscatterToDocTypeId, parameterattachmentsSet, parameterdisabled, parameteralterProfDetails, parameterdeleteThis, parametercanSignExecutor, parameterxmlFormatDate, parameterxmlFormatScheme, parameterxmlFormatVersion, parameterdocFormReceiverId, parameterprocResult);
			
            return (int) parameterprocResult.Value;
		}

		/// <summary>
		/// Sends one profile row for a form to upd_DOC_FORM_PROFILE, covering taxpayer type, agency
		/// type, head and branch flags, and a delete flag, and returns the procedure's status.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		public int UpdDocFormProfile(System.Nullable<System.Guid> docFormId, System.Nullable<System.Int16> taxPayerType, System.Nullable<System.Int16> stateAgencyType, System.Nullable<System.Boolean> allowedHead, System.Nullable<System.Boolean> allowedBranch, System.Nullable<System.Boolean> deleteThis)
		{
			var parameterdocFormId = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@DOC_FORM_ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Input, Value = docFormId.GetValueOrDefault() });
			if (docFormId == null) { parameterdocFormId.Value = DBNull.Value; }
			// Both type codes are SmallInt, matching the C# short arguments, so every short value
			// fits.
			var parametertaxPayerType = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@TAX_PAYER_TYPE", SqlDbType = System.Data.SqlDbType.SmallInt, Direction = System.Data.ParameterDirection.Input, Value = taxPayerType.GetValueOrDefault(), Precision = 5, Scale = 0 });
			if (taxPayerType == null) { parametertaxPayerType.Value = DBNull.Value; }
			var parameterstateAgencyType = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@STATE_AGENCY_TYPE", SqlDbType = System.Data.SqlDbType.SmallInt, Direction = System.Data.ParameterDirection.Input, Value = stateAgencyType.GetValueOrDefault(), Precision = 5, Scale = 0 });
			if (stateAgencyType == null) { parameterstateAgencyType.Value = DBNull.Value; }
			var parameterallowedHead = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@ALLOWED_HEAD", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = allowedHead.GetValueOrDefault() });
			if (allowedHead == null) { parameterallowedHead.Value = DBNull.Value; }
			var parameterallowedBranch = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@ALLOWED_BRANCH", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = allowedBranch.GetValueOrDefault() });
			if (allowedBranch == null) { parameterallowedBranch.Value = DBNull.Value; }
			// This procedure names its delete flag @DELETE_THIS, while upd_DOC_FORM and
			// upd_DOC_TYPE use @DeleteThis. The name must match within this call's text and
			// parameter.
			var parameterdeleteThis = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@DELETE_THIS", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = deleteThis.GetValueOrDefault() });
			if (deleteThis == null) { parameterdeleteThis.Value = DBNull.Value; }
			var parameterprocResult = new System.Data.SqlClient.SqlParameter{ ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// The six inputs follow the procedure's declared order, and the return status is
			// captured through @procResult.
			var procResult = this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[upd_DOC_FORM_PROFILE] @DOC_FORM_ID, @TAX_PAYER_TYPE, @STATE_AGENCY_TYPE, @ALLOWED_HEAD, @ALLOWED_BRANCH, @DELETE_THIS", parameterdocFormId, parametertaxPayerType, parameterstateAgencyType, parameterallowedHead, parameterallowedBranch, parameterdeleteThis, parameterprocResult);
			
            return (int) parameterprocResult.Value;
		}

		/// <summary>
		/// Sends a document type's attributes to upd_DOC_TYPE, hands back through id the identifier
		/// the procedure writes into its output parameter, and returns the procedure's status.
		/// Because id is an out parameter, the caller cannot pass an existing identifier in; the
		/// procedure alone decides the value.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
		public int UpdDocType(out System.Nullable<System.Guid> id, System.String typeName, System.String description, System.String regularName, System.String knd, System.Nullable<System.Boolean> isaccumulable, System.Nullable<System.Byte> scaleIndex, System.Nullable<System.Int16> docTypeGroupNo, System.Nullable<System.Int32> orderNum, System.Nullable<System.Boolean> deleteThis)
		{
			// The parameter has Output direction and no Value, so the server receives no input for
			// @ID and only writes to it.
			var parameterid = new System.Data.SqlClient.SqlParameter{ ParameterName = "@ID", SqlDbType = System.Data.SqlDbType.UniqueIdentifier, Direction = System.Data.ParameterDirection.Output };
			var parametertypeName = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@TYPE_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = typeName, Size = 100 });
			if (parametertypeName.Value == null) { parametertypeName.Value = DBNull.Value; }
			var parameterdescription = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@DESCRIPTION", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = description, Size = 500 });
			if (parameterdescription.Value == null) { parameterdescription.Value = DBNull.Value; }
			var parameterregularName = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@REGULAR_NAME", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = regularName, Size = 500 });
			if (parameterregularName.Value == null) { parameterregularName.Value = DBNull.Value; }
			// KND allows at most 10 characters, so longer codes are truncated to 10 when sent.
			var parameterknd = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@KND", SqlDbType = System.Data.SqlDbType.VarChar, Direction = System.Data.ParameterDirection.Input, Value = knd, Size = 10 });
			if (parameterknd.Value == null) { parameterknd.Value = DBNull.Value; }
			var parameterisaccumulable = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@ISACCUMULABLE", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = isaccumulable.GetValueOrDefault() });
			if (isaccumulable == null) { parameterisaccumulable.Value = DBNull.Value; }
			var parameterscaleIndex = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@SCALE_INDEX", SqlDbType = System.Data.SqlDbType.TinyInt, Direction = System.Data.ParameterDirection.Input, Value = scaleIndex.GetValueOrDefault(), Precision = 3, Scale = 0 });
			if (scaleIndex == null) { parameterscaleIndex.Value = DBNull.Value; }
			var parameterdocTypeGroupNo = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@DOC_TYPE_GROUP_NO", SqlDbType = System.Data.SqlDbType.SmallInt, Direction = System.Data.ParameterDirection.Input, Value = docTypeGroupNo.GetValueOrDefault(), Precision = 5, Scale = 0 });
			if (docTypeGroupNo == null) { parameterdocTypeGroupNo.Value = DBNull.Value; }
			var parameterorderNum = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@ORDER_NUM", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = orderNum.GetValueOrDefault(), Precision = 10, Scale = 0 });
			if (orderNum == null) { parameterorderNum.Value = DBNull.Value; }
			var parameterdeleteThis = (new System.Data.SqlClient.SqlParameter{ ParameterName = "@DeleteThis", SqlDbType = System.Data.SqlDbType.Bit, Direction = System.Data.ParameterDirection.Input, Value = deleteThis.GetValueOrDefault() });
			if (deleteThis == null) { parameterdeleteThis.Value = DBNull.Value; }
			var parameterprocResult = new System.Data.SqlClient.SqlParameter{ ParameterName = "@procResult", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
			
			// The OUTPUT keyword after @ID is what makes the procedure's assignment flow back into
			// parameterid. Without it, the server would treat @ID as an input only and the
			// parameter would stay empty.
			var procResult = this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[upd_DOC_TYPE] @ID OUTPUT, @TYPE_NAME, @DESCRIPTION, @REGULAR_NAME, @KND, @ISACCUMULABLE, @SCALE_INDEX, @DOC_TYPE_GROUP_NO, @ORDER_NUM, @DeleteThis", parameterid, parametertypeName, parameterdescription, parameterregularName, parameterknd, parameterisaccumulable, parameterscaleIndex, parameterdocTypeGroupNo, parameterorderNum, parameterdeleteThis, parameterprocResult);
			
			// The identifier is read only after execution. It becomes null when IsSqlParameterNull
			// reports the output parameter as null; otherwise the boxed Guid is unboxed into the
			// nullable.
			id = (Guid?)(IsSqlParameterNull(parameterid) ? (Guid?)null : parameterid.Value);
            // The id output is assigned before returning, which C# requires for an out parameter.
            // The return value itself is the procedure's status, as in the other methods.
            return (int) parameterprocResult.Value;
		}
    }
}
