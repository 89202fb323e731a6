/*
 * Builds a map from slave-column values to the indexes of the rows in one report row group,
 * optionally keeping only rows whose filter column matches a value. Create must run first: it
 * copies the criteria, scans each row through the exporter's report data and fills the map that
 * TryGetRows and GetRows read.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export
{
	internal class KprLeftJoinRows
	{
		internal CellKey Key;
		internal int SlaveCol;
		internal int FilterCol;
		internal string FilterValue;
		private KprExporter fExporter;
		private Dictionary<string, List<int>> fRows;

		internal KprLeftJoinRows ()
		{
		}

		internal bool Create (KprExporter aExporter, ExchangeTemplate.LeftJoinCriteria aCriteria, int aSheetIndex, int aMultiFilesIndex)
		{
			fExporter = null;
			fRows = null;

			//copy
			Key = aCriteria.Key.Duplicate ();
			//SN-2133: OP 2.262 - Nasobne sestavy v exportu KPR cislem listu
			Key.UnmaskSheetIndex (aSheetIndex, aMultiFilesIndex);
			SlaveCol = aCriteria.SlaveCol;
			FilterCol = aCriteria.FilterCol;
			FilterValue = aCriteria.FilterValue;
			//end copy
			fExporter = aExporter;
			fRows = new Dictionary<string, List<int>> (StringComparer.InvariantCultureIgnoreCase);

			// Key is a duplicate, so setting RowIndex and Column for each row below leaves the
			// criteria's own key unchanged.
			int rowsCount = fExporter.ReportData.GetRowsCount (Key.Sheet, Key.SheetIndex, Key.Row);
			bool filterStatus;
			string filterValue;
			string slaveId;
			List<int> rows;
			for (int i = 0; i < rowsCount; i++)
			{
				Key.RowIndex = i;
				filterStatus = true; //when FilterCol is not set for some reason

				//read the filter colum
				if (FilterCol > 0)
				{
					Key.Column = FilterCol;
					filterValue = fExporter.ReportData.GetString (Key);
					filterStatus = filterValue == FilterValue;
				}

				if (filterStatus)
				{
					Key.Column = SlaveCol;
					// A null value is grouped under the empty key, and keys ignore case, so "ab"
					// in row 0 and "AB" in row 2 give one list [0, 2].
					slaveId = fExporter.ReportData.GetString (Key) ?? "";

					if (fRows.TryGetValue (slaveId, out rows) == false)
					{
						rows = new List<int> (1);
						fRows.Add (slaveId, rows);
					}
					rows.Add (i);
				}
			}
			return true;
		}

		internal bool TryGetRows (string aSlaveID, out List<int> dResult)
		{
			dResult = null;
			//do not create message - prazdny text muze byt pouzit jako odkaz na sablonu
			return fRows.TryGetValue (aSlaveID, out dResult);
		}
		/// <summary>
		/// Returns a new empty list for an unknown ID rather than null.
		/// </summary>
		internal List<int> GetRows (string aSlaveID)
		{
			List<int> dResult;
			if (fRows.TryGetValue (aSlaveID, out dResult))
				return dResult;
			return new List<int> ();
		}
	}
}
