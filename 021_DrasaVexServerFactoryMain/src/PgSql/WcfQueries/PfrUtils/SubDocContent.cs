/*
 * Reads one PFR subdocument's stored cells and/or its header fields from PostgreSQL into a
 * SubDocContent instance. Both LoadSubDoc overloads lead into the private Load, which builds one
 * batch of up to two select statements sharing the @SubDocID parameter and then reads the result
 * sets in the order they were appended. Which members get set depends on the request: Cells only
 * when keys are asked for; ExFields, SubDocType and PfrPersonID only when header fields are asked
 * for. The other members keep their defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Server.Factory.Main.PgSql.Util;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries.PfrUtils
{
	internal class SubDocContent
	{
		public PfrSubDocExpressFields ExFields;
		/// <summary>
		/// Stays None when header fields were not requested or no subdocument row matched.
		/// </summary>
		public PfrSubDocType SubDocType = PfrSubDocType.None;
		public Guid PfrPersonID;
		public PfrCellsStorage Cells;


		/// <summary>
		/// Загружает в новый объект данные субдокумента из БД
		/// </summary>
		/// <param name="aMan">адаптер БД</param>
		/// <param name="aDbName">имя схемы или null</param>
		/// <param name="aSubDocID">id субдокумента</param>
		/// <param name="aNeedExFields">грузить ли шапку и поля экспресс-анализа</param>
		/// <param name="aNeedKeys">набор конкретных ключей для загрузки</param>
		/// <returns>Заполненный объект</returns>
		public static SubDocContent LoadSubDoc(
			IOiDbManager aMan, string aDbName, long aSubDocID, bool aNeedExFields, IReadOnlyList<PfrKey> aNeedKeys)
		{
			var result = new SubDocContent();
			result.Load(aMan, aDbName, aSubDocID, aNeedExFields, aNeedKeys);
			return result;
		}


		/// <summary>
		/// Загружает в новый объект данные субдокумента из БД
		/// </summary>
		/// <param name="aMan">адаптер БД</param>
		/// <param name="aDbName">имя схемы или null</param>
		/// <param name="aSubDocID">id субдокумента</param>
		/// <param name="aNeedExFields">грузить ли шапку и поля экспресс-анализа</param>
		/// <param name="aNeedAllCells">грузить ли все ячейки</param>
		/// <returns>Заполненный объект</returns>
		public static SubDocContent LoadSubDoc(IOiDbManager aMan, string aDbName, long aSubDocID, bool aNeedExFields, bool aNeedAllCells)
		{
			// True passes the one-element sentinel list and false passes null, which makes Load
			// skip the cell query entirely.
			return aNeedAllCells
				? LoadSubDoc(aMan, aDbName, aSubDocID, aNeedExFields, cAllKeys)
				: LoadSubDoc(aMan, aDbName, aSubDocID, aNeedExFields, null);
		}


		/// <summary>
		/// Load treats only this exact shape, a single __AllKeys entry, as no KEY filter; a list
		/// holding __AllKeys next to other keys goes into the IN clause as is.
		/// </summary>
		static readonly PfrKey[] cAllKeys = {PfrKey.__AllKeys};


		void Load(IOiDbManager aMan, string aDbName, long aSubDocID, bool aNeedExFields, IReadOnlyList<PfrKey> aNeedKeys)
		{
			var isNeedAnyKeys = aNeedKeys != null && aNeedKeys.Count > 0;
			var isNeedAllKeys = isNeedAnyKeys && aNeedKeys.Count == 1 && aNeedKeys[0] == PfrKey.__AllKeys;
			// A non-empty aDbName qualifies both table names, e.g. "x" gives x.B2N_PFR_CELL;
			// otherwise the tables are unqualified.
			var scheme = aDbName.NotNullOrEmpty() ? aDbName + "." : "";
			var sql = "";
			// When nothing is requested, no query runs and Cells and ExFields stay null.
			if (!isNeedAnyKeys && !aNeedExFields)
				return;
			if (isNeedAnyKeys)
			{
				sql += "select KEY, TABLE_NUM as TableNum, LINE_NUM as LineNum, MINI_NUM as MiniNum, MICRO_NUM as MicroNum, NANO_NUM as NanoNum, VALUE from " +
					scheme + "B2N_PFR_CELL where SUBDOC_ID = @SubDocID";
				if (!isNeedAllKeys)
				{
					// Keys are embedded in the SQL as literals built from their integer enum
					// values, not as parameters.
					sql += " and KEY in (" + string.Join(", ", aNeedKeys.Select(x=>Stable.StableToString((int)x))) + ")";
				}
				sql += "; ";
			}
			if (aNeedExFields)
			{
				sql += "select SURNAME, NAME, PATRONYMIC, REPYEAR, REPMONTH, CORRTYPE, NUM, " +
				"DATA1, DATA2, DATA3, SNILS, INN, BIRTHDATE, PASP_TYPE, PASP_SERIES, PASP_NUMBER, " +
				"SUBDOC_TYPE, PFR_PERSON_ID from " + scheme + "B2N_PFR_SUBDOC where ID = @SubDocID; ";
			}
			using (var cmd = ServerUtils.CreateTextSqlCommand(aMan, sql))
			{
				cmd.AddInputParam("SubDocID", aSubDocID, NpgsqlDbType.Bigint);
				using (var r = cmd.ExecuteReader())
				{
					// Cells come first because their statement was appended first; NextResult is
					// called only when the header query follows.
					if (isNeedAnyKeys)
					{
						Cells = new PfrCellsStorage(r);
						if (aNeedExFields)
							r.NextResult();
					}
					if (aNeedExFields)
					{
						// ExFields is created before Read, so a missing row still leaves an empty
						// object rather than null.
						ExFields = new PfrSubDocExpressFields();
						if (r.Read())
						{
							// These ordinals follow the column order of the B2N_PFR_SUBDOC select
							// above, so reordering either side breaks the mapping.
							ExFields.Surname = r.XGetString(0);
							ExFields.Name = r.XGetString(1);
							ExFields.Patronymic = r.XGetString(2);
							ExFields.RepYear = r.XGetInt16(3, 0);
							ExFields.RepMonth = r.XGetByte(4, 0);
							ExFields.CorrType = r.XGetByte(5, 0);
							ExFields.Num = r.XGetInt32OrNull(6);
							ExFields.ExData1 = r.XGetString(7);
							ExFields.ExData2 = r.XGetString(8);
							ExFields.ExData3 = r.XGetString(9);
							ExFields.Snils = r.XGetString(10);
							ExFields.Inn = r.XGetString(11);
							ExFields.BirthDate = r.XGetDateOrNull(12);
							ExFields.PaspType = r.XGetInt32OrNull(13);
							ExFields.PaspSeries = r.XGetString(14);
							ExFields.PaspNumber = r.XGetString(15);
							SubDocType = (PfrSubDocType)r.XGetInt16(16, 0);
							PfrPersonID = r.XGetGuid(17);
						}
						else
						{
							SubDocType = PfrSubDocType.None;
							PfrPersonID = Guid.Empty;
						}
					}
				}
			}
		}
	}
}
