/*
 * Loads one subdocument's stored cells and its summary fields by subdocument ID, reading both from
 * the database in a single round trip. The public LoadSubDoc overloads create an instance and call
 * Load. Load builds one text batch of up to two SELECT statements and reads their result sets in
 * the same order. Cells, ExFields, SubDocType and PfrPersonID are left at their defaults for any
 * part that was not requested.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.PfrUtils
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.SqlClient;
	using System.Linq;
	using DrasaVex.CoreLib;
	using DrasaVex.CoreLib.Data;
	using DrasaVex.Domain.Enums;
	using DrasaVex.Domain.QueryRecords.Pfr;
	using DrasaVex.Server.Factory.Main.SqlServer.Util;



	internal class SubDocContent
	{
		/// <summary>
		/// Marker list meaning "all keys": Load recognises it only as a one-element list holding
		/// this exact value. When Load sees it, the key filter is left out of the cell query.
		/// </summary>
		private static readonly PfrKey[] cAllKeys = new[] { (PfrKey)(-1) };


		public PfrSubDocExpressFields ExFields;
		public Guid PfrPersonID;
		public PfrSubDocType SubDocType;
		public PfrCellsStorage Cells;


		public static SubDocContent LoadSubDoc(IOiDbManager aMan, string aDbName, long aSubDocID, bool aNeedExFields, IReadOnlyList<PfrKey> aNeedKeys)
		{
			SubDocContent v = new SubDocContent();
			v.Load(aMan, aDbName, aSubDocID, aNeedExFields, aNeedKeys);
			return v;
		}


		/// <summary>
		/// aNeedAllCells true passes the all-keys marker; false passes null, which skips cells
		/// entirely.
		/// </summary>
		public static SubDocContent LoadSubDoc(IOiDbManager aMan, string aDbName, long aSubDocID, bool aNeedExFields, bool aNeedAllCells)
		{
			if (aNeedAllCells)
				return LoadSubDoc(aMan, aDbName, aSubDocID, aNeedExFields, cAllKeys);
			else
				return LoadSubDoc(aMan, aDbName, aSubDocID, aNeedExFields, null);
		}



		private void Load(IOiDbManager aMan, string aDbName, long aSubDocID, bool aNeedExFields, IReadOnlyList<PfrKey> aNeedKeys)
		{
			// Null and empty key lists both mean no cells, so Cells stays null.
			bool needCells = (aNeedKeys != null) && (aNeedKeys.Count > 0);
			bool needAll = needCells && (aNeedKeys.Count == 1) && (aNeedKeys[0] == cAllKeys[0]);

			// Doubling "]" keeps the name inside one bracketed identifier, e.g. "a]b" becomes
			// "[a]]b].". When aDbName fails NotNullOrEmpty, no prefix is used and the current
			// database applies.
			string dbPrefix = (!aDbName.NotNullOrEmpty()) ? "" : "[" + aDbName.Replace("]", "]]") + "].";
			string qry = "";

			// With nothing requested, no command is run and all members keep their defaults.
			if (!needCells && !aNeedExFields)
				return;

			if (needCells)
			{
				qry += "select [KEY], [TABLE_NUM] as TableNum, [LINE_NUM] as LineNum, [MINI_NUM] as MiniNum, [MICRO_NUM] as MicroNum, [NANO_NUM] as NanoNum, [VALUE] from " + dbPrefix + "[dbo].[B2N_PFR_CELL] where [SUBDOC_ID] = @SubDocID";

				if (!needAll)
					qry += " and [KEY] in (" + String.Join(", ", aNeedKeys.Select(x => ((int)x).StableToString())) + ")";

				qry += "; ";
			}

			if (aNeedExFields)
			{
				qry += "select [SURNAME], [NAME], [PATRONYMIC], [REPYEAR], [REPMONTH], [CORRTYPE], [NUM], [DATA1], [DATA2], [DATA3], [SNILS], [INN], [BIRTHDATE], [PASP_TYPE], [PASP_SERIES], [PASP_NUMBER], [SUBDOC_TYPE], [PFR_PERSON_ID] from " + dbPrefix + "[dbo].[B2N_PFR_SUBDOC] where [ID] = @SubDocID; ";
			}

			using (SqlCommand c = aMan.CreateTextSqlCommand(qry))
			{
				c.AddInputParam("@SubDocID", aSubDocID, SqlDbType.BigInt);

				using (SqlDataReader r = c.ExecuteReader())
				{
					// The cell batch comes first, so its result set is read before the subdocument
					// row.
					if (needCells)
					{
						Cells = new PfrCellsStorage(r);

						if (aNeedExFields)
							r.NextResult();
					}

					if (aNeedExFields)
					{
						ExFields = new PfrSubDocExpressFields();

						// Column ordinals follow the SELECT list of the subdocument statement.
						// Reordering either side breaks the mapping.
						if (r.Read())
						{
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
							// No matching subdocument leaves ExFields as a fresh empty object
							// rather than null.
							SubDocType = 0;
							PfrPersonID = Guid.Empty;
						}
					}
				}
			}
		}
	}
}
