using System;
using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;

using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Domain;

namespace DrasaVex.Client.Exchange.Excel.Templates.Прослеживаемость
{
	#region Класс, содержащий общие элементы для построчного импорта
	/// <summary>
	/// Класс, содержащий общие элементы для построчного импорта
	/// </summary>
	public abstract class Import11690 : TemplateImporter
	{
		/// <summary>
		/// Built once on first use of Part01, so setPart01 runs at most once for each importer.
		/// </summary>
		ColRefDBType[] _part01;

		#region Кинструктор 
		public Import11690(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }
		#endregion

		/// <summary>
		/// Параметризация перводящей части
		/// </summary>
		protected abstract ColRefDBType[] setPart01();

		/// <summary>
		/// Свойство доступа к параметризации перводящей части
		/// </summary>
		protected ColRefDBType[] Part01
		{
			get
			{
				if (null == _part01)
				{
					_part01 = setPart01();
				}
				return _part01;

			}

		}
/// <summary>
/// Проверка формата Excel файла
/// </summary>
protected override bool formatIsValid()
{
	return true;
}

		#region Запись формируемой строки в DB 
		/// <summary>
		/// Запись формируемой строки в DB 
		/// </summary>
		protected abstract void newRow(IList<Cell> row);
		#endregion

		#region Запись строки на экран и последующее формирование строки таблицы 
		protected int logRowCounter;
		/// <summary>
		/// Запись строки на экран и формирование строки таблицыюю
		/// </summary>
		protected void writeRow(Row r)
		{

			// The counter is incremented only after the row is written, so both log lines for a
			// row show the same number.
			ExcelExchange.logInfo(String.Format("Строка {0}", logRowCounter));

			// Rows whose cells are all empty are skipped, but they still advance the progress bar
			// and the counter.
			var shortList = r.OfType<Cell>().Where(cellHasValue).ToList();
			if (shortList.Any())
				newRow(shortList);

			ProgressInc();
			ExcelExchange.logInfo(String.Format("Строка {0} записана", logRowCounter++));
		}
		#endregion

		#region Обработка кшаждой из страниц на соответствие критериям импорта 
		/// <summary>
		/// Обработка кшаждой из страниц на соответствие критериям импорта
		/// </summary>
		public override bool execute()
		{
			ExcelExchange.logInfo("Начало загрузки");
			bool ret = false;

			// Part 1 is cleared before reading, so a failed import leaves the section empty; this
			// is the deletion the Q prompt warns about.
			clearParts(new int[] { 1 });

			// Извлечение данных из страницы

			foreach (sheetDescriptor shDescriptor in sheetDescriptors)
			{
				Sheet sh = xlSheets.OfType<Sheet>().FirstOrDefault(s =>
					normalizeSheetName(shDescriptor.Name).StartsWith(normalizeSheetName(s.Name)));
				// The first sheet is used as a fallback only when exactly one descriptor is
				// defined.
				if (null == sh && 1 == sheetDescriptors.Count())
				{
					ExcelExchange.logInfo("Не найден лист данных \"" + shDescriptor.Name + "\" ");
					ExcelExchange.logInfo(" Данные будут загружены из первого листа. ");
					sh = xlSheets.OfType<Sheet>().FirstOrDefault();
				}

				if (null == sh)
				{
					ExcelExchange.logInfo("Лист с данными не найден. Загрузка не производится ");
				}
				else
				{

					var rows = extractRowsStartWith(sh,
						sheetDescriptors.First().startRowNo).ToList();
					int rowsCount = rows.Count();

					ExcelExchange.logInfo(String.Format("Количество строк к загрузке - {0}", rowsCount));

					// Progress runs up to 90 while rows are written; the last step to 100 is done
					// in finally, even when writing throws.
					setProgressController(rowsCount, 90);

					ExcelExchange.logInfo("Контроллер прогресса установлен");

					try
					{
						logRowCounter = 1;
						rows.ForEach(writeRow);
						ExcelExchange.logInfo("Все данные загружены");

						// Saving happens only after every row has been written, and ret becomes
						// true only if the save returns.
						saveImport();
						ExcelExchange.logInfo("Импорт сохранен");

						ret = true;
					}

					finally
					{
						progressAdvance(100);
					}
				}
			}
			ExcelExchange.logInfo(ret ? "Успешное завершение загрузки" : "Ошибка загрузки");
			return ret;
		}
		#endregion

		// Операции мапинга данных
		// Преобразование строки в соответствии с передаваемой маской
		protected string numbByMask(string numb, string mask)
		{
			decimal m;
			// TryParse uses the current culture, so the decimal separator depends on the machine.
			// Text that is not numeric, including an empty string, passes through unchanged.
			if (decimal.TryParse(numb, out m))
			{
				return m.ToString(mask);
			}
			else
				return numb;
		}
		// Преобразование строки в денежный формат
		protected string asMoney2(string m)
		{
			return numbByMask(m, "0.00");
		}

		// Преобразование списка сумм, разделенных символом ';'
		protected string refine14(cellType CT)
		{
			string v = cellStringValue(CT.c);
			// Split keeps empty parts, so "1;;2" becomes "1.00;;2.00".
			v = String.Join(";".ToString(), v.Split(';').Select(asMoney2));
			return v;
		}
		/// <summary>
		/// Приведение значения ячейки к денежному формату
		/// </summary>
		protected string refineMoney2(cellType CT)
		{
			string v = cellStringValue(CT.c);
			string m = asMoney2(v);
			return m;
		}
	}
	#endregion
}
