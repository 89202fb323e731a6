/*
 * Imports the operations-report sheet, read from row 5, into one dynamic table part and adds a
 * table row for every spreadsheet row that has a value. execImport opens the workbook and runs the
 * importer through a ProgressBarController. The base execute feeds each row to newRow, and
 * setPart01 decides which column goes to which cell key.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;


using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using Microsoft.Practices.ObjectBuilder2;

using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Domain;

namespace DrasaVex.Client.Exchange.Excel.Templates.Прослеживаемость
{
	/// <summary>
	/// Импорт документа "Отчет об операциях"
	/// </summary>
	public class Import1169010 : Import11690
	{
		#region Метод запуска загрузки
		/// <summary>
		/// Вызов диалога для подтверждения 
		/// </summary>
		public const string Q = "Внимание! Перед процедурой импорта из файла Excel, данные, находящиеся в разделе \"Отчет об операциях\" будут удалены. Продолжить?";
		/// <summary>
		/// Точка входа
		/// </summary>
		public static bool? execImport(ExcelRepParams Rp)
		{
			// Null is returned when opening fails; otherwise the result of formatIsValid and then
			// of execExchange.
			bool? ret = null;
			FileStream xlFileStr;
			SpreadsheetDocument xlDoc = ExcelImporter.TryOpenXlDocument(Rp.templatePath, out xlFileStr);

			if (xlDoc != null && xlFileStr != null && xlFileStr.CanRead)
			{
				try
				{
					Import1169010 importer = new Import1169010(xlDoc, Rp);
					ret = importer.formatIsValid();
					if (ret.Value)
					{
						ret = new ProgressBarController(importer).execExchange();
					}
					else
					{
						TemplateImporter.FormatErrorMSG(Rp);
					}
				}

				finally
				{
					// Released in the finally block even when the import throws.
					xlFileStr.Dispose();
					xlDoc.Dispose();
				}

			}
			return ret;
		}
		#endregion

		#region Конструктор
		public Import1169010(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }
		#endregion

		#region Установка дескриптоа страниц по умолчанию 
		/// <summary>
		/// Установка дескриптоа страниц по умолчанию 
		/// </summary>
		protected override sheetDescriptor[] setSheetDescriptors()
		{
			return new sheetDescriptor[]
			{
				new sheetDescriptor
				{
					// The descriptor name is matched by prefix against the workbook's sheet names,
					// and the row number sets where data rows begin.
					Name = "Отчет об операциях", startRowNo = 5
				}
			};
		}
		#endregion

		/// <summary>
		/// Параметризация перводящей части
		/// </summary>
		protected override ColRefDBType[] setPart01()
		{
			// Keep column A first, because newRow takes its key as the dynamic part. Column N goes
			// through refine14, which formats each ';'-separated amount to two decimals and leaves
			// pieces that do not parse as numbers unchanged, so "7;x" keeps "x" as it is.
			return new ColRefDBType[] 
			{
				crt("A", "010000100001", "", "i"),
				crt("B", "010000100002", "", "d"),
				crt("C", "010000100003", ""),
				crt("D", "010000100004", ""),
				crt("E", "010000100005", ""),
				crt("F", "010000100006", "", "d"),

				crt("G", "010000100007", "", "i"),
				crt("H", "010000100008", ""),
				crt("I", "010000100009", ""),
				crt("J", "010000100010", ""),
				crt("K", "010000100011", ""),
				crt("L", "010000100012", ""),
				crt("M", "010000100013", ""),
				crt("N", "010000100014", "", "", null, refine14)
			};
		}
		#region Запись формируемой строки в DB 
		/// <summary>
		/// Запись перврдящей и динамической части  в базу
		/// </summary>
		protected override void newRow(IList<Cell> row)
		{

			string mainPartKey = Part01[0].cellKey;
			// A new row is added on page 0, and the last index in the returned dynamics list
			// addresses it for every cell write below.
			int idxRow = appendDynaRow(mainPartKey, 0).GetDynamicsList().Last();

			var cts = getJunction(row, Part01);
			cts.ForEach(ct => cellStringValueToDB(ct, 0, idxRow));

		}
		#endregion
	}
}
