/*
 * Imports the notice of remaining stock, read from row 3, and puts each spreadsheet row that has a
 * value on a new dynamic page instead of a new table row. execImport opens the workbook and runs
 * the importer through a ProgressBarController. The base execute passes the rows to newRow, which
 * writes the cells listed by setPart01 at row 0 of the new page. Only columns D to S appear in the
 * mapping.
 */
using System.Collections.Generic;
using System.IO;


using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

using Microsoft.Practices.ObjectBuilder2;

using DrasaVex.Client.Exchange.Excel.Common;


namespace DrasaVex.Client.Exchange.Excel.Templates.Прослеживаемость
{
	/// <summary>
	/// Импорт документа "Уведомдление об имеющихся остатках товаров"
	/// </summary>
	public class Import1169011 : Import11690
	{
		#region Метод запуска загрузки
		/// <summary>
		/// Вызов диалога для подтверждения 
		/// </summary>
		public const string Q = "Внимание! Перед процедурой импорта из файла Excel, данные, находящиеся в разделе \"Уведомление об имеющихся остатках товаров\" будут удалены. Продолжить?";
		/// <summary>
		/// Точка входа
		/// </summary>
		public static bool? execImport(ExcelRepParams Rp)
		{
			// Null means the workbook could not be opened or read; otherwise it holds what
			// formatIsValid and then execExchange return.
			bool? ret = null;
			FileStream xlFileStr;
			SpreadsheetDocument xlDoc = ExcelImporter.TryOpenXlDocument(Rp.templatePath, out xlFileStr);

			if (xlDoc != null && xlFileStr != null && xlFileStr.CanRead)
			{
				try
				{
					Import1169011 importer = new Import1169011(xlDoc, Rp);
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
					// Runs even if the import throws: the stream is closed before the document.
					xlFileStr.Dispose();
					xlDoc.Dispose();
				}

			}
			return ret;
		}
		#endregion

		#region Конструктор
		public Import1169011(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }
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
					// Data starts at row 3 here, earlier than the row 5 used by the other
					// templates. The name is matched by prefix against the sheet names.
					Name = "Уведомление об имеющихся остатках товаров", startRowNo = 3
				}
			};
		}
		#endregion

		/// <summary>
		/// Параметризация перводящей части
		/// </summary>
		protected override ColRefDBType[] setPart01()
		{
			// The first entry, column D, supplies the key that newRow uses to add a page, so
			// reordering this list changes which part receives the new pages. Column S is
			// formatted to two decimals by refineMoney2.
			return new ColRefDBType[] 
			{
				crt("D", "010001400003", ""),
				crt("E", "010001500003", "", "d"),
				crt("F", "010001600003", ""),
				crt("G", "010001700003", ""),
				crt("H", "010000100003", ""),
				crt("I", "010000200003", ""),

				crt("J", "010000300003","", "d"),
				crt("K", "010000400003",""),
				crt("L", "010000500003",""),
				crt("M", "010000600003", ""),
				crt("N", "010000700003","", "n"),
				crt("O", "010000800003",""),
				crt("P", "010000900003",""),
				crt("Q", "010001000003",""),
				crt("R", "010001100003","", "n"),
				crt("S", "010001200003","", "", null, refineMoney2)
			};
		}
		string masked6(cellType CT)
		{
			string v = cellStringValue(CT.c);
			string m = numbByMask(v, "0.000000");
			return m;
		}
		string masked11(cellType CT)
		{
			string v = cellStringValue(CT.c);
			string m = numbByMask(v, "0.00000000000");
			return m;
		}

		#region Запись формируемой строки в DB 
		/// <summary>
		/// Запись перврдящей и динамической части  в базу
		/// </summary>
		protected override void newRow(IList<Cell> row)
		{

			string mainPartKey = Part01[0].cellKey;
			// Each spreadsheet row that reaches here creates exactly one new page. Every cell of
			// that row is then written to this page at row 0.
			int idxPage = appendDynoPage(mainPartKey);

			var cts = getJunction(row, Part01);
			cts.ForEach(ct => cellStringValueToDB(ct, idxPage, 0));

		}
		#endregion
	}
}
