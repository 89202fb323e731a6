/*
 * Implements script functions of the calculation engine that work on the report model in Kb and
 * the dynamic-element container Dc. COPY() copies values from another report's value array, from
 * one template onto a new page, or from the current sheet onto the highest sheet of the current
 * template, creating missing model rows before writing. The copy paths share the fields _reportId,
 * _numSheet and _numRow, and the last path overwrites _numRow. The remaining functions queue a
 * refresh of the active part, test a column value for duplicates, dispatch taxpayer-detail checks,
 * produce a GUID and look up a land tax rate from an activity code and an area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Args;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Parsing.Others;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Domain;
using DrasaVex.Domain.Util;
using Convert = System.Convert;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    /// <summary>
    /// Базовый класс базовых функций.
    /// </summary>
    public partial class B2BaseFunctions
    {
        /// <summary>
        /// метод объект присваивается значение из другого объекта - функция COPY()
        /// первый параметр - тип объекта из которого копируются значения 
        /// 1 - ячейка
        /// 2 - строка
        /// 3 - шаблон
        /// 4 - отчет
        /// 5 - прогноз
        /// 6 - пакет файлов
        /// второй и посдедующие параметр - код объекта из которого заполняется события 
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object CopyValues(string arg)
        {
            B2Parsing b2PRef;
            B2KeyBindingContainer keyBindContainer;
            B2ReportPartGroupBinding grbind;
            IEnumerable<IB2Binding> lstbi;
            B2Dynamic dynt;
            int maxel;
            List<B2Dynamic> lstdyn;
            string newkeyRow, srccode;
            B2GridBinding gridbind;
            int maxelsrc;
            string tempcell;
            List<B2Formula> lstf, lstfm;
            string dstcell, oldRowCode;  

            // args[0] selects the source: "4" and "3" are handled first and return early, and
            // every other value goes to the copy from the current sheet to the highest sheet.
            var args = GetArgs(arg, "10000000000000000000000000000000000000000000000");
            if(args[0]=="4") // объект источник - оперативный массив значений другого отчета
            {
                // An empty string is returned when the FROMINSTANCE parsing class is absent, and
                // null when the source report has no key-binding container.
                b2PRef = Parent.GetParsingClass("FROMINSTANCE", null);
                if (b2PRef == null) return "";
                keyBindContainer = B2KeyBindingContainer.GetContainer(b2PRef.RepPar.ReportId, -1);
                if (keyBindContainer == null) return null;
                // Each argument after the first is a cell number, converted once on each side, so
                // each value lands under the same key it had in the source report.
                foreach (var src in args.ListValue().GetRange(1, args.Count() - 1))
                    Kb.SetValue(CellKey.ConvertCellNumber(src), keyBindContainer.GetValue(CellKey.ConvertCellNumber(src)));
                return "<none>";
            }
            if(args[0]=="3") // объект источник - шаблон
            {
                // args[1] is the existing template and args[2] is the template that receives the
                // copy.
                var template = CellKey.GetTemplateCode(args[2]);
                var oldtemplate = CellKey.GetTemplateCode(args[1]);
                grbind = null; // поиск шаблона, уже отображенного на вкладке отчета
                // Looks for a report-part group of this report already bound to the target
                // template; the first match is used.
                lstbi =
                    B2BindingContainer.Instance.Bindings.Where(
                        b =>b.ReportId == _reportId && b.B2ControlType == ControlTypeEnum.ReportPartGroup &&
                             ((B2ReportPartGroup) b.B2Control).DynamicReportPartGroup.KeyTemplate == template);
                if (lstbi.Count() > 0) grbind = (B2ReportPartGroupBinding)lstbi.FirstOrDefault();
                dynt = B2DynamicContainer.Instance.GetElement(_reportId, template);
                // если на вкладке нет, то добавить в конец
                if (grbind != null) grbind.AddPages(1); else B2DynamicContainer.Instance.AddSheet(_reportId, template, -1);
                maxel = dynt.ElemMaxNum;
                // производится копирование динамических элементов источника - строк элементов модели
                lstdyn = Dc.Elements.Where(e => e.ReportId == _reportId && e.Type == 2 && e.KeySheet == oldtemplate && e.NumSheet == _numSheet .ToString()).ToList();
                foreach (var dyn in lstdyn)
                {
                    // The new row key keeps characters 2–6 of the old key and swaps in the
                    // template's two-character prefix. For example, template "AB…" and KeyRow
                    // "XY12345…" give "AB1234500000" and srccode "XY12345".
                    newkeyRow = template.Substring(0, 2) + dyn.KeyRow.Substring(2, 5) + "00000";
                    srccode = dyn.KeyRow.Substring(0, 7);
                    gridbind = grbind != null ? grbind.GetGrid(maxel, newkeyRow) : null;
                    // A grid already shown on the tab only needs the same number of rows added;
                    // otherwise each list entry becomes a new model row and its cells are copied.
                    if (gridbind != null) gridbind.AddRows(newkeyRow, dyn.DynamicList.Count); // если уже отображается на вкладке, то добавить строки в грид
                    else foreach (var ind in dyn.DynamicList)
                    {
                        Dc.AddRow(_reportId, template, maxel.ToString(), newkeyRow);
                        // и создать строку еще не отображенной строки моедли
                        maxelsrc = Dc.GetElement(_reportId, template, newkeyRow, maxel.ToString()).ElemMaxNum;
                        foreach (var cell in Kb.Bindings.Where(
                            b => !b.Value.IsDeleted && b.Key.StartsWith(srccode) && b.Value.SheetNumber == _numSheet && b.Value.RowNumber == ind.Value).ToList())
                        {
                            // Swaps the first two key characters for the template prefix and keeps
                            // the next 26, so keys are expected to be at least 28 characters long.
                            tempcell = template.Substring(0, 2) + cell.Key.Substring(2, 26);
                            Kb.SetValue(CellKey.ConvertCellNumber(CellKey.GetTemplate(tempcell), null, maxel, maxelsrc), cell.Value.Value, false, true, false, false, false, false, true);
                        }
                    }
                } // не динамические элементы
                // Cells of the old template's prefix on this sheet are copied onto page maxel; the
                // IsDynamicRow test leaves out dynamic rows, which the loop above handles.
                foreach (var cell in Kb.Bindings.Where(b => b.Key.StartsWith(args[1].Remove(2)) && b.Value.SheetNumber == _numSheet ).ToList())
                {
                    var sourc = Kb.GetValue(cell.Key);
                    var tempdst = template.Substring(0, 2) + cell.Key.Substring(2, 26);
                    if (!Dc.IsDynamicRow(_reportId, cell.Key))
                        Kb.SetValue(CellKey.ConvertCellNumber(CellKey.GetTemplate(tempdst), null, maxel, -1), sourc, false, true, false, false, false, false, true);
                }
                ((B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(_reportId)).RefreshAll(template);  
                return "<none>";
            }

            // maxr, the largest value in the template's DynamicList, is used as the target sheet
            // number, so values go from the current sheet to the last sheet. For example, values
            // 1, 2, 3 with current sheet 1 copy sheet 1 onto sheet 3.
            var code = CellKey.GetTemplateCode(Cell);
            var dynref = Dc.GetElement(RepPar.ReportId, code);
            if (dynref == null) return null;
            var currsh = _numSheet;
            var maxr = dynref.DynamicList.Values.Max();
            // поиск последнего элемента модели строки шаблона - источника
            foreach (var dst in Dc.Elements.Where(e => e.ReportId == RepPar.ReportId && e.Type == 2 && e.KeySheet == code && e.NumSheet == currsh.ToString()).ToList())
            {
                // проверка наличия в динамическом элементе - источнике нового элемента модели
                var refdst = Dc.GetElement(RepPar.ReportId, dst.KeySheet, dst.KeyRow, maxr.ToString());
                // When the target sheet has no element for this row, one is created and fetched
                // again so refdst is not null below.
                if (refdst == null)
                {
                    Dc.AddRow(RepPar.ReportId, dst.KeySheet, maxr.ToString(), dst.KeyRow);
                    refdst = Dc.GetElement(RepPar.ReportId, dst.KeySheet, dst.KeyRow, maxr.ToString());// и создание его
                }
                // Pads the target with rows until it has as many entries as the source; for
                // example, 4 source entries against 1 target entry makes three AddRow calls.
                if (dst.DynamicList.Count > refdst.DynamicList.Count)
                    for (var i = refdst.DynamicList.Count; i < dst.DynamicList.Count; i++)
                        Dc.AddRow(RepPar.ReportId, dst.KeySheet, maxr.ToString(), dst.KeyRow);
            }
            var listCell = new List<string>();
            // For type "1" with extra arguments, only cells whose first 12 key characters are
            // listed are copied; otherwise every live cell with the template prefix is copied.
            if (args[0] == "1" && args.Count() > 1) listCell = args.ListValue().GetRange(1, args.Count() - 1); // если заполняются только выбранные ячейки
            lstf = new List<B2Formula>();
            lstfm = new List<B2Formula>();
            string code2 = code.Substring(0, 2);
            foreach (var refter in Kb.Bindings.Where(b => b.Key.StartsWith(code2) && b.Value.SheetNumber == currsh && (listCell.Count == 0 || listCell.Contains(b.Key.Substring(0,12))) && !b.Value.IsDeleted).ToList())
            {
                // A static cell goes to the same template position on sheet maxr with row 0.
                // Formulas found by RefreshModel are collected in lstf, and a cell with a
                // Recalculate expression is recalculated at once.
                if(!Dc.IsDynamicRow(RepPar.ReportId, refter.Value.KeyTemplate))
                {
                    dstcell = CellKey.ConvertCellNumber(refter.Value.KeyTemplate, null, maxr, 0);
                    Kb.SetValue(dstcell, refter.Value.Value);
                    Kb.RefreshModel(dstcell, out lstfm);
                    if (lstfm.Count > 0) lstf.AddRange(lstfm);
                    var dstCellInfo = B2CellInfoList.Instance.GetCell(_reportId, CellKey.GetTemplate(dstcell));
                    if (dstCellInfo != null && !string.IsNullOrWhiteSpace(dstCellInfo.Recalculate))
                    {
                        Kb.RecalculateCell(dstcell, dstCellInfo.Recalculate);
                    }
                }
                else
                {
                    // _numRow is a shared field, and after the loop it holds the row number of the
                    // last dynamic cell handled.
                    oldRowCode = CellKey.GetRowCode(refter.Key);
                    _numRow = Convert.ToInt32(CellKey.GetRow_N(refter.Key));
                    var refsrc = Dc.GetElement(RepPar.ReportId, code, oldRowCode, currsh.ToString());
                    var refdst = Dc.GetElement(RepPar.ReportId, code, oldRowCode, maxr.ToString());
                    if (refsrc != null && refdst != null)
                    {
                        // The source row is mapped by position: the index the source list gives
                        // for it picks the entry at the same index in the target list. For
                        // example, index 1 in the source selects the second target entry, and that
                        // entry's Value is the row written to.
                        var indsrc = refsrc.DynamicList.IndexOf(_numRow.ToString());
                        if (indsrc != -1) 
                        {
                            // ElementAt can rely on the padding loop above, which makes the target
                            // list at least as long as the source list.
                            var indofel = refdst.DynamicList.ElementAt(indsrc).Value;
                            dstcell = CellKey.ConvertCellNumber(refter.Value.KeyTemplate, null, maxr, indofel);
                            Kb.SetValue(dstcell, refter.Value.Value);
                            Kb.RefreshModel(dstcell, out lstfm);
                            if (lstfm.Count > 0) lstf.AddRange(lstfm);
                            var dstCellInfo = B2CellInfoList.Instance.GetCell(_reportId, CellKey.GetTemplate(dstcell));
                            if (dstCellInfo != null && !string.IsNullOrWhiteSpace(dstCellInfo.Recalculate))
                            {
                                Kb.RecalculateCell(dstcell, dstCellInfo.Recalculate);
                            }
                        } 
                    }
                }
            }
            return "<none>";
        }

        /// <summary>
        /// обновление активной части отчета на вкладке
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object RefreshView(string arg)
        {
            // The active part is queued only while Kb.IsProcess is set, so the refresh is deferred
            // to the running process.
            var args = GetArgs(arg, "1", true);
            var curActivePart = B2BindingContainer.Instance.GetReportBinding(RepPar.ReportId);
            if (curActivePart != null)
            {
                var curActivePartCode = ((B2ReportBinding) curActivePart).GetActivePartCode();
                if (!string.IsNullOrEmpty(curActivePartCode) && Kb.IsProcess)
                    Kb.AddNeedRefreshPart(curActivePartCode);
            }
            // Returns the first argument unless it is absent or "0", in which case null is
            // returned.
            if (args.Count() > 0 && args[0] != "0") return args[0];
            return null;
        }

         /// <summary>
        /// проверка наличия в столбце ячейки с таким же значением
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object UniqueValueCol(string arg)
        {
            var args = GetArgs(arg);
            if (args.Count() == 0) return null;
            // Resolves the column cell on the current sheet and row. An empty or blank value
            // returns null, and more than one equal value among the key's values returns the
            // current row number as text.
            var key = CellKey.ConvertCellNumber(args[0], null, _numSheet, _numRow);
            var val = Kb.GetValue(key);
            var lstv = Kb.GetValues(key);
            if (string.IsNullOrWhiteSpace(val)) return null;
            if (lstv.Count(v => v.Value == val) > 1) return _numRow.ToString();
            return null;
        }

        /// <summary>
        /// выполняет проверку корректности реквизита налогоплательщика
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object CheckTaxpayerData(string arg)
        {
            var res = "";
            var args = GetArgs(arg, null, true);
            // An unrecognised detail type leaves res empty, so an empty string is returned.
            switch (args[0])
            {
                case "ИНН":
                    res = CheckInn(args[1]);
                    break;
                case "КПП":
                    res = CheckKpp(args[1]);
                    break;
                case "УНП":
                    res = CheckUnp(args[1]);
                    break;
            }
            return res;
        }

        /// <summary>
        /// генерация Guid
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object NewGuid(string arg)
        {
            // The argument is ignored, and format "D" gives 32 hex digits in hyphen-separated
            // groups, 36 characters long.
            return Guid.NewGuid().ToString("D");
        }

        /// <summary>
        /// Рассчитывает ставку земельного налога земельного налога
        /// первый параметр - вид деятельности (5 последних цифра безжный)
        /// второй параметр- количество гектар
        /// третий параметр - стоимость подекс 1 - поекс, 0 - тенге
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public object StavkaTN(string arg)
        {
            var args = GetArgs(arg, null, true);
            // At least three arguments are needed. args[2] equal to "0" returns the rate ret, and
            // any other value returns the pex value.
            if (args.Count() < 3) return null;
            var itpex = args[2] == "0";
            var vid = args[0];
            if (string.IsNullOrWhiteSpace(vid)) return null;
            var hectares = new decimal();
            Decimal.TryParse(args[1], out hectares);
            // A zero area, or one that fails to parse and stays 0, returns null.
            if (Math.Abs(hectares) == 0) return null;
            var massiv = 0;
            if (args.Count() > 3) Int32.TryParse(args[2], out massiv);
            var ret = new decimal();
            var pex = new decimal();
            // Branches are tested in order, so narrower prefixes such as 413 and 414 must come
            // before the general 41 branch. For example, vid "51000" with 130 hectares gives 35.
            if (vid.StartsWith("51"))
            {
                if (hectares <= 100)
                    ret = 12;
                else if (hectares <= 125)
                    ret = 25;
                else if (hectares <= 150)
                    ret = 35;
                else if (hectares <= 175)
                    ret = 45;
                else if (hectares <= 200)
                    ret = 50;
                else if (hectares <= 225)
                    ret = 65;
                else if (hectares <= 250)
                    ret = 75;
                else
                    ret = 150;
            }
            else if ("@52@59@".Contains("@" + vid.Substring(0, 2) + "@"))
            {
                // The "@" delimiters make Contains an exact match of the two-character prefix,
                // here 52 or 59.
                if (hectares <= 100)
                    ret = 15;
                else if (hectares <= 150)
                    ret = 26;
                else if (hectares <= 200)
                    ret = 38;
                else if (hectares <= 250)
                    ret = 55;
                else
                    ret = 70;
            }
            else if (vid.StartsWith("54"))
            {
                if (hectares <= 110)
                    ret = 15;
                else if (hectares <= 200)
                    ret = 26;
                else
                    ret = 55;
            }
            else if ("@561@562@".Contains("@" + vid.Substring(0, 3) + "@"))
            {
                // For prefixes 561 and 562, the boundaries are 20 and 35 hectares.
                if (hectares <= 20)
                    ret = 7;
                else if (hectares <= 35)
                    ret = 15;
                else
                    ret = 50;
            }
            else if ("@566@567@".Contains("@" + vid.Substring(0, 3) + "@"))
            {
                if (hectares <= 50) 
                    ret = 25; 
                else
                    ret = 50;
            }
            else if ("@53@57@".Contains("@" + vid.Substring(0, 2) + "@"))
                ret = 25;
            else if (vid.Substring(0, 3) == "413") // затратные
            {
                // Prefix 413 is one of the cases that also sets pex; with args[2] not "0" the
                // result is "1".
                ret = 2000;
                pex = 1;
            }
            else if (vid.Substring(0, 3) == "414")
            {
                ret = 200;
                pex = 3;
            }
            else if (vid.Substring(0, 2) == "41") // прочие
                ret = 250;
            else if ("@422@426@".Contains("@" + vid.Substring(0, 3) + "@")) // только в областном центре
            {
                // For 422 and 426 the rate depends only on whether the area is at most 100
                // hectares.
                if (hectares <= 100)
                    ret = 200;
                else
                    ret = 400;
            }
            else if (vid.Substring(0, 3) == "424")
            {
                if (hectares <= 100)
                    ret = 250;
                else
                    ret = 500;
            }
            else if (vid.Substring(0, 3) == "427" || vid == "42921" || vid == "42022")
            {
                // "42921" is caught here before the 4292 prefix test below, so it gets pex 2 and
                // not 1.
                ret = 200;
                pex = 2;
            }
            else if (vid.Substring(0, 3) == "428" || vid.Substring(0, 4) == "4292" || vid == "42033")
            {
                // Prefix 428, prefix 4292 other than "42921", and exact code "42033" all get ret
                // 2000 and pex 1.
                ret = 2000;
                pex = 1;
            }
            else if (vid.Substring(0, 2) == "42") // прочие
            {
                // Any other code starting with 42 ends here; a code matching no branch keeps ret
                // and pex at 0 and returns "0".
                if (hectares <= 100)
                    ret = 100;
                else
                    ret = 200;
            }
            // Both results are decimal values returned as strings.
            if (!itpex) return pex.ToString();
            return ret.ToString();
        }
    }
}
