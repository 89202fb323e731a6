/*
 * Exposes a group of SQL Server stored procedures as typed C# methods on the Entity Framework 6
 * context. Each method turns every argument into one SqlParameter, sending DBNull with the same
 * SQL type when a nullable value or string is null. It also adds an Int output parameter and runs
 * one EXEC statement through Database.ExecuteSqlCommand. The EXEC text stores the procedure's
 * return status in @procResult, and the method returns that integer once the command finishes. The
 * methods share only the context's database connection, so they can be called in any order;
 * UpdReportProfile also returns an id that the procedure writes to an output parameter.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer
{
	using System;
	using System.Data.Entity;
	using System.Data.Entity.Core.Objects;
	using System.Data.Entity.Infrastructure;

	using System.ComponentModel.DataAnnotations.Schema;

	public partial class B2SqlDbContext : DbContext, IB2SqlDbContext
	{
		/// <summary>
		/// Runs upd_REPORT_PROF_DETAIL with seven inputs and returns its return status. Every
		/// argument may be null and is then sent as SQL NULL. Any SqlException from the server
		/// passes straight to the caller, and in that case no status is returned.
		/// </summary>
		public int UpdReportProfDetail(System.Guid? id, System.Guid? reportProfileId, System.Guid? reportPeriodId, System.Guid? docFormId, System.DateTime? dateOfReport, string fullPath, System.DateTime? dateOfReportFl)
		{
			// A null id still produces an @ID parameter, holding DBNull, because the EXEC text
			// always names @ID and SQL Server needs every named variable to be declared. Both
			// branches set the same SqlDbType, so the parameter keeps its declared type even when
			// there is no value to infer it from. The same pattern repeats for every input below.
			var idParam = id.HasValue
				? new System.Data.SqlClient.SqlParameter("@ID", id)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						};

			var reportProfileIdParam = reportProfileId.HasValue
				? new System.Data.SqlClient.SqlParameter("@REPORT_PROFILE_ID", reportProfileId)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@REPORT_PROFILE_ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						};

			var reportPeriodIdParam = reportPeriodId.HasValue
				? new System.Data.SqlClient.SqlParameter("@REPORT_PERIOD_ID", reportPeriodId)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@REPORT_PERIOD_ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						};

			var docFormIdParam = docFormId.HasValue
				? new System.Data.SqlClient.SqlParameter("@DOC_FORM_ID", docFormId)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@DOC_FORM_ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						};

			// SqlDbType.Date sends only the calendar day, so a DateTime with a time of 14:30
			// reaches the procedure as midnight of that same day.
			var dateOfReportParam = dateOfReport.HasValue
				? new System.Data.SqlClient.SqlParameter("@DATE_OF_REPORT", dateOfReport)
						{
								SqlDbType = System.Data.SqlDbType.Date,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@DATE_OF_REPORT", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.Date,
								Direction = System.Data.ParameterDirection.Input
						};

			// Strings are checked against null, not against emptiness, so an empty fullPath is
			// sent as an empty VarChar and not as NULL. Size 4000 caps the text that SqlClient
			// transmits, and longer paths are cut to their first 4000 characters.
			var fullPathParam = fullPath != null
				? new System.Data.SqlClient.SqlParameter("@FULL_PATH", fullPath)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 4000
						}
				: new System.Data.SqlClient.SqlParameter("@FULL_PATH", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 4000
						};

			// Uses the same Date typing as @DATE_OF_REPORT, so any time of day is dropped here as
			// well.
			var dateOfReportFlParam = dateOfReportFl.HasValue
				? new System.Data.SqlClient.SqlParameter("@DATE_OF_REPORT_FL", dateOfReportFl)
						{
								SqlDbType = System.Data.SqlDbType.Date,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@DATE_OF_REPORT_FL", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.Date,
								Direction = System.Data.ParameterDirection.Input
						};

			// Receives the procedure's RETURN status through "EXEC @procResult = ...". SQL Server
			// always yields an integer there, which is 0 when the procedure ends without an
			// explicit RETURN value.
			var procResultParam = new System.Data.SqlClient.SqlParameter("@procResult", System.Data.SqlDbType.Int)
					{
							Direction = System.Data.ParameterDirection.Output
					};

			// Inside the EXEC text the procedure arguments are positional, so their order must
			// match the procedure's declared parameter order. The SqlParameter array binds only by
			// name, so its own order does not matter.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[upd_REPORT_PROF_DETAIL] @ID, @REPORT_PROFILE_ID, @REPORT_PERIOD_ID, @DOC_FORM_ID, @DATE_OF_REPORT, @FULL_PATH, @DATE_OF_REPORT_FL", idParam, reportProfileIdParam, reportPeriodIdParam, docFormIdParam, dateOfReportParam, fullPathParam, dateOfReportFlParam, procResultParam);
			// The output value can be read only after ExecuteSqlCommand returns, because SqlClient
			// fills output parameters after the command completes.
			return (int)procResultParam.Value;
		}

		public int UpdReportProfile(out System.Guid? id, System.Guid? docTypeId, System.Guid? reportLevelId, System.Guid? reportStreamTypeId, bool? deleteThis)
		{
			// This is an output parameter with no value assigned, so nothing from the caller is
			// placed into @ID. Only what the procedure writes to @ID comes back.
			var idParam = new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier)
					{
							Direction = System.Data.ParameterDirection.Output
					};

			var docTypeIdParam = docTypeId.HasValue
				? new System.Data.SqlClient.SqlParameter("@DOC_TYPE_ID", docTypeId)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@DOC_TYPE_ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						};

			var reportLevelIdParam = reportLevelId.HasValue
				? new System.Data.SqlClient.SqlParameter("@REPORT_LEVEL_ID", reportLevelId)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@REPORT_LEVEL_ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						};

			var reportStreamTypeIdParam = reportStreamTypeId.HasValue
				? new System.Data.SqlClient.SqlParameter("@REPORT_STREAM_TYPE_ID", reportStreamTypeId)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@REPORT_STREAM_TYPE_ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						};

			// A bool? maps to SQL bit, so true is sent as 1, false as 0, and null as SQL NULL.
			var deleteThisParam = deleteThis.HasValue
				? new System.Data.SqlClient.SqlParameter("@DeleteThis", deleteThis)
						{
								SqlDbType = System.Data.SqlDbType.Bit,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@DeleteThis", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.Bit,
								Direction = System.Data.ParameterDirection.Input
						};

			var procResultParam = new System.Data.SqlClient.SqlParameter("@procResult", System.Data.SqlDbType.Int)
					{
							Direction = System.Data.ParameterDirection.Output
					};

			// The OUTPUT keyword after @ID is required. Without it SQL Server would not copy the
			// procedure's value back, even though the SqlParameter's direction is Output.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[upd_REPORT_PROFILE] @ID OUTPUT, @DOC_TYPE_ID, @REPORT_LEVEL_ID, @REPORT_STREAM_TYPE_ID, @DeleteThis", idParam, docTypeIdParam, reportLevelIdParam, reportStreamTypeIdParam, deleteThisParam, procResultParam);
			// If the procedure leaves @ID unset or sets it to NULL, IsSqlParameterNull decides the
			// result and id becomes null. Otherwise the boxed Guid is unboxed into the nullable
			// out value.
			id = IsSqlParameterNull(idParam) ? (System.Guid?)null : (System.Guid?)idParam.Value;
			return (int)procResultParam.Value;
		}

		/// <summary>
		/// Runs UpdateAddress with an id and twelve address fields and returns the procedure's
		/// status. Every string field keeps its own fixed Size, so an over-long value is silently
		/// cut to that length instead of being rejected on the client.
		/// </summary>
		public int UpdateAddress(System.Guid? id, string kladrCode, int? countryId, string zipCode, int? regionId, string area, string city, string locality, string street, string building, string block, string apartment, string nonStruct)
		{
			var idParam = id.HasValue
				? new System.Data.SqlClient.SqlParameter("@ID", id)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						};

			// VarChar sends non-Unicode text, so characters outside the database code page may not
			// survive. Size 25 keeps at most the first 25 characters of kladrCode.
			var kladrCodeParam = kladrCode != null
				? new System.Data.SqlClient.SqlParameter("@KLADR_CODE", kladrCode)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 25
						}
				: new System.Data.SqlClient.SqlParameter("@KLADR_CODE", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 25
						};

			// An int? maps to SQL int. Precision 10 and Scale 0 describe a whole number of up to
			// ten digits, which covers the full Int32 range.
			var countryIdParam = countryId.HasValue
				? new System.Data.SqlClient.SqlParameter("@COUNTRY_ID", countryId)
						{
								SqlDbType = System.Data.SqlDbType.Int,
								Direction = System.Data.ParameterDirection.Input,
								Precision = 10,
								Scale = 0
						}
				: new System.Data.SqlClient.SqlParameter("@COUNTRY_ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.Int,
								Direction = System.Data.ParameterDirection.Input,
								Precision = 10,
								Scale = 0
						};

			// Size 6 means a zip code of seven characters, such as "1234567", is sent as "123456".
			var zipCodeParam = zipCode != null
				? new System.Data.SqlClient.SqlParameter("@ZIP_CODE", zipCode)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 6
						}
				: new System.Data.SqlClient.SqlParameter("@ZIP_CODE", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 6
						};

			var regionIdParam = regionId.HasValue
				? new System.Data.SqlClient.SqlParameter("@REGION_ID", regionId)
						{
								SqlDbType = System.Data.SqlDbType.Int,
								Direction = System.Data.ParameterDirection.Input,
								Precision = 10,
								Scale = 0
						}
				: new System.Data.SqlClient.SqlParameter("@REGION_ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.Int,
								Direction = System.Data.ParameterDirection.Input,
								Precision = 10,
								Scale = 0
						};

			// AREA, CITY, LOCALITY and STREET below all share the same 50-character VarChar cap.
			var areaParam = area != null
				? new System.Data.SqlClient.SqlParameter("@AREA", area)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 50
						}
				: new System.Data.SqlClient.SqlParameter("@AREA", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 50
						};

			var cityParam = city != null
				? new System.Data.SqlClient.SqlParameter("@CITY", city)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 50
						}
				: new System.Data.SqlClient.SqlParameter("@CITY", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 50
						};

			var localityParam = locality != null
				? new System.Data.SqlClient.SqlParameter("@LOCALITY", locality)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 50
						}
				: new System.Data.SqlClient.SqlParameter("@LOCALITY", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 50
						};

			var streetParam = street != null
				? new System.Data.SqlClient.SqlParameter("@STREET", street)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 50
						}
				: new System.Data.SqlClient.SqlParameter("@STREET", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 50
						};

			// BUILDING, BLOCK and APARTMENT below share a 20-character cap.
			var buildingParam = building != null
				? new System.Data.SqlClient.SqlParameter("@BUILDING", building)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 20
						}
				: new System.Data.SqlClient.SqlParameter("@BUILDING", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 20
						};

			var blockParam = block != null
				? new System.Data.SqlClient.SqlParameter("@BLOCK", block)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 20
						}
				: new System.Data.SqlClient.SqlParameter("@BLOCK", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 20
						};

			var apartmentParam = apartment != null
				? new System.Data.SqlClient.SqlParameter("@APARTMENT", apartment)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 20
						}
				: new System.Data.SqlClient.SqlParameter("@APARTMENT", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 20
						};

			// The unstructured address text gets the largest cap in this method, 255 characters.
			var nonStructParam = nonStruct != null
				? new System.Data.SqlClient.SqlParameter("@NON_STRUCT", nonStruct)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 255
						}
				: new System.Data.SqlClient.SqlParameter("@NON_STRUCT", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 255
						};

			var procResultParam = new System.Data.SqlClient.SqlParameter("@procResult", System.Data.SqlDbType.Int)
					{
							Direction = System.Data.ParameterDirection.Output
					};

			// Thirteen positional arguments follow the EXEC. Inserting or reordering a procedure
			// parameter requires the same change here, or the values will shift into the wrong
			// slots.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdateAddress] @ID, @KLADR_CODE, @COUNTRY_ID, @ZIP_CODE, @REGION_ID, @AREA, @CITY, @LOCALITY, @STREET, @BUILDING, @BLOCK, @APARTMENT, @NON_STRUCT", idParam, kladrCodeParam, countryIdParam, zipCodeParam, regionIdParam, areaParam, cityParam, localityParam, streetParam, buildingParam, blockParam, apartmentParam, nonStructParam, procResultParam);
			return (int)procResultParam.Value;
		}

		/// <summary>
		/// Runs UpdateBank with an id and four bank attributes and returns the procedure's status.
		/// </summary>
		public int UpdateBank(System.Guid? id, string regNumber, string bik, string mfo, string reportReceiver)
		{
			var idParam = id.HasValue
				? new System.Data.SqlClient.SqlParameter("@ID", id)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						};

			// Size 10 limits REG_NUMBER to ten characters. MFO below uses the same limit.
			var regNumberParam = regNumber != null
				? new System.Data.SqlClient.SqlParameter("@REG_NUMBER", regNumber)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 10
						}
				: new System.Data.SqlClient.SqlParameter("@REG_NUMBER", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 10
						};

			// A 9-character cap applies to BIK, so any longer input is cut to its first nine
			// characters.
			var bikParam = bik != null
				? new System.Data.SqlClient.SqlParameter("@BIK", bik)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 9
						}
				: new System.Data.SqlClient.SqlParameter("@BIK", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 9
						};

			var mfoParam = mfo != null
				? new System.Data.SqlClient.SqlParameter("@MFO", mfo)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 10
						}
				: new System.Data.SqlClient.SqlParameter("@MFO", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 10
						};

			// REPORT_RECEIVER allows up to 500 characters of VarChar text.
			var reportReceiverParam = reportReceiver != null
				? new System.Data.SqlClient.SqlParameter("@REPORT_RECEIVER", reportReceiver)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 500
						}
				: new System.Data.SqlClient.SqlParameter("@REPORT_RECEIVER", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 500
						};

			var procResultParam = new System.Data.SqlClient.SqlParameter("@procResult", System.Data.SqlDbType.Int)
					{
							Direction = System.Data.ParameterDirection.Output
					};

			// Passes five positional inputs plus the return status. The declared order is @ID,
			// @REG_NUMBER, @BIK, @MFO, @REPORT_RECEIVER.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdateBank] @ID, @REG_NUMBER, @BIK, @MFO, @REPORT_RECEIVER", idParam, regNumberParam, bikParam, mfoParam, reportReceiverParam, procResultParam);
			return (int)procResultParam.Value;
		}

		/// <summary>
		/// Runs UpdateBigDataBase with a database name and a block of SQL text, then returns its
		/// status. The text is passed only as a parameter value; nothing in this method runs it
		/// directly.
		/// </summary>
		public int UpdateBigDataBase(string dbname, string sqLtext)
		{
			// Size 20 caps the database name, so a name of 25 characters reaches the procedure as
			// its first 20.
			var dbnameParam = dbname != null
				? new System.Data.SqlClient.SqlParameter("@DBNAME", dbname)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 20
						}
				: new System.Data.SqlClient.SqlParameter("@DBNAME", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 20
						};

			// SQLtext is capped at 4000 characters. A longer script is cut off at that point, so
			// the procedure receives only its first 4000 characters.
			var sqLtextParam = sqLtext != null
				? new System.Data.SqlClient.SqlParameter("@SQLtext", sqLtext)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 4000
						}
				: new System.Data.SqlClient.SqlParameter("@SQLtext", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 4000
						};

			var procResultParam = new System.Data.SqlClient.SqlParameter("@procResult", System.Data.SqlDbType.Int)
					{
							Direction = System.Data.ParameterDirection.Output
					};

			// Only two inputs are passed, in the order @DBNAME and then @SQLtext.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdateBigDataBase] @DBNAME, @SQLtext", dbnameParam, sqLtextParam, procResultParam);
			return (int)procResultParam.Value;
		}

		/// <summary>
		/// Runs UpdateBudgetOrg with an id, a name and a code and returns its status.
		/// </summary>
		public int UpdateBudgetOrg(System.Guid? id, string rbsName, string rbsCode)
		{
			var idParam = id.HasValue
				? new System.Data.SqlClient.SqlParameter("@ID", id)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						};

			// RBS_NAME allows 500 characters and RBS_CODE below allows 32. Longer input is cut to
			// those lengths.
			var rbsNameParam = rbsName != null
				? new System.Data.SqlClient.SqlParameter("@RBS_NAME", rbsName)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 500
						}
				: new System.Data.SqlClient.SqlParameter("@RBS_NAME", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 500
						};

			var rbsCodeParam = rbsCode != null
				? new System.Data.SqlClient.SqlParameter("@RBS_CODE", rbsCode)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 32
						}
				: new System.Data.SqlClient.SqlParameter("@RBS_CODE", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 32
						};

			var procResultParam = new System.Data.SqlClient.SqlParameter("@procResult", System.Data.SqlDbType.Int)
					{
							Direction = System.Data.ParameterDirection.Output
					};

			// The order @ID, @RBS_NAME, @RBS_CODE must match the procedure's declared parameter
			// list.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdateBudgetOrg] @ID, @RBS_NAME, @RBS_CODE", idParam, rbsNameParam, rbsCodeParam, procResultParam);
			return (int)procResultParam.Value;
		}

		/// <summary>
		/// Runs UpdateCertificate with an id, a type id, series, number, issue date and the issuing
		/// organisation's code and name, then returns the procedure's status.
		/// </summary>
		public int UpdateCertificate(System.Guid? id, int? typeId, string series, string number, System.Nullable<System.DateTime> issueDate, string issueOrgCode, string issueOrg)
		{
			var idParam = id.HasValue
				? new System.Data.SqlClient.SqlParameter("@ID", id)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						};

			// The type id is an int? sent as SQL int, and null becomes SQL NULL.
			var typeIdParam = typeId.HasValue
				? new System.Data.SqlClient.SqlParameter("@TYPE_ID", typeId)
						{
								SqlDbType = System.Data.SqlDbType.Int,
								Direction = System.Data.ParameterDirection.Input,
								Precision = 10,
								Scale = 0
						}
				: new System.Data.SqlClient.SqlParameter("@TYPE_ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.Int,
								Direction = System.Data.ParameterDirection.Input,
								Precision = 10,
								Scale = 0
						};

			// SERIES is capped at 15 characters and NUMBER below at 25.
			var seriesParam = series != null
				? new System.Data.SqlClient.SqlParameter("@SERIES", series)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 15
						}
				: new System.Data.SqlClient.SqlParameter("@SERIES", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 15
						};

			var numberParam = number != null
				? new System.Data.SqlClient.SqlParameter("@NUMBER", number)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 25
						}
				: new System.Data.SqlClient.SqlParameter("@NUMBER", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 25
						};

			// This parameter uses DateTime2, unlike the Date parameters used by the report-detail
			// method. The time of day is kept, so 14:30 arrives as 14:30 and not as midnight.
			var issueDateParam = issueDate.HasValue
				? new System.Data.SqlClient.SqlParameter("@ISSUE_DATE", issueDate)
						{
								SqlDbType = System.Data.SqlDbType.DateTime2,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@ISSUE_DATE", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.DateTime2,
								Direction = System.Data.ParameterDirection.Input
						};

			// ISSUE_ORG_CODE allows 20 characters, and ISSUE_ORG below allows 250.
			var issueOrgCodeParam = issueOrgCode != null
				? new System.Data.SqlClient.SqlParameter("@ISSUE_ORG_CODE", issueOrgCode)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 20
						}
				: new System.Data.SqlClient.SqlParameter("@ISSUE_ORG_CODE", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 20
						};

			var issueOrgParam = issueOrg != null
				? new System.Data.SqlClient.SqlParameter("@ISSUE_ORG", issueOrg)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 250
						}
				: new System.Data.SqlClient.SqlParameter("@ISSUE_ORG", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.VarChar,
								Direction = System.Data.ParameterDirection.Input,
								Size = 250
						};

			var procResultParam = new System.Data.SqlClient.SqlParameter("@procResult", System.Data.SqlDbType.Int)
					{
							Direction = System.Data.ParameterDirection.Output
					};

			// Passes seven positional inputs in the procedure's declared order, plus the return
			// status.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdateCertificate] @ID, @TYPE_ID, @SERIES, @NUMBER, @ISSUE_DATE, @ISSUE_ORG_CODE, @ISSUE_ORG", idParam, typeIdParam, seriesParam, numberParam, issueDateParam, issueOrgCodeParam, issueOrgParam, procResultParam);
			return (int)procResultParam.Value;
		}

		/// <summary>
		/// Runs UpdateDocStatus with an id, a source status and a target status, then returns the
		/// procedure's status. What the statuses mean, and whether a change happens, is decided
		/// entirely by the procedure.
		/// </summary>
		public int UpdateDocStatus(System.Guid? id, short? sourceStatus, short? targetStatus)
		{
			var idParam = id.HasValue
				? new System.Data.SqlClient.SqlParameter("@ID", id)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						}
				: new System.Data.SqlClient.SqlParameter("@ID", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
								Direction = System.Data.ParameterDirection.Input
						};

			// A short? maps to SQL smallint, whose range -32768 to 32767 matches Int16 exactly, so
			// every short value fits without overflow. Precision 5 and Scale 0 describe that
			// whole-number range.
			var sourceStatusParam = sourceStatus.HasValue
				? new System.Data.SqlClient.SqlParameter("@SOURCE_STATUS", sourceStatus)
						{
								SqlDbType = System.Data.SqlDbType.SmallInt,
								Direction = System.Data.ParameterDirection.Input,
								Precision = 5,
								Scale = 0
						}
				: new System.Data.SqlClient.SqlParameter("@SOURCE_STATUS", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.SmallInt,
								Direction = System.Data.ParameterDirection.Input,
								Precision = 5,
								Scale = 0
						};

			// Uses the same smallint typing as @SOURCE_STATUS. A null target is sent as SQL NULL,
			// not as 0.
			var targetStatusParam = targetStatus.HasValue
				? new System.Data.SqlClient.SqlParameter("@TARGET_STATUS", targetStatus)
						{
								SqlDbType = System.Data.SqlDbType.SmallInt,
								Direction = System.Data.ParameterDirection.Input,
								Precision = 5,
								Scale = 0
						}
				: new System.Data.SqlClient.SqlParameter("@TARGET_STATUS", System.DBNull.Value)
						{
								SqlDbType = System.Data.SqlDbType.SmallInt,
								Direction = System.Data.ParameterDirection.Input,
								Precision = 5,
								Scale = 0
						};

			var procResultParam = new System.Data.SqlClient.SqlParameter("@procResult", System.Data.SqlDbType.Int)
					{
							Direction = System.Data.ParameterDirection.Output
					};

			// The source status comes before the target status in the positional list. Swapping
			// them here would silently pass the two values in reverse.
			this.Database.ExecuteSqlCommand("EXEC @procResult = [dbo].[UpdateDocStatus] @ID, @SOURCE_STATUS, @TARGET_STATUS", idParam, sourceStatusParam, targetStatusParam, procResultParam);
			// The returned integer is the procedure's RETURN status, not the number of rows
			// affected by any update it performs.
			return (int)procResultParam.Value;
		}
	}
}
