/*
 * Serves report stream lookups to WCF queries: the stream type directory, streams matching a
 * foreign tax code, and streams of one type joined with their receivers, taxpayer and parent
 * subject. Type codes are mapped to directory row GUIDs through a static dictionary that is filled
 * from B2N_REPORT_STREAM_TYPE on first use and shared by all later calls. GetReportStreamsWithType
 * depends on that mapping and returns an empty table when the code is not in the directory. Each
 * method opens its own database manager and returns an OiDataTable whose columns are declared up
 * front.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Server.Solver;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
	internal static class ReportStreamQueries
	{
		public static OiDataTable GetAllReportStreamTypes(IWcfQueryContext aCtx)
		{
			// Every directory row is returned; the shown code applies no filter or ordering.
			var result = new OiDataTable("ID", typeof(Guid), "Name", typeof(string), "Code", typeof(int));
			using (var man = aCtx.GetDbManager())
			{
				var types = man.DbContext.B2NReportStreamType.ToList();
				foreach (var t in types)
					result.AddRow(t.Id, t.TypeName, t.Code);
			}
			return result;
		}


		/// <summary>
		/// Null until the first GetGuidOfReportStreamType call; once assigned, the shown code never
		/// reloads it, so directory rows added later are not seen through this cache.
		/// </summary>
		static Dictionary<ReportStreamType, Guid> fReportStreamTypeToGuid = null;
		/// <summary>
		/// Возврашает ID записи с кодом aType из справочника B2N_REPORT_STREAM_TYPE или null если такого типа потока в справочнике не оказалось
		/// </summary>
		/// <param name="aCtx"></param>
		/// <param name="aType"></param>
		/// <returns>GUID справочника или null</returns>
		public static Guid? GetGuidOfReportStreamType(IWcfQueryContext aCtx, ReportStreamType aType)
		{
			// Several first callers can each build their own dictionary; the repeated null check
			// assigns one only if no dictionary was stored by then.
			if (fReportStreamTypeToGuid == null)
			{ // загрузка при первом обращении
				var dictionary = new Dictionary<ReportStreamType, Guid>();
				using (var man = aCtx.GetDbManager())
				{
					var rows = man.DbContext.B2NReportStreamType.ToList();
					foreach (var row in rows)
						dictionary.Enrich((ReportStreamType) row.Code, row.Id);
				}
				if (fReportStreamTypeToGuid == null)
				{ // сторожок от гонки
					fReportStreamTypeToGuid = dictionary;
				}
			}
			Guid result;
			if (fReportStreamTypeToGuid.TryGetValue(aType, out result))
			{
				return result;
			}
			return null;
		}

		public static OiDataTable GetReportStreamsWithGiin(IWcfQueryContext aCtx, string aGiin)
		{
			var result = new OiDataTable("ID", typeof(Guid));
			// A null or empty code returns the empty table without touching the database.
			if (aGiin.NotNullOrEmpty())
			{
				using (var man = aCtx.GetDbManager())
				{
					// Streams match on exact equality of OfrForeignTaxCode with aGiin.
					var streams = man.DbContext.B2NReportStream.Where(x => x.OfrForeignTaxCode == aGiin);
					foreach (var str in streams)
						result.AddRow(str.Id);
				}
			}
			return result;
		}

		/// <summary>Возвращает список потоков данного типа с субъектами налогоплательщиков и ведомств</summary>
		/// <param name="aCtx">контекст выполнения запроса</param>
		/// <param name="aType">тип потоков</param>
		public static OiDataTable GetReportStreamsWithType(IWcfQueryContext aCtx, ReportStreamType aType, bool aIncludeArchived)
		{
			var result = new OiDataTable(
				"ID", typeof(Guid),
				"AccStreamType", typeof(int),
				"AccStreamName", typeof(string),
				"AccStreamFullName", typeof(string),
				"AccStreamKpp", typeof(string),
				"IsArchived", typeof(bool),
				"ReceiverId", typeof(Guid?),
				"ReceiverType", typeof(int?),
				"ReceiverCode", typeof(string),
				"Receiver2Id", typeof(Guid?),
				"Receiver2Type", typeof(int?),
				"Receiver2Code", typeof(string),
				"Oktmo", typeof(string),
				"Okato", typeof(string),
				"TpId", typeof(Guid?),
				"TpType", typeof(int?),
				"TpInn", typeof(string),
				"TpKpp", typeof(string),
				"TpName", typeof(string),
				"ParentSubjectId", typeof(Guid?),
				"ParentInn", typeof(string),
				"ParentKpp", typeof(string),
				"ParentName", typeof(string)
				);

			// An unknown type code yields no GUID, and the method then returns the declared but
			// empty table.
			var guid = GetGuidOfReportStreamType(aCtx, aType);
			if (guid.HasValue)
			{
				using (var man = aCtx.GetDbManager())
				{
					// The inner query yields one row per stream of the requested type, with its
					// two receiver offices and their agencies, plus the taxpayer and its subject.
					// Archived streams are excluded unless aIncludeArchived is true. The outer
					// join adds the parent subject's INN, KPP and short name. The ParentSubjectID
					// subquery takes one B2N_BRANCH_OFFICE row with limit 1 and no ORDER BY.
					var sql = "select c.*, psubj.inn AS ParentInn, psubj.kpp AS ParentKpp, psubj.short_name AS ParentName " +
					          "from ( " +
					          "select " +
					          "s.ID AS AccStreamID, " +
					          "s.NAME AS AccStreamName, " +
					          "s.kpp AS AccStreamKpp, " +
					          "s.report_stream_type_id AS AccStreamTypeID, " +
					          "stype.CODE AS AccStreamType, " +
					          "s.archived AS IsArchived, " +
					          "s.Receiver_ID AS Receiver1ID, " +
					          "r1.CODE AS Receiver1Code, " +
					          "ar1.TYPE AS Receiver1Type, " +
					          "s.Receiver2_ID AS Receiver2ID, " +
					          "r2.CODE AS Receiver2Code, " +
					          "ar2.TYPE AS Receiver2Type, " +
					          "s.oktmo AS Oktmo, " +
					          "s.okato AS Okato, " +
								 "s.OFR_FOREIGN_TAX_CODE AS OfrForeignTaxCode, " +
					          "s.Sender_ID AS TaxpayerID, " +
					          "tp.subject_ID AS TpSubjectID, " +
					          "tps.type AS TpType, " +
					          "tps.inn AS TpInn, " +
					          "tps.kpp AS TpKpp, " +
					          "tps.short_name AS TpName, " +
					          "(select b.PARENT_ID from B2N_BRANCH_OFFICE AS b where b.CHILD_ID = tp.SUBJECT_ID limit 1 ) as ParentSubjectID " +
					          "from B2N_REPORT_STREAM as s " +
					          "left join B2N_TAX_PAYER as tp ON s.SENDER_ID = tp.ID " +
					          "left join B2N_SUBJECT as tps ON tp.SUBJECT_ID = tps.ID " +
					          "left join B2N_STATE_AGENCY_OFFICE as r1 ON s.RECEIVER_ID = r1.ID " +
					          "left join B2N_STATE_AGENCY as ar1 ON r1.STATE_AGENCY_ID = ar1.ID " +
					          "left join B2N_STATE_AGENCY_OFFICE as r2 ON s.RECEIVER2_ID = r2.ID " +
					          "left join B2N_STATE_AGENCY as ar2 ON r2.STATE_AGENCY_ID = ar2.ID " +
					          "left join B2N_REPORT_STREAM_TYPE AS stype ON s.REPORT_STREAM_TYPE_ID = stype.ID " +
					          "where s.Report_Stream_Type_ID = @TypeID " + (aIncludeArchived ? "" : " and not s.archived ") + ") AS c " +
					          "left join B2N_SUBJECT AS psubj ON c.ParentSubjectID = psubj.ID;";

					using (var cmd = man.CreateTextSqlCommand(sql))
					{
						cmd.AddInputParam("TypeID", guid.Value, NpgsqlTypes.NpgsqlDbType.Uuid);

						// The statement produces exactly one result set, which matches the
						// SingleResult hint.
						using(var reader = cmd.ExecuteReader(System.Data.CommandBehavior.SingleResult))
						{
							while (reader.Read())
							{
								// Ordinals index the combined select list: 0-21 are the inner c.*
								// columns in order and 22-24 are the parent fields. Ordinals 3
								// (type id) and 16 (taxpayer subject id) are not read.
								var streamID = reader.XGetGuid(0);
								var sname = reader.XGetString(1);
								var aname = reader.XGetString(2);
								var selfType = reader.XGetInt32OrNull(4).Denull();
								var archived = reader.XGetBoolean(5, false);
								// Ordinals 6-8 are the first receiver's id, code and agency type,
								// and 9-11 are the second receiver's. Each code and type is read
								// only when its id is non-null and is otherwise null.
								var sender = reader.XGetGuidOrNull(6);
								var senderName = sender.HasValue ? reader.XGetString(7) : null;
								var senderType = sender.HasValue ? reader.XGetInt32OrNull(8) : null;
								var receiver1 = reader.XGetGuidOrNull(9);
								var receiver1Name = receiver1.HasValue ? reader.XGetString(10) : null;
								var receiver1Type = receiver1.HasValue ? reader.XGetInt32OrNull(11) : null;
								var oktmo = reader.XGetString(12);
								var okato = reader.XGetString(13);
								// Ordinal 14 is OFR_FOREIGN_TAX_CODE; it only feeds the full-name
								// builder and is not stored in the table.
								var req2 = reader.XGetString(14);
								// Ordinal 15 is the stream's Sender_ID, the B2N_TAX_PAYER id, not
								// the subject id.
								var tpId = reader.XGetGuidOrNull(15);
								// The subject type is read as a 16-bit value and widened to int?
								// to fit the TpType column.
								var tpTypeID = reader.XGetInt16OrNull(17).ToInt32OrNull();
								var tpInn = reader.XGetString(18);
								var tpKpp = reader.XGetString(19);
								var tpName = reader.XGetString(20);
								var parentId = reader.XGetGuidOrNull(21);
								var parentInn = reader.XGetString(22);
								var parentKpp = reader.XGetString(23);
								var parentName = reader.XGetString(24);

								var streamFullName = ReportStreamEdit.GetReportStreamFullName(
									(ReportStreamType) selfType, senderName, receiver1Name, aname, sname, req2);

								// The argument order must match the declared column order, so the
								// sender values fill the Receiver columns and the receiver1 values
								// fill the Receiver2 columns.
								result.AddRow(streamID, selfType, sname, streamFullName, aname, archived, sender, senderType,
									senderName, receiver1, receiver1Type, receiver1Name, oktmo, okato, tpId, tpTypeID, tpInn,
									tpKpp, tpName, parentId, parentInn, parentKpp, parentName);
							}
						}
					}
				}
			}
			return result;
		}
	}
}
