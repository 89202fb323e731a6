/*
 * Fills report cells and prepares check data for the 1078 variant of the report, inside the shared
 * B2BaseFunctions partial class. Most methods ask the server for an aggregated table or column sum
 * through CalculateCommand.Execute, giving the document id, database name, table number, a named
 * query and one of Id32, Id33, Id34 or Id42. The results go either into the cell store Kb or into
 * named list variables that Parent.Calculate expressions can read. The V-prefixed check methods
 * return left and right values through out parameters, and where they return bool, false means the
 * check does not apply. In V01_1078 the order of steps matters, because later expressions read
 * variables that earlier steps set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Core;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    public partial class B2BaseFunctions
    {
        /// <summary>
        /// Sums sm2 and sm3 over the rows of the SelectList_07_1_1078 result whose tp1 equals the
        /// tp1 cell of each dynamic row, and writes the sums to that row. For example, matching
        /// rows with sm2 of 5 and 7 give "12". A sum of zero, including the case with no matching
        /// rows, is written as an empty string rather than "0".
        /// </summary>
        public void SelectList_07_1_1078()
        {
            // The 990 fill runs before this method's own writes, so for any cell that both of them
            // set, the value written here is the one that stays.
            SelectList_07_1_990();
            var _selectList = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                       RepPar.TableNo, "SelectList_07_1_1078", null, Id34, null, null, null, 30, 2);

            // When no dynamic element comes back, the method writes nothing, but the query above
            // has still run.
            B2Dynamic bdo = Dc.GetElement(_reportId, "070000000000", null);
            if (bdo != null)
            {
                // Each DynamicList entry's Value is the row index used for every read and write in
                // this loop.
                foreach (KeyValuePair<string, int> el in bdo.DynamicList)
                {
                    string tp1 = Kb.GetValue2("070000400003", el.Value);
                    decimal s2 = _selectList.Rows.Where(rr => rr.GetString("tp1") == tp1).Sum(r => r.GetDecimal("sm2"));
                    Kb.SetValue2("070003300003", s2 == 0 ? "" : s2.ToString(), el.Value);
                    // GetValue2 is called here without a row index, so the same value is copied
                    // into every dynamic row.
                    Kb.SetValue2("070003300004", Kb.GetValue2("070003000017"), el.Value);
                    decimal s3 = _selectList.Rows.Where(rr => rr.GetString("tp1") == tp1).Sum(r => r.GetDecimal("sm3"));
                    Kb.SetValue2("070003400003", s3 == 0 ? "" : s3.ToString(), el.Value);
                    Kb.SetValue2("070003400004", Kb.GetValue2("070003000018"), el.Value);
                }
            }
        }

        /// <summary>
        /// Writes the rounded column-7 sum for Id34 only when the period ends on 31 December. In
        /// every other period the cell is cleared.
        /// </summary>
        public void Sum_1_1078()
        {
            if (RepPar.PeriodEnd.ToString("dd.MM") == "31.12")
            {
                var res = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                         RepPar.TableNo, "GetSumCol", new List<string> { "7" }, Id34, null, null, null, 30, 2) as List<string>;
                // Math.Round on a decimal rounds half to even by default, so "12.5" becomes 12 and
                // "13.5" becomes 14. A result of 0 is stored as null, not "0".
                int i = Convert.ToInt32(Math.Round(Convert.ToDecimal(res[0])));
                Kb.SetValue2("700001100007", i != 0 ? i.ToString() : null);
            }
            else
                Kb.SetValue2("700001100007", null);
        }

        /// <summary>
        /// Writes the KBK(674) expression result only at a 31 December period end, and only when
        /// IsEmptyPart_All reports that the Id34 part is not empty. In every other case the cell is
        /// set to null.
        /// </summary>
        public void CBC_1_1078()
        {
            if (RepPar.PeriodEnd.ToString("dd.MM") == "31.12")
            {
                string pokKbk = "";
                if (!IsEmptyPart_All(Id34))
                {
                    pokKbk = Parent.Calculate("KBK(674)").ToString();
                    Kb.SetValue2("700001100002", pokKbk);
                }
                else
                {
                    Kb.SetValue2("700001100002", null);
                }
            }
            else
                Kb.SetValue2("700001100002", null);
        }

        /// <summary>
        /// Follows the same matching-and-summing pattern as SelectList_07_1_1078, here over section
        /// "090000000000" and the SelectList_17_4_1_990 query on Id32, using columns sm1 and sm2.
        /// This method does not call any 990 fill first.
        /// </summary>
        public void SelectList_17_4_1_1078()
        {
            var _selectList = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId),
                RepPar.DbName, RepPar.TableNo, "SelectList_17_4_1_990", null, Id32, null, null, null, 30, 2);
            B2Dynamic bdo = Dc.GetElement(_reportId, "090000000000", null);
            if (bdo != null)
            {
                foreach (KeyValuePair<string, int> el in bdo.DynamicList)
                {
                    string tp1 = Kb.GetValue2("090000400003", el.Value);

                    decimal s1 = _selectList.Rows.Where(rr => rr.GetString("tp1") == tp1).Sum(r => r.GetDecimal("sm1"));
                    Kb.SetValue2("090002500003", s1 == 0 ? "" : s1.ToString(), el.Value);
                    Kb.SetValue2("090002500004", Kb.GetValue2("090003000008"), el.Value);

                    decimal s2 = _selectList.Rows.Where(rr => rr.GetString("tp1") == tp1).Sum(r => r.GetDecimal("sm2"));
                    Kb.SetValue2("090002600003", s2 == 0 ? "" : s2.ToString(), el.Value);
                    Kb.SetValue2("090002600004", Kb.GetValue2("090003000009"), el.Value);
                }
            }
        }   





        /// <summary>
        /// Builds code-to-KBK pairs and passes them as the list argument of the V00_990 command on
        /// Id32. Codes 01 to 05 and 42 map to the 674 lookup, 41, 43 and a single space map to the
        /// 672 lookup, and 10 maps to the 676 lookup. GetKbkByCode runs once for each pair, even
        /// when the code is repeated.
        /// </summary>
        public void V00_1078()
        {
            List<TwoString> tsl = new List<TwoString>();
            tsl.Add(new TwoString("10", GetKbkByCode("676").ToString()));
            tsl.Add(new TwoString("01", GetKbkByCode("674").ToString()));
            tsl.Add(new TwoString("02", GetKbkByCode("674").ToString()));
            tsl.Add(new TwoString("03", GetKbkByCode("674").ToString()));
            tsl.Add(new TwoString("04", GetKbkByCode("674").ToString()));
            tsl.Add(new TwoString("05", GetKbkByCode("674").ToString()));
            tsl.Add(new TwoString("42", GetKbkByCode("674").ToString()));
            tsl.Add(new TwoString("41", GetKbkByCode("672").ToString()));
            tsl.Add(new TwoString("43", GetKbkByCode("672").ToString()));
            tsl.Add(new TwoString(" ", GetKbkByCode("672").ToString()));

            CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V00_990", null, Id32, null, tsl, null, 30, 2);
        }

        public void V01_1078()
        {
            // LZ1 is set first because the IFEXISTPREV expressions further down read $LZ1.
            Parent.Calculate("SETVARIABLE(#LZ1;FORDOC(-1;0;989,1077,990,1078;LISTCREATE2(#0100002xxx01;#0100002xxx02)))");
            var _selectList = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
               RepPar.TableNo, "V_SelectList_LZ7_990", null, Id32, null, null, null, 30, 2);
            // The list starts empty, so when the LZ7 query returns no rows, LZ7 is not set here
            // and LZ2 below is built from an empty list.
            B2List list = new B2List();
            if (_selectList.Rows.Any())
            {
                list = Convert_OiDataTable_B2List(_selectList);
                SetVariableInt("LZ7", list);
            }

            // Keeps only the rows whose cells at index 2 and index 3 are both non-blank. A row
            // with "" or only spaces in either cell is dropped.
            SetVariableInt("LZ2", new B2List() { Rows = list.Rows.Where(r =>
            !string.IsNullOrWhiteSpace(r[3].Value) && !string.IsNullOrWhiteSpace(r[2].Value)).ToList() });

            // Reads $LZ2, so it depends on the assignment just above.
            string exp = "SETVARIABLE(#LZ3;LISTNOTEMPTY(LISTNOTEMPTY(LISTNOTEMPTY(LISTUNIQUE(LISTSELECTROWS($LZ2;7;#1);2;3;5;8;9);1);2);3));";
            Parent.Calculate(exp);
            _selectList = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "V_SelectList_LZ4_990", null, Id33, null, null, null, 30, 2);
            if (_selectList.Rows.Any())
            {
                list = Convert_OiDataTable_B2List(_selectList);
                SetVariableInt("LZ4", list);
            }
            _selectList = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "V_SelectList_LZ5_990", null, Id32, null, null, null, 30, 2);
            // Unlike the other lists, LZ5 is always assigned, falling back to an empty list, so
            // the LISTJOIN below always has an LZ5 to extend.
            if (_selectList.Rows.Any())
            {
                list = Convert_OiDataTable_B2List(_selectList);
            }
            else
            {
                list = new B2List();
            }
            SetVariableInt("LZ5", list);

            // Only when the period does not start on 1 January is LZ5 joined with the rows from
            // the IFEXISTPREV expression. At the start of a year, LZ5 holds only the query rows.
            if (RepPar.PeriodStart.ToString("dd.MM") != "01.01")
            {
                exp = "SETVARIABLE(#LZ5;LISTJOIN($LZ5;IFEXISTPREV($LZ1;LISTNOTEMPTY(LISTBYVALUES(4;" +
                               "#01;520000100002;#1;#1;#02;520000200002;#1;#1;#03;520000300002;#1;#1;#04;520000400002;#1;#1;#05;520000500002;#1;#1;#06;520000600002;#1;#1;" +
                               "#07;520000700002;#1;#1;#08;520000800002;#1;#1;#09;520000900002;#1;#1;#10;520001000002;#1;#1;#11;520001100002;#1;#1;#12;520001200002;#1;#1;" +
                               "#13;520001300002;#1;#1;#14;520001400002;#1;#1;#15;520001500002;#1;#1;#16;520001600002;#1;#1;#17;520001700002;#1;#1;#18;520001800002;#1;#1;" +
                               "#19;520001900002;#1;#1;#20;520002000002;#1;#1;#21;520002100002;#1;#1;#22;520002200002;#1;#1;#23;520002300002;#1;#1;#24;520002400002;#1;#1;" +
                               "#25;520002500002;#1;#1;#26;520002600002;#1;#1;#27;520002700002;#1;#1;#28;520002800002;#1;#1;#29;520002900002;#1;#1;#30;520003000002;#1;#1;" +
                               "#31;520003100002;#1;#1;#32;520003200002;#1;#1;#33;520003300002;#1;#1;#34;520003400002;#1;#1;#35;520003500002;#1;#1;#36;520003600002;#1;#1;" +
                               "#37;520003700002;#1;#1;#38;520003800002;#1;#1;#39;520003900002;#1;#1;#40;520004000002;#1;#1);2))))";
                Parent.Calculate(exp);
            }
            // LZ6 is rebuilt on every call, whatever the period start, and uses three values per
            // entry where the LZ5 join uses four.
            exp = "SETVARIABLE(#LZ6;IFEXISTPREV($LZ1;LISTNOTEMPTY(LISTBYVALUES(3;#01;520000100002;#1;" +
               "#02;520000200002;#1;#03;520000300002;#1;#04;520000400002;#1;#05;520000500002;#1;#06;520000600002;#1;#07;520000700002;#1;#08;520000800002;#1;#09;520000900002;#1;" +
               "#10;520001000002;#1;#11;520001100002;#1;#12;520001200002;#1;#13;520001300002;#1;#14;520001400002;#1;#15;520001500002;#1;#16;520001600002;#1;#17;520001700002;#1;" +
               "#18;520001800002;#1;#19;520001900002;#1;#20;520002000002;#1;#21;520002100002;#1;#22;520002200002;#1;#23;520002300002;#1;#24;520002400002;#1;#25;520002500002;#1;" +
               "#26;520002600002;#1;#27;520002700002;#1;#28;520002800002;#1;#29;520002900002;#1;#30;520003000002;#1;#31;520003100002;#1;#32;520003200002;#1;#33;520003300002;#1;" +
               "#34;520003400002;#1;#35;520003500002;#1;#36;520003600002;#1;#37;520003700002;#1;#38;520003800002;#1;#39;520003900002;#1;#40;520004000002;#1;#41;520004100002;#1;" +
               "#43;520004200002;#1);2)))";
            Parent.Calculate(exp);

            exp = "SETVARIABLE(#LZ16;LISTNOTEMPTY(LISTCREATE2(#07nn00400003;#07nn00600003;#07nn02300003);1))";
            Parent.Calculate(exp);

            // PR2, PR3, PR4, LP41, LP2 and LP34 are each set only when their query returns rows.
            // Otherwise that variable is not assigned here. The queries use different ids: PR4
            // uses Id33, LP41 uses Id42 and LP34 uses Id34.
            _selectList = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
               RepPar.TableNo, "V_SelectList_PR2_990", null, Id32, null, null, null, 30, 2);
            if (_selectList.Rows.Any())
            {
                list = Convert_OiDataTable_B2List(_selectList);
                SetVariableInt("PR2", list);
            }
            _selectList = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "V_SelectList_PR3_990", null, Id32, null, null, null, 30, 2);
            if (_selectList.Rows.Any())
            {
                list = Convert_OiDataTable_B2List(_selectList);
                SetVariableInt("PR3", list);
            }
            _selectList = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "V_SelectList_PR4_990", null, Id33, null, null, null, 30, 2);
            if (_selectList.Rows.Any())
            {
                list = Convert_OiDataTable_B2List(_selectList);
                SetVariableInt("PR4", list);
            }
            _selectList = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "V_SelectList_LP41_990", null, Id42, null, null, null, 30, 2);
            if (_selectList.Rows.Any())
            {
                list = Convert_OiDataTable_B2List(_selectList);
                SetVariableInt("LP41", list);
            }

            exp = "SETVARIABLE(#LP42;LISTNOTEMPTY(LISTCREATE2(#09nn00400003);1))";
            Parent.Calculate(exp);

            _selectList = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "V_SelectList_LP2_990", null, Id32, null, null, null, 30, 2);
            if (_selectList.Rows.Any())
            {
                list = Convert_OiDataTable_B2List(_selectList);
                SetVariableInt("LP2", list);
            }

            _selectList = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId),
                RepPar.DbName, RepPar.TableNo, "V_SelectList_LP34_1078", null, Id34, null, null, null, 30, 2);
            if (_selectList.Rows.Any())
            {
                list = Convert_OiDataTable_B2List(_selectList);
                SetVariableInt("LP34", list);
            }
        }

        /// <summary>
        /// Applies only when IsExist32 is true. The left value is the sum of three column totals,
        /// and the right value is the column-16 sum for Id32 with a trailing ".00" cut off, so
        /// "1500.00" becomes "1500" while "1500.50" stays as it is. It returns true even when the
        /// right value stays null.
        /// </summary>
        public bool V11_1078(out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            if (IsExist32)
            {
                rezL = (Parent.Calculate("SUM(TOTAL(7000005xxx07);TOTAL(7000005xxx08);TOTAL(7000005xxx09))") ?? "").ToString();
                var i = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                          RepPar.TableNo, "GetSumCol", new List<string> { "16" }, Id32, null, null, null, 30, 2) as List<string>;
                if (i != null && i.Any())
                {
                    rezR = i[0];
                    if (rezR != null && rezR.EndsWith(".00"))
                    {
                        rezR = rezR.Substring(0, rezR.Length - 3);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies when the expression yields "1". The right value adds the column-16 sum for Id32
        /// to the column-7 sum for Id34 and formats the total with ClientCulture.
        /// </summary>
        public bool V19_1078(out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            string s = "";
            string q = "";
            if ((string)(Parent.Calculate("IFEXISTTABLE(#01;IFEQUAL(QUARTERNUMBER;#4;1;IFEQUAL(MONTHNUMBER;#12;1;0));0)") ?? "") == "1")
            {
                rezL = (Parent.Calculate("EQUAL(010000400004)") ?? "").ToString();
                var res1 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                      RepPar.TableNo, "GetSumCol", new List<string> { "16" }, Id32, null, null, null, 30, 2);
                var res2 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                       RepPar.TableNo, "GetSumCol", new List<string> { "7" }, Id34, null, null, null, 30, 2);

                var i = res1 as List<string>;
                if (i != null && i.Any())
                {
                    s = i[0];
                }
                i = res2 as List<string>;
                if (i != null && i.Any())
                {
                    q = i[0];
                }
                // A missing or unparsable sum leaves its TryParse result at 0, so s = "100" and q
                // = "" give "100".
                decimal n1, n2;
                decimal.TryParse(s, out n1);
                decimal.TryParse(q, out n2);
                rezR = (n1 + n2).ToString(B2Culture.ClientCulture);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Every branch result in this expression is the swap of the one in V19_1078 (1 and 0
        /// exchanged, fallback 1 instead of 0). So for the same document, exactly one of the two
        /// methods passes its condition. The left value is "1" when IsExist34 is true, and it is
        /// compared with "0".
        /// </summary>
        public bool V114_1078(out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            if ((string)(Parent.Calculate("IFEXISTTABLE(#01;IFEQUAL(QUARTERNUMBER;#4;0;IFEQUAL(MONTHNUMBER;#12;0;1));1)") ?? "") == "1")
            {
                rezL = IsExist34 ? "1" : "0";
                rezR = "0";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Leaves both outputs null and ignores checkup and numRow. V228, V229, V290, V292 and V345
        /// below do the same.
        /// </summary>
        public void V17_1078(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        /// <summary>
        /// A per-row check that evaluates both checkup expressions with an empty dynamic cell key
        /// for numRow as their context. It is skipped, with both outputs left null, when IsExist300
        /// is false or the row's "010000200001" cell equals "42".
        /// </summary>
        public void V15_1078(B2Checkup checkup, int numRow, int?[] orderNums, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            string val = CellKey.MakeEmptyDynamicCellKey(0, numRow);
            if (IsExist300 && Kb.GetValue2("010000200001", 0, numRow) != "42")
            {
                rezL = (Parent.Calculate(checkup.ExpressL, val, orderNums) ?? "").ToString();
                rezR = (Parent.Calculate(checkup.ExpressR, val, orderNums) ?? "").ToString();
            }
        }

        public void V228_1078(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        public void V229_1078(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        public void V290_1078(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        public void V292_1078(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        public void V345_1078(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        /// <summary>
        /// Applies only to corrections, meaning CorrectionNumber is not 0. The left value counts up
        /// to three conditions, compared against "0": IsExist400, IsExist4100, and the table-#08
        /// expression not yielding "1". For example, IsExist400 true, IsExist4100 false and "1"
        /// from the expression give "1".
        /// </summary>
        public bool V57_1078(out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            if (RepPar.CorrectionNumber == 0)
                return false;
            rezL = ((IsExist400 ? 1 : 0) + (IsExist4100 ? 1 : 0) + Convert.ToInt32(Parent.Calculate("IFEXISTTABLE(#08;1;0)").ToString() != "1")).ToString();
            rezR = "0";
            return true;
        }

        /// <summary>
        /// Always returns true. The left value comes from ExpressL in the row's context. The right
        /// value is the raw column-16 sum for Id32 without the ".00" trimming that V11_1078
        /// applies, so "1500.00" stays as it is, and it stays null when no sum comes back.
        /// </summary>
        public bool V119_1078(B2Checkup checkup, int numRow, int?[] orderNums, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            string val = CellKey.MakeEmptyDynamicCellKey(0, numRow);
            rezL = (Parent.Calculate(checkup.ExpressL, val, orderNums) ?? "").ToString();

            var i = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                      RepPar.TableNo, "GetSumCol", new List<string> { "16" }, Id32, null, null, null, 30, 2) as List<string>;
            if (i != null && i.Any())
            {
                rezR = i[0];
            }
            return true;
        }
    }
}
