/*
 * Formula functions that work on dynamic (repeating) rows and sheets of the current report.
 * DynamicValue reads a cell from a row a given number of positions away in a dynamic row list.
 * SetDynamicTbl and SetDynamicRow take a list, grow or shrink the dynamic sheets or rows to its
 * row count, and then copy list columns into the target cells. DynamicCount counts dynamic rows or
 * distinct values, and ListCompare compares two lists row by row. All of them use the shared
 * _reportId, _numSheet, _numRow and Cell fields, and the B2DynamicContainer and B2BindingContainer
 * singletons; resizing always runs before copying, because copying indexes the resized list by
 * list-row position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Args;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    public partial class B2BaseFunctions
    {
        /// <summary>
        /// Dem odkaz na dynamický kus z iného riadku v pláne 
        /// Argumenty: number (cislo relativneho skoku od aktualneho miesta), cell(odkaz na bunku v hlave tabulky v tvare B2000X000X000X5003)
        /// </summary>
        public object DynamicValue(string arg)
        {
            var args = GetArgs(arg);

            // Two arguments are needed, the relative step and the cell; with fewer the function
            // yields null.
            if (args.Count() < 2)
                return null;

            // A step of 0 matches neither branch below, so offset stays -1 and the result is null.
            var steps = Convert.ToInt32(args[0]);
            var offset = -1;

            // When the second argument is not a cell key, the template of the cell being
            // calculated is used instead.
            var template = IsCellKey(args[1]) ? CellKey.GetTemplate(args[1]) : CellKey.GetTemplate(Cell);

            var rows = Dc.GetListElement(_reportId, template, template, _numSheet + "");

            if (rows.Count != 0)
            {
                // Position of the current row in the list. Example: rows [3, 5, 8] with _numRow 5
                // gives index 1; a step of -1 gives offset 0 (row 3), while a step of 2 exceeds 3
                // - 1 - 1 = 1 and returns null.
                var index = rows.FindIndex(r => r == _numRow);

                if (steps < 0)
                {
                    if (Math.Abs(steps) > index)
                        return null;

                    offset = index + steps;
                }
                else if (steps > 0)
                {
                    if (steps > rows.Count - index - 1)
                        return null;

                    offset = index + steps;
                }
            }
            else
            {
                return null;
            }

            if (offset == -1)
                return null;

            // A value is returned only when the first seven characters of the chosen template
            // match those of the second argument's template.
            if (template.Substring(0, 7) == CellKey.GetTemplate(args[1]).Substring(0, 7))
            {
                var newRow = rows[offset];
                // The second argument's template is turned into a concrete cell on the current
                // sheet at the target row.
                return Kb.GetValue(CellKey.ConvertCellNumber(CellKey.GetTemplate(args[1]), null, _numSheet, newRow));
            }

            return null;
        }

        /// <summary>
        /// Načíta do dynamickej tabuľky zoznam z výkazu Q
        /// </summary>
        public object SetDynamicTbl(string arg)
        {
            var args = GetArgs(arg, "1000000000000000000000000000000");

            // The list named by the first argument; a missing or empty list ends the call with
            // null and nothing is written.
            var lst = GetList(args[0]);
            var rowsCount = lst != null ? lst.Rows.Count : 0;

            if (rowsCount == 0)
                return null;

            // The sheet template keeps the first two characters of the first target cell and zeros
            // the rest, e.g. "B2..." becomes "B20000000000".
            var templateSheet = args[1].Substring(0, 2) + "0000000000";
            B2ReportPartGroupBinding grp = null;
            // A DataGrid binding of this report whose dynamic group uses the same sheet template;
            // when one exists, sheets are added or removed through it, otherwise directly in the
            // container.
            var bindings =
                B2BindingContainer.Instance.Bindings.Where(
                    b => b.ReportId == _reportId && b.B2ControlType == ControlTypeEnum.DataGrid &&
                         ((B2ReportPartGroup) b.B2Control).DynamicReportPartGroup.KeyTemplate == templateSheet);
            if (bindings.Count() > 0)
                grp = (B2ReportPartGroupBinding) bindings.FirstOrDefault();
            var sheets = B2DynamicContainer.Instance.GetElement(_reportId, templateSheet, null, "0");

            //ak bunka neexistuje, skopiruj do nej hodnoty prveho clenu zoznamu  -- aby som nemusel na novych (dynamickych) sheetoch vypisovat vzorec
            if (sheets == null)
            {
                // With no dynamic sheet element, only the first list row is copied: target cell k
                // receives column k, and the loop stops once the row has no more columns.
                var i = 1;
                foreach (var r in args.ListValue().GetRange(1, args.Count() - 1))
                {
                    if (i <= lst.Rows[0].Cells.Count) Kb.SetValue(CellKey.ConvertCellNumber(r, null), lst.Rows[0][i++].Value, false, true); 
                    else break;
                }
                return "<none>";
            }

            //dopocitaj / odpocitanj potrebny dynamicky pocet
            if (sheets.DynamicList.Count < rowsCount)
            {
                if (grp != null)
                {
                    // Pages are appended until the sheet count equals the list row count.
                    grp.AddPages(rowsCount - sheets.DynamicList.Count);
                }
                else
                {
                    // The gap is measured once, before the list starts to grow.
                    for (int i = 1, n = rowsCount - sheets.DynamicList.Count; i <= n; i++)
                        B2DynamicContainer.Instance.AddSheet(_reportId, templateSheet, -1); //pridam na koniec
                }
            }
            else if (sheets.DynamicList.Count > rowsCount)
            {
                if (grp != null)
                {
                    // Surplus pages are removed starting from the first dynamic sheet.
                    grp.DeletePages(sheets.DynamicList[0], sheets.DynamicList.Count - rowsCount);
                }
                else
                {
                    // The count is taken once; each pass deletes whatever is first in the list at
                    // that moment.
                    for (int i = 1, n = sheets.DynamicList.Count - rowsCount; i <= n; i++)
                        B2DynamicContainer.Instance.DeleteSheet(_reportId, templateSheet, sheets.DynamicList[0]);
                }
            }

            //skopiruj hodnoty
            var ct = 0;
            // List row ct goes to the ct-th dynamic sheet (row 0 of it), and list column k goes to
            // the k-th target cell argument.
            foreach (var itm in lst.Rows)
            {
                var col = 1;
                foreach (var c in args.ListValue().GetRange(1, args.Count() - 1))
                {
                    var cellKey = CellKey.ConvertCellNumber(c, null, sheets.DynamicList[ct], 0);
                    Kb.SetValue(cellKey, itm[col].Value, false, true);
                    col++;
                }
               ct++;
            }

            return "<none>";
        }

        /// <summary>
        /// Nastaví hodnoty do dynamického riadka
        /// Argumenty: zoznam (zoznam,ktorý bude načítaný do výkazom ), do prvého stĺpca sa vpíše hodnota z 1prvého stĺpa zoznam a pod., template bunky (B2000X***X00100X3000, ...)
        /// </summary>
        public object SetDynamicRow(string arg)
        {
            var args = GetArgs(arg, "1000000000000000000000000000000");

            var lst = GetList(args[0]);
            // Unlike SetDynamicTbl, a missing list does not stop the call: the count becomes 0, so
            // target rows are cleared and shrunk.
            var rowsCount = lst?.Rows.Count ?? 0;
            string firstCell = null;
            // The first non-blank target cell decides the sheet and row templates used for the
            // whole call.
            foreach (var c in args.ListValue().GetRange(1, args.Count() - 1))
            {
                if (!string.IsNullOrWhiteSpace(c))
                {
                    firstCell = c;
                    break;
                }
            }
            if (string.IsNullOrWhiteSpace(firstCell)) return null;

            var templateSheet = firstCell.Substring(0, 2) + "0000000000";
            // Keeps characters 0–1 and 4–6 and zeros the rest. Example: a first cell starting
            // "B2NN123" gives sheet template "B20000000000" and row template "B20012300000".
            var templateRow = firstCell.Substring(0, 2) + "00" + firstCell.Substring(4, 3) + "00000";
            // Sheet template of the cell being calculated, used to find which dynamic position the
            // current sheet holds.
            var sf = Cell.Substring(0, 2) + "0000000000";

            //Sheetfix: Riesenie pre dynamicke sheety
            var isSheetFix = firstCell.Contains("NN") || B2DynamicContainer.Instance.GetElement(_reportId, templateSheet, null, "0") != null;

            // Sheet-fix path: taken when the first cell contains "NN" or a dynamic sheet element
            // already exists for the template.
            if (isSheetFix)
            {
                //zisti ci existuju dynamicke bezpecne stranky
                B2ReportPartGroupBinding grp = null;
                var bindings =
                    B2BindingContainer.Instance.Bindings.Where(
                        b => b.ReportId == _reportId && b.B2ControlType == ControlTypeEnum.DataGrid &&
                             ((B2ReportPartGroup)b.B2Control).DynamicReportPartGroup.KeyTemplate == templateSheet);
                if (bindings.Count() > 0)
                    grp = (B2ReportPartGroupBinding)bindings.FirstOrDefault();

                var sheets = B2DynamicContainer.Instance.GetElement(_reportId, templateSheet, null, "0");
                // Reached only when the cell contains "NN" but no dynamic sheet element exists.
                if (sheets == null) return null;
                
                //najdi dynamicky riadok na vsetkych strankach, musia byt rovnake
                var rt = B2DynamicContainer.Instance.GetElement(_reportId, sf, null, "0");
                int sheet;

                // ak je zdroj template-tabulky UVKAA0dddddd pozri B2SplitDataSource
                if (_orderNums != null)
                {
                    // When _orderNums[0] holds a value other than -1 and the current template has
                    // dynamic sheets, the sheet is the one stored at that position; in every other
                    // case it is _numSheet.
                    sheet = _orderNums[0].HasValue ? 
                        _orderNums[0] == -1  ? 
                        _numSheet : rt == null ? _numSheet : rt.DynamicList[(int) _orderNums[0]] : _numSheet;
                }
                else
                {
                    sheet = _numSheet;
                }

                // IndexOf returns -1 when the sheet is not found. That case is treated like a
                // sheet past the end below.
                int index = rt == null? 0 : rt.DynamicList.IndexOf(sheet + "");
                int dsheet;

                // Outside the known sheets, the current sheet is registered under its own
                // number.
                if (index >= 0 && index < sheets.DynamicList.Count)
                {
                    // The same position in the target template's sheet list gives the sheet to
                    // write to, so both lists are read in parallel.
                    dsheet = sheets.DynamicList[index];
                }
                else
                {
                    // The sheet is added to the target list under its own number and used
                    // directly.
                    sheets.DynamicList.Add(sheet + "", sheet);
                    dsheet = sheet;
                } 
                
                var rows = B2DynamicContainer.Instance.GetElement(_reportId, templateSheet, templateRow, dsheet + "");

                if (rows == null)
                {
                    // A missing row element for this sheet is created so that resizing and copying
                    // have a list to work on.
                    rows = B2DynamicContainer.Instance.AddRow(_reportId, templateSheet, dsheet + "", templateRow);
                }
                
                // Every existing row is blanked before resizing, so rows that receive no list data
                // end up empty.
                ClearDynamic(rows, args.ListValue().GetRange(1, args.Count() - 1));

                //dopocitaj / odpocitanj potrebny dynamicky pocet
                var rowsDif = rowsCount - rows.DynamicList.Count;

                if (rowsDif > 0)
                {
                    bool ok = false;
                    if (grp != null)
                    {
                        // The grid bound to this sheet and row template is preferred; the
                        // container is used when there is no binding or no such grid.
                        var grd = grp.GetGrid(dsheet, templateRow);
                        if (grd != null)
                        {
                            grd.AddRows(templateRow, rowsDif);
                            ok = true;
                        }
                    }

                    if (!ok)
                    {
                        for (int i = 1; i <= rowsDif; i++)
                            B2DynamicContainer.Instance.AddRow(_reportId, templateSheet, dsheet + "", templateRow);
                    }
                }
                else if (rowsDif < 0)
                {
                    bool ok = false;
                    if (grp != null)
                    {
                        var grd = grp.GetGrid(dsheet, templateRow);
                        if (grd != null)
                        {
                            grd.DeleteRows(templateRow,-1, -rowsDif, true);
                            ok = true;
                        }
                    }

                    if (!ok)
                    {
                        for (int i = 0; i < -rowsDif; i++)
                        {
                            // The row list is read again on each pass and its last row is deleted;
                            // the final row is never removed. Example: 3 rows and an empty list
                            // delete two rows and keep one.
                            var nonDeleteMe = B2DynamicContainer.Instance.GetListElement(
                            _reportId, templateSheet, templateRow, dsheet + "");
                            if (nonDeleteMe.Count > 1)
                                B2DynamicContainer.Instance.DeleteRow(_reportId, templateSheet, templateRow, dsheet + "", nonDeleteMe[nonDeleteMe.Count - 1]);
                        }
                    }
                }

                //skopiruj hodnoty
                var ct = 0;
                if (lst != null && lst.Rows != null)
                {
                    foreach (var itm in lst.Rows)
                    {
                        var col = 1;
                        // col advances even for blank arguments, so a blank position skips a list
                        // column. Example: targets "A", "", "C" receive list columns 1 and 3.
                        foreach (var c in args.ListValue().GetRange(1, args.Count() - 1))
                        {
                            if (!string.IsNullOrWhiteSpace(c))
                            {
                                string argCell;
                                argCell = CellKey.ConvertCellNumber(c, null, dsheet, rows.DynamicList[ct]);
                                Kb.SetValue(argCell, itm[col].Value, false, true);
                            }
                            col++;
                        }
                        ct++;
                    }
                }
            }
            else
            {
                //zisti ci existuju rows v dynamickom skupinom bunke
                B2ReportPartBinding bind = null;
                // Non-sheet-fix path: everything lives on sheet 0. First a ReportPart binding with
                // the sheet template is looked up, then a DataGrid within that part whose data
                // source holds a row of the row template.
                var bindings =
                    B2BindingContainer.Instance.Bindings.Where(
                        b => b.ReportId == _reportId && b.B2ControlType == ControlTypeEnum.ReportPart &&
                             ((B2ReportPart)b.B2Control).KeyTemplate == templateSheet);
                if (bindings.Count() > 0)
                    bind = (B2ReportPartBinding)bindings.FirstOrDefault();

                B2GridBinding grid = null;
                B2Grid grp = null;
                if (bind != null)
                {
                    foreach (var b in B2BindingContainer.Instance.Bindings.Where(
                        b => b.B2ControlType == ControlTypeEnum.DataGrid &&
                        b.ReportPartId == bind.ReportPartId))
                    {
                        var gr = (B2Grid)b.B2Control;
                        if (gr.DataSource.Rows.Any(r => r.Value.RowTemplate == templateRow))
                        {
                            grp = (B2Grid)b.B2Control;
                            break;
                        }
                    }

                    if (grp != null)
                        grid = (B2GridBinding)B2BindingContainer.Instance.GetBinding(_reportId, grp);
                }

                var rows = B2DynamicContainer.Instance.GetElement(_reportId, templateSheet, templateRow, "0");


                // Without a dynamic row element on sheet 0 nothing is cleared, resized or written,
                // and the result is null.
                if (rows == null) return null;

                ClearDynamic(rows, args.ListValue().GetRange(1, args.Count() - 1));

                //dopocitaj / odpocitanj potrebny dynamicky pocet
                if (rows.DynamicList.Count < rowsCount)
                {
                    if (grid != null)
                    {
                        grid.AddRows(templateRow, rowsCount - rows.DynamicList.Count);
                    }
                    else
                    {
                        // The gap is measured once, before rows are added.
                        for (int i = 1, n = rowsCount - rows.DynamicList.Count; i <= n; i++)
                            B2DynamicContainer.Instance.AddRow(_reportId, templateSheet, "0", templateRow); //pridam na koniec
                    }
                }
                else if (rows.DynamicList.Count > rowsCount)
                {
                    if (grid != null)
                    {
                        grid.DeleteRows(templateRow, -1, rows.DynamicList.Count - rowsCount, true);
                    }
                    else
                    {

                        for (int i = 1, n = rows.DynamicList.Count - rowsCount; i <= n; i++)
                        {
                            
                            // As in the sheet-fix path, the last row is deleted on each pass and
                            // one row always remains.
                            var nonDeleteMe = B2DynamicContainer.Instance.GetListElement(
                            _reportId, templateSheet, templateRow, "0");

                            if (nonDeleteMe.Count > 1)
                                B2DynamicContainer.Instance.DeleteRow(_reportId, templateSheet, templateRow, "0", nonDeleteMe[nonDeleteMe.Count - 1]);
                        }
                    }
                }

                //skopiruj hodnoty
                var ct = 0;
                if (lst != null && lst.Rows != null)
                {
                    foreach (var itm in lst.Rows)
                    {
                        var col = 1;
                        foreach (var c in args.ListValue().GetRange(1, args.Count() - 1))
                        {
                            if (!string.IsNullOrWhiteSpace(c))
                            {
                                string argCell;
                                argCell = CellKey.ConvertCellNumber(c, null, 0, rows.DynamicList[ct]);
                                Kb.SetValue(argCell, itm[col].Value, false, true);
                            }
                            col++;
                        }
                        ct++;
                    }
                }
                // Only this path passes the template code of the first target cell to
                // Kb.AddNeedRefreshPart after copying.
                Kb.AddNeedRefreshPart(CellKey.GetTemplateCode(firstCell));
            }

            return "<none>";
        }

        private void ClearDynamic(B2Dynamic rows, List<string> cells)
        {
            // A blank NumSheet is treated as sheet 0.
            var sheet = String.IsNullOrWhiteSpace(rows.NumSheet) ? 0 : Convert.ToInt32(rows.NumSheet);
            
            foreach (var c in rows.DynamicList)
            {
                foreach (var a in cells)
                {
                    // Every non-blank target cell is set to null in each dynamic row of the
                    // element.
                    if(!string.IsNullOrWhiteSpace(a))
                    Kb.SetValue(CellKey.ConvertCellNumber(a, null, sheet, c.Value), null, false, false);
                }
            }
        }

        /// <summary>
        /// Funkcia vráti počet dynamických riadkov
        /// <param name="arg">Parameter alebo pole parametrov oddelené parametrom <see cref="B2BaseFunction.ArgDelimeter"/></param>
        /// </summary>
        public object DynamicCount(string arg)
        {
            var args = GetArgs(arg,null);
           
            if (args.Count() == 0)
                return null;

            List<int> l = null; 
            var rv = args[0];
            var ret = "";

            // Templates containing "NN" are looked up on the current sheet; all others are looked
            // up without a sheet.
            if (!args[0].Contains("NN"))
            {
                l = Dc.GetListElement(_reportId, rv, rv, null);
            } else
            {
                l = Dc.GetListElement(_reportId, rv, rv, _numSheet+"");
            }
           
            // Without a second argument, or with "0", rows are counted; any other second argument
            // counts distinct values instead.
            if (args.Count() < 2 || args[1] == "0")
            {
                if (l.Count != 1)
                {
                    // Any count other than 1 is returned directly, so an empty list yields "0"
                    // here and not null.
                    return l.Count().ToString();
                }
                else
                {
                    // A single row counts as "1" only when some non-empty value exists for the
                    // template, with "XXX" replaced by "000" and "NN" by "00".
                    var cntr = Kb.GetValues(args[0].Replace("XXX", "000").Replace("NN", "00")).Count(v => !string.IsNullOrEmpty(v.Value));

                    if (cntr > 0)
                        ret = "1";
                    else
                        ret = "0";
                }
            }
            else
            {
                var dic = Kb.GetValues(args[0].Replace("XXX", "000").Replace("NN","00"));   
                
                // Distinct non-blank values on the current sheet. Example: "a", "a", "", "b" form
                // three groups, of which two are non-blank, giving "2".
                ret = dic.Where(gv => Convert.ToInt32(CellKey.GetSheet_N(gv.Key)) == _numSheet)
                         .GroupBy(g => g.Value)
                         .Select(f => f.First())
                         .Where(c => !string.IsNullOrWhiteSpace(c.Value))
                         .Count().ToString();

          
            }

            // A result of "0" from the single-row or distinct-value checks is turned into null.
            if (ret != "0")
                return ret;

            return null;
        }

        public object ListCompare(string arg)
        {
            var args = GetArgs(arg, "11100", true);

            // With five arguments, the first is the mode flag and the lists, the true value and
            // the false value follow; with four arguments they start at the first argument.
            var exclusive = (args[0] ?? "") == "1";

            var l1 = GetList(args.Count() == 5 ? args[1] : args[0]) ?? new B2List();

            var l2 = GetList(args.Count() == 5 ? args[2] : args[1]) ?? new B2List();

            // Each row becomes the concatenation of its trimmed cell values, with null read as
            // empty; for example cells " a" and "b " give "ab".
            var s1 = new List<string>(l1.Rows.Select(s => s.Cells.Aggregate("", (current, oneCell) => current + (oneCell.Value ?? "").Trim())).ToList());
            var s2 = new List<string>(l2.Rows.Select(s => s.Cells.Aggregate("", (current, oneCell) => current + (oneCell.Value ?? "").Trim())).ToList());

            // Intersect counts distinct shared strings. The exclusive mode needs one shared row.
            // Otherwise that count must equal both row counts: [x, y] against [y, x] gives 2 = 2 =
            // 2 and passes, while [x, x] against [x, x] gives 1 and fails.
            var intersection = s1.Intersect(s2).Count();
            var result = exclusive ? intersection > 0 : intersection == s1.Count && intersection == s2.Count;

            return result ? GetVal(args.Count() == 5 ? args[3] : args[2], true, ArgTypeEnum.All) : GetVal(args.Count() == 5 ? args[4] : args[3], true, ArgTypeEnum.All);
        }
    }
}
