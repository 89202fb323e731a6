/*
 * Reads report stream types and report streams into OiDataTable results for query callers. The
 * first call to GetGuidOfReportStreamType fills a static map from type code to type ID, and later
 * calls reuse it. Both stream-listing methods resolve the requested type through that map and
 * return an empty table when the type is unknown. GetReportStreamsWithType fetches all columns
 * with one SQL text query. GetReportStreamsWithType_Old builds the same columns through Entity
 * Framework includes, plus one extra subject lookup per row. Each method gets a database manager
 * from the context and disposes it before returning.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Entity;
	using System.Data.SqlClient;
	using System.Linq;
	using System.Linq.Expressions;
	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Data;
	using DrasaVex.Domain.Enums;
	using DrasaVex.Domain.ReportStream.Edit;
	using DrasaVex.Server.Factory.Main.SqlServer.Util;


	internal static class ReportStreamQueries
	{
		#region DbCache
		/// <summary>
		/// Filled once on first use and never replaced by the code here. Type rows added to the
		/// database afterwards stay invisible for the life of the AppDomain.
		/// </summary>
		private static Dictionary<ReportStreamType, Guid> fReportStreamTypeToGuid;
		#endregion

		#region Получение информации о типах потоков
		#region Метод получения типов потоков
		/// <summary>
		/// Получение списка всех типов потоков ввода-вывода
		/// </summary>
		/// <param name="aCtx"></param>
		/// <returns></returns>
		public static OiDataTable GetAllReportStreamTypes(IWcfQueryContext aCtx)
		{
			// Column order here must match the argument order of AddRow below.
			var v = new OiDataTable(
				"ID", typeof(Guid),
				"Name", typeof(string),
				"Code", typeof(int)
				);

			var man = aCtx.GetDbManager();
			try
			{
				// ToList materialises every row while the manager is still alive; the finally
				// block disposes it afterwards.
				var dt = man.DbContext.B2NReportStreamType.ToList();

				foreach (var dataRow in dt)
				{
					v.AddRow(
					dataRow.Id,
					dataRow.TypeName,
					dataRow.Code
					);
				}
			}
			finally
			{
				if (man != null) man.Dispose();
			}

			return v;
		}

		#endregion
		#endregion

		#region Получение информации о потоках
		#region Метод получения ID типа потока
		/// <summary>
		/// Получение ID типа потока ввода-вывода по его дискриминанту
		/// </summary>
		/// <param name="aCtx"></param>
		/// <param name="aType"></param>
		/// <returns></returns>
		public static Guid? GetGuidOfReportStreamType(IWcfQueryContext aCtx, ReportStreamType aType)
		{
			if (fReportStreamTypeToGuid == null)
			{
				// A local dictionary is built first, so a partly filled map is never stored in the
				// shared field.
				var dict = new Dictionary<ReportStreamType, Guid>();
				using (var man = aCtx.GetDbManager())
				{
					var dt = man.DbContext.B2NReportStreamType.ToList();

					foreach (var row in dt)
					{
						// The integer Code column is cast to the enum to form the key, so enum
						// values must match the stored codes.
						dict.Enrich((ReportStreamType)row.Code, row.Id);
					}
				}

				// Checked again after loading: if another call stored a map meanwhile, that map is
				// kept and this one is discarded.
				if (fReportStreamTypeToGuid == null)
					fReportStreamTypeToGuid = dict;
			}

			Guid v;
			// Returns null when no type row has the requested code; callers treat that as "no
			// streams".
			return (fReportStreamTypeToGuid != null && fReportStreamTypeToGuid.TryGetValue(aType, out v)) ? (Guid?)v : null;
		}
		#endregion

		#region Метод получения списка ID потоков ввода-вывода по GIIN
		/// <summary>
		/// Получение списка ID потоков ввода-вывода по GIIN
		/// </summary>
		/// <param name="aCtx"></param>
		/// <param name="aGiin"></param>
		/// <returns></returns>
		public static OiDataTable GetReportStreamsWithGiin(IWcfQueryContext aCtx, string aGiin)
		{
			var v = new OiDataTable(
				 "ID", typeof(Guid)
				);

			// A null or empty GIIN returns the empty table without opening a database manager.
			if (aGiin.NotNullOrEmpty())
			{
				var man = aCtx.GetDbManager();
				try
				{
					// The query is deferred and runs during the foreach, inside the try, so the
					// manager is still open while rows are read. It matches OfrForeignTaxCode
					// exactly.
					var dt = man.DbContext.B2NReportStream.Where(x => x.OfrForeignTaxCode == aGiin);

					foreach (var row in dt)
					{
						v.AddRow(row.Id);
					}
				}
				finally
				{
					if (man != null) man.Dispose();
				}
			}
			return v;
		}
		#endregion
		#region Метод получения списка ID потоков ввода-вывода
		/// <summary>
		/// Получение списка ID потоков ввода-вывода
		/// </summary>
		/// <param name="aCtx"></param>
		/// <param name="aType"></param>
		/// <returns></returns>
		public static OiDataTable GetReportStreamsWithType(IWcfQueryContext aCtx, ReportStreamType aType, bool aIncludeArchived)
		{
			var v = new OiDataTable(
				"ID", typeof(Guid),
				"AccStreamType", typeof(int),
				"AccStreamName", typeof(string),
				"AccStreamFullName", typeof(string),
				"AccStreamKpp", typeof(string),
				"IsArchived", typeof(bool),
				//поля приемника и родительского подразделения:
				"ReceiverId", typeof(Guid?),
				"ReceiverType", typeof(int?),
				"ReceiverCode", typeof(string),
				"Receiver2Id", typeof(Guid?),
				"Receiver2Type", typeof(int?),
				"Receiver2Code", typeof(string),
				"Oktmo", typeof(string),
				"Okato", typeof(string),
				//поля НП:
				"TpId", typeof(Guid?),
				"TpType", typeof(int?),
				"TpInn", typeof(string),
				"TpKpp", typeof(string),
				"TpName", typeof(string),
				//родительское подразделения:
				"ParentSubjectId", typeof(Guid?),
				"ParentInn", typeof(string),
				"ParentKpp", typeof(string),
				"ParentName", typeof(string)
				);

			// An unresolved type skips the query, and the caller gets the table with columns but
			// no rows.
			var dTypeId = GetGuidOfReportStreamType(aCtx, aType);
			if (dTypeId.HasValue)
			{
				var man = aCtx.GetDbManager();
				try
				{
					// The outer "c.*" keeps the inner column order, and the three parent columns
					// follow it. The reader below depends on these ordinals: 0–5 stream, 6–11
					// receivers, 12–14 codes, 15–20 taxpayer, 21–24 parent. The archived filter is
					// spliced in as one of two fixed strings, while the type ID stays a parameter.
					string query =
@"select c.*, 
     psubj.inn AS ParentInn,psubj.kpp AS ParentKpp,psubj.short_name AS ParentName

from 
(
	select 
		s.ID AS AccStreamID,s.NAME AS AccStreamName,s.kpp AS AccStreamKpp, s.report_stream_type_id AS AccStreamTypeID, stype.CODE AS AccStreamType, s.archived AS IsArchived,
		s.Receiver_ID AS Receiver1ID,r1.CODE AS Receiver1Code, ar1.TYPE AS Receiver1Type,
		s.Receiver2_ID AS Receiver2ID,r2.CODE AS Receiver2Code, ar2.TYPE AS Receiver2Type,
		s.oktmo AS Oktmo, s.okato AS Okato, s.OFR_FOREIGN_TAX_CODE AS OfrForeignTaxCode,
		s.Sender_ID AS TaxpayerID, 
		tp.subject_ID AS TpSubjectID,tps.type AS TpType,tps.inn AS TpInn,tps.kpp AS TpKpp,tps.short_name AS TpName,
		(select top 1 b.PARENT_ID from B2N_BRANCH_OFFICE AS b where b.CHILD_ID = tp.SUBJECT_ID ) as ParentSubjectID
	from B2N_REPORT_STREAM as s 
              left join B2N_TAX_PAYER as tp ON s.SENDER_ID = tp.ID
              left join B2N_SUBJECT as tps ON tp.SUBJECT_ID = tps.ID
              left join B2N_STATE_AGENCY_OFFICE as r1 ON s.RECEIVER_ID = r1.ID
              left join B2N_STATE_AGENCY as ar1 ON r1.STATE_AGENCY_ID = ar1.ID
              left join B2N_STATE_AGENCY_OFFICE as r2 ON s.RECEIVER2_ID = r2.ID
              left join B2N_STATE_AGENCY as ar2 ON r2.STATE_AGENCY_ID = ar2.ID
              left join B2N_REPORT_STREAM_TYPE AS stype ON s.REPORT_STREAM_TYPE_ID = stype.ID
	where s.Report_Stream_Type_ID = @TypeID " + (!aIncludeArchived ? " and s.archived = 0 " : " ") + @"
) AS c left join B2N_SUBJECT AS psubj ON c.ParentSubjectID = psubj.ID;
";

					using (var cmd = man.CreateTextSqlCommand(query))
					{
						cmd.AddInputParam("@TypeID", dTypeId.Value, SqlDbType.UniqueIdentifier);
						// The batch holds one SELECT, so SingleResult tells the provider no
						// further result sets are expected.
						using (var reader = cmd.ExecuteReader(CommandBehavior.SingleResult))
						{
							while (reader.Read())
							{
								// Ordinal 3, the type ID, is skipped; the type code at ordinal 4
								// fills AccStreamType instead.
								var accStreamId = reader.XGetGuid(0);
								var accStreamName = reader.XGetString(1);
								var accStreamKpp = reader.XGetString(2);
								var accStreamType = reader.XGetInt32OrNull(4).Denull();
								var isArchived = reader.XGetBoolean(5, false);
								//receiver
								var receiver1Id = reader.XGetGuidOrNull(6);
								// Receiver code and type are read only when the receiver ID is
								// present; otherwise they stay null.
								var receiver1Code = receiver1Id.HasValue ? reader.XGetString(7) : null;
								var receiver1Type = receiver1Id.HasValue ? reader.XGetInt32OrNull(8) : null;
								//receiver2
								var receiver2Id = reader.XGetGuidOrNull(9);
								var receiver2Code = receiver1Id.HasValue ? reader.XGetString(10) : null;
								var receiver2Type = receiver1Id.HasValue ? reader.XGetInt32OrNull(11) : null;
								var oktmo = reader.XGetString(12);
								var okato = reader.XGetString(13);
								var ofrForeignTaxCode = reader.XGetString(14);
								//taxpayer info
								var taxpayerId = reader.XGetGuidOrNull(15);
								// The subject type is read as a 16-bit value and widened so it
								// fits the int? TpType column.
								var tpType = reader.XGetInt16OrNull(17).ToInt32OrNull();
								var tpInn = reader.XGetString(18);
								var tpKpp = reader.XGetString(19);
								var tpName = reader.XGetString(20);
								//parent subject
								var parentSubjectId = reader.XGetGuidOrNull(21);
								var parentInn = reader.XGetString(22);
								var parentKpp = reader.XGetString(23);
								var parentName = reader.XGetString(24);

								// The display name is derived from the stream type, both receiver
								// codes, KPP, name and foreign tax code. The _Old variant uses the
								// same helper, so both methods give identical names.
								var accStreamFullName = ReportStreamEdit.GetReportStreamFullName(
									(ReportStreamType)accStreamType,
									receiver1Code, receiver2Code,
									accStreamKpp, accStreamName,
									ofrForeignTaxCode
									);
								// Argument order follows the column list declared at the top of
								// the method.
								v.AddRow(accStreamId, accStreamType, accStreamName, accStreamFullName, accStreamKpp, isArchived,
									receiver1Id, receiver1Type, receiver1Code,
									receiver2Id, receiver2Type, receiver2Code,
									oktmo, okato,
									taxpayerId, tpType, tpInn, tpKpp, tpName,
									parentSubjectId, parentInn, parentKpp, parentName
									);
							}
						}
					}
				}
				finally
				{
					if (man != null) man.Dispose();
				}
			}
			return v;
		}
		#endregion
		#endregion


		#region Метод получения списка ID потоков ввода-
		/// <summary>
		/// Produces the same columns as GetReportStreamsWithType, but through Entity Framework
		/// navigation properties instead of hand-written SQL.
		/// </summary>
		public static OiDataTable GetReportStreamsWithType_Old(IWcfQueryContext aCtx, ReportStreamType aType, bool aIncludeArchived)
		{
			var v = new OiDataTable(
				 "ID", typeof(Guid),

				 "AccStreamType", typeof(int),
				 "AccStreamName", typeof(string),
				 "AccStreamFullName", typeof(string),
				 "AccStreamKpp", typeof(string),
				 "IsArchived", typeof(bool),
				//поля приемника и родительского подразделения:
				"ReceiverId", typeof(Guid?),
				"ReceiverType", typeof(int?),
				"ReceiverCode", typeof(string),
				"Receiver2Id", typeof(Guid?),
				"Receiver2Type", typeof(int?),
				"Receiver2Code", typeof(string),
				"Oktmo", typeof(string),
				"Okato", typeof(string),
				//поля НП:
				"TpId", typeof(Guid?),
				"TpType", typeof(int?),
				"TpInn", typeof(string),
				"TpKpp", typeof(string),
				"TpName", typeof(string),
				//родительское подразделения:
                "ParentSubjectId", typeof(Guid?),
				"ParentInn", typeof(string),
				"ParentKpp", typeof(string),
				"ParentName", typeof(string)
				);

			var dTypeId = GetGuidOfReportStreamType(aCtx, aType);
			if (dTypeId.HasValue)
			{
				var man = aCtx.GetDbManager();
				try
				{
// The Include calls eager-load taxpayer subjects, both receiver offices with their agencies, and
// branch-office rows, so the navigation reads in the loop find them already loaded. The query is
// not run until ToList.
var q =
	man.DbContext.B2NReportStream
                .Include(x => x.B2NTaxPayer.B2NSubject)
                .Include(x=>x.B2NStateAgencyOffice_ReceiverId.B2NStateAgency)
                .Include(x=>x.B2NStateAgencyOffice_Receiver2Id.B2NStateAgency)
                .Include(x => x.B2NStateAgencyOffice_ReceiverId.B2NStateAgency.B2NStateAgencyOffice)
                .Include(x => x.B2NStateAgencyOffice_Receiver2Id.B2NStateAgency.B2NStateAgencyOffice)
                .Include(x => x.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId)
                .Where(x => x.ReportStreamTypeId == dTypeId.Value);
					if (!aIncludeArchived)
						q = q.Where(x => !x.Archived);

					// Materialising the list first lets the loop below issue its own queries on
					// the same context.
					var dt = q.ToList();

					foreach (var dataRow in dt)
					{
						var v1 = dataRow.Id;
						// The type comes from the argument rather than the row; every row was
						// filtered to that type, so the two agree.
						var v2 = (int)aType;
						var v3 = dataRow.Name;
						var v5 = dataRow.Kpp;
						var v6 = dataRow.Archived;

						//Данные получателя
						var v7 = dataRow.ReceiverId;
						// The receiver type comes from the office's agency and stays null when the
						// stream has no first receiver.
						var v8 = dataRow.B2NStateAgencyOffice_ReceiverId != null ? (int?)dataRow.B2NStateAgencyOffice_ReceiverId.B2NStateAgency.Type : null;
						var v9 = dataRow.B2NStateAgencyOffice_ReceiverId != null? dataRow.B2NStateAgencyOffice_ReceiverId.Code : null ;
						//Данные получателя 2
						var v10 = dataRow.Receiver2Id;
						var v11 = dataRow.B2NStateAgencyOffice_Receiver2Id != null ? (int?)dataRow.B2NStateAgencyOffice_Receiver2Id.B2NStateAgency.Type : null;
						var v12 = dataRow.B2NStateAgencyOffice_Receiver2Id != null? dataRow.B2NStateAgencyOffice_Receiver2Id.Code : null;

						var v13 = dataRow.Oktmo;
						var v14 = dataRow.Okato;
						// SenderId, a taxpayer ID, fills the TpId column, matching the SQL
						// variant.
						var v15 = dataRow.SenderId;

						// A stream with no sender or no subject leaves the taxpayer columns null.
						var tpSubject = dataRow.B2NTaxPayer != null ? dataRow.B2NTaxPayer.B2NSubject : null;
						var v16 = tpSubject != null ? (int?)tpSubject.Type : null;
						var v17 = tpSubject != null ? tpSubject.Inn : null;
						var v18 = tpSubject != null ? tpSubject.Kpp : null;
						var v19 = tpSubject != null ? tpSubject.ShortName : null;

						var v20 = (Guid?)null;
						var v21 = (String)null; //INN         
						var v22 = (String)null; //KPP         
						var v23 = (String)null; //SUBJECT_NAME

						// The parent is taken from the first branch-office row where the
						// taxpayer's subject is the child; its ParentId names the parent subject.
						var parentSubject = tpSubject != null ? tpSubject.B2NBranchOffice_ChildId.FirstOrDefault() : null;
						if (parentSubject != null)
						{
							var psguid = parentSubject.ParentId;
							v20 = (Guid?)psguid;
							// This runs one extra database query for each stream that has a
							// parent. If the parent subject row is missing, only ParentSubjectId
							// is filled and the rest stay null.
							var ps = man.DbContext.B2NSubject.Where(x => x.Id == psguid).FirstOrDefault();
							if (ps != null)
							{
								v21 = (String)ps.Inn;//INN         
								v22 = (String)ps.Kpp;//KPP        
								v23 = (String)ps.ShortName;//SUBJECT_NAME
							}
						}


						var v24 = ReportStreamEdit.GetReportStreamFullName(
							(ReportStreamType)v2,
							v9, v12, v5, v3,
							dataRow.OfrForeignTaxCode
							);
						// The arguments are grouped to mirror the declared columns, and the full
						// name is placed fourth.
						v.AddRow(v1, v2, v3, v24, v5, v6,
							//receiver1
							v7, v8, v9,
							//receiver2
							v10, v11, v12,
							//oktmo, okato
							v13, v14,
							//субъект
							v15, v16, v17, v18, v19,
							//родительское подразделение
							v20, v21, v22, v23
							);
					}
				}
				finally
				{
					if (man != null) man.Dispose();
				}
			}
			return v;
		}
		#endregion
	}
}
