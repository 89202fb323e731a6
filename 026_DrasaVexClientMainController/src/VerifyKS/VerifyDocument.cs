/*
 * Runs the checklist in a report's main XML template and turns each failed check into a delimited
 * text record. GetIterationList flattens the template's checkups into Checkups; dynamic-sheet and
 * dynamic-row blocks stay single entries whose children are parsed later. ProcessIteration then
 * runs one entry, either through CheckUp directly or by walking sheet and row instances through
 * Sheets and Rows. These methods share the calculator's current checkup (Bc.Bp.Checkup) as
 * evaluation context. They also share an orderNum pair holding the sheet position at index 0 and
 * the row position at index 1.
 */
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using DrasaVex.Domain.Util;
using DrasaVex.CoreLib;
using DrasaVex.Core.Utils;

namespace DrasaVex.Client.Main.Controller.VerifyKS
{
    /// <summary>
    /// Класс работы с ЭД.
    /// </summary>
    public class VerifyDocument
    {
        /// <summary>
        /// Filled by GetElements and searched by Id in ProcessIteration; GetIterationList returns
        /// this same list object.
        /// </summary>
        public List<B2Checkup> Checkups;

        /// <summary>
        /// Records of the current ProcessIteration call. The list is cleared at the start of each
        /// call and returned by reference, so a list a caller kept is emptied and refilled by the
        /// next call.
        /// </summary>
        private List<string> _itog;

        /// <summary>
        /// Supplies the template path (MainTemplate), the report id for binding lookups and the
        /// form number used by GetClientTrio.
        /// </summary>
        private StandardReport.ReportParams _rp;
        
        /// <summary>
        /// When true, CheckUp keeps the plain sheet position as the order number and does not query
        /// the bindings through the main form.
        /// </summary>
        private bool _isGroupVerify;

        /// <summary>
        /// Every field of an _itog record is joined with this single control character, and
        /// consumers read the fields by position.
        /// </summary>
        public static string _delimiter = '\u0004'.ToString();

        public VerifyDocument(string reportId, StandardReport.ReportParams rp, B2Calculate calc, bool isGroupVerify = false)
        {
            ReportId = reportId;
            Checkups = new List<B2Checkup>();
            Bc = calc;
            // The calculator passed in is initialised here, so one instance serves every check run
            // through this object.
            Bc.Init(false);
            _itog = new List<string>();
            _rp = rp;
            _isGroupVerify = isGroupVerify;
            Bk = B2KeyBindingContainer.GetContainer(reportId);
        }

        public string ReportId { get; private set; }

        public B2Calculate Bc { get; private set; }
        
        public B2KeyBindingContainer Bk { get; private set; }

        /// <summary>
        /// ВОзвращается список элементов контроля, которые будут запускаться
        /// в процессе работы.
        /// </summary>
        /// <returns></returns>
        public List<B2Checkup> GetIterationList()
        {
            // Parsed formulas and cached formula values for this report are cleared before the
            // template is read, so earlier results do not leak into this run.
            Bc.Bp.ClearParsingClass();
            B2FormulaList.Instance.ClearFormulaValues(ReportId);

            XElement el = XDocument.Load(_rp.MainTemplate).Root;
            Bc.Bp.ClearParsingClass();
            if (B2LocalContext.IsDebugCalc)
            {
                Bc.Bp.CreateDir(" - Проверка");
            }

            // A template without checklist/checkups gives a new empty list; otherwise the shared
            // Checkups list itself is returned.
            var checklist = el.Element("checklist");
            if (checklist != null && checklist.Element("checkups") != null)
            {
                GetElements(checklist.Element("checkups"));
                return Checkups;
            }

            return new List<B2Checkup>();
        }

        /// <summary>
        /// Copies the check's attributes into a B2Checkup and takes the group and dynamic keys from
        /// the caller. Missing attributes become null, and TypeCheck is always CheckUp. DescB2
        /// prefers b2n_desc_b2 over desc_b2, and ErrorLevel falls back to Error when error_level is
        /// absent.
        /// </summary>
        public B2Checkup ParseElem(XElement one, string group, string groupRowKey, string grouptableKey, string dynamicfiltrsheet, string dynamicfiltrrow)
        {
            B2Checkup b2Checkup = new B2Checkup
                    {
                        Group = group,
                        GroupRowKey = groupRowKey,
                        GroupTablekey = grouptableKey,
                        Key =( one.Attribute("key") ==null ? null : one.Attribute("key").Value),
                        CompareOk = ( one.Attribute("compare_ok") ==null ? null : one.Attribute("compare_ok").Value),
                        KeyB2 = ( one.Attribute("key_b2")==null?null:one.Attribute("key_b2").Value),
                        Formula = ( one.Attribute("formula") ==null ? null : one.Attribute("formula").Value),
                        Desc =( one.Attribute("desc")==null?null:one.Attribute("desc").Value), 
                        DescB2 = (one.Attribute("b2n_desc_b2") == null ? (one.Attribute("desc_b2") == null ? null : one.Attribute("desc_b2").Value) : one.Attribute("b2n_desc_b2").Value),
                        ErrorLevel = (ErrorLevelEnum)(one.Attribute("error_level") == null ? (int)ErrorLevelEnum.Error : (int)ConvertToEnum.FromString(one.Attribute("error_level").Value)),
                        ExpressL = (one.Attribute("expressL")==null?null:one.Attribute("expressL").Value),
                        ExpressR = (one.Attribute("expressR") ==null ? null : one.Attribute("expressR").Value),
                        Filter = (one.Attribute("filter") ==null ? null : one.Attribute("filter").Value),
                        TypeCheck = CheckupEnum.CheckUp,
                        elem = one,
                        FilterDynamicRow = dynamicfiltrrow,
                        FilterDynamicSheet = dynamicfiltrsheet,
                        CellList = (one.Attribute("cell_keys_color") ==null ? null : one.Attribute("cell_keys_color").Value),
                        Precision = (one.Attribute("compare_error") == null ? null : one.Attribute("compare_error").Value),
                        Calc = (one.Attribute("B2NCalc") == null ? null : one.Attribute("B2NCalc").Value),
                        CalcPartCode = (one.Attribute("B2NCalcPartCode") == null ? null : one.Attribute("B2NCalcPartCode").Value),
                        CalcParameters = one.Attribute("B2NCalcParameters") == null ? null : one.Attribute("B2NCalcParameters").Value
                    };
            // A blank or missing compare_error becomes "0", so CheckUp always has a Precision
            // expression to evaluate for the $E placeholder.
            if (string.IsNullOrWhiteSpace(b2Checkup.Precision))
            {
                b2Checkup.Precision = "0";
            }
            return b2Checkup;
        }

        /// <summary>
        /// Формируется список элементов проверки.
        /// Только в этом месте происходит удаление группировки.
        /// Было принято решение, что очень тяжело синхронизировать потом проверки и группировки.
        /// </summary>
        /// <param name="el"></param>
        public void GetElements(XElement el, string group = null)
        {
            // Walks the children recursively. Each group passes its own name, or "" when it has
            // none, to the checks inside it, so the innermost group name wins. Elements with other
            // names are ignored.
            foreach (XElement one in el.Elements())
            {
                if (one.Name == "group")
                {
                    //Только вычисляемые группы
                    string groupName = one.Attribute("name")==null?"":one.Attribute("name").Value;
                    // A group whose filter evaluates false is dropped with all its contents; a
                    // group without a filter is always included.
                    if (one.Attribute("filter") == null || Bc.Filter(one.Attribute("filter").Value, null))
                    {
                        GetElements(one, groupName);
                    }
                }
                else if (one.Name == "user_added_tables")
                {
                    // The table block is kept as one entry, and its children are parsed later by
                    // Sheets for each sheet instance. Its key attribute must be present, or
                    // reading Value fails.
                    Checkups.Add(new B2Checkup
                    {
                        TypeCheck = CheckupEnum.DynamicSheet,
                        GroupTablekey = CellKey.GetTemplateCode(one.Attribute("key").Value),
                        Group = group,
                        elem = one,
                        FilterDynamicSheet = one.Attribute("filter_dynamic") == null ? null : one.Attribute("filter_dynamic").Value,
                        Filter = one.Attribute("filter") == null ? null : one.Attribute("filter").Value,
                        Calc = one.Attribute("B2NCalc") == null ? null : one.Attribute("B2NCalc").Value,
                        CalcPartCode = one.Attribute("B2NCalcPartCode") == null ? null : one.Attribute("B2NCalcPartCode").Value,
                        CalcParameters = one.Attribute("B2NCalcParameters") == null ? null : one.Attribute("B2NCalcParameters").Value
                    });
                }
                else if (one.Name == "user_added_row")
                {
                    // The row block is likewise one entry whose children Rows parses for each row
                    // instance; GroupRowKey is the row code of the key attribute.
                    Checkups.Add(new B2Checkup
                    {
                        TypeCheck = CheckupEnum.DynamicRow,
                        GroupRowKey = CellKey.GetRowCode(one.Attribute("key").Value),
                        Group = group,
                        elem = one,
                        FilterDynamicRow = one.Attribute("filter_dynamic") == null ? null : one.Attribute("filter_dynamic").Value,
                        Filter = one.Attribute("filter") == null ? null : one.Attribute("filter").Value,
                        Calc = one.Attribute("B2NCalc") == null ? null : one.Attribute("B2NCalc").Value,
                        CalcPartCode = one.Attribute("B2NCalcPartCode") == null ? null : one.Attribute("B2NCalcPartCode").Value,
                        CalcParameters = one.Attribute("B2NCalcParameters") == null ? null : one.Attribute("B2NCalcParameters").Value
                    });
                }
                else if (one.Name == "checkup")
                {
                    Checkups.Add(ParseElem(one, group, null, null,null,null));
                }
            }
        }


        /// <summary>
        /// Проверка таблиц.
        /// Вычисление значений была разделена на два.
        /// Нужно было очень много изменить функции B2Calc, чтобы проверки проходили.
        /// Это было слишком сложно и не надежно. Поэтому всё разделили.
        /// </summary>
        /// <param name="check"></param>
        public void Sheets(B2Checkup check)
        {
            // Any exception inside stops the remaining sheets and clears the calculator's current
            // checkup; records already added to _itog stay.
            try
            {
                string groupTableKey = check.GroupTablekey;
                // With no sheet instances, index 0 is used, so the table's checks still run once.
                List<int> lt = B2DynamicContainer.Instance.GetListElement(ReportId, groupTableKey, null, null);

                if (lt.Count == 0)
                {
                    lt.Add(0);
                }

                // This context checkup carries the table key while the checks run; Rows sets and
                // clears its GroupRowKey, and CheckUp restores it after each check.
                Bc.Bp.Checkup = new B2Checkup { GroupTablekey = groupTableKey, GroupRowKey = null };
                // orderNum[0] is the sheet position and orderNum[1] the row position. The same
                // array goes to Rows and CheckUp, which read it for the $n and $x numbers.
                int?[] orderNum = { 0, 0 };
                //filter для листа
                if (check.Filter != null && !Bc.Filter(check.Filter, null, null))
                {
                    return;
                }

                // Children are parsed once and reused for every sheet; the index j lines up with
                // the sheets array because both come from Elements() in the same order.
                B2Checkup[] trueSheetsRow = check.elem.Elements()
                                            .Select(one => ParseElem(one, check.Group, null, groupTableKey, check.FilterDynamicSheet, null))
                                            .ToArray();
                XElement[] sheets = check.elem.Elements().ToArray();

                foreach (int item in lt)
                {
                    // A filtered-out sheet still advances orderNum[0], so numbering follows the
                    // sheet's position and not the count of sheets checked.
                    if (check.FilterDynamicSheet != null && !Bc.Filter(check.FilterDynamicSheet, CellKey.MakeEmptyDynamicCellKey(item), orderNum))
                    {
                        orderNum[0]++;
                        continue;
                    }

                    for (int j = 0; j < sheets.Length; j++)
                    {
                        if (sheets[j].Name == "checkup")
                        {
                            // A check directly under a table runs on the sheet item at row 0.
                            CheckUp(trueSheetsRow[j], orderNum, 0, item);
                        }
                        else if (sheets[j].Name == "user_added_row")
                        {
                            // A row block inside a table is run by Rows for this sheet item. The
                            // raw key attribute is passed, unlike GetElements, which passes it
                            // through GetRowCode.
                            Rows(
                                new B2Checkup
                                {
                                    TypeCheck = CheckupEnum.DynamicRow,
                                    GroupRowKey = sheets[j].Attribute("key").Value,
                                    elem = sheets[j],
                                    Group = check.Group,
                                    FilterDynamicRow = sheets[j].Attribute("filter_dynamic") == null ? null : sheets[j].Attribute("filter_dynamic").Value,
                                    FilterDynamicSheet = check.FilterDynamicSheet,
                                    Filter = sheets[j].Attribute("filter") == null ? null : sheets[j].Attribute("filter").Value
                                }, 
                            orderNum, item, groupTableKey);
                        }
                    }
                    orderNum[0]++;
                }
            }
            catch (Exception)
            {
                Bc.Bp.Checkup = null;
            }
        }


        /// <summary>
        /// Проверка строк.
        /// Вычисление значений была разделена на два.
        /// Нужно было очень много изменить функции B2Calc, чтобы проверки проходили.
        /// Это было слишком сложно и не надежно. Поэтому всё разделили.
        /// </summary>
        /// <param name="check"></param>
        public void Rows(B2Checkup check, int?[] orderNum, int sh, string groupTableKey)
        {
            try
            {
                string groupRowKey = check.GroupRowKey;
                // The row block's own key is used as the table key when no table key is given or
                // when the first two characters of the two keys differ. For example, table
                // "010000000000" with a row key starting "02" uses the row key. Both keys need at
                // least two characters.
                string tableKey = groupTableKey ?? groupRowKey;
                if (tableKey.Substring(0, 2) != groupRowKey.Substring(0, 2))
                {
                    tableKey = groupRowKey;
                }
                List<int> ltCalc = B2DynamicContainer.Instance.GetListElement(ReportId, tableKey, groupRowKey, sh.ToString());
                if (ltCalc.Count == 0)
                {
                    // With no row instances, one row is added to the dynamic container for this
                    // sheet and the list is read again, so the row checks run on at least one row;
                    // this changes the container's contents.
                    B2DynamicContainer.Instance.AddRow(ReportId, tableKey, sh.ToString(), groupRowKey);
                    ltCalc = B2DynamicContainer.Instance.GetListElement(ReportId, tableKey, groupRowKey, sh.ToString());
                }

                // Row numbering restarts for each sheet.
                orderNum[1] = 0;
                if (Bc.Bp.Checkup != null)
                {
                    Bc.Bp.Checkup.GroupRowKey = groupRowKey;
                }

                //filter для строки
                if (check.Filter != null && !Bc.Filter(check.Filter, CellKey.MakeEmptyDynamicCellKey(sh), orderNum))
                {
                    return;
                }

                B2Checkup[] truea = check.elem.Elements()
                             .Select(one => ParseElem(one, check.Group, groupRowKey, groupTableKey, check.FilterDynamicSheet, check.FilterDynamicRow))
                             .ToArray();
                XElement[] sheets = check.elem.Elements().ToArray();

                foreach (var item in ltCalc)
                {
                    // A filtered-out row still advances orderNum[1], so $x in messages gives the
                    // row's position.
                    if (check.FilterDynamicRow != null && !Bc.Filter(check.FilterDynamicRow, CellKey.MakeEmptyDynamicCellKey(sh, item), orderNum))
                    {
                        orderNum[1]++;
                        continue;
                    }

                    // Only checkup children run for each row; other child elements are ignored.
                    for (int j = 0; j < sheets.Length; j++)
                    {
                        if (sheets[j].Name == "checkup")
                        {
                            // The row item is passed as numRow and the sheet as numSheet, in
                            // CheckUp's parameter order.
                            CheckUp(truea[j], orderNum, item, sh);
                        }
                    }
                    orderNum[1]++;
                }
                orderNum[1] = 0;
            }
            finally
            {
                // The row key is cleared even when an exception escapes, and the exception itself
                // passes on to the caller.
                if (Bc.Bp.Checkup != null)
                {
                    Bc.Bp.Checkup.GroupRowKey = null;
                }
            }
        }

        /// <summary>
        /// Собственно проверка.
        /// </summary>
        /// <param name="check"></param>
        public void CheckUp(B2Checkup check, int?[] orderNum, int numRow = 0, int numSheet = 0)
        {
            string b2, error;
            List<string> errB2;
            string[] sResults;
            //для точного идентификатора проверки
            var oe = Bc.Bp.Checkup;

            Bc.Bp.Checkup = check;
            // sResults holds the left value at index 0, the comparison operator at index 1 and the
            // right value at index 2. errB2 collects system errors raised during evaluation.
            bool checkupResult = Bc.Checkups(check, numSheet, numRow, out b2, out error, out errB2, out sResults, orderNum);

            #region Признак расхождения

            // A record is produced only for a failed check whose sides evaluated; a check whose
            // evaluation raised system errors gets no record.
            if (!checkupResult && errB2.Count == 0)
            {
                decimal l, r;
                decimal? dffr = null;
                string strDffr = "";
                // When one side is blank, the other side's text is the discrepancy as it stands.
                // Only when both sides are present are they parsed in the client culture and
                // subtracted.
                if (string.IsNullOrWhiteSpace(sResults[0]))
                {
                    strDffr = sResults[2];
                }
                else if (string.IsNullOrWhiteSpace(sResults[2]))
                {
                    strDffr = sResults[0];
                }
                else
                {
                    if (decimal.TryParse(string.IsNullOrWhiteSpace(sResults[0]) ? "0" : sResults[0], NumberStyles.Any, B2Culture.ClientCulture,
                                         out l) && decimal.TryParse(string.IsNullOrWhiteSpace(sResults[2]) ? "0" : sResults[2], NumberStyles.Any, B2Culture.ClientCulture, out r))
                    {
                        // Example: left 100.5 and right 90 give |90 - 100.5| = 10.5; a zero
                        // difference leaves strDffr empty.
                        dffr = Math.Abs(r - l);
                    }
                    else
                    {
                        dffr = null;
                    }


                    if (dffr != null && dffr != 0)
                    {
                        strDffr = Math.Abs((decimal)dffr).ToString(B2Culture.ClientCulture);
                    }
                }
                // A discrepancy equal to zero is blanked. The second test parses with the current
                // culture, not the client culture.
                if (strDffr == "0" || !string.IsNullOrWhiteSpace(strDffr) && decimal.TryParse(strDffr, out l) && Math.Abs(l) == 0)
                {
                    strDffr = "";
                }
                
                // An all-zero fraction is dropped, so "12.000" becomes "12". This and the later
                // trim only act on text that uses '.' as the separator.
                if (!string.IsNullOrWhiteSpace(strDffr) && strDffr.IndexOf(".", StringComparison.Ordinal) != -1)
                {
                    string preScale = strDffr.Split('.')[1];
                    if (string.IsNullOrWhiteSpace(preScale.TrimEnd('0')))
                    {
                        strDffr = strDffr.Split('.')[0];
                    }

                }

                if (!string.IsNullOrWhiteSpace(strDffr))
                {
                    // Signs are removed; this matters when the text came from a single blank-side
                    // value such as "-5".
                    strDffr = strDffr.Replace("-", "");
                }
                if (!string.IsNullOrWhiteSpace(strDffr) && strDffr.IndexOf(".", StringComparison.Ordinal) != -1)
                {
                    // Remaining trailing zeros are trimmed, so "10.50" becomes "10.5".
                    strDffr = strDffr.TrimEnd('0');
                }

                //определим номер по порядку в текстовке
                int num = orderNum[0].Value + 1;
                Form mainForm;
                Action mac = null;

                if (!string.IsNullOrEmpty(check.GroupTablekey))
                {
                    // входит в таблицу, ищем номер в группе
                    if (!_isGroupVerify)
                    {
                        mainForm = Application.OpenForms["MainForm"];
                        // The binding lookup runs on the main form's thread through the
                        // synchronous Invoke, and num is then set from it. A form named "MainForm"
                        // must be open.
                        mainForm.Invoke(mac = () =>
                        {
                            var b = B2BindingContainer.Instance.GetBindingForReportPartGroup(_rp.ReportId, CellKey.GetTemplateCode(check.GroupTablekey));
                            if (b != null)
                            {
                                num = b.GetListOrderNum(numSheet);
                            }
                        });
                    }
                }

                //округление
                string preciSy = "";
                if (!string.IsNullOrWhiteSpace(check.Precision))
                {
                    // The precision expression is evaluated for the $E placeholder; a null result
                    // becomes an empty string.
                    preciSy = (Bc.Bp.Calculate(check.Precision, null, orderNum, true, false, false) ?? "").ToString();
                }

                // This empty cell key for the sheet and row is the position at which the message
                // expressions are evaluated.
                string cell = CellKey.MakeEmptyDynamicCellKey(numSheet, numRow);

                if (!string.IsNullOrWhiteSpace(check.Formula))
                {
                    b2 = check.Formula;
                    // Each pass expands the first $`...` expression; the loop stops when
                    // GetFormula returns the text unchanged, such as for an empty expression, so
                    // it cannot spin.
                    while (b2.Contains("$`"))
                    {
                        string next = GetFormula(b2, cell, orderNum);
                        if (next == b2)
                        {
                            break;
                        }
                        b2 = next;
                    }
                    // Placeholders: $n and nn give the order number, $x and xxx give the row
                    // position plus one, $L and $R give the two sides, $E gives the precision, and
                    // ^ gives a line break. $n is replaced before nn.
                    b2 = b2.Replace("Должно выполняться следующее условие: ", "")    //для обратной совместимости (DEV-421)
                        .Replace("$n", num.ToString())
                        .Replace("nn", num.ToString())
                        .Replace("$x", (orderNum[1].Value + 1).ToString())
                        .Replace("xxx", (orderNum[1].Value + 1).ToString())
                        .Replace("$L", sResults[0])
                        .Replace("$R", sResults[2])
                        .Replace("$E", preciSy)
                        .Replace("^", Environment.NewLine);

                    // The first letter is capitalised only when the text is longer than one
                    // character.
                    if (! string.IsNullOrWhiteSpace(b2) && b2.Length >1)
                    {
                        char ss = b2[0]; ;
                        b2 = ss.ToString().ToUpper() + b2.Substring(1);
                    }
                }
                else
                {
                    b2 = null;
                }

                if (!string.IsNullOrWhiteSpace(check.DescB2))
                {
                    // Only one $`...` expression is expanded here. The result is written back into
                    // check.DescB2 on the checkup object, which may be an entry of Checkups or a
                    // child parsed once per Sheets or Rows call.
                    check.DescB2 = GetFormula(check.DescB2, cell, orderNum);
                    check.DescB2 = check.DescB2.Replace("Должно выполняться следующее условие: ", "")    //для обратной совместимости (DEV-421)
                                .Replace("$n", num.ToString())
                                .Replace("nn", num.ToString())
                                .Replace("$x", (orderNum[1].Value + 1).ToString())
                                .Replace("xxx", (orderNum[1].Value + 1).ToString())
                                .Replace("$L", sResults[0])
                                .Replace("$R", sResults[2])
                                .Replace("$E", preciSy)
                                .Replace("^", Environment.NewLine);
                }



                if (!string.IsNullOrWhiteSpace(error))
                {
                    // The error text takes the same single expansion and the same placeholders as
                    // DescB2.
                    error = GetFormula(error, cell, orderNum);
                    error =
                        error.Replace("Должно выполняться следующее условие: ", "")    //для обратной совместимости (DEV-421)
                             .Replace("$n", num.ToString())
                             .Replace("nn", num.ToString())
                             .Replace("$x", (orderNum[1].Value + 1).ToString())
                             .Replace("xxx", (orderNum[1].Value + 1).ToString())
                             .Replace("$L", sResults[0])
                             .Replace("$R", sResults[2])
                             .Replace("$E", preciSy)
                             .Replace("^", Environment.NewLine);
                }

                var cellList = check.CellList;
                // A CellList that starts with a digit is used as it stands; otherwise it is
                // evaluated as an expression at this sheet and row.
                if (!string.IsNullOrWhiteSpace(check.CellList) && !Stable.IsDigit(check.CellList[0]))
                {
                    cellList = Bc.Express(check.CellList, CellKey.MakeEmptyDynamicCellKey(numSheet, numRow), null, false, false);
                }

                string clientNum;
                string curatorCode;
                string clientCategory;
                GetClientTrio(check, numSheet, out clientNum, out curatorCode, out clientCategory);
                // Each record has 18 fields in a fixed order: key, error, control text,
                // description, left, operator, right, discrepancy, group, order number, row
                // position, cells, sheet, row, the three client values and the numeric error
                // level. Blank sides become "0" unless the operator is "$", and no discrepancy is
                // shown for the "<>", "#" and "$" operators.
                _itog.Add(check.KeyB2 + _delimiter
                          + (errB2.Count > 0 ? "Системная ошибка" : error) +  _delimiter                                                                                                            //текст обработки b2_n
                          + (!string.IsNullOrWhiteSpace(b2) ? b2
                          : string.Join(Environment.NewLine, errB2)) + _delimiter                                                                                              //текст контроля
                          + check.DescB2 + _delimiter
                          + (!string.IsNullOrWhiteSpace(sResults[0]) ? sResults[0] : sResults[1] == "$" ? "" : "0") + _delimiter          //Выражение слева
                          + (check.CompareOk == "$" && sResults[1] == "$" ? "=" : sResults[1]) + _delimiter                                        //Условие
                          + (!string.IsNullOrWhiteSpace(sResults[2]) ? sResults[2] : sResults[1] == "$" ? "" : "0") + _delimiter          //Выражение справа
                          + (sResults[1]=="<>" || sResults[1]=="#" || sResults[1]=="$"?"": strDffr) + _delimiter                  //расхождение
                          + check.Group + _delimiter                                                                                                                                     //номер группы
                          + (string.IsNullOrEmpty(check.GroupTablekey) ? " " : num.ToString()) + _delimiter                                        //текущий номер
                          + (!string.IsNullOrEmpty(check.GroupRowKey) ? (orderNum[1] + 1).ToString() : " ") + _delimiter                      //текущий номер по порядку
                          + cellList                                                                                                                                            //ошибочные ячейки
                              + _delimiter
                              + numSheet + _delimiter
                              + numRow + _delimiter
                              + clientNum + _delimiter
                              + curatorCode + _delimiter
                              + clientCategory + _delimiter
                              + (int)check.ErrorLevel);
            }
            #endregion
            Bc.Bp.Checkup = oe;
        }

        /// <summary>
        /// Возвращает значения строк КЛИЕНТ, КУРАТОР, КАТЕГОРИЯ_КЛИЕНТА для ошибок "016"
        /// </summary>
        private void GetClientTrio(B2Checkup check, int numSheet, out string clientNum, out string curatorCode, out string clientCategory)
        {
            // All three values stay empty unless both the form check and the table key match; when
            // they do, the three are read from the key bindings for this sheet.
            clientNum = curatorCode = clientCategory = "";
            if (!TemplateUtils.IsOfrfatcaMain(_rp.DocFormNum)) return;

            if ((check.GroupTablekey ?? "") != "010000000000") return;

            clientNum = Bk.GetValue2("010009800002", numSheet);
            curatorCode = Bk.GetValue2("010009700002", numSheet);
            clientCategory = Bk.GetValue2("010010000002", numSheet);
        }

        /// <summary>
        /// Выполнение проверки.
        /// </summary>
        /// <param name="iterationNum"></param>
        public List<string> ProcessIteration(string iterationNum)
        {
            // First throws InvalidOperationException when no checkup has this Id.
            B2Checkup check = Checkups.First(c => c.Id == iterationNum);
            _itog.Clear();

            // Each run starts with fresh order numbers. A plain checkup runs at sheet 0 and row 0,
            // a row block runs on sheet 0 with no table key, and any other TypeCheck returns an
            // empty list.
            if (check.TypeCheck == CheckupEnum.CheckUp)
            {
                CheckUp(check, new int?[] { 0, 0 }, 0, 0);
            }
            else if (check.TypeCheck == CheckupEnum.DynamicRow)
            {
                Rows(check, new int?[] { 0, 0 }, 0, null);
            }
            else if (check.TypeCheck == CheckupEnum.DynamicSheet)
            {
                Sheets(check);
            }
            return _itog;
        }

        /// <summary>
        /// Возвращает значение параметра в выражениях str вида $`param`
        /// </summary>
        /// <param name="sss"></param>
        /// <param name="cell"></param>
        /// <returns></returns>
        private string GetFormula(string sss, string cell, int?[] orderNum)
        {
            // Expands the first backtick-enclosed expression and leaves later ones for the
            // caller's next pass. Example: "Sum $`A` of $`B` x" splits into ["Sum $", "A", " of
            // $", "B", " x"] and becomes "Sum " + value of A + " of $`B` x".
            var result = sss;
            if (sss.Contains("$`"))
            {
                // В str встречается $`, ищем выражение между 2 '`'
                List<string> pieces = sss.Split('`').ToList();
                // An empty or whitespace expression leaves the text unchanged, which is how
                // CheckUp's loop detects that it should stop.
                if (pieces.Count() >= 2 && !string.IsNullOrWhiteSpace(pieces[1]))
                {
                    result = Bc.Express(pieces[1], cell, orderNum, false);
                    // '$' is trimmed from both ends of the leading text, removing the marker in
                    // front of the expression.
                    result = pieces[0].Trim('$') + result + pieces[2];
                    if (pieces.Count() > 3)
                    {
                        // Later pieces are rejoined with their backticks so any remaining $`...`
                        // markers survive for the next call.
                        result += "`" + string.Join("`", pieces.GetRange(3, pieces.Count - 3));
                    }
                }
            }
            return result;
        }
    }
}
