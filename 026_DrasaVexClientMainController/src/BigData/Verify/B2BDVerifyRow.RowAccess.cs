/*
 * Checks one row of a grid-based report part and provides the row-access helpers those checks use.
 * RefreshData loads a page of cell records through the CSLA DataPortal and groups them by row id
 * into _allRow, and GetRow hands out one row's cells. The column readers (GetColValue,
 * GetColValueParent, GetColId, GetChildColValue) read from _listOneRow, which must hold the
 * current row's cells before they are called. CheckInvoiceBlock walks the invoice columns by
 * advancing a ref column counter shared with its caller, and it collects messages built by
 * CreateRowLog. The constructor resolves the part model, the main and auxiliary grids, the format
 * version and the multi-currency mode.
 */
using Csla;
using DevExpress.Printing.Core.Native;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraPrinting;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.BigData;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.Info;
using DrasaVex.Domain.BigData.RowCell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.Controller.BigData.Utils;
using DrasaVex.Client.Main.Controller.BigData.Parts;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    public partial class B2BDVerifyRow
    {
        //проверка счетов-фактуры
        public List<string> CheckInvoiceBlock(Int32 rowId, Int32 rowNum, Enums.Parts part, ref Int32 numCol, out string dOrderNum, out string dOrderDate)
        {
            // Each failed check adds one message, so an empty list means the block passed.
            List<string> res = new List<string>();
            string rowName = GetRowName(rowNum);
            string mess;
            string corrNum;
            string corrDate;
            bool checkOrder = false;

            // dOrderNum starts as the invoice number and may later be replaced by the
            // correction-fix number, so the caller gets the most specific identifier present.
            dOrderNum = GetColValue(numCol);
            // Every required-field check in this method is gated by _needVerify_10; here the
            // number is required, with a maximum length of 1000.
            if (_needVerify_10 && !B2BDVerifyLib.NeedString(GetColName(_grid, numCol), dOrderNum, out mess, true, 1000, ""))
            {
                res.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum));
            }

            //дата счета-фактуры, разработанного продавцом
            numCol++;
            dOrderDate = GetColValue(numCol);
            if (_needVerify_10 && !B2BDVerifyLib.NeedDate(GetColName(_grid, numCol), dOrderDate, out mess))
            {
                res.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum));
            }
            checkOrder = !string.IsNullOrWhiteSpace(dOrderDate);   //если дата указана - все остальные поля счет-фактуры - обязательные (п. 5.1)
            // This period check runs whatever _needVerify_10 is, and compares the date against
            // _rp.PeriodEnd.
            if (!B2BDVerifyLib.VerifyDate(GetColName(_grid, numCol), dOrderDate, _rp.PeriodEnd, out mess))
            {
                res.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum));
            }

            #region с 2017 года справляется код причины постановки на учет
            // For parts NDS_9 and NDS_91 under the listed templates, an extra column follows the
            // date. The counter must step over it, or every later column would be read one place
            // too early.
            if ((part == Enums.Parts.NDS_9 || part == Enums.Parts.NDS_91) &&
                (_version_nds == Templates.NDS_2017 || _version_nds == Templates.NDS_2019 || _version_nds == Templates.NDS_2021 ||
                 _version_nds == Templates.NDS_2025 || _version_nds == Templates.NDS_2026))
            {
                numCol++;

                //304 Код причины постановки на учёт (КПП) 

                long? cellId = GetColId(numCol);
                // Child values are checked only when the row has a cell in this column.
                if (cellId.HasValue)
                {
                    int col = numCol;
                    // Each distinct child row id under this column holds one repeated value, so
                    // the loop checks one value per child row.
                    var listCellId = _listOneRow
                                  .Where(lr => lr.colNum == col && lr.childCellId.HasValue)
                                  .Select(xx => xx.childRowId)
                                  .Distinct();

                    int numCol1 = 1;
                    int i = 1;
                    foreach (int cid in listCellId)
                    {
                        // Only child column 1 is read, so dd has exactly one element.
                        string[] dd = GetChildColValue(cid, numCol1);

                        // Accepted length runs from 23 to 27 characters for NDS_2017, and from 13
                        // to 27 for the other templates.
                        int minLength = _version_nds == Templates.NDS_2017 ? 23 : 13;
                        string mess1_1;
                        // The caption comes from the first of _grid_150, _grid_035 and _grid_115
                        // that is not null, since any of them can be absent for a part.
                        if (_needVerify_10 && !B2BDVerifyLib.NeedStringCode(GetColName(_grid_150 ?? _grid_035 ?? _grid_115, 1), dd[0], out mess1_1, true, minLength, 27, ""))
                        {
                            // This line is built by hand instead of through CreateRowLog, so it
                            // has no error-level field. Its caption carries the value index, for
                            // example ", значение №2" for the second child row.
                            res.Add(rowName + GetColName(_grid_150 ?? _grid_035 ?? _grid_115, 1, i) + VerifyDocument._delimiter + mess1_1 + VerifyDocument._delimiter + _partCode + VerifyDocument._delimiter + rowNum + VerifyDocument._delimiter + numCol);
                        }

                        i++;
                    }
                }

            }
            #endregion

            //Порядковый номер (код) строки (п. 5.1)

            numCol++;
            // The row code is optional; when present it must be a whole number from 0 to 999.
            if (_needVerify_10 && !B2BDVerifyLib.NeedLongRanged(GetColName(_grid, numCol), GetColValue(numCol), out mess, false, 0, 999, ""))
            {
                res.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum));
            }

            //Дата принятия на учет поставленных товаров (выполненных работ), имущественных прав (п. 5.2)
            numCol++;
            if (_needVerify_10 && !B2BDVerifyLib.NeedDate(GetColName(_grid, numCol), GetColValue(numCol), out mess))
            {
                res.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum));
            }

            //Счет-фактура корректировочный
            //Номер корректировочного счета-фактуры продавца (п. 5.3)
            numCol += 3;

            // Worked layout: if the acceptance date sat at column c, this reads the correction
            // number at c+3 and its date at c+4. The columns c+1 and c+2, which hold the fix of
            // the correction, are read afterwards.
            corrNum = GetColValue(numCol);
            if (_needVerify_10 && !B2BDVerifyLib.NeedLongRanged(GetColName(_grid, numCol), corrNum, out mess, false, 0, 999, ""))
            {
                res.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum));
            }
            // From here checkOrder reflects only the correction number and date, and it decides
            // whether the fix columns below are required.
            checkOrder = !string.IsNullOrWhiteSpace(corrNum);

            //Дата составления корректировочного счета-фактуры продавца (п. 5.4)
            numCol++;
            corrDate = GetColValue(numCol);
            if (_needVerify_10 && !B2BDVerifyLib.NeedDate(GetColName(_grid, numCol), corrDate, out mess))
            {
                res.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum));
            }
            checkOrder = checkOrder || !string.IsNullOrWhiteSpace(corrDate);   //если дата указана - все остальные поля счет-фактуры - обязательные

            // Number and date must be filled together or left empty together; a mismatch is
            // reported on the date column.
            if (_needVerify_10 &&
            !B2BDVerifyLib.IsConsistentField(
                    new string[] { corrNum, corrDate },
                    new string[] { GetColName(_grid, numCol - 1), GetColName(_grid, numCol) },
                    out mess))
            {
                res.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum));
            }

            // Steps back from c+4 to c+1, the number of the fix of the correction.
            numCol -= 3;
            corrNum = GetColValue(numCol);
            // This field is required only when checkOrder is true, with a maximum length of 255;
            // the condition text is passed for the message.
            if (_needVerify_10 && !B2BDVerifyLib.NeedString(GetColName(_grid, numCol), corrNum, out mess, checkOrder, 255, "Если указаны номер или дата исправления корректировочного счета-фактуры продавца"))
            {
                res.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum));
            }
            // A non-empty fix number overrides the out invoice number. The same rule applies to
            // the date below.
            if (!string.IsNullOrWhiteSpace(corrNum))
            {
                dOrderNum = corrNum;
            }
            numCol++;
            corrDate = GetColValue(numCol);
            if (_needVerify_10 && !B2BDVerifyLib.NeedDate(GetColName(_grid, numCol), corrDate, out mess, checkOrder, "Если указаны номер или дата исправления корректировочного счета-фактуры продавца"))
            {
                res.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum));
            }
            if (!string.IsNullOrWhiteSpace(corrDate))
            {
                dOrderDate = corrDate;
            }
            // Same pairing rule as above, applied to the fix number and fix date.
            if (_needVerify_10 && !B2BDVerifyLib.IsConsistentField(
                    new string[] { corrNum, corrDate },
                    new string[] { GetColName(_grid, numCol - 1), GetColName(_grid, numCol) },
                    out mess))
            {
                res.Add(CreateRowLog(rowName, _grid, numCol, mess, rowNum));
            }

            //если графы 12 и 13 не заполнены, то графы 14 и 15 должны быть заполнены (обязательно)
            //делается это прямо в интерфейсе (GridKDPPartControl.  EditSheetForm_Closed)
            numCol += 3;

            // On return numCol is c+5, the first column after this block, so the caller can
            // continue the walk from there.
            return res;
        }

        /// <summary>
        /// Holds the ruble currency codes: alphabetic RUB, the legacy RUR and the numeric 643.
        /// </summary>
        private List<string> _masRubList = new List<string> { "RUR", "RUB", "643" };
        private string _orderNo_10 = "-1";
        /// <summary>
        /// Starts true and no code here changes it, so by default every gated check in
        /// CheckInvoiceBlock runs.
        /// </summary>
        private bool _needVerify_10 = true;

        private double TOLERANCE = 0.000001;

        public B2BDVerifyRow(string partCode, string partName, string partHint, ReportParams rp, B2Calculate calc)
        {
            _partCode = partCode;
            _partName = partName;
            _rp = rp;
            _model = ModelSelector.GetPart(partCode, partName, partHint, rp);
            _calc = calc;
            // The calculator is initialised as soon as this object is built.
            _calc.Init(false);

            // The main grid is the first control of the BigDataGrid type in the model; the cast
            // yields null if there is none.
            _grid = (B2BigGrid)_model.Controls.FirstOrDefault(c => c.Type == Client.Main.ViewModel.Enums.ControlTypeEnum.BigDataGrid);

            // Each auxiliary grid is looked up by its code and may come back null for parts that
            // lack it.
            _grid_040043 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "040043");
            _grid_051052 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "051052");
            _grid_150 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "150");
            _grid_035 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "035");
            _grid_100110 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "100110");
            _grid_120 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "120");
            _grid_130 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "130");
            _grid_100 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "100");
            _grid_120130 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "120130");
            _grid_115 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "115");
            _grid_180 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "180");
            _grid_200210 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "200210");
            _grid_120210 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "120210");
            _grid_116 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "116");
            _grid_036 = ModelSelector.GetGrid(partCode, partName, partHint, rp, "036");
            _grid_trace = ModelSelector.GetGrid(partCode, partName, partHint, rp, "Trace");

            // The profit format version is set to the same value as the VAT version.
            _version_nds = GetVersionFormat.GetVersionBdFormat(_rp);
            _version_prib = _version_nds;

            var keyContainer = B2KeyBindingContainer.GetContainer(rp.ReportId);

            // мультивалюта разрешена
            string allowedMulti = keyContainer.GetValue("6000140000020000000000000000");
            // Only the exact value "1" enables multiple incomes; any other value, including null,
            // selects the single-income mode.
            switch (allowedMulti)
            {
                case "1":
                    _mMode = MultiIncomesMode.PdiAllowMultiIncomes;
                    break;
                default:
                    _mMode = MultiIncomesMode.PdiNoMultiIncomes;
                    break;
            }

            // Each instance starts with an empty unique-number map.
            _uniqueNum = new Dictionary<string, int>();
        }

        /// <summary>
        /// These static lists are loaded once, when the type is initialised, and are shared by
        /// every instance.
        /// </summary>
        private static List<string[]> dict04_844 = B2DictionaryContainer.GetListRef(844, "d04");
        private static List<string[]> dict04_990 = B2DictionaryContainer.GetListRef(990, "d04");
        private static List<string[]> dict04_1078 = B2DictionaryContainer.GetListRef(1078, "d04");
        private static List<string[]> dict_knun_990 = B2DictionaryContainer.GetListRef(990, "dict_knun");
        private static List<string[]> dict_kvdox_4 = B2DictionaryContainer.GetListRef(990, "dict_kvdox_4");
        private static List<string[]> dict_kvdox_1078 = B2DictionaryContainer.GetListRef(1078, "dict_kvdox");

        /// <summary>
        /// ФОРМИРУЕТ строку наименования для рапорта по найденным ошибкам
        /// </summary>
        /// <param name="rowNum"></param>
        /// <returns></returns>
        public string GetRowName(int rowNum)
        {
            // Example: a part named "Раздел 8" and rowNum 7 give "Раздел 8, строка: 7. ".
            return _partName + ", строка: " + rowNum.ToString() + ". ";
        }

        /// <summary>
        /// ФОРМИРУЕТ имя колонки для рапорта по найденным ошибкам
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="colNum"></param>
        /// <param name="numRowChild"></param>
        /// <returns></returns>
        public string GetColName(B2BigGrid grid, int colNum, int numRowChild = 0)
        {
            // colNum must match a band column of grid, because the caption is read straight from
            // that match.
            var ff = grid.BandColumns.FirstOrDefault(bc => bc.NumberColumns == colNum);
            // Example: Caption "3", band caption "Дата" and numRowChild 2 give "(3) Дата, значение
            // №2"; numRowChild 0 adds no suffix.
            string name = "(" + ff.Caption + ") " + ff.CaptionBand + (numRowChild == 0 ? "" : ", значение №" + numRowChild);
            return name;
        }

        /// <summary>
        /// ПОЛУЧАЕТ ИД ячейки
        /// </summary>
        /// <param name="numCol"></param>
        /// <returns></returns>
        public long? GetColId(int numCol)
        {
            // Parent and child cells share colNum, so this returns the id of whichever matching
            // record comes first in _listOneRow.
            var bgl = _listOneRow.Where(r => r.colNum == numCol);
            if (bgl.Count() > 0)
            {
                var firstCell = bgl.FirstOrDefault();
                return firstCell.cellId;
            }
            return null;
        }

        /// <summary>
        /// ПОЛУЧАЕТ ЗНАЧЕНИЕ ДОЧЕРНИХ ячеек
        /// </summary>
        /// <param name="childRowId"></param>
        /// <param name="colCount"></param>
        /// <returns></returns>
        public string[] GetChildColValue(int childRowId, int colCount)
        {
            // Slot col-1 holds child column col; a column with no cell leaves its slot null.
            string[] ch = new string[colCount];
            for (int col = 1; col <= colCount; col++)
            {
                var bgl = _listOneRow.Where(r => r.childRowId == childRowId && r.childColNum == col);

                if (bgl.Count() > 0)
                {
                    ch[col - 1] = bgl.FirstOrDefault().cellValue;
                }
            }
            return ch;
        }

        /// <summary>
        /// ПОЛУЧАЕТ ЗНАЧЕНИЕ ячейки
        /// </summary>
        /// <param name="numCol"></param>
        /// <returns></returns>
        public string GetColValue(int numCol)
        {
            // This matches parent and child cells alike and returns the first match.
            // GetColValueParent below restricts the match to cells without a childCellId.
            var bgl = _listOneRow.Where(r => r.colNum == numCol);
            if (bgl.Count() > 0)
            {
                var firstCell = bgl.FirstOrDefault();
                return firstCell.cellValue;
            }
            return null;
        }
        /// <summary>
        /// ПОЛУЧАЕТ ЗНАЧЕНИЕ ячейки РОДИТЕЛЬСКОЙ
        /// </summary>
        /// <param name="numCol"></param>
        /// <returns></returns>
        public string GetColValueParent(int numCol)
        {
            var bgl = _listOneRow.Where(r => r.colNum == numCol && !r.childCellId.HasValue);
            if (bgl.Count() > 0)
            {
                var firstCell = bgl.FirstOrDefault();
                return firstCell.cellValue;
            }
            return null;
        }

        //формирует строку лога
        public string CreateRowLog(string idLine, B2BigGrid grid, int numCol, string mess, int rowNum, int numColMain = 0, int numRowChild = 0, ErrorLevelEnum errorLevel = ErrorLevelEnum.Unknown)
        {
            
            StringBuilder sb = new StringBuilder();

            // When the grid is the main grid and numColMain is non-zero, both the caption and the
            // column field use numColMain; for another grid, the caption still uses numCol. Trim
            // strips dots at both ends of the caption. The six fields are row name plus caption,
            // message, part code, row number, column number and error level, joined by
            // VerifyDocument._delimiter.
            return sb.Append(idLine ?? "")
                .Append(grid == _grid && numColMain != 0 ? GetColName(grid, numColMain, numRowChild).Trim('.') : GetColName(grid, numCol, numRowChild).Trim('.'))
                .Append(VerifyDocument._delimiter).Append(mess ?? "")
                .Append(VerifyDocument._delimiter).Append(_partCode ?? "")
                .Append(VerifyDocument._delimiter).Append(rowNum)
                .Append(VerifyDocument._delimiter).Append(numColMain == 0 ? numCol : numColMain)
                .Append(VerifyDocument._delimiter).Append(errorLevel)
                .ToString();
        }

        //получает данные row из _allRow
        public List<B2BGLinearStruct> GetRow(int rowId)
        {
            List<B2BGLinearStruct> allRow;
            // An unknown row id yields a new empty list, which is not stored in _allRow.
            if (_allRow.TryGetValue(rowId, out allRow))
                return allRow;
            return new List<B2BGLinearStruct>();
        }

        //проведет отбор данных по строкам в массив _allRow, по порядку нумерации
        public void RefreshData(int i, int rowCount)
        {
            List<B2BGLinearStruct> allRow;
            // If row i is already loaded, nothing is fetched, so one fetch serves every row in its
            // page.
            if (_allRow != null && _allRow.TryGetValue(i, out allRow))
                return;

            // Requests the rows from i to i + rowCount of this part, using the document, database
            // and table number from the report parameters.
            LinearStruct bgl = DataPortal.Fetch<LinearStruct>(
                 new ListLinearStructCriteria(
                     new Guid(_rp.DocId),
                     _partCode,
                     _rp.DbName,
                     i,
                     i + rowCount,
                     true,
                     false,
                     false,
                     _rp.TableNo
                     )
                 );

            // The result replaces _allRow entirely, so only the latest page stays cached. Grouping
            // uses rowId.Value, which requires every record to carry a rowId.
            _allRow = bgl.Srows.Rows.Select(s => new B2BGLinearStruct
            {
                rowNum = s.GetInt32("rowNum"),
                colNum = s.GetInt32("colNum"),
                childRowNum = s.GetInt32("childRowNum"),
                childColNum = s.GetInt32("childColNum"),
                cellValue = s.GetString("cellValue"),
                rowId = s.GetNuInt32("rowId"),
                cellId = s.GetNuInt64("cellId"),
                childRowId = s.GetNuInt32("childRowId"),
                childCellId = s.GetNuInt64("childCellId"),
            }).GroupBy(x => x.rowId.Value, (key, group) =>
                 new
                 {
                     Key1 = key,
                     Result = group.ToList()
                 }).ToDictionary(k => k.Key1, v => v.Result);
        }
    }
}
