/*
 * Validates one operation record of NDS section 8, or section 8.1 when isImplification is set,
 * together with its child records, and returns every error message found. The record is loaded
 * into the shared field _listOneRow. The method then walks the columns of _grid in a fixed order
 * using the numCol cursor, which it hands by ref to CheckInvoiceBlock and picks up again where
 * that method leaves it. Child grids (100/110, 120, 130, 150 and the traceability grid) are
 * checked for each child record, and each error is logged with both the parent column and the
 * child's position. Which columns exist depends on _version_nds, and the closing cross-checks use
 * the report type from the calculation context and the sum9_91 argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Client.Main.Controller.Calculate.Context;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    using Parts = DrasaVex.Client.Main.Controller.BigData.Enums.Parts;
    public partial class B2BDVerifyRow
    {

        #region "Свойства формы"

        /// <summary>
        /// Проверка записей Раздела 8 НДС (2011 года) для одной Операции и их детей
        /// </summary>
        /// <param name="rowId">Идентификатор записи (строки) Операции</param>
        /// <param name="rowNum">Порядковы номер Операции в Разделе</param>
        public List<string> Verify_NDS_8_81(int rowId, int rowNum, bool isImplification = false, bool isCheckUniqueAttr = false, decimal sum9_91 = 0)
        {
            // Errors accumulate here across all checks; nothing after the blank-record exit stops
            // at the first failure.
            List<string> errList = new List<string>();

            // The child-record queries below read this field, so it is loaded before any column is
            // examined.
            _listOneRow = GetRow(rowId);
            // A record with no cells, or with only blank cells, counts as an unfilled line and
            // yields an empty list instead of required-field errors.
            if (_listOneRow.Count == 0 || _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue)))
            {
                return errList;
            }
            
            // Row label passed to every CreateRowLog call below.
            string rowName = GetRowName(rowNum);

            string errMsg = "";
            string contractName = "";
            string contractDate = "";
            string rowImplName = "";
            
            // numCol is the cursor over the columns of _grid, starting at the first one. Every
            // numCol++ below moves to the next column, so removing or reordering a step shifts all
            // later checks onto the wrong column.
            int numCol = 1;

            // Column 1 is required and is checked as a numeric code, with 1 and 12 passed as its
            // limits.
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol, 0), GetColValue(numCol), out errMsg, true, 1, 12, -1, -1, ""))
            {
                errList.Add(CreateRowLog(rowName, _grid, numCol, errMsg, rowNum, 0, 0));
            }
            bool isNeedInnKpp = false;
            numCol++;
            string strValue = GetColValue(numCol);
            // The operation code is validated against the report period start and the part being
            // checked, so the result depends on both the period and on section 8 versus 8.1.
            if (!B2BDVerifyLib.NeedOperCode(GetColName(_grid, numCol, 0), strValue, out errMsg, true, _rp.PeriodStart, isImplification ? Parts.NDS_81 : Parts.NDS_8))
            {
                errList.Add(CreateRowLog(rowName, _grid, numCol, errMsg, rowNum, 0, 0));
            }

            // Both flags come from the raw operation-code text even when the check above failed,
            // and they drive the presence rules for the 130 child grid.
            isNeedInnKpp = B2BDVerifyLib.IsOperCodeRequiresInnKpp(strValue);
            bool isEmptyInnKpp = B2BDVerifyLib.IsOperCodeEmptyInnKpp(strValue);

            numCol++;
            // CheckInvoiceBlock advances numCol by ref past the invoice columns and returns the
            // contract name and date that the uniqueness check near the end needs.
            List<string> invBloc_err = CheckInvoiceBlock(rowId, rowNum, isImplification ? Parts.NDS_81 : Parts.NDS_8, ref numCol, out contractName, out contractDate);            
            if (invBloc_err.Count > 0)
            {
                errList.AddRange(invBloc_err);
            }


            #region "Подчиненый граф.100 и 110"

            // A child id in this column means the 100/110 child grid has entries. Without one the
            // block is skipped, but numCol still advances after it.
            long? childRowId = GetColId(numCol);
            if (childRowId.HasValue)
            {
                // Collects the distinct child record ids from the whole loaded record whose parent
                // part name is NDS_8. The same query is used for each child grid below, including
                // when section 8.1 is checked.
                IEnumerable<int?> childRowIds = (from l in _listOneRow where l.childRowId != null where l.childPartParentName == Parts.NDS_8.ToString() select l.childRowId).Distinct();

                // rowNum2 numbers the children from 1 for the log entry. attrNum2 is passed to
                // GetChildColValue, and the first two entries of the returned array are checked
                // here.
                int attrNum2 = 2, rowNum2 = 0;
                foreach (int? chRId in childRowIds)
                {
                    rowNum2++;
                    string[] arrChildValue = GetChildColValue((int)chRId, attrNum2);

                    // The first child value is a required string, with 255 passed as its limit.
                    // The log entry carries both the parent column numCol and the child position
                    // rowNum2.
                    if (!B2BDVerifyLib.NeedString(GetColName(_grid_100110, 1, 0), arrChildValue[0], out errMsg, true, 255, ""))
                    {
                        errList.Add(CreateRowLog(rowName, _grid_100110, 1, errMsg, rowNum, numCol, rowNum2));
                    }
                    // The second child value must be a required date.
                    if (!B2BDVerifyLib.NeedDate(GetColName(_grid_100110, 2, 0), arrChildValue[1], out errMsg, true, ""))
                    {
                        errList.Add(CreateRowLog(rowName, _grid_100110, 2, errMsg, rowNum, numCol, rowNum2));
                    }                
                }
            }
            numCol++;

            #endregion

            #region "Подчиненый граф.120"

            // Child grid 120: only the first returned value of each child is checked, as a
            // required date.
            childRowId = GetColId(numCol);
            {
                {
                    {
                        if (childRowId.HasValue)
                        {
                            IEnumerable<int?> childRowIds = (from l in _listOneRow where l.childRowId != null where l.childPartParentName == Parts.NDS_8.ToString() select l.childRowId).Distinct();

                            int attrNum2 = 1, rowNum2 = 0;
                            foreach (int? chRId in childRowIds)
                            {
                                rowNum2++;
                                string[] arrChildValue = GetChildColValue((int)chRId, attrNum2);

                                if (!B2BDVerifyLib.NeedDate(GetColName(_grid_120, 1, 0), arrChildValue[0], out errMsg, true, ""))
                                {
                                    errList.Add(CreateRowLog(rowName, _grid_120, 1, errMsg, rowNum, numCol, rowNum2));
                                }
                            }
                        }
                        numCol++;

                        #endregion

                        #region "Подчиненый граф.130"
                        childRowId = GetColId(numCol);
                        {
                            {
                                {
                                    if (childRowId.HasValue)
                                    {
                                        IEnumerable<int?> childRowIds = (from l in _listOneRow where l.childRowId != null where l.childPartParentName == Parts.NDS_8.ToString() select l.childRowId).Distinct();

                                        // When a child id is present, a code that requires INN/KPP
                                        // still fails if the query found no child records, and a
                                        // code that forbids them fails if it found any.
                                        if (isNeedInnKpp && childRowIds.Count() == 0)
                                        {
                                            errList.Add(CreateRowLog(rowName, _grid, numCol, "Указанный код операции предполагает обязательность указания хотя бы одного ИНН/КПП.", rowNum, 0, 0));
                                        }

                                        if (isEmptyInnKpp && (childRowIds.Count() > 0))
                                        {
                                            errList.Add(CreateRowLog(rowName, _grid, numCol, "Если код операции в разделе равен одному из значений 19, 20, 27, 28, то стр.130 (ИНН и КПП) не должна быть заполнена.", rowNum, 0, 0));
                                        }

                     


                                        int attrNum2 = 2, rowNum2 = 0;
                                        // rowImplName is reset and then built only when
                                        // isCheckUniqueAttr is set. Each child's INN is appended
                                        // after an underscore, so INNs A and B give "_A_B", in the
                                        // order the query returns them.
                                        rowImplName = "";
                                        foreach (int? chRId in childRowIds)
                                        {
                                            rowNum2++;
                                            string[] arrChildValue = GetChildColValue((int)chRId, attrNum2);
                                            // Each child's INN and KPP are checked as a pair. From
                                            // here on, isNeedInnKpp holds the library's out flag,
                                            // which selects column 1 of _grid_130 when true and
                                            // column 2 otherwise; the operation-code meaning is
                                            // not read after the count checks above.
                                            if (!B2BDVerifyLib.NeedInnKpp(GetColName(_grid_130, 1, 0), arrChildValue[0], arrChildValue[1], out errMsg, true, out isNeedInnKpp, ""))
                                            {
                                                errList.Add(CreateRowLog(rowName, _grid_130, isNeedInnKpp ? 1 : 2, errMsg, rowNum, numCol, rowNum2));
                                            }
                                            if (isCheckUniqueAttr)
                                            {
                                                rowImplName = rowImplName + "_" + arrChildValue[0];
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no child id at all, a code that requires INN/KPP
                                        // raises the same error, while the forbidden case cannot
                                        // arise.
                                        if (isNeedInnKpp)
                                        {
                                            errList.Add(CreateRowLog(rowName, _grid, numCol, "Указанный код операции предполагает обязательность указания хотя бы одного ИНН/КПП.", rowNum, 0, 0));
                                        }

                                    }
                                     
                                    // The next two columns of _grid hold an optional INN/KPP pair
                                    // checked together. The out flag decides which of the two
                                    // columns the error is logged against.
                                    numCol++;
                                    if (!B2BDVerifyLib.NeedInnKpp(GetColName(_grid, numCol, 0), GetColValue(numCol), GetColValue(numCol + 1), out errMsg, false, out isNeedInnKpp, ""))
                                    {
                                        errList.Add(CreateRowLog(rowName, _grid, isNeedInnKpp ? numCol : numCol + 1, errMsg, rowNum, 0, 0));
                                    }
                                    numCol++; //skip ИНН 
                                    numCol++; //skip КПП

                                    // Under the NDS_2015 template this column is an optional free
                                    // string with 1000 passed as its limit. Other templates hold
                                    // child grid 150 here instead.
                                    if (_version_nds == Templates.NDS_2015)
                                    {
                                        if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol, 0), GetColValue(numCol), out errMsg, false, 1000, ""))
                                        {
                                            errList.Add(CreateRowLog(rowName, _grid, numCol, errMsg, rowNum, 0, 0));
                                        }
                                    }
                                    else
                                    {

                                        #region "Подчиненый граф.150"
                                        childRowId = GetColId(numCol);
                                        {
                                            {
                                                {
                                                    if (childRowId.HasValue)
                                                    {
                                                        IEnumerable<int?> childRowIds = (from l in _listOneRow where l.childRowId != null where l.childPartParentName == Parts.NDS_8.ToString() select l.childRowId).Distinct();

                                                        int attrNum2 = 1, rowNum2 = 0;
                                                        foreach (int? chRId in childRowIds)
                                                        {
                                                            rowNum2++;
                                                            string[] arrChildValue = GetChildColValue((int)chRId, attrNum2);

                                                            // The first numeric argument is 23 under NDS_2017
                                                            // and 13 for other templates, passed alongside 27;
                                                            // for example, an NDS_2021 record uses 13.
                                                            int colL = _version_nds == Templates.NDS_2017 ? 23 : 13;
                                                            if (!B2BDVerifyLib.NeedStringCode(GetColName(_grid_150, 1, 0), arrChildValue[0], out errMsg, true, colL, 27, ""))
                                                            {
                                                                errList.Add(CreateRowLog(rowName, _grid_150, 1, errMsg, rowNum, numCol, rowNum2));
                                                            }
                                                        }
                                                    }

                                                }
                                            }
                                        }

                                        #endregion

                                    }
                                    // Both template branches share this advance, so the columns
                                    // after it line up the same way either way.
                                    numCol++;

                                    // An optional numeric code, with both limits set to 3.
                                    if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol, 0), GetColValue(numCol), out errMsg, false, 3, 3, -1, -1, ""))
                                    {
                                        errList.Add(CreateRowLog(rowName, _grid, numCol, errMsg, rowNum, 0, 0));
                                    }
                                    numCol++; // 150


                                    // A required decimal amount, with EnSignNeed.snNoLimits passed
                                    // as its sign rule.
                                    if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol, 0), GetColValue(numCol), out errMsg, true, EnSignNeed.snNoLimits, ""))
                                    {
                                        errList.Add(CreateRowLog(rowName, _grid, numCol, errMsg, rowNum, 0, 0));
                                    }
                                    numCol++; // 160

                                    // A second required amount, checked the same way.
                                    if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol, 0), GetColValue(numCol), out errMsg, true, EnSignNeed.snNoLimits, ""))
                                    {
                                        errList.Add(CreateRowLog(rowName, _grid, numCol, errMsg, rowNum, 0, 0));
                                    }
                                    numCol++; // 170

                                    #region "Подчиненый граф.180"


                                    {
                                        {
                                            {
                                                // The traceability child grid is checked only for
                                                // the 2021, 2025 and 2026 templates. No further
                                                // _grid column is read after this point for any
                                                // template.
                                                if (_version_nds == Templates.NDS_2021 || _version_nds == Templates.NDS_2025 || _version_nds == Templates.NDS_2026)
                                                {
                                                    childRowId = GetColId(numCol);
                                                    {
                                                        {
                                                            {
                                                                if (childRowId.HasValue)
                                                                {
                                                                    IEnumerable<int?> childRowIds = (from l in _listOneRow where l.childRowId != null where l.childPartParentName == Parts.NDS_8.ToString() select l.childRowId).Distinct();

                                                                    // attrNum2 is 4 here, but only the first returned
                                                                    // value is checked, with 13 and 29 passed to
                                                                    // NeedStringCode.
                                                                    int attrNum2 = 4, rowNum2 = 0;
                                                                    foreach (int? chRId in childRowIds)
                                                                    {
                                                                        rowNum2++;
                                                                        string[] arrChildValue = GetChildColValue((int)chRId, attrNum2);

                                                                        if (!B2BDVerifyLib.NeedStringCode(GetColName(_grid_trace, 1, 0), arrChildValue[0], out errMsg, true, 13, 29, ""))
                                                                        {
                                                                            errList.Add(CreateRowLog(rowName, _grid_trace, 1, errMsg, rowNum, numCol, rowNum2));
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    
                                                }
                                                #region "Проверка уникальности Корректировки"
                                                // Runs for every template and uses the contract name
                                                // and date from the invoice block plus the INN chain
                                                // from grid 130. The chain stays empty when grid 130
                                                // had no child id.
                                                if (isCheckUniqueAttr)
                                                {
                                                    if (!CheckUniqueAtrr(isImplification ? Parts.NDS_81 : Parts.NDS_8, rowNum, contractName, contractDate, rowImplName, out errMsg))
                                                    {
                                                        errList.Add(CreateRowLog(rowName, _grid, 1, errMsg, rowNum, 0, 0));
                                                    } 
                                                }
                                                #endregion
                                                #region Проверка данных
                                                // The report type is read from the calculation
                                                // context for this report. A missing value becomes
                                                // an empty string, which skips the cross-checks
                                                // below.
                                                string group = (string)(B2CalculateContextList.GetItem(_rp.ReportId, _rp).GetContextItemValue("ReportType") ?? "");
                                                if (group == "11")
                                                {
                                                    // The value from GetColValueParent(2) is treated as
                                                    // a semicolon-separated list of operation codes, for
                                                    // example "01;16".
                                                    string codes_og = GetColValueParent(2) ?? "";
                                                    if (codes_og.Split(';').Contains("01") && sum9_91 > 0)
                                                    {
                                                        // Columns 3 and 4 are compared with columns 7 and 8
                                                        // as exact text, not as numbers, and only when code
                                                        // 01 is present and sum9_91 is positive.
                                                        string tsps_sum = GetColValue(3) ?? "";
                                                        string tspno_sum = GetColValue(4) ?? "";
                                                        string tspr_sum = GetColValue(7) ?? "";
                                                        string tspr2_sum = GetColValue(8) ?? "";
                                                        if (tsps_sum != tspr_sum || tspno_sum != tspr2_sum)
                                                        {
                                                            errList.Add(CreateRowLog(rowName, _grid, 2, "Если в Разделах 9, 9.1 отражен НДС по ставкам 5% и/или 7% (сумма строк 271, 061, 351 или 272, 062, 352 в Разделе \"Признаки и суммы\" больше 0), то по стр.010 в р.8.1 код 01 может отражаться только в случае, если стр.020 и стр.030 = стр.060 и стр.070 соответственно.", rowNum, 0, 0));
                                                        }
                                                    }
                                                    string[] codes = codes_og.Split(';');
                                                    // Intersect yields distinct matches, and the check
                                                    // requires that count to equal the number of listed
                                                    // codes whenever sum9_91 is positive. For example,
                                                    // "01;16" gives 2 of 2 and passes, "01;02" gives 1
                                                    // of 2 and fails, and an empty value splits into one
                                                    // empty item and also fails.
                                                    int codes_join = codes.Intersect(new List<string>() { "01", "16", "17", "18", "22", "26", "43" }).Count();
                                                    if (codes_join != codes.Count() && sum9_91 > 0)
                                                    {
                                                        errList.Add(CreateRowLog(rowName, _grid, 2, "Если в Разделах 9, 9.1 отражен НДС по ставкам 5% и/или 7% (сумма строк 271, 061, 351 или 272, 062, 352 в Разделе \"Признаки и суммы\" больше 0), то по стр.010 в разделе 8.1 могут отражаться только коды 16, 17, 18, 22, 26, 43 либо код 01, для которого стр.020 и стр.030 = стр.060 и стр.070 соответственно.", rowNum, 0, 0));
                                                    }
                                                }
                                                #endregion
                                                // The only return besides the blank-record exit; all
                                                // accumulated errors, possibly none, go back to the
                                                // caller.
                                                return errList;
                                            }
                                        }
                                    }

                                    #endregion
                                }
                            }
                        }

                        #endregion
                    }
                }
            }
        }
        #endregion
    }

}
