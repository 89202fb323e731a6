/*
 * Static helpers for the export: exact date parsing with the invariant culture, a comparison of
 * nullable dates, and splitting a delimited string with index access that falls back to an empty
 * string.
 */
using System;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Export.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common.Dicts;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Common {
	public static class utilsNonXML {

		public static DateTime getDate(string date, string format = "dd.MM.yyyy") {
			// ParseExact throws FormatException when the text does not match the format exactly.
			// For the default format both the day and the month need two digits.
			return DateTime.ParseExact(date, format, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Returns false when either date is missing, and also when the two dates are equal.
		/// </summary>
		public static bool DateEarlerThenDate2(DateTime? date, DateTime? date2){
			if(date.HasValue && date2.HasValue)
				return date.Value.CompareTo(date2.Value) < 0;
			return false;
		}

		// Positions of the person name parts in the comma-separated name (order as NamePerson_Type 0.6 reads them).
		public enum Header { PrecedingTitle, Title, FirstName, FirstNameType, MiddleName, MiddleNameType, NamePrefix, NamePrefixType, LastName, LastNameType, GenerationIdentifier, Suffix, GeneralSuffix }

		public class splitter{
			private string val;
			private string[] s;

			public string this[ int index ]
			{
				// An index past the last part gives an empty string, and each part is trimmed. For
				// "a, b", index 1 gives "b" and index 5 gives "".
				get { return utilsNonXML.extractValue(s, index, "").Trim();}
			}

			public splitter(string s, char token = ','){
				// A null or empty input becomes "", so Split returns one empty element and every
				// index reads as "".
				val = string.IsNullOrEmpty(s) ? "" : s;
				this.s = val.Split(token);
			}
		}

		/// <summary>
		/// An extension method. A null array, or an index not below Length, returns defValue
		/// instead of throwing.
		/// </summary>
		public static string extractValue(this string[] values, int idx, string defValue = "") {
			if (values != null && values.Length > idx) {
				return values[idx];
			}
			return defValue;
		}

	}

}
