/*
 * Declares the registry of dynamic sheets and rows per report. It enumerates a report's elements
 * with or without hidden ones, looks one up by sheet key, row key and sheet number, adds or
 * deletes sheets and rows, and tests whether a key is dynamic.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IB2DynamicContainer
	{
		IEnumerable<IB2Dynamic> GetElementsOfReport(string aReportID);

		// проверяет также скрытые страницы и строки
		IEnumerable<IB2Dynamic> GetAllElementsOfReport(string aReportID);

		/// <summary>
		/// Here numSheet is a string defaulting to "0", while AddSheet and DeleteSheet take sheet
		/// numbers as ints.
		/// </summary>
		IB2Dynamic GetElement2(string reportId, string keySheet, string keyRow = null, string numSheet = "0");

		// отдает фактический номер вставленной в коллекцию страницы
		int AddSheet(string reportId, string keySheet, int place = -1);

		IB2Dynamic AddRow(string reportId, string keySheet, string numSheet, string keyRow, bool isLogged = true,  int place = -1);
		void DeleteRow(string reportId, string keySheet, string keyRow, string numSheet, int numRow = -1);

		void DeleteSheet(string reportId, string keySheet, int numSheet = -1);

		bool IsDynamicSheet(string reportId, string keySheet);

		bool IsDynamicRow(string reportId, string keyRow);


	}
}
