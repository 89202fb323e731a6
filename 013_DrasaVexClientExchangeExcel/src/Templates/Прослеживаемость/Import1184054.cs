/*
 * Imports the export-of-goods notice sheet from row 5 and appends one dynamic row for each
 * spreadsheet row that has a value. execImport opens the workbook and runs the importer through a
 * ProgressBarController. The base execute feeds the rows to newRow, and setPart01 maps eighteen
 * columns, A to R, to cell keys.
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
	/// Импорт документа "Уведомление о вывозе товаров"
	/// </summary>
	public class Import1184054 : Import11690
	{
		#region Метод запуска загрузки
		/// <summary>
		/// Вызов диалога для подтверждения 
		/// </summary>
		public const string Q = "Внимание! Перед процедурой импорта из файла Excel, данные, находящиеся в разделе \"Уведомление о вывозе товаров\" будут удалены. Продолжить?";
		/// <summary>
		/// Точка входа
		/// </summary>
		public static bool? execImport(ExcelRepParams Rp)
		{
			// Null when opening fails or the stream cannot be read; otherwise the outcome of
			// formatIsValid and then of execExchange.
			bool? ret = null;
			FileStream xlFileStr;
			SpreadsheetDocument xlDoc = ExcelImporter.TryOpenXlDocument(Rp.templatePath, out xlFileStr);

			if (xlDoc != null && xlFileStr != null && xlFileStr.CanRead)
			{
				try
				{
					Import1184054 importer = new Import1184054(xlDoc, Rp);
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
					// Disposal happens in finally, so the file is released on success and on
					// exceptions alike.
					xlFileStr.Dispose();
					xlDoc.Dispose();
				}
			}
			return ret;
		}
		#endregion

		#region Конструктор
		public Import1184054(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }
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
					// The base execute matches this name by prefix against sheet names and uses
					// the first sheet if none matches.
					Name = "Уведомление о вывозе товаров", startRowNo = 5
				}
			};
		}
		#endregion

		/// <summary>
		/// Параметризация перводящей части
		/// </summary>
		protected override ColRefDBType[] setPart01()
		{
			// Keys do not follow column order: F, G and H go to keys ending 09, 19 and 06, so pair
			// each letter with its key rather than its position. Column A must stay first because
			// newRow uses its key as the dynamic part. No column here has a converter method.
			return new ColRefDBType[] 
			{
				crt("A", "010000100001", ""),
				crt("B", "010000100002", ""),
				crt("C", "010000100003", ""),
				crt("D", "010000100004", ""),
				crt("E", "010000100005", ""),
				crt("F", "010000100009", ""),
				crt("G", "010000100019", ""),
				crt("H", "010000100006", ""),
				crt("I", "010000100007", ""),
				crt("J", "010000100008", "", "d"),
				crt("K", "010000100010", "", "i"),

				crt("L", "010000100011","", ""),
				crt("M", "010000100012","","n"),
				crt("N", "010000100013",""),
				crt("O", "010000100014",""),
				crt("P", "010000100015",""),
				crt("Q", "010000100016","", "n"),
				crt("R", "010000100017","", "n")
			};
		}


		#region Запись формируемой строки в DB 
		/// <summary>
		/// Запись перврдящей и динамической части  в базу
		/// </summary>
		protected override void newRow(IList<Cell> row)
		{

			string mainPartKey = Part01[0].cellKey;
			// Appends a row on page 0 and takes the last index of the returned list as that new
			// row.
			int idxRow = appendDynaRow(mainPartKey, 0).GetDynamicsList().Last();

			var cts = getJunction(row, Part01);
			cts.ForEach(ct => cellStringValueToDB(ct, 0, idxRow));

		}
		#endregion
	}
}
