/*
 * Imports the sheet of movement-of-goods notices row by row into a dynamic table part. execImport
 * opens the workbook, builds the importer and, when formatIsValid succeeds, hands it to a
 * ProgressBarController. When the base class's execute runs, it finds the sheet named in
 * setSheetDescriptors and passes every row from row 5 on through writeRow to newRow. setPart01
 * pairs each column letter with a cell key, and newRow appends one dynamic row for each
 * spreadsheet row that has a value.
 */
using System;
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
	/// Импорт документа "Уведомление о перемещнии товаров"
	/// </summary>
	public class Import1169009 : Import11690
	{
		#region Метод запуска загрузки
		/// <summary>
		/// Вызов диалога для подтверждения 
		/// </summary>
		public const string Q = "Внимание! Перед процедурой импорта из файла Excel, данные, находящиеся в разделе \"Уведомление о перемещении товаров\" будут удалены. Продолжить?";
		/// <summary>
		/// Точка входа
		/// </summary>
		public static bool? execImport(ExcelRepParams Rp)
		{
			// Stays null when the workbook cannot be opened or its stream is unreadable; otherwise
			// it takes the value from formatIsValid and then from execExchange.
			bool? ret = null;
			FileStream xlFileStr;
			SpreadsheetDocument xlDoc = ExcelImporter.TryOpenXlDocument(Rp.templatePath, out xlFileStr);

			if (xlDoc != null && xlFileStr != null && xlFileStr.CanRead)
			{
				try
				{
					Import1169009 importer = new Import1169009(xlDoc, Rp);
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
					// Both are released here whatever happens in the try block: the stream first,
					// then the document.
					xlFileStr.Dispose(); 
					xlDoc.Dispose();

				}
			}
			return ret;
		}
		#endregion

		#region Конструктор
		public Import1169009(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }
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
					// The base execute picks the sheet whose normalized name begins this
					// normalized descriptor name, so a sheet titled with a shortened form of it
					// still matches. Because this is the only descriptor, a missing sheet falls
					// back to the first sheet of the workbook.
					Name = "Уведомление о перемещении товаров", startRowNo = 5
				}
			};
		}
		#endregion

		/// <summary>
		/// Параметризация перводящей части
		/// </summary>
		protected override ColRefDBType[] setPart01()
		{
			// The first entry's cellKey also selects the dynamic part in newRow, so column A must
			// stay first. Columns H and Q pass a converter method as the last argument: HToStr for
			// lists of dates and refineMoney2 for two-decimal amounts.
			return new ColRefDBType[] 
			{
				crt("A", "010000100001", ""),
				crt("B", "010000100002", ""),
				crt("C", "010000100003", ""),
				crt("D", "010000100004", ""),
				crt("E", "010000100005", ""),
				crt("F", "010000100006", ""),

				crt("G", "010000100007", ""),
				crt("H", "010000100008", "", "", null, HToStr),
				crt("I", "010000100009", ""),
				crt("J", "010000100010", ""),
				crt("K", "010000100011", ""),
				crt("L", "010000100012", ""),
				crt("M", "010000100013", ""),
				crt("N", "010000100014", ""),
				crt("O", "010000100015", ""),
				crt("P", "010000100016", ""),
				crt("Q", "010000100017", "", "", null, refineMoney2),
			};
		}
		/// <summary>
		/// Преобразование списка дат, разделенных символом ';'
		/// </summary>
		string HToStr(cellType CT)
		{
			string v = cellStringValue(CT.c);
			if (!String.IsNullOrEmpty(v))
			{
				// Empty pieces stay empty, so positions are kept: "x;;y" gives three pieces, and
				// the middle one is passed through without a dateAsStr call.
				string[] ss = v.Split(new char[] { ';' });
				return String.Join(";", 
					from s in ss
					select String.IsNullOrEmpty(s) ? String.Empty : ExcelUtils.dateAsStr(s));
			}
			else
				return String.Empty;
		}


		#region Запись формируемой строки в DB 
		/// <summary>
		/// Запись перврдящей и динамической части  в базу
		/// </summary>
		protected override void newRow(IList<Cell> row)
		{

			string mainPartKey = Part01[0].cellKey;
			// A new dynamic row is appended on page 0, and its index is read as the last entry of
			// the list returned afterwards.
			int idxRow = appendDynaRow(mainPartKey, 0).GetDynamicsList().Last();

			// writeRow calls this only when a row has at least one cell with a value, so a blank
			// line never creates an empty dynamic row.
			var cts = getJunction(row, Part01);
			cts.ForEach(ct => cellStringValueToDB(ct, 0, idxRow));

		}
		#endregion
	}
}
