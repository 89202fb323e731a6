/*
 * Checks one row of the VAT book parts 9/91 and 10 and returns readable error messages; an empty
 * list means the row passed or was blank. Each method loads the row into the shared field
 * _listOneRow and walks its columns with a running numCol cursor. At each column it calls a
 * B2BDVerifyLib check and, on failure, logs the column through CreateRowLog. Nested grids are read
 * by grouping _listOneRow cells on childRowId. CheckInvoiceBlock advances the cursor by ref and
 * supplies the INN and KPP that the optional uniqueness check uses at the end. Which columns exist
 * depends on _version_nds, so later column positions shift with the template.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
	using Parts = DrasaVex.Client.Main.Controller.BigData.Enums.Parts;
	/// <summary>
	/// Методы для верификации штучного обьекта  B2NDS_Book_9_91, B2NDS_Book_10, B2NDS_Book_11_1, B2NDS_Book_12
	/// </summary>
	public partial class B2BDVerifyRow
	{
		#region Метод, где хранятся проверки для части 9 и 91
		/// <summary>
		/// Метод, где хранятся проверки для части 9 и 91
		/// </summary>
		/// <param name="rowId">ИД строки.</param>
		/// <param name="rowNum">Номер строки.</param>
		/// <param name="isImplification">Для бумаги с исправлениями</param>
		/// <param name="isCheckUniqueAttr">Необходимо ли проверять строку на уникальность</param>
		public List<string> Verify_NDS_9_91(Int32 rowId, Int32 rowNum, Boolean isImplification = false, Boolean isCheckUniqueAttr = false)
		{
			List<string> errList = new List<string>();

			// The loaded row stays in _listOneRow for the child-grid loops below, so it must be
			// loaded before any column is read.
			_listOneRow = this.GetRow(rowId);
			// A row with no cells, or with only blank cells, returns no errors and is not checked
			// at all.
			if (_listOneRow.Count == 0 || _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue)))
				return errList;

			string nameRow = GetRowName(rowNum);

			string res = "";
			bool isInnErr;
			bool isSumRawCurrency = false;
			string inn = "";
			string kpp = "";
			string un = "";

			// 1. Код вида операции
			int numCol = 1;
			// The operation code is required (true), and 1 and 12 are passed as the code limits.
			if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), GetColValue(numCol), out res, true, 1, 12))
				errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));

			// 2. Номер корректировки
			numCol++;
			string operCode = GetColValue(numCol);
			// The operation code is checked against the report period start, and against part
			// NDS_91 or NDS_9 depending on isImplification.
			if(!B2BDVerifyLib.NeedOperCode(GetColName(_grid, numCol), operCode, out res, true, this._rp.PeriodStart, isImplification ? Parts.NDS_91 : Parts.NDS_9))
				errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));
			var needInnKpp = B2BDVerifyLib.IsOperCodeRequiresInnKpp(operCode);

			// 3. Блок счетов-фактур
			numCol++;
			// CheckInvoiceBlock moves numCol past the invoice columns by ref and returns inn and
			// kpp for the uniqueness check, so every column index after this depends on where it
			// stops.
			List<string> errListInvoice = CheckInvoiceBlock(rowId, rowNum, isImplification ? Parts.NDS_91 : Parts.NDS_9, ref numCol, out inn, out kpp);
			if (errListInvoice.Count > 0)
				errList.AddRange(errListInvoice);

			#region 50. ИНН контрагента - покупателя (продавца) по расчетному документу
			var colId = GetColId(numCol);
			if (colId.HasValue)
			{
				// Each distinct childRowId under this column is one nested INN/KPP row, and
				// coutChRow gives its 1-based position in the error log.
				var temp = _listOneRow.Where(xx => xx.colId == numCol).Select(xx => xx.childRowId).Distinct();
				var cNum = 2;
				un = "";
				var coutChRow = 0;
				foreach (int item in temp)
				{
					coutChRow++;
					var vs = GetChildColValue(item, cNum);
					// The grid used for names and logging is _grid_100 if it is not null,
					// otherwise _grid_180; isInnErr decides whether column 1 (INN) or column 2
					// (KPP) is blamed.
					if (!B2BDVerifyLib.NeedInnKpp(GetColName(_grid_100 ?? _grid_180, 1), vs[0], vs[1], out res, true, out isInnErr))
						errList.Add(CreateRowLog(nameRow, (_grid_100 ?? _grid_180), isInnErr ? 1 : 2, res, rowNum, numCol, coutChRow));
					if (isCheckUniqueAttr)
						un += "_" + vs[0];
				}
			}
			#endregion

			// 52. КПП контрагента - покупателя (продавца) по расчетному документу
			numCol++;
			// This check is optional (false), and the INN/KPP pair is taken from this column and
			// the next one; isInnErr picks which of the two gets the error.
			if (!B2BDVerifyLib.NeedInnKpp(GetColName(_grid, numCol), GetColValue(numCol), GetColValue(numCol + 1), out res, false, out isInnErr))
				errList.Add(CreateRowLog(nameRow, _grid, isInnErr ? numCol : (numCol + 1), res, rowNum));

			// 53. Наименование контрагента - покупателя (продавца) по расчетному документу
			numCol++;
			// The cursor steps twice, so the nested document grid is read two columns after the
			// column checked above.
			numCol++;
			colId = GetColId(numCol);
			if (colId.HasValue)
			{
				var temp = _listOneRow.Where(xx => xx.colId == numCol).Select(xx => xx.childRowId).Distinct();
				var cNum = 2;
				var coutChRow = 0;
				foreach (int item in temp)
				{
					coutChRow++;
					var vs = GetChildColValue(item, cNum);
					// The grid is _grid_120130 if it is not null, otherwise _grid_200210; each
					// child needs a name of at most 255 characters and a date.
					if (!B2BDVerifyLib.NeedString(GetColName(_grid_120130 ?? _grid_200210, 1), vs[0], out res, true, 255))
						errList.Add(CreateRowLog(nameRow, (_grid_120130 ?? _grid_200210), 1, res, rowNum, numCol, coutChRow));
					if (!B2BDVerifyLib.NeedDate(GetColName(_grid_120130 ?? _grid_200210, 2), vs[1], out res, true))
						errList.Add(CreateRowLog(nameRow, (_grid_120130 ?? _grid_200210), 2, res, rowNum, numCol, coutChRow));
				}
			}

			// 55. Код валюты по контракту
			numCol++;
			string colValue = GetColValue(numCol);
			if(!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), colValue, out res, false, 3, 3))
					errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));
			// Any non-blank currency code other than 643 makes the currency amount in column 56
			// required. For example, "840" makes it required, while blank or "643" leaves it
			// optional.
			if (colValue != "643" && !string.IsNullOrWhiteSpace(colValue))
					isSumRawCurrency = true;

			// 56. Стоимость товаров (работ, услуг), имущественных прав по расчетному документу без учета налога, в валюте расчетного документа
			numCol++;
			// res first holds the cell value and is then overwritten by NeedDouble's message
			// output.
			res = GetColValue(numCol);
			if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), res, out res, isSumRawCurrency, EnSignNeed.snNoLimits,
					"Если указан код валюты, отличный от 643"))
					errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));

			// 57. Стоимость товаров (работ, услуг), имущественных прав по расчетному документу без учета налога, в рублях
			numCol++;
			colValue = GetColValue(numCol);
			if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), GetColValue(numCol), out res, false, EnSignNeed.snNoLimits))
				errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));
			// isRaw1 records whether the rouble cost (column 57) is filled, for the either-or rule
			// below.
			bool isRaw1 = !string.IsNullOrWhiteSpace(colValue);

			// 58. Сумма НДС по расчетному документу, в рублях
			numCol++;
			if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), GetColValue(numCol), out res, false, EnSignNeed.snNoLimits))
				errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));

			// 64.1. Сумма расходов на приобретение товаров (работ, услуг), имущественных прав, исчисленная в порядке,
			// установленном пунктом 7 статьи 171 Налогового кодекса Российской Федерации, по расчетному документу, в рублях
			numCol++;
			if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), GetColValue(numCol), out res, false, EnSignNeed.snNoLimits))
				errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));

			// 64.2. Сумма НДС по расчетному документу, предъявленная продавцом покупателю, в рублях
			numCol++;
			if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), GetColValue(numCol), out res, false, EnSignNeed.snNoLimits))
				errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));

			// 65. Сумма НДС по расчетному документу, подлежащая вычету, в рублях
			numCol++;
			// Column 65 becomes required when the value three columns back, column 58 (VAT
			// amount), is filled.
			if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), GetColValue(numCol), out res, !string.IsNullOrWhiteSpace(GetColValue(numCol - 3)), EnSignNeed.snNoLimits,
					"Если присутствует " + GetColName(_grid, numCol - 3) + " "))
					errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));

			// 66. Сумма НДС по расчетному документу, не подлежащая вычету, в рублях
			numCol++;
			// Here numCol - 3 is column 64.1, so column 66 is required only when 64.1 is filled.
			if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), GetColValue(numCol), out res, !string.IsNullOrWhiteSpace(GetColValue(numCol - 3)), EnSignNeed.snNoLimits,
					"Если присутствует " + GetColName(_grid, numCol - 3) + " "))
					errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));

			// 113. Стоимость товаров (работ, услуг), имущественных прав, частично включенных в уставный (складочный) капитал организации по расчетному документу, в рублях
			numCol++;
			colValue = GetColValue(numCol);
			if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), colValue, out res, false, EnSignNeed.snNoLimits))
				errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));
			// The cursor is at column 57 plus 6, so numCol - 6 below points back at column 57.
			bool isRaw2 = !string.IsNullOrWhiteSpace(colValue);

			// Если не указана, стоимость без учета налога ни в валюте расчетного документа, ни в рублях =>ошибка
			if (!(isRaw1 || isRaw2))
				errList.Add(CreateRowLog(nameRow, _grid, numCol - 6, "Должно быть заполнено одно из следующих полей: " + GetColName(_grid, numCol - 6).Trim('.') + "; " + GetColName(_grid, numCol).Trim('.') + ".", rowNum));

			// Columns 102, 107 and 108 exist only in these templates, and the cursor advances only
			// inside this block, so older templates keep earlier positions for the columns that
			// follow.
			if (_version_nds == Templates.NDS_2019 || _version_nds == Templates.NDS_2021
				|| _version_nds == Templates.NDS_2025 || _version_nds == Templates.NDS_2026)
			{
				#region 102. // Код страны происхождения товара
				numCol++;
				colId = GetColId(numCol);
				if (colId.HasValue)
				{
					var temp = _listOneRow.Where(xx => xx.colId == numCol).Select(xx => xx.childRowId).Distinct();
					var cNum = 1;
					var coutChRow = 0;
					foreach (int item in temp)
					{
						coutChRow++;
						var vs = GetChildColValue(item, cNum);
						// Each child row of the country grid (_grid_116, otherwise _grid_036)
						// needs a string code, with limits 4 and 10.
						if (!B2BDVerifyLib.NeedStringCode(GetColName(_grid_116 ?? _grid_036, 1), vs[0], out res, true, 4, 10))
							errList.Add(CreateRowLog(nameRow, _grid_116 ?? _grid_036, 1, res, rowNum, numCol, coutChRow));
					}
				}
				#endregion

				// 107. Стоимость простой СТ
				numCol++;
				if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), GetColValue(numCol), out res, false, EnSignNeed.snNoLimits))
					errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));

				// 108. Стоимость простой СТ в рублях
				numCol++;
				// The rouble cost (108) is required when the cost in column 107 is filled.
				if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), GetColValue(numCol), out res, !string.IsNullOrWhiteSpace(GetColValue(numCol - 1)), EnSignNeed.snNoLimits,
						"Если присутствует " + GetColName(_grid, numCol - 1) + " "))
						errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));
			}

			// «Стоимость с учетом акциза таможенного сбора» (с 01.01.2022)
			numCol++;
			// The cursor moved past this column for every template, but the customs declaration
			// grid is checked only for the 2021 and later templates.
			if (_version_nds == Templates.NDS_2021
				|| _version_nds == Templates.NDS_2025 || _version_nds == Templates.NDS_2026)
			{
				#region Грид «Таможенные декларации»
				// «Номер таможенной декларации»
				colId = GetColId(numCol);
				if (colId.HasValue)
				{
					var temp = _listOneRow.Where(xx => xx.colId == numCol).Select(xx => xx.childRowId).Distinct();
					var cNum = 4;
					var coutChRow = 0;
					foreach (int item in temp)
					{
						coutChRow++;
						var vs = GetChildColValue(item, cNum);
						// Each customs declaration number is required, with limits 13 and 29, and
						// is logged against _grid_trace column 1.
						if (!B2BDVerifyLib.NeedStringCode(GetColName(_grid_trace, 1), vs[0], out res, true, 13, 29))
							errList.Add(CreateRowLog(nameRow, _grid_trace, 1, res, rowNum, numCol, coutChRow));
					}
				}
				#endregion
			}
			#region Проверка уникальности строки
			if (isCheckUniqueAttr)
			{
				// The part, the INN and KPP from the invoice block, and the child INN key un
				// decide whether the row duplicates another one; a failure is logged on column 1.
				if (!CheckUniqueAtrr(isImplification ? Parts.NDS_91 : Parts.NDS_9, rowNum, inn, kpp, un, out res))
					errList.Add(CreateRowLog(nameRow, _grid, 1, res, rowNum));
			}
			#endregion

			// конец
			return errList;
		}
		#endregion

		#region Метод, где хранятся проверки для части 10
		/// <summary>
		/// Метод, где хранятся проверки для части 10
		/// </summary>
		/// <param name="rowId">ИД строки.</param>
		/// <param name="rowNum">Номер строки.</param>
		/// <param name="isCheckUniqueAttr">Необходимо ли проверять строку на уникальность</param>
		public List<string> Verify_NDS_10(Int32 rowId, Int32 rowNum, Boolean isCheckUniqueAttr = false)
		{
			// Follows the same steps as Verify_NDS_9_91, but for part 10 and without the currency
			// or amount columns.
			List<string> errList = new List<string>();

			_listOneRow = this.GetRow(rowId);
			if (_listOneRow.Count == 0 || _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue)))
				return errList;

			string nameRow = GetRowName(rowNum);

			string res = "";
			string inn = "";
			string kpp = "";

			// 1. Код вида операции
			int numCol = 1;
			if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), GetColValue(numCol), out res, true, 1, 12))
				errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));

			// 2. Дата формирования счета-фактуры
			if (_version_nds == Templates.NDS_2015)
			{
				// The invoice date column exists only in the NDS_2015 template, so there it shifts
				// every later column by one.
				numCol++;
				if (!B2BDVerifyLib.NeedDate(GetColName(_grid, numCol), GetColValue(numCol), out res, true))
					errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));
			}

			// 3. Номер корректировки
			numCol++;
			// For part 10 the correction number is always checked against Parts.NDS_10.
			if(!B2BDVerifyLib.NeedOperCode(GetColName(_grid, numCol), GetColValue(numCol), out res, true, this._rp.PeriodStart, Parts.NDS_10))
				errList.Add(CreateRowLog(nameRow, _grid, numCol, res, rowNum));

			// 6. Блок счетов-фактур
			numCol++;
			List<string> errListInvoice = CheckInvoiceBlock(rowId, rowNum, Parts.NDS_10, ref numCol, out inn, out kpp);
			if (errListInvoice.Count > 0)
				errList.AddRange(errListInvoice);

			//Проверки для таблицы "Сведения о документах"
			var notEmptyTable = !string.IsNullOrWhiteSpace(GetColValue(numCol - 4));
			var notEmptyCheckList = notEmptyTable || !string.IsNullOrWhiteSpace(GetColValue(numCol - 3)) || !string.IsNullOrWhiteSpace(GetColValue(numCol - 2)) || !string.IsNullOrWhiteSpace(GetColValue(numCol - 1));

			#region 41. ИНН лица, реализующего работы (услуги), имущественные права
			bool isSumRawCurrency;
			// isSumRawCurrency is reused as the INN/KPP flag: true blames the INN column, false
			// blames the next column (KPP).
			if (!B2BDVerifyLib.NeedInnKpp(GetColName(_grid, numCol), GetColValue(numCol), GetColValue(numCol + 1), out res, false, out isSumRawCurrency))
				errList.Add(CreateRowLog(nameRow, _grid, isSumRawCurrency ? numCol : (numCol + 1), res, rowNum));
			
			#endregion

			// 43. КПП лица, реализующего работы (услуги), имущественные права
			numCol++;
			// 44. Наименование лица, реализующего работы (услуги), имущественные права
			numCol++;
			#region Сведения о документах
			// After the two steps the cursor is on the column that holds the nested document grid;
			// each child carries 11 values.
			var colId = GetColId(numCol);
			if (colId.HasValue)
			{
				var temp = _listOneRow.Where(xx => xx.colId == numCol).Select(xx => xx.childRowId).Distinct();
				var cNum = 11;
				var coutChRow = 0;
				foreach (int item in temp)
				{
					coutChRow++;
					var vs = GetChildColValue(item, cNum);
					if (!B2BDVerifyLib.NeedInnKpp(GetColName(_grid_120210, 1), vs[0], vs[1], out res, false, out isSumRawCurrency))
						errList.Add(CreateRowLog(nameRow, _grid_120210, isSumRawCurrency ? 1 : 2, res, rowNum, numCol, coutChRow));
					if (!B2BDVerifyLib.NeedString(GetColName(_grid_120210, 3), vs[2], out res, true, 1000))
						errList.Add(CreateRowLog(nameRow, _grid_120210, 3, res, rowNum, numCol, coutChRow));
					if (!B2BDVerifyLib.NeedDate(GetColName(_grid_120210, 4), vs[3], out res, true))
						errList.Add(CreateRowLog(nameRow, _grid_120210, 4, res, rowNum, numCol, coutChRow));
					if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid_120210, 5), vs[4], out res, false, 3, 3))
						errList.Add(CreateRowLog(nameRow, _grid_120210, 5, res, rowNum, numCol, coutChRow));
					// Fields 6 and 7 are required when no corrective invoice number is present,
					// and the next checks reject them when it is present, so they are filled
					// exactly when that number is absent.
					if (!B2BDVerifyLib.NeedDouble(GetColName(_grid_120210, 6), vs[5], out res, !notEmptyTable, EnSignNeed.snNoLimits, "Если не указан номер корректировочного счета-фактуры"))
						errList.Add(CreateRowLog(nameRow, _grid_120210, 6, res, rowNum, numCol, coutChRow));
					if (notEmptyTable && !string.IsNullOrWhiteSpace(vs[5]))
						errList.Add(CreateRowLog(nameRow, _grid_120210, 6, "Поле " + GetColName(_grid_120210, 6) + " применяется только в отсутствие номера корректировочного счета-фактуры.", rowNum, numCol, coutChRow));
					if (!B2BDVerifyLib.NeedDouble(GetColName(_grid_120210, 7), vs[6], out res, !notEmptyTable, EnSignNeed.snNoLimits, "Если не указан номер корректировочного счета-фактуры"))
						errList.Add(CreateRowLog(nameRow, _grid_120210, 7, res, rowNum, numCol, coutChRow));
					if (notEmptyTable && !string.IsNullOrWhiteSpace(vs[6]))
						errList.Add(CreateRowLog(nameRow, _grid_120210, 7, "Поле " + GetColName(_grid_120210, 7) + " применяется только в отсутствие номера корректировочного счета-фактуры.", rowNum, numCol, coutChRow));
					if (!B2BDVerifyLib.NeedDouble(GetColName(_grid_120210, 8), vs[7], out res, false, EnSignNeed.snNoLimits))
						errList.Add(CreateRowLog(nameRow, _grid_120210, 8, res, rowNum, numCol, coutChRow));
					if (!B2BDVerifyLib.NeedDouble(GetColName(_grid_120210, 9), vs[8], out res, false, EnSignNeed.snNoLimits))
						errList.Add(CreateRowLog(nameRow, _grid_120210, 9, res, rowNum, numCol, coutChRow));
					// When any corrective details are filled, at least one of the increase (8) or
					// decrease (9) differences must be given; the error is logged on field 8.
					if (notEmptyCheckList && string.IsNullOrWhiteSpace(vs[8]) && string.IsNullOrWhiteSpace(vs[7]))
						errList.Add(CreateRowLog(nameRow, _grid_120210, 8, "Если указаны реквизиты корр. счета-фактуры или исправления корр. счета-фактуры, необходимо заполнить одно из двух полей: Разница стоимости с учетом налога по корр. счету-фактуре, увеличение либо уменьшение.", rowNum, numCol, coutChRow));
					// Field 10 is required when field 8 is filled, and in the same way field 11 is
					// required when field 9 is filled.
					if (!B2BDVerifyLib.NeedDouble(GetColName(_grid_120210, 10), vs[9], out res, !string.IsNullOrWhiteSpace(vs[7]), EnSignNeed.snNoLimits, "Если заполнено поле " + GetColName(_grid_120210, 8)))
						errList.Add(CreateRowLog(nameRow, _grid_120210, 10, res, rowNum, numCol, coutChRow));
					if (!B2BDVerifyLib.NeedDouble(GetColName(_grid_120210, 11), vs[10], out res, !string.IsNullOrWhiteSpace(vs[8]), EnSignNeed.snNoLimits, "Если заполнено поле " + GetColName(_grid_120210, 9)))
						errList.Add(CreateRowLog(nameRow, _grid_120210, 11, res, rowNum, numCol, coutChRow));
				}
			}
			#endregion

			#region Проверка уникальности строки
			if (isCheckUniqueAttr)
			{
				// Part 10 has no nested INN key, so only inn and kpp from the invoice block
				// identify the row.
				if (!CheckUniqueAtrr(Parts.NDS_10, rowNum, inn, kpp, "", out res))
					errList.Add(CreateRowLog(nameRow, _grid, 1, res, rowNum));
			}
			#endregion

			// конец
			return errList;
		}
		#endregion
	}
}
