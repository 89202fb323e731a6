/*
 * Validates single rows of the VAT-return sections 10, 11 and 12 and returns a list of log
 * entries, one for each failed check; an empty list means the row passed or was blank. Each Verify
 * method loads the row's cells into the shared _listOneRow, then walks the columns left to right
 * with a running numCol counter, and runs a library check on each column. The counter's path
 * depends on _version_nds, and CheckInvoiceBlock moves it forward across the invoice columns.
 * Section 10 keeps state across calls through _orderNo_10 and the correction flags, so rows must
 * be verified in order. CheckUniqueAtrr records invoice number and date keys in _uniqueNum, so a
 * duplicate is reported against the first row that used the key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.Export;
using System.Globalization;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Core;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    using Parts = DrasaVex.Client.Main.Controller.BigData.Enums.Parts;
    public partial class B2BDVerifyRow
    {

        #region Проверка строки

		/// <summary>
		/// Декларация по НДС. Проверка строки разделов 10 (с 01.07.2021).
		/// </summary>
		/// <param name="rowId">int - Id обрабатываемой строки</param>        
		/// <param name="rowNum">int - номер обрабатываемой строки</param>
		/// <param name="isCheckUniqueAttr">bool - выполнять ли проверку уникальности данных</param>
		public List<string> Verify_NDS_10_2021(int rowId, int rowNum, bool isCheckUniqueAttr = false)
        {
            List<string> log = new List<string>();
            string sfNo = "";
            string sfDate = "";
            // The row's cells go into the shared _listOneRow field, which GetColValue, GetColId
            // and the trace loop read, so this must run before any column is checked.
            _listOneRow = GetRow(rowId);

            // A row with no cells, or only blank cells, yields an empty log and is not reported as
            // an error, so trailing empty grid rows pass.
            if (_listOneRow.Count == 0 || _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue)))
            {
                return log;
            }
            string rowName = GetRowName(rowNum);
            string mess = "";

            int numCol = 1;
            string orderNo = GetColValue(numCol);
            // Consecutive rows with the same value in column 1 count as one record: only the first
            // sets _needVerify_10, and the rows after it skip the record-level checks below. For
            // example, rows with 5, 5, 6 give true, false, true. The value is kept in a field, so
            // this works only when rows are verified in grid order.
            if (orderNo != _orderNo_10)
            {
                _needVerify_10 = true;
                _orderNo_10 = orderNo;
            }
            else
            {
                _needVerify_10 = false;
            }
            // Column 1 is required and is checked as a numeric code with the bounds 1 and 12.
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, true, 1, 12))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            // Only the 2015 template has a date column after column 1; for the other templates the
            // counter skips it, so every later column index depends on this branch.
            if (_version_nds == Templates.NDS_2015)  // Проверка не проводится для NDS_2021
            {
                numCol++;
                if (!B2BDVerifyLib.NeedDate(GetColName(_grid, numCol)
                    , GetColValue(numCol), out mess, true))
                {
                    log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
                }
            } // if (_version_nds == Templates.NDS_2015) 
            numCol++;
            // The operation code is checked against the reporting period start, and only on the
            // first row of a record.
            if (_needVerify_10 && !B2BDVerifyLib.NeedOperCode(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, true, _rp.PeriodStart, Parts.NDS_10))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }

            // Блок счетов фактур
            numCol++;
            // CheckInvoiceBlock moves numCol past the invoice columns and returns the invoice
            // number and date, which are used later for the uniqueness check.
            List<string> invoiceLog = CheckInvoiceBlock(rowId, rowNum, Parts.NDS_10, ref numCol, out sfNo, out sfDate);
            if(invoiceLog.Count > 0)
            {
                log.AddRange(invoiceLog);
            }

            // Блок исправлений (начиная с "Номер исправления счета-фактуры")
            if (_needVerify_10)
            {
                // After the invoice block, the four columns just before numCol are the correction
                // columns, ordered as in the section 11 comments below. The flags are set only on
                // a record's first row, so the rows after it keep the values from that first row.
                _dIsNumCorrPresent = !string.IsNullOrWhiteSpace(GetColValue(numCol - 4));
                _dIsAnyCorrPresent = _dIsNumCorrPresent
                                     || !string.IsNullOrWhiteSpace(GetColValue(numCol - 3))
                                     || !string.IsNullOrWhiteSpace(GetColValue(numCol - 2))
                                     || !string.IsNullOrWhiteSpace(GetColValue(numCol - 1));
            }
            // The first INN/KPP pair is checked only on a record's first row. isColInn tells
            // whether the INN or the KPP failed, so the entry points at the right column.
            if (_needVerify_10)
            {
                bool isColInn = false;
                if (!B2BDVerifyLib.NeedInnKpp(GetColName(_grid, numCol)
                    , GetColValue(numCol), GetColValue(numCol + 1), out mess, false, out isColInn))
                {
                    log.Add(CreateRowLog(rowName, _grid, (isColInn ? numCol : numCol + 1), mess, rowNum, 0, 0));
                }
            }

            // The counter moves two columns at a time so that it lands on the INN column of the
            // next pair.
            numCol++;
            numCol++;
            {
                bool isColInn = false;
                if (!B2BDVerifyLib.NeedInnKpp(GetColName(_grid, numCol)
                    , GetColValue(numCol), GetColValue(numCol + 1), out mess, false, out isColInn))
                {
                    // Unlike the record-level checks, this second INN/KPP pair is checked on every
                    // row. The log entry also carries the column index.
                    log.Add(CreateRowLog(rowName, _grid, (isColInn ? numCol : numCol + 1), mess, rowNum, numCol, 0));
                }
            }
            numCol++;
            numCol++;
            // Required text with the limit 1000, followed by a required date column.
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, true, 1000))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, numCol, 0));
            }
            numCol++;
            if (!B2BDVerifyLib.NeedDate(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, true))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, numCol, 0));
            }
            numCol++;
            // Optional numeric code with both bounds set to 3. Section 11 uses the same check for
            // the currency digit code.
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, false, 3, 3))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, numCol, 0));
            }
            numCol++;
            // This amount is required only when no correction invoice number is set. On rows after
            // the first in a record, the required-check is skipped, but the check below still runs
            // against the flag inherited from the first row.
            if (_needVerify_10 && !B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), GetColValue(numCol), out mess,
                                !_dIsNumCorrPresent, EnSignNeed.snNoLimits, "Если не указан номер корректировочного счета-фактуры"))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, numCol, 0));
            }
            // When a correction invoice number is present, any value in this column is an error,
            // so the column and the correction number cannot both be filled.
            if (_dIsNumCorrPresent && !string.IsNullOrWhiteSpace(GetColValue(numCol)))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol
                    , "Поле " + GetColName(_grid, numCol) + " применяется только в отсутствие номера корректировочного счета-фактуры."
                    , rowNum, numCol, 0));
            }
            numCol++;
            if (_needVerify_10 && !B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess,
                                !_dIsNumCorrPresent, EnSignNeed.snNoLimits, "Если не указан номер корректировочного счета-фактуры"))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, numCol, 0));
            }
            if (_dIsNumCorrPresent && !string.IsNullOrWhiteSpace(GetColValue(numCol)))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol
                    , "Поле " + GetColName(_grid, numCol) + " применяется только в отсутствие номера корректировочного счета-фактуры."
                    , rowNum, numCol, 0));
            }
            numCol++;
            // The two difference columns (increase, then decrease) are each optional on their own.
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, false, EnSignNeed.snNoLimits))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, numCol, 0));
            }
            numCol++;
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, false, EnSignNeed.snNoLimits))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, numCol, 0));
            }
            // When any correction column is filled on a record's first row, at least one of the
            // two difference columns must be filled. The entry points at the second one.
            if (_needVerify_10 && _dIsAnyCorrPresent && string.IsNullOrWhiteSpace(GetColValue(numCol)) && string.IsNullOrWhiteSpace(GetColValue(numCol - 1)))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, "Если указаны реквизиты корр. счета-фактуры или исправления корр. счета-фактуры, необходимо заполнить одно из двух полей: Разница стоимости с учетом налога по корр. счету-фактуре, увеличение либо уменьшение.", rowNum, numCol, 0));
            }
            numCol++;
            // Each of these two columns is required only when the column two places to its left is
            // filled, which pairs each with one of the difference columns above.
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, !string.IsNullOrWhiteSpace(GetColValue(numCol - 2)), EnSignNeed.snNoLimits
                , "Если заполнено поле " + GetColName(_grid, numCol - 2)))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, numCol, 0));
            }
            numCol++;
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, !string.IsNullOrWhiteSpace(GetColValue(numCol - 2)), EnSignNeed.snNoLimits
                , "Если заполнено поле " + GetColName(_grid, numCol - 2)))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, numCol, 0));
            }
            numCol++;
            // Only the 2021, 2025 and 2026 templates have a linked trace sub-grid on this column.
            // The loop checks a code in each child row linked from the cell.
            if (_version_nds == Templates.NDS_2021 || _version_nds == Templates.NDS_2025 || _version_nds == Templates.NDS_2026)
            {
                long? colId = GetColId(numCol);
                if (colId.HasValue)
                {
                    // The loop takes cells of this column that have a child column, and
                    // deduplicates their child row ids, so that each linked child row is checked
                    // once.
                    var parents = _listOneRow.Where(x => x.colId == colId.Value && x.childColId.HasValue)
                                                    .Select(xx => xx.childRowId)
                                                    .Distinct();
                    int numKnp = 4;
                    int numStr = 0;
                    // numStr counts the child rows from 1, so a log entry names the column in the
                    // main grid and the child row within the trace grid.
                    foreach (int id in parents)
                    {
                        numStr++;
                        string[] vals = GetChildColValue(id, numKnp);
                        // The first value returned for the child row must be a string code with
                        // the bounds 13 and 29. The error is placed in column 1 of the trace grid.
                        if (!B2BDVerifyLib.NeedStringCode(GetColName(_grid_trace, 1)
                            , vals[0], out mess, true, 13, 29))
                        {
                            log.Add(CreateRowLog(rowName, _grid_trace, 1, mess, rowNum, numCol, numStr));
                        }
                    }
                }
            }
            // Section 10 passes an empty INN, so its duplicate key uses only the invoice number
            // and date.
            if (isCheckUniqueAttr)
            {
                if (!CheckUniqueAtrr(Parts.NDS_10, rowNum, sfNo, sfDate, "", out mess))
                {
                    log.Add(CreateRowLog(rowName, _grid, 1, mess, rowNum, 0, 0));
                }
            }

            return log;
        }




        /// <summary>
        /// Декларация по НДС. Проверка строки разделов 11 (с 01.07.2021).
        /// </summary>
        /// <param name="rowId">int - Id обрабатываемой строки</param>        
        /// <param name="rowNum">int - номер обрабатываемой строки</param>
        /// <param name="isCheckUniqueAttr">bool - выполнять ли проверку уникальности данных</param>
        public List<string> Verify_NDS_11(int rowId, int rowNum, bool isCheckUniqueAttr = false)
        {
            List<string> log = new List<string>();
            string sfNo = "";
            string sfDate = "";
            string sfInn = "";

            _listOneRow = GetRow(rowId);

            // Same empty-row rule as section 10. Section 11 has no order-number grouping, so every
            // check runs on every row.
            if (_listOneRow.Count == 0 || _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue)))
            {
                return log;
            }
            string rowName = GetRowName(rowNum);
            string mess = "";

            int numCol = 1;
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, true, 1, 12))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            if (_version_nds == Templates.NDS_2015)  // Проверка не проводится для NDS_2021
            {
                numCol++;
                if (!B2BDVerifyLib.NeedDate(GetColName(_grid, numCol)
                    , GetColValue(numCol), out mess, true))
                {
                    log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
                }
            } // if (_version_nds == Templates.NDS_2015) 
            numCol++;
            // Unlike section 10, the operation code is checked on every row.
            if (!B2BDVerifyLib.NeedOperCode(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, true, _rp.PeriodStart, Parts.NDS_11))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            // Блок счетов фактур
            numCol++;
            List<string> invoiceLog = CheckInvoiceBlock(rowId, rowNum, Parts.NDS_11, ref numCol, out sfNo, out sfDate);
            if (invoiceLog.Count > 0)
            {
                log.AddRange(invoiceLog);
            }
            // Номер документа об оплате с учетом НДС
            // Дата документа об оплате с учетом НДС
            // Блок исправлений (начиная с "Номер исправления счета-фактуры")
            bool needOtherAttr = !string.IsNullOrWhiteSpace(GetColValue(numCol - 1))     // дата исправления счета-фактуры
                              || !string.IsNullOrWhiteSpace(GetColValue(numCol - 2))     // номер исправления счета-фактуры
                              || !string.IsNullOrWhiteSpace(GetColValue(numCol - 3))     // дата корректировочного  счета-фактуры
                              || !string.IsNullOrWhiteSpace(GetColValue(numCol - 4));    // номер корректировочного  счета-фактуры
            // The seller INN is kept so that the uniqueness key for section 11 includes it.
            sfInn = GetColValue(numCol);
            {
                bool isColInn = false;
                // isColInn picks the column the entry points at: the INN column when the INN
                // failed, otherwise the KPP column.
                if (!B2BDVerifyLib.NeedInnKpp(GetColName(_grid, numCol)
                    , sfInn, GetColValue(numCol + 1), out mess, false, out isColInn))
                {
                    log.Add(CreateRowLog(rowName, _grid, (isColInn ? numCol : numCol + 1), mess, rowNum, 0, 0));
                }
            }
            // Статус налогоплательщика (код) продавца
            numCol++;
            // КПП продавца
            numCol++;
            {
                bool isColInn = false;
                if (!B2BDVerifyLib.NeedInnKpp(GetColName(_grid, numCol)
                    , GetColValue(numCol), GetColValue(numCol + 1), out mess, false, out isColInn))
                {
                    log.Add(CreateRowLog(rowName, _grid, (isColInn ? numCol : numCol + 1), mess, rowNum, 0, 0));
                }
            }
            // Код страны происхождения
            numCol++;
            // Статус налогоплательщика (код) покупателя
            numCol++;
            // The buyer status code is required and is passed extra numeric arguments; the country
            // column before it is skipped without a check.
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, true, 1, 1, 1, 4))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            // Код валюты (цифровой код)
            numCol++;
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, false, 3, 3))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            // в СФ 5%,7%,10%,20%
            numCol++;
            // The first amount is always required. The second is required only when all four
            // correction columns are empty.
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, true, EnSignNeed.snNoLimits))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            numCol++;
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, !needOtherAttr
                , EnSignNeed.snNoLimits, "Если отсутствуют реквизиты корр. счета-фактуры и исправления корр. счета-фактуры"))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            {
                numCol++;
                string val1 = GetColValue(numCol);
                if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                    , val1, out mess, false, EnSignNeed.snNoLimits))
                {
                    log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
                }
                numCol++;
                string val2 = GetColValue(numCol);
                if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                    , val2, out mess, false, EnSignNeed.snNoLimits))
                {
                    log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
                }
                // val1 and val2 are the increase and decrease differences. If any correction
                // column is filled and both are blank, the entry points at the first of the pair
                // (numCol - 1).
                if (needOtherAttr && string.IsNullOrWhiteSpace(val1) && string.IsNullOrWhiteSpace(val2))
                {
                    log.Add(CreateRowLog(rowName, _grid, numCol - 1, "Если указаны реквизиты корр. счета-фактуры или исправления корр. счета-фактуры, необходимо заполнить одно из двух полей: Разница стоимости с учетом налога по корр. счету-фактуре, увеличение либо уменьшение.", rowNum, 0, 0));
                }
            }
            numCol++;
            // Same pairing rule as section 10: each column is required when the column two places
            // to its left is filled.
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, !string.IsNullOrWhiteSpace(GetColValue(numCol - 2))
                , EnSignNeed.snNoLimits, "Если заполнено поле " + GetColName(_grid, numCol - 2)))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            numCol++;
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, !string.IsNullOrWhiteSpace(GetColValue(numCol - 2))
                , EnSignNeed.snNoLimits, "Если заполнено поле " + GetColName(_grid, numCol - 2)))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            // Порядковый номер
            numCol++;
            // Trace sub-grid check on the serial-number column, the same as in section 10, limited
            // to the 2021, 2025 and 2026 templates.
            if (_version_nds == Templates.NDS_2021 || _version_nds == Templates.NDS_2025 || _version_nds == Templates.NDS_2026)
            {
                long? colId = GetColId(numCol);
                if (colId.HasValue)
                {
                    var parents = _listOneRow.Where(x => x.colId == colId.Value && x.childColId.HasValue)
                                                    .Select(xx => xx.childRowId)
                                                    .Distinct();
                    int numKnp = 4;
                    int numStr = 0;
                    foreach (int id in parents)
                    {
                        numStr++;
                        string[] vals = GetChildColValue(id, numKnp);
                        if (!B2BDVerifyLib.NeedStringCode(GetColName(_grid_trace, 1)
                            , vals[0], out mess, true, 13, 29))
                        {
                            log.Add(CreateRowLog(rowName, _grid_trace, 1, mess, rowNum, numCol, numStr));
                        }
                    }
                }
            }
            // In section 11 the key includes the seller INN, so the same number and date with
            // different sellers are not duplicates.
            if (isCheckUniqueAttr)
            {
                if (!CheckUniqueAtrr(Parts.NDS_11, rowNum, sfNo, sfDate, sfInn, out mess))
                {
                    log.Add(CreateRowLog(rowName, _grid, 1, mess, rowNum, 0, 0));
                }
            }

            return log;
        }




        /// <summary>
        /// Декларация по НДС. Проверка строки разделов 12 (с 01.07.2021).
        /// </summary>
        /// <param name="rowId">int - Id обрабатываемой строки</param>        
        /// <param name="rowNum">int - номер обрабатываемой строки</param>
        /// <param name="isCheckUniqueAttr">bool - выполнять ли проверку уникальности данных</param>
        public List<string> Verify_NDS_12(int rowId, int rowNum, bool isCheckUniqueAttr = false)
        {
            List<string> log = new List<string>();

            _listOneRow = GetRow(rowId);

            if (_listOneRow.Count == 0 || _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue)))
            {
                return log;
            }
            string rowName = GetRowName(rowNum);
            string mess = "";

            string sfNo = "";
            string sfDate = "";
            string actOper = "";
            int numCol = 1;
            // Section 12 has no invoice block: the invoice number and date are the first two
            // columns, read directly and kept for the uniqueness check.
            sfNo = GetColValue(numCol);
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol)
                , sfNo, out mess, true, 1000))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            numCol++;
            sfDate = GetColValue(numCol);
            if (!B2BDVerifyLib.NeedDate(GetColName(_grid, numCol)
                , sfDate, out mess, true))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            // A second date check runs with the required flag false, only when the date is not
            // blank, so one bad date can add two entries.
            if (!string.IsNullOrWhiteSpace(sfDate) && !B2BDVerifyLib.NeedDate(GetColName(_grid, numCol)
                , sfDate, out mess, false))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            numCol++;
            // Column 3 is checked as an INN with column 4 as its KPP.
            actOper = GetColValue(numCol);
            {
                bool isColInn = false;
                if (!B2BDVerifyLib.NeedInnKpp(GetColName(_grid, numCol)
                    , actOper, GetColValue(numCol + 1), out mess, false, out isColInn))
                {
                    log.Add(CreateRowLog(rowName, _grid, (isColInn ? numCol : numCol + 1), mess, rowNum, 0, 0));
                }
            }
            numCol++;
            numCol++;
            // The counter skips past the KPP to column 5, an optional 3-digit code. Columns 6, 7
            // and 8 are required amounts.
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, false, 3, 3))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            numCol++;
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, true, EnSignNeed.snNoLimits))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            numCol++;
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, true, EnSignNeed.snNoLimits))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            numCol++;
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol)
                , GetColValue(numCol), out mess, true, EnSignNeed.snNoLimits))
            {
                log.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum, 0, 0));
            }
            // Section 12 also passes an empty INN, so duplicates are judged by number and date
            // only.
            if (isCheckUniqueAttr)
            {
                if (!CheckUniqueAtrr(Parts.NDS_12, rowNum, sfNo, sfDate, "", out mess))
                {
                    log.Add(CreateRowLog(rowName, _grid, 1, mess, rowNum, 0, 0));
                }
            }
            // Here numCol is 8, so the values read are columns 6, 7 and 8, labelled 060, 070 and
            // 080 in the message. If any of them fails to parse (for example, blank), the check is
            // skipped. The values are parsed with the current thread culture.
            if (_version_nds == Templates.NDS_2025 || _version_nds == Templates.NDS_2026)
            {
                double val1;
                double val2;
                double val3;
                if (double.TryParse(GetColValue(numCol - 2), out val1) &&
                    double.TryParse(GetColValue(numCol - 1), out val2) &&
                    double.TryParse(GetColValue(numCol), out val3))
                {
                    // The rule 070 = 080 − 060 is written as 070 − 080 + 060 = 0. For example, 060
                    // = 100, 070 = 20 and 080 = 120 give 20 − 120 + 100 = 0 and pass. Changing 070
                    // to 25 gives 5, which is logged if it exceeds TOLERANCE.
                    double res = val2 - val3 + val1;
                    if (Math.Abs(res) > TOLERANCE)
                    {
                        // The error points at column 7, the 070 column.
                        log.Add(CreateRowLog(rowName, _grid, numCol - 1, "в гр.070 р.12 = гр.080 р.12 - гр.060 р.12", rowNum, 0, 0));
                    }
                }
            }

            return log;
        }
        /// <summary>
        /// Проверка уникальности данных (счет-фактура)
        /// </summary>
        /// <param name="part">раздел</param>
        /// <param name="rowNum">номер строки</param>
        /// <param name="sfNo">номер счета-фактуры</param>
        /// <param name="sfDate">дата счета-фактуры</param>
        /// <param name="sfInn">инн продавца</param>
        /// <param name="mess">сообщение об ошибках</param>
        /// <returns>результат проверки</returns>
        public bool CheckUniqueAtrr(Enums.Parts part, int rowNum, string sfNo, string sfDate, string sfInn, out string mess)
        {
            mess = "";
            DateTime dt;
            // A blank date, or one that does not parse as dd.MM.yyyy in the client culture, skips
            // the check and returns true. Only the first 10 characters are parsed, so "15.03.2022
            // 00:00:00" is read as "15.03.2022".
            if (string.IsNullOrWhiteSpace(sfDate) || !DateTime.TryParseExact(sfDate.Length > 10 ? sfDate.Substring(0, 10) : sfDate
                                                                                , "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out dt))
            {
                return true;
            }
            // The date is written back in the same format so that all keys share one date form.
            // For example, number "17", that date and an empty INN give "_17_15.03.2022_". The key
            // has no section part, so entries from every section share one key space in
            // _uniqueNum.
            string key = "_" + sfNo + "_" + dt.ToString("dd.MM.yyyy") + "_" + sfInn;
            int numRow = 0;
            // The first row to use a key is recorded and passes. A later row with the same key
            // fails, and its message names that first row; even a third duplicate points back to
            // the first row.
            if (!(_uniqueNum.TryGetValue((key), out numRow)))
            {
                _uniqueNum.Add(key, rowNum);
                return true;
            }
            // Only the 2015 template mentions the seller INN in the message, and only for sections
            // 8, 8.1 and 11. All other cases fall through to the message without the INN.
            switch (part)
            {
                case Parts.NDS_8:
                case Parts.NDS_81:
                case Parts.NDS_11:
                    {
                        if (_version_nds == Templates.NDS_2015)
                        {
                            mess = "Предупреждение. Счет-фактура с таким же номером, датой и ИНН продавца присутствует в строке №" + numRow + ".";
                            break;
                        }
                        goto default;
                    }
                default:
                    {
                        mess = "Предупреждение. Счет-фактура с таким же номером и датой присутствует в строке №" + numRow + ".";
                        break;
                    }
            }

            // false means a duplicate was found; mess then holds a warning that names the earlier
            // row.
            return false;
        }



        #endregion

    }
}
