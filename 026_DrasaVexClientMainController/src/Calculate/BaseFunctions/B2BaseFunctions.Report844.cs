/*
 * These methods run calculation steps for report 844. Each one calls CalculateCommand.Execute with
 * the current document id, database name and table number, and passes a step name equal to its own
 * method name; some calls also pass a prepared key/value list or a list name. Where a step returns
 * an OiDataTable, the rows are handled in one of two ways: they are stored in
 * Parent.NestedObjectsDictionary under a generated "Nobject_N" key and handed to SetDynamicRow, or
 * they are summed per dynamic row and written back through Kb.SetValue2. CreateLz5_844 builds
 * temporary lists before its step runs and deletes them afterwards, except for the shared LZ1
 * list. ClearUtochPart_844 clears and refreshes a report part on later corrections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.Command;
using RENBERIO.SysLib;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    public partial class B2BaseFunctions
    {
        #region Декларация 01-0100001

        /// <summary>
        /// Passes Id31 as the last argument, unlike CreateLz3_844 and CreateLz2_844, which pass
        /// Id3.
        /// </summary>
        public void CreateLz4_844()
        {
            var tempLz1 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "CreateLz4_844", null, Id31);
        }

        public void CreateLz3_844()
        {
            var tempLz1 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "CreateLz3_844", null, Id3);
        }

        public void CreateLz2_844()
        {
            var tempLz1 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "CreateLz2_844", null, Id3);
        }

        public void UpdateListData_02_1_844()
        {
            var listLz2 = new List<TwoString>();

            //0100001
            string q = QuarterNumber("").ToString();
            // Falls back to "0" when the quarter text is empty or whitespace, so the Q entry
            // always has a value.
            if (String.IsNullOrWhiteSpace(q)) q = "0";
            listLz2.Add(new TwoString("Q", q));
            // In a custom format string the dots are literal, so this text is day.month.year
            // whatever the current culture is.
            listLz2.Add(new TwoString("BD", RepPar.PeriodStart.ToString("dd.MM.yyyy")));
            listLz2.Add(new TwoString("ED", RepPar.PeriodEnd.ToString("dd.MM.yyyy")));
            listLz2.Add(new TwoString("10", GetKbkByCode("676").ToString()));
            // Keys "01" through "05" all get the same value, looked up with code "674".
            listLz2.Add(new TwoString("01", GetKbkByCode("674").ToString()));
            listLz2.Add(new TwoString("02", GetKbkByCode("674").ToString()));
            listLz2.Add(new TwoString("03", GetKbkByCode("674").ToString()));
            listLz2.Add(new TwoString("04", GetKbkByCode("674").ToString()));
            listLz2.Add(new TwoString("05", GetKbkByCode("674").ToString()));
            // The key here is a single space, not an empty string.
            listLz2.Add(new TwoString(" ", GetKbkByCode("672").ToString()));

            var tempLz1 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "UpdateListData_02_1_844", null, Id3, null, listLz2);
        }

        public void UpdateListData_02_2_844()
        {
            // This runs only for corrections; for a primary report (CorrectionNumber 0) no step is
            // executed.
            if (RepPar.CorrectionNumber > 0)
            {
                var listLz2 = new List<TwoString>();

                var tempLz2 = GetList("LZ9");
                foreach (var one in tempLz2.Rows)
                {
                    // Rows with one cell or fewer are skipped because the code below reads one[1]
                    // and one[2].
                    if (one.Cells.Count <= 1) continue;
                    var two = listLz2.Find(a => a.Value_K == one[1].Value);
                    if (two == null)
                    {
                        // The first row for a key is stored with its raw text from column 2,
                        // without parsing it.
                        listLz2.Add(new TwoString(one[1].Value, one[2].Value));
                        continue;
                    }
                    decimal v1, v2;
                    // Later rows with the same key are added to the stored value, but only when
                    // both texts parse as decimals; if either fails, the stored value stays as it
                    // was. Example: rows (A,"10"), (A,"5"), (A,"x") leave A = "15". Both parsing
                    // and formatting use the current culture.
                    if (decimal.TryParse(one[2].Value, out v1) && decimal.TryParse(two.Value_V, out v2))
                        two.Value_V = (v1 + v2).ToString(CultureInfo.CurrentCulture);
                }

                var tempLz1 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "UpdateListData_02_2_844", null, Id3, null, listLz2);
            }
        }

        public void SetDynamicRow_LZ5_01_844()
        {
            var tempLz = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "SetDynamicRow_LZ5_01_844");
            // Nothing is registered when the step returns no rows, so SetDynamicRow is not called.
            if (tempLz.Rows.Any())
            {
                // The key comes from the dictionary's current size. With two entries already
                // present it is "Nobject_2". Dictionary.Add throws if that key is already taken.
                string tek = "Nobject_" + Parent.NestedObjectsDictionary.Count;
                Parent.NestedObjectsDictionary.Add(tek, Convert_OiDataTable_B2List(tempLz));
                // The argument is the nested-object key followed by the row pattern, separated by
                // ";".
                SetDynamicRow(tek + ";#0100002xxx01");
            }
        }

        public void CreateLz5_844()
        {
            string newListSp5 = "";
            const string LZ = "LZ1";

            // For a period that starts on 1 January the list name stays empty, and the step runs
            // with "".
            if (RepPar.PeriodStart.ToString("dd.MM") != "01.01")
            {
                // The direct cast throws if IfExistPrev returns a non-string value. A null result
                // simply compares unequal to "1", which leads to the rebuild branch.
                bool sp20 = "1" == (string)IfExistPrev("1;0");
                if (!sp20)
                {
                    OiDataTable lz = new OiDataTable(new object[] { "col1", typeof(string), "col2", typeof(string), "col3", typeof(string) });
                    // Column 1 of each List_lz5_844 entry is resolved through Kb.GetValue2.
                    // Entries whose resolved value is blank are dropped.
                    foreach (var rr in List_lz5_844)
                    {
                        var tt = Kb.GetValue2(rr[1]);
                        if (!String.IsNullOrWhiteSpace(tt))
                            lz.AddRow(new object[] { rr[0], tt, rr[2] });
                    }

                    // A fresh GUID name keeps this temporary list separate from other lists. The
                    // list is deleted after the step.
                    newListSp5 = Guid.NewGuid().ToString();
                    CreateListFomOiTable(Id3, newListSp5, lz);
                }

                else
                {
                    var listLz = GetList(LZ);
                    // When LZ1 is missing or empty, no list is created and the step receives "".
                    if (listLz != null && listLz.Rows.Any())
                    {
                        OiDataTable lz = new OiDataTable(new object[] { "col1", typeof(string), "col2", typeof(string) });
                        foreach (var rr in listLz.Rows)
                            lz.AddRow(new object[] { rr[1].Value, rr[2].Value });

                        // LZ1 is recreated with only columns 1 and 2 and is kept after the step,
                        // so the delete below does not touch it.
                        CreateListFomOiTable(Id3, LZ, lz);
                        newListSp5 = LZ;
                    }
                }
            }

            var tempLz1 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "CreateLz5_844", new List<string> { newListSp5 }, Id3);
            // Deletes only the GUID-named temporary list; it skips LZ1 and the empty name.
            if (newListSp5 != LZ && !String.IsNullOrWhiteSpace(newListSp5))
                DeleteData_All(newListSp5);
        }

        public void SelectList_01_1_844()
        {
            OiDataTable TTL = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "SelectList_01_1_844", null, Id3);

            var gr = Dc.GetElement(_reportId, "010000000000", "0100002");

            // Index 1 counts the dynamic rows that have been processed and is passed to
            // Parent.Calculate as the current row position.
            Int32?[] lzCountNest = { 0, 0 };
            if (gr != null)
                foreach (var d in gr.DynamicList)
                {
                    // When the step returns no rows, every row's five cells are cleared, including
                    // the key cell 001, and the counter is not advanced.
                    if (TTL.RowCount > 0)
                    {
                        lzCountNest[1]++;

                        string t1 = Kb.GetValue2("010000200001", 0, d.Value);
                        // t1 is spliced into the formula as the LISTSUM key.
                        var s = Parent.Calculate("IFEQUAL(PERIOD(#0);DATESERIAL(YEAR;01;01);0;LISTSUM($LZ6;1;" + t1 + ";2))", null, lzCountNest);
                        decimal s1;
                        // A null or blank formula result is treated as "0". If parsing fails, cell
                        // 003 is not written and s1 stays 0, so the total below is still computed.
                        if (decimal.TryParse(s == null || String.IsNullOrWhiteSpace(s.ToString()) ? "0" : s.ToString(), out s1))
                            Kb.SetValue2("010000200003", s1 == 0 ? "" : Math.Truncate(s1).ToString(), 0, d.Value);

                        //    стр 020
                        decimal s2 = TTL.Rows.Where(rr => rr.GetString("tp1") == t1 && rr.GetString("tp2") == "1").Sum(r => r.GetDecimal("sm"));
                        // Sums column sm over rows whose tp1 equals t1 and whose tp2 is "1". A
                        // zero total is written as an empty cell.
                        Kb.SetValue2("010000200004", s2 == 0 ? "" : Math.Truncate(s2).ToString(), 0, d.Value);
                        //    стр 030
                        decimal s3 = TTL.Rows.Where(rr => rr.GetString("tp1") == t1 && rr.GetString("tp2") == "2").Sum(r => r.GetDecimal("sm"));
                        Kb.SetValue2("010000200005", s3 == 0 ? "" : Math.Truncate(s3).ToString(), 0, d.Value);
                        //    стр 010
                        decimal s0 = s1 + s2 + s3;
                        // The total is truncated after the three parts are added, not part by
                        // part. Example: s1 = 0.6, s2 = 0.6, s3 = 0 gives "0", "0" and "" for the
                        // parts but "1" for the total.
                        Kb.SetValue2("010000200002", s0 == 0 ? "" : Math.Truncate(s0).ToString(), 0, d.Value);
                    }
                    else
                    {
                        Kb.SetValue2("010000200001", "", 0, d.Value);
                        Kb.SetValue2("010000200002", "", 0, d.Value);
                        Kb.SetValue2("010000200003", "", 0, d.Value);
                        Kb.SetValue2("010000200004", "", 0, d.Value);
                        Kb.SetValue2("010000200005", "", 0, d.Value);
                    }
                }
        }

        #endregion Декларация 01-0100001


        #region Отчет 70

        public void SelectList_70_1_844()
        {
            OiDataTable TTL = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "SelectList_70_1_844", null, Id3);

            // Each dynamic row of element "7000005" is processed; nothing happens if the element
            // is not found.
            var gr = Dc.GetElement(_reportId, "700000000000", "7000005");
            if (gr != null)
            {
                Int32?[] lzCountNest = { 0, 0 };
                foreach (var d in gr.DynamicList)
                {
                    lzCountNest[1]++;
                    string s2 = Kb.GetValue2("700000500002", 0, d.Value);
                    string s5 = Kb.GetValue2("700000500005", 0, d.Value);
                    // Cell 003 gets a copy of cell 005 before the sum, which is matched on tp1 =
                    // 005 and tp2 = 002.
                    Kb.SetValue2("700000500003", s5, 0, d.Value);

                    decimal s4 = TTL.Rows.Where(rr => rr.GetString("tp1") == s5 && rr.GetString("tp2") == s2).Sum(r => r.GetDecimal("sm"));
                    // Unlike section 01, a zero sum here is written as "0" rather than left blank.
                    Kb.SetValue2("700000500004", Math.Truncate(s4).ToString(), 0, d.Value);
                }
            }
        }


        #endregion Отчет 70


        #region Отчет 844 - 7.2

        public void SetDynamicRow_LZ2_70_844()
        {
            OiDataTable TTL = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "SetDynamicRow_LZ2_70_844");
            if (TTL.Rows.Any())
            {
                string tek = "Nobject_" + Parent.NestedObjectsDictionary.Count;
                var list1 = Convert_OiDataTable_B2List(TTL);
                Parent.NestedObjectsDictionary.Add(tek, list1);
                // Works like SetDynamicRow_LZ5_01_844, but passes two row patterns after the key.
                SetDynamicRow(tek + ";#7000005xxx02;#7000005xxx05");
            }
        }

        #endregion Отчет 844 - 7.2


        #region Отчет 844 - 7.3


        /// <summary>
        /// Uses Id31, as CreateLz4_844 does.
        /// </summary>
        public void CreateLz8_844()
        {
            var tempLz1 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "CreateLz8_844", null, Id31);
        }


        #endregion Отчет 7.3

        #region Отчет 844 - 7.6

        public void UpdateListData_03_1_844()
        {
            // Uses the same LZ9 aggregation as UpdateListData_02_2_844, but the step name is
            // different and Id31 is passed.
            if (RepPar.CorrectionNumber > 0)
            {
                var listLz2 = new List<TwoString>();

                var tempLz2 = GetList("LZ9");
                foreach (var one in tempLz2.Rows)
                {
                    if (one.Cells.Count <= 1) continue;
                    var two = listLz2.Find(a => a.Value_K == one[1].Value);
                    if (two == null)
                    {
                        listLz2.Add(new TwoString(one[1].Value, one[2].Value));
                        continue;
                    }
                    decimal v1, v2;
                    if (decimal.TryParse(one[2].Value, out v1) && decimal.TryParse(two.Value_V, out v2))
                        two.Value_V = (v1 + v2).ToString(CultureInfo.CurrentCulture);
                }

                var tempLz1 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "UpdateListData_03_1_844", null, Id31, null, listLz2);
            }
        }

        public void SelectList_07_1_844()
        {
            OiDataTable TTL = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "SelectList_07_1_844", null, Id3);

            // No sub-element code is given here. The row index goes first in GetValue2 and
            // SetValue2 (d.Value, 0), the reverse of sections 01 and 70.
            var gr = Dc.GetElement(_reportId, "070000000000", null);
            if (gr != null)
            {
                foreach (var d in gr.DynamicList)
                {
                    string k1 = Kb.GetValue2("070000400003", d.Value, 0);

                    //    стр 020
                    var s2 = TTL.Rows.Where(rr => rr.GetString("tp1") == k1).Sum(r => r.GetDecimal("sm2"));
                    Kb.SetValue2("070002500003", s2 == 0 ? "" : s2.ToString(), d.Value, 0);
                    //    стр 030
                    var s3 = TTL.Rows.Where(rr => rr.GetString("tp1") == k1).Sum(r => r.GetDecimal("sm3"));
                    Kb.SetValue2("070002600003", s3 == 0 ? "" : s3.ToString(), d.Value, 0);
                    //    стр 040
                    var s4 = TTL.Rows.Where(rr => rr.GetString("tp1") == k1).Sum(r => r.GetDecimal("sm4"));
                    Kb.SetValue2("070002700003", s4 == 0 ? "" : s4.ToString(), d.Value, 0);
                    //    стр 050
                    var s5 = TTL.Rows.Where(rr => rr.GetString("tp1") == k1).Sum(r => r.GetDecimal("sm5"));
                    Kb.SetValue2("070002800003", s5 == 0 ? "" : s5.ToString(), d.Value, 0);
                }
            }
        }

        #endregion Отчет 7.6

        #region Отчет 844 - 8

        /// <summary>
        /// Runs the step with Id3 and no extra list.
        /// </summary>
        public void CreateLz17_844()
        {
            var tempLz1 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "CreateLz17_844", null, Id3);
        }


        #endregion Отчет 8

        #region Включение части отчета в корректировке

        public void ClearUtochPart_844(int? partId, string partCode)
        {
            // Blank values count as "0", so Convert.ToInt16 only fails on non-numeric text or on
            // values outside ±32767.
            string v1 = Kb.GetValue2("600078000001");
            if (String.IsNullOrWhiteSpace(v1)) v1 = "0";
            string v2 = Kb.GetValue2("600078000002");
            if (String.IsNullOrWhiteSpace(v2)) v2 = "0";

            // Clearing starts only from the second correction onward, and only when 001 is greater
            // than 002. Example: correction 2 with "3" and "1" clears the part; correction 1 never
            // does.
            if (RepPar.CorrectionNumber > 1 && Convert.ToInt16(v1) > Convert.ToInt16(v2))
            {
                ClearPart(partId, partCode);
                // The direct cast throws if the binding has another type. When no binding is
                // found, the null-conditional call skips the refresh.
                var temp = B2BindingContainer.Instance.GetBindingForBigReportPart(RepPar.ReportId, partCode);
                ((B2ReportBigPartBinding)temp)?.RefreshReportPart();
            }
        }

        #endregion Включение части отчета в корректировке


        #region На период штук

        //Доп заполнение после создания обЪекта данных отчета на период штук
        public void V00_844()
        {
            // Sends the same code-based entries as UpdateListData_02_1_844, without Q, BD and ED.
            List<TwoString> listLz2 = new List<TwoString>();

            //0100001
            listLz2.Add(new TwoString("10", GetKbkByCode("676").ToString()));
            listLz2.Add(new TwoString("01", GetKbkByCode("674").ToString()));
            listLz2.Add(new TwoString("02", GetKbkByCode("674").ToString()));
            listLz2.Add(new TwoString("03", GetKbkByCode("674").ToString()));
            listLz2.Add(new TwoString("04", GetKbkByCode("674").ToString()));
            listLz2.Add(new TwoString("05", GetKbkByCode("674").ToString()));
            listLz2.Add(new TwoString(" ", GetKbkByCode("672").ToString()));

            var tempLz1 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V00_844", null, Id3, null, listLz2);
        }

        #endregion На период
    }
}
