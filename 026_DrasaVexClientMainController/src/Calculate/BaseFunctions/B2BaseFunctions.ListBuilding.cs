/*
 * Implements list formula functions. Each takes one string argument, splits it with GetArgs, and
 * builds or queries a B2List of rows and cells. Most functions first resolve a list through
 * GetList and then sort, deduplicate, filter, look up, count or project its rows. A missing or
 * empty list gives an empty string, null or an empty B2List, depending on the function. ListCreate
 * builds rows from literal arguments, or expands a 12-character code over sheet (NN) and row (XXX)
 * numbers taken from Dc. ListCreate2 and ListCreate3 wrap ListCreate with placeholder cleanup and
 * sheet filtering. ListSort empties the rows of the list that GetList returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Args;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Core;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    public partial class B2BaseFunctions
    {
        #region B2ListSort

        /// <summary>
        /// Arguments are the list, a 1-based column and a direction; "0" sorts ascending and any
        /// other value descending. Each pass finds the minimum or maximum key, moves every row
        /// equal to it into the result, and removes those rows from the source. Rows with equal
        /// keys therefore keep their original order, and the source list ends with no rows.
        /// </summary>
        public Object ListSort(String arg)
        {
            var a = GetArgs(arg, replaceValueCell: true);
            var l = GetList(a[0]);
            if (l == null || l.Rows.Count == 0) return "";
            // With only the list and column given, "0" is appended as the direction, so a[2]
            // exists later and the sort is ascending.
            if(a.Count()==2) a.Add("0", ArgTypeEnum.All);
            var rl = new B2List();
            var numCol = 0;
            // A non-numeric column returns an empty string before any row has been moved.
            if (!Int32.TryParse(a[1], out numCol)) return "";
            // Converts the column to a 0-based index; 0 is left unchanged, so 0 and 1 both select
            // the first cell.
            if(numCol>0) numCol--;
            var isDateCell = false;
            // The whole column switches to date comparison if even one row holds a value that
            // fails to parse as a number but parses as a date in the client culture.
            if (l.Rows.Any(r => !Decimal.TryParse(r.Cells[numCol].Value, System.Globalization.NumberStyles.Number, B2Culture.ClientCulture, out _) && DateTime.TryParse(r.Cells[numCol].Value, B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out _))) isDateCell = true;
            while (l.Rows.Count > 0)
            {
                if (!isDateCell)
                {
                    // Blank cells count as 0 in numeric mode. Ascending values 5, blank, 2
                    // therefore come out as blank, 2, 5.
                    var val = a[2] == "0" ? l.Rows.Min(rc => Convert.ToDecimal(string.IsNullOrWhiteSpace(rc.Cells[numCol].Value) ? "0" : rc.Cells[numCol].Value, B2Culture.ClientCulture)) : l.Rows.Max(rc => Convert.ToDecimal(string.IsNullOrWhiteSpace(rc.Cells[numCol].Value) ? "0" : rc.Cells[numCol].Value, B2Culture.ClientCulture));
                    // ToList takes a snapshot because rows are removed inside the loop. Each pass
                    // removes at least the row holding the extreme value, so the while loop ends.
                    foreach (var c in l.Rows.Where(r => Convert.ToDecimal(string.IsNullOrWhiteSpace(r.Cells[numCol].Value) ? "0" : r.Cells[numCol].Value, B2Culture.ClientCulture) == val).ToList())
                    {
                        rl.AddRow(c);
                        l.Rows.Remove(c);
                    }
                }
                else
                {
                    var val = a[2] == "0" ? l.Rows.Min(rc => Convert.ToDateTime(rc.Cells[numCol].Value, B2Culture.ClientCulture)) : l.Rows.Max(rc => Convert.ToDateTime(rc.Cells[numCol].Value, B2Culture.ClientCulture));
                    foreach (var c in l.Rows.Where(r => Convert.ToDateTime(r.Cells[numCol].Value, B2Culture.ClientCulture) == val).ToList())
                    {
                        rl.AddRow(c);
                        l.Rows.Remove(c);
                    }
                }
            }
            return rl;
        }
        #endregion

        #region B2ListConversion
        /// <summary>
        /// Removes duplicate rows, judged by the column indices given from the third argument on.
        /// The first argument sets the scan direction: "0" scans top to bottom, any other value
        /// bottom to top. The first scanned row is appended, and each later row whose key cells
        /// differ from every kept row is inserted at index 0. For distinct forward rows A, B, C the
        /// result is C, B, A.
        /// </summary>
        public Object ListConversion(String arg)
        {
            var a = GetArgs(arg, replaceValueCell: true);
            if (a.Count() < 3) return null;
            var l = GetList(a[1]);
            if (l == null || l.Rows.Count == 0) return null;
            var startRow = 0;
            var endRow = 0;
            var step = 1;
            if (a[0] == "0")
            {
                startRow = 0;
                endRow = l.Rows.Count - 1;
            }
            else
            {
                endRow = 0;
                startRow = l.Rows.Count - 1;
                step = -1;
            }
            var rl = new B2List();
            // Adding step to endRow makes the end row inclusive in both directions: the forward
            // scan stops at Count, the backward scan at -1.
            for (var r = startRow; r != endRow + step; r = r + step)
            {
                if (rl.Rows.Count == 0) rl.AddRow(l.Rows[r]);
                else
                {
                    var isFound = false;
                    foreach (var tr in rl.Rows.ToList())
                    {
                        var prel = false;
                        // Key columns are passed to the row indexer unchanged, and cells are
                        // compared as strings.
                        foreach (var tc in a.ListValue().GetRange(2, a.Count() - 2))
                        {
                            if (tr[Convert.ToInt16(tc)].Value != l.Rows[r][Convert.ToInt16(tc)].Value)
                            {
                                prel = true;
                                break;
                            }
                        }
                        if (!prel)
                        {
                            isFound = true;
                            break;
                        }
                    }
                    if (!isFound) rl.InsertRow(l.Rows[r], 0);
                }
            }
            if (rl.Rows.Count == 0) return null;
            return rl;
        }

        #endregion
        #region B2ListData
        /// <summary>
        /// Returns the cell value at 1-based row a[1] and 1-based column a[2]. Row 2, column 3
        /// reads Rows[1].Cells[2]. Non-numeric or out-of-range positions give null.
        /// </summary>
        public Object ListData(String arg)
        {
            var a = GetArgs(arg, replaceValueCell: true);
            if (a.Count() < 3) return null;
            var l = GetList(a[0]);
            if (l == null || l.Rows.Count == 0) return null;
            int tryRow, tryCell;
            if (Int32.TryParse(a[1], out tryRow) && Int32.TryParse(a[2], out tryCell))
            {
                if(tryRow>l.Rows.Count || tryRow < 1) return  null;
                var r = l.Rows[tryRow - 1];
                if (tryCell > r.Cells.Count || tryCell < 1) return  null;
                return r.Cells[tryCell - 1].Value;
            }
            return null;
        }

        #endregion

        #region ListByValue
        /// <summary>
        /// Builds rows from a flat value sequence: the first argument is the column count, and each
        /// row takes that many of the following arguments in order. "2;a;b;c;d" gives rows (a, b)
        /// and (c, d).
        /// </summary>
        public Object ListByValue(String arg)
        {
            var a = GetArgs(arg, replaceValueCell: true);
            var numCol = Convert.ToInt16(a[0]);
            var rl = new B2List();
            var doCount = 1;
            while (doCount < a.Count())
            {
                var row = new B2ListRowCell();
                for (var i = 0; i < numCol; i++)
                {
                    row.AddCell("", a[doCount + i]);
                }
                rl.AddRow(row);
                doCount = doCount + numCol;
            }
            return rl;
        }
        #endregion

        //#############################################
        #region QBaseB

        #region B2ListSelect

        public Object ListSelect(String arg)
        {
            // Returns a cell from the first row that matches every (column, value) pair between
            // the list argument and the last argument. The last argument is the index of the
            // column to return. Gives null if no row matches.
            var a  = GetArgs(arg, replaceValueCell: true);
            var l = GetList(a[0]);
            if (l==null || l.Rows.Count == 0) return null;
            foreach (var r in l.Rows)
            {
                var b = true;
                // Reads a[i] as a column index and a[i+1] as the expected value. A blank index or
                // value fails the row.
                for (var i=1;i< a.Count()-1; i+=2)
                {
                    // Values starting with "Nobject_" are matched through CompareValueAndList.
                    // Other values are compared as decimals by absolute value, so a cell of -5
                    // matches 5. If a conversion throws, the catch falls back to exact string
                    // equality.
                    try { if (string.IsNullOrWhiteSpace(a[i]) || string.IsNullOrWhiteSpace(a[i + 1])) b = false; else if (a[i + 1].StartsWith("Nobject_") && !CompareValueAndList(r[Convert.ToInt16(a[i], B2Culture.ClientCulture)].Value, a[i + 1])) b = false; else if (!a[i + 1].StartsWith("Nobject_") && Math.Abs(Convert.ToDecimal(r[Convert.ToInt16(a[i], B2Culture.ClientCulture)].Value)) != Math.Abs(Convert.ToDecimal(a[i + 1], B2Culture.ClientCulture))) b = false; }
                    catch (Exception) { b = r[Convert.ToInt16(a[i], B2Culture.ClientCulture)].Value == a[i + 1]; }
                    if (!b) break;
                }
                if (b)
                {
                    return r[Convert.ToInt16(a[a.Count() - 1], B2Culture.ClientCulture)].Value;
                }
            };
            return null;
        }

        #endregion

        #region B2ListSelectRows

        /// <summary>
        /// Matches rows like ListSelect but collects every matching row. A missing list or no match
        /// returns an empty list rather than null.
        /// </summary>
        public Object ListSelectRows(String arg)
        {
            var a = GetArgs(arg, replaceValueCell: true);
            var l = GetList(a[0]);
            var lr = new B2List();
            if (l == null || l.Rows.Count == 0) return lr;
            foreach (var r in l.Rows)
            {
                var b = true;
                var i_Int = (Int16)0;
                for (var i = 1; i < a.Count() - 1; i += 2)
                {
                    // The #NN/NN and #XXX/XXX placeholders are overwritten in the argument array
                    // itself. The sheet number comes from OrderNums[0], or _numSheet when that is
                    // missing; the row number comes from OrderNums[1], or _numRow. The
                    // substitution therefore happens once, and later rows reuse the number.
                    if (a[i + 1] == "#NN" || a[i + 1] == "NN") a[i + 1] = OrderNums != null && OrderNums[0] != null ? OrderNums[0].ToString() : _numSheet.ToString();
                    else if ((a[i + 1] == "#XXX" || a[i + 1] == "XXX")) a[i + 1] = OrderNums != null && OrderNums[1] != null ? OrderNums[1].ToString() : _numRow.ToString();
                    try
                    {
                        // A non-numeric column index fails the row. i_Int then indexes the cells
                        // directly.
                        if (!Int16.TryParse(a[i], out i_Int)) b = false; else
                        if (a[i + 1] != null && a[i + 1].StartsWith("Nobject_") && !CompareValueAndList(r[Convert.ToInt16(a[i], B2Culture.ClientCulture)].Value, a[i + 1])) b = false; else
                        if (a[i + 1] != null && !a[i + 1].StartsWith("Nobject_"))
                        {
                            // Blank expected values and blank cells are read as 0.0, so a blank
                            // cell matches an expected 0.
                            var nv = string.IsNullOrWhiteSpace(a[i + 1]) ? "0.0" : a[i + 1];
                            var ov = string.IsNullOrWhiteSpace(r[i_Int].Value) ? "0.0" : r[i_Int].Value;
                            decimal si_2, si_1;
                            // If either side is not a number in the client culture, the raw
                            // strings are compared. Otherwise absolute values are compared, so a
                            // cell of -3 matches an expected 3.
                            if (!Decimal.TryParse(nv, System.Globalization.NumberStyles.Number, B2Culture.ClientCulture, out si_2) || !Decimal.TryParse(ov, System.Globalization.NumberStyles.Number, B2Culture.ClientCulture, out si_1))
                                b = r[i_Int].Value == a[i + 1];
                            else
                                if (Math.Abs(si_1) != Math.Abs(si_2)) b = false;
                        }
                        
                    }
                    catch (Exception) { b = (r[i_Int].Value ?? "") == (a[i + 1] ?? ""); }
                    if (!b) break;
                }
                if (b) lr.AddRow(r);
            };
            return lr;
        }

        #endregion

        #region B2ListCount

        /// <summary>
        /// Returns the row count as a string. A blank argument, a missing list or a list with no
        /// rows gives an empty string, so zero rows never gives "0".
        /// </summary>
        public Object ListCount(String arg)
        {
            var a = GetArgs(arg, replaceValueCell: true);
            if (string.IsNullOrWhiteSpace(a[0])) return "";
            var l = GetList(a[0]);
            if (l == null || l.Rows.Count == 0) return "";
            return l.Rows.Count.ToString();
        }

        #endregion
        #region B2ListUnique

        /// <summary>
        /// Keeps the first row of each distinct combination of the columns listed after the list
        /// argument. Each kept row is projected onto only those columns, in argument order, with
        /// new Guid cell keys.
        /// </summary>
        public Object ListUnique(String arg)
        {
            var a = GetArgs(arg, replaceValueCell: true);
            var l = GetList(a[0]);
            if (string.IsNullOrWhiteSpace(a[0]) || l == null) return null;
            var resultList = new B2List();
            var groupBy = a.ListValue().GetRange(1, a.Count() - 1).ToList();
            // The GroupBy below groups on each row's Key, so the keys are set from the grouping
            // columns first.
            l.SetRowsKey(groupBy);
            foreach (var r in l.Rows.GroupBy(g => g.Key).Select(f => f.First()))
            {
                var row = new B2ListRowCell();
                for (var i = 1; i < a.Count(); i++)
                {
                    row.Cells.Add(new B2ListCell(Guid.NewGuid().ToString(), r[Convert.ToInt16(a[i], B2Culture.ClientCulture)].Value, false));
                }
                resultList.AddRow(row);
            }
            return resultList;
        }








        /// <summary>
        /// Turns #0 placeholders that stand as whole arguments into empty arguments before parsing.
        /// Two passes are needed because adjacent ones share a separator. ";#0;#0;" becomes ";;#0;"
        /// after the first pass and ";;;" after the second.
        /// </summary>
        public Object ListCreate2(String arg)
        {
            for (var i = 1; i <= 2; i++)
                arg = arg.Replace(";#0;", ";;").Replace(";#0)", ";)").Replace("(#0;", "(;");
            var a = GetArgs(arg);
            // A blank or "0" first argument returns one row with a null cell per argument.
            if (String.IsNullOrWhiteSpace(a[0]) || a[0] == "0") return CreateEmptyList(a.Count());
            // Receives the cleaned argument; a null result becomes an empty list.
            var x = ListCreate(arg);
            if (x == null) x = new B2List();
            return x;

        }


        /// <summary>
        /// Runs ListCreate2. When Parent.Checkup has a GroupTablekey, only rows whose second cell
        /// key holds the current sheet number at characters 12 to 19 are kept, zero-padded to 8
        /// digits; sheet 7 matches "00000007". Empty results and a single row of empty cells are
        /// returned unfiltered.
        /// </summary>
        public Object ListCreate3(String arg)
        {
            var x = ListCreate2(arg);
            if (x == null || (x is B2List && ((B2List)x).Rows.Count == 0)) return x;
            var listCreate = x as B2List;
            if (listCreate != null)
            {
                if (listCreate.Rows.Count == 1 && listCreate.Rows[0].Cells.All(r => String.IsNullOrEmpty(r.Value))) return x;
                if (Parent.Checkup != null && !String.IsNullOrEmpty(Parent.Checkup.GroupTablekey))
                {
                    var r1 = listCreate.Rows.Where(r => !String.IsNullOrWhiteSpace(r[1].Key) && r[1].Key.Substring(12, 8) == _numSheet.ToString().PadLeft(8, '0')).ToList();
                    return new B2List() { Rows = r1 };
                }
                return x;
            }
            // A non-null result that is not a B2List, such as the empty string ListCreate can
            // return, is replaced by an empty list.
            return new B2List();
        }
        /// <summary>
        /// Builds one row of numCol cells with unique Guid keys and null values. A numCol of 0
        /// gives a row with no cells.
        /// </summary>
        public B2List CreateEmptyList(Int32 numCol)
        {
            var r = new B2List();
            var row = new B2ListRowCell();
            for (var i=0;i<numCol;i++) row.AddCell(Guid.NewGuid().ToString(), (String)null);
            r.AddRow(row);
            return r;
        }
        /// <summary>
        /// Вычисления формул типа count создание листа
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public Object ListCreate(String arg)
        {
            //если в формуле есть - - значит это выражения для суммы и количества
            if (arg.Contains("--"))
            {
                // The "--" form goes to a parsing class chosen by "LISTCREATE;" plus the
                // PERIODBEGIN context value. If none is found, the result is an empty string.
                var p = Parent.GetParsingClass("LISTCREATE;"+Cl.GetContextItemValue("PERIODBEGIN"));
                if (p == null) return "";
                // Wraps the argument in parentheses when needed, so the text passed to Calculate
                // reads LISTCREATE(...).
                if (arg[0] != '(') arg = "(" + arg;
                if (arg[arg.Length - 1] != ')') arg = arg + ")";
                // Strips '#' and "--", then calls Calculate with the current cell and order
                // numbers. Null, blank and empty-list results become null.
                Object result = p.Calculate("LISTCREATE" + arg.Replace("#", "").Replace("--", ""), _cell, _orderNums);
                if (result == null || (result is String && string.IsNullOrWhiteSpace(result.ToString())) ||
                    (result is B2List && ((B2List)result).Rows.Count == 0)) return null;
                return (B2List)result;
            }
            //преобразовать аргументы
            var a = GetArgs(arg.Replace("#", "").ToUpper(), "0");
            //словарь для списка: №NN - список элементов
            var spisok = new Dictionary<Int32, List<Int32>>();
            //первый аргумент
            var a1 = a[0];
            //если параметр LISTCREATE больше X - это список не из таблицы, а из аргументов
            if (a1.Length != 12)
            {
                // When the first argument is not a 12-character code, a single row is built from
                // all arguments. 12-character arguments take their value from Kb.GetValue2, and
                // the rest are used literally. The row is added only if some cell is non-blank and
                // not "0"; otherwise the list is empty.
                var rl = new B2List();
                var cells = new B2ListRowCell();
                foreach (var c in a.ListValue()) cells.AddCell(key: "", value: (c.Length == 12 ? Kb.GetValue2(c) : c));
                if (cells.Cells.Any(c => !string.IsNullOrWhiteSpace(c.Value) && c.Value != "0")) rl.AddRow(cells);
                return rl;
            }
            // If Dc.IsDynamic is false for the code with X and N zeroed, a1 itself is zeroed,
            // which sends control to the no-variable branch below.
            if (!Dc.IsDynamic(_reportId, a1.Replace("X", "0").Replace("N", "0"))) a1 = a1.Replace("X", "0").Replace("N", "0");

            //если в выражении нет переменных Х и Н
            if (!a1.Contains("XXX") && !a1.Contains("NN"))
            {
                // A single sheet 0 / row 0 entry yields exactly one output row.
                spisok.Add(0, new List<Int32> { 0 });
            }
            //если есть только Н то обойти из справочника снизу
            else if (!a1.Contains("XXX") && a1.Contains("NN"))
            {
                // Each sheet number becomes a key, and all keys share one list holding row 0,
                // giving one output row per sheet.
                var _a1 = a1.Replace("NN", "00");
                var spNumSheet = Dc.GetListElement(_reportId, _a1);
                var t = new List<Int32>() { 0 };
                foreach (var sp in spNumSheet)
                {
                    spisok.Add(sp, t);
                }
            }
            //если в выражении есть X то обойти по заданному условию
            else if (a1.Contains("XXX") && !a1.Contains("NN"))
            {
                // Every row number returned is stored under sheet key 0.
                var _a1 = a1.Replace("XXX", "000");
                var spX = Dc.GetListElement(_reportId, _a1, _a1);
                var t1 = new List<Int32>();
                foreach (var t in spX)
                {
                    t1.Add(t);
                }
                spisok.Add(0, t1);
            }
            //если в выражении есть X и H то обойти по заданному условию
            else
            {
                var _a1 = a1.Replace("NN", "00").Replace("XXX", "000");
                var NNS = Dc.GetListElement(_reportId, _a1);
                Int32? onlyNNSheet = null;
                //используется порядковый номер листа
                if (Parent.Checkup != null && !String.IsNullOrWhiteSpace(Parent.Checkup.GroupTablekey))
                {
                    // With a GroupTablekey, only one sheet is expanded. It is NNS[_orderNumSheet]
                    // when that index is set and in range, otherwise _numSheet. For NNS [3, 5, 8]
                    // and _orderNumSheet 1, sheet 5 is expanded.
                    if (_orderNumSheet != -1 && NNS.Count > _orderNumSheet) onlyNNSheet = NNS[_orderNumSheet];
                    else onlyNNSheet = _numSheet;
                }
                // A null onlyNNSheet means no sheet filter.
                bool illWhile(Int32 l) => onlyNNSheet == null || onlyNNSheet == l;
                foreach (var NN in NNS.Where(illWhile))
                {
                    var spXXX = Dc.GetListElement(_reportId, _a1, _a1, NN.ToString());
                    var t1 = new List<Int32>();
                    foreach (var t in spXXX)
                    {
                        t1.Add(t);
                    }
                    spisok.Add(NN, t1);
                }
            }

            var r = new B2List();

            // Emits one candidate row per (sheet, row) pair in dictionary key order. k and j are
            // positions in the dictionary and in its lists, not sheet or row numbers.
            var kes = spisok.Keys.ToList();
            for (var k = 0; k<spisok.Count; k++)
                for (var j = 0; j < spisok[kes[k]].Count; j++)
            {
                var numRow = new B2ListRowCell();
                for (var i = 0; i < a.Count(); i++)
                {
                    // Zeroes the placeholders in each argument. The cell key is then rebuilt with
                    // the current sheet when IsDynamicSheet is true, and with the current row when
                    // IsDynamicRow is true, otherwise row 0.
                    var v = a[i].Replace("NN", "00").Replace("XXX", "000");
                    var x = false;
                    if (v.Length == 12) x = Dc.IsDynamicRow(_reportId, v);
                    var sh = v.Length == 12 && Dc.IsDynamicSheet(_reportId, v);
                    var cell = new B2ListCell();
                    if (i == 0)
                    {
                        cell.Key = sh ? CellKey.ConvertCellNumber(v, numsheet: kes[k], numrow: x ? spisok[kes[k]][j] : 0) : CellKey.ConvertCellNumber(v, numrow: x ? spisok[kes[k]][j] : 0);
                        cell.Value = Kb.GetValue(cell.Key);
                    }
                    else if (v.Length != 12)
                    {
                        // Bare XXX or NN arguments emit the positions j and k. The second row of
                        // the first sheet gives "1" and "0", not the actual numbers. '#' was
                        // already removed, so "#XXX" also matches.
                        if (a[i] == "XXX") cell.Value = j.ToString();
                        else if (a[i] == "NN") cell.Value = k.ToString();
                        else cell.Value = v;
                    }
                    else
                    {
                        cell.Key = sh ? CellKey.ConvertCellNumber(v, numsheet: kes[k], numrow: x ? spisok[kes[k]][j] : 0) : CellKey.ConvertCellNumber(v, numrow: x ? spisok[kes[k]][j] : 0);
                        cell.Value = Kb.GetValue(cell.Key);
                    }
                    // IsEmpty is cleared only for a non-empty value.
                    if (!String.IsNullOrEmpty(cell.Value)) cell.IsEmpty = false;
                    numRow.Cells.Add(cell);
                }
                // Rows whose cells are all blank are dropped.
                if (numRow.Cells.Count(r1 => !String.IsNullOrWhiteSpace(r1.Value)) > 0) r.AddRow(numRow);
            }
            return r;
        }
        #endregion
    }
    #endregion
}
