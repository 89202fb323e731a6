/*
 * Computes checks and fills lists for form "1078", with the data held in a big-data store. Most
 * methods pass the document id, database name and table number from RepPar, plus a part id, to
 * CalculateCommand.Execute under a named command. Some then write the returned rows into Kb cells,
 * or into dynamic rows of Dc elements. InitCalcCheck_1078 sets the part ids Id32, Id33, Id42 and
 * Id34, so it has to run before any method that passes them. The check methods return false to
 * skip a check, and give their left and right values through out parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Core;
using DrasaVex.Core.Exceptions;
using DrasaVex.Core.Utils;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.WorkDays;
using DevExpress.XtraEditors.Controls;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    public partial class B2BaseFunctions
    {
        /// <summary>
        /// Checks the filter first, then asks the store for "GetSumManyCol" twice with the same
        /// arguments, once for part Id9 and once for Id91. rezL stays null unless the combined list
        /// is non-empty and every entry parses as a decimal. Math.Round here rounds a midpoint to
        /// even, so a total of 15.5 gives "16" and 14.5 gives "14". When the method returns true,
        /// rezR is always "0.00".
        /// </summary>
        public bool V079_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            // A blank filter means the check always runs.
            if (!string.IsNullOrWhiteSpace(checkup.Filter))
            {
                var f = Parent.Calculate(checkup.Filter, null, null);
                // Only a non-null result other than the string "0" lets the check go on.
                if (f == null || (string)f == "0") return false;
            }

            var rez = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "GetSumManyCol", new List<string> { "22", "23", "27" }, Id9, null, null, null, 30, 2, new List<string>{"2","06"});
            var rez1 = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "GetSumManyCol", new List<string> { "22", "23", "27" }, Id91, null, null, null, 30, 2, new List<string>{"2","06"});
            var rr = rez as List<string>;
            // The second result is appended after the first, so rr holds the Id9 total and then
            // the Id91 total.
            rr.AddRange(rez1 as List<string>);
            decimal t;
            // The two totals are added and rounded to a whole number in the client culture.
            if (rr.Any() && rr.All(s => decimal.TryParse(s, out t)))
                rezL = Math.Round(rr.Sum(s => decimal.Parse(s))).ToString(B2Culture.ClientCulture);

            rezR = "0.00";
            return true;
        }

        /// <summary>
        /// Passes the checkup to V078_752 and returns its result and both out values unchanged.
        /// </summary>
        public bool V0116_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            return V078_752(checkup, out rezL, out rezR);
        }

        /// <summary>
        /// The store command takes Id8 and Id81 as strings. The check is skipped when nothing comes
        /// back, when the list is empty, or when the first entry is exactly "FALSE" (the comparison
        /// is case-sensitive). Otherwise rezL is the value of cell "010001500005" read through Kb,
        /// and rezR is "0".
        /// </summary>
        public bool V0136_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            var rez = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "V0136_752", new List<string> { Id8.ToString(), Id81.ToString() }) as List<string>;

            if (rez == null || !rez.Any() || rez[0] == "FALSE")
                return false;

            rezL = Kb.GetValue2("010001500005", 0, 0, "", false);
            rezR = "0";

            return true;
        }

        /// <summary>
        /// Does nothing unless the form is a big-data form numbered "1078", so in any other case
        /// the part ids keep their earlier values.
        /// </summary>
        public void InitCalcCheck_1078(bool isFull)
        {
            if (TemplateUtils.IsInoBigData(RepPar.DocFormNum) && RepPar.DocFormNum == "1078")
            {
                Id32 = GetPartId_All("32");
                Id33 = GetPartId_All("33");
                Id42 = GetPartId_All("42");
                Id34 = GetPartId_All("34");

                // Each flag is true when the matching part holds data.
                IsExist32 = !IsEmptyPart_All(Id32);
                IsExist33 = !IsEmptyPart_All(Id33);
                IsExist42 = !IsEmptyPart_All(Id42);
                IsExist34 = !IsEmptyPart_All(Id34);

                // The delete runs before the four creates, which then go in the order 32, 33, 42,
                // 34.
                if (isFull)
                {
                    DeleteData_All(null);
                    CreateData_All(Id32);
                    CreateData_All(Id33);
                    CreateData_All(Id42);
                    CreateData_All(Id34);
                }
            }
        }

        /// <summary>
        /// Runs the store command "CreateLz3_990" against part Id32.
        /// </summary>
        public void CreateLz3_1078()
        {
            DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "CreateLz3_990", null, Id32);
        }

        /// <summary>
        /// Builds key/value pairs and sends them to the store as the list argument for part Id32.
        /// </summary>
        public void UpdateListData_02_1_1078()
        {
            var list = new List<TwoString>();

            // A blank quarter number is sent as "0", and the month below is handled the same way.
            var quarter = QuarterNumber("").ToString();
            if (string.IsNullOrWhiteSpace(quarter)) quarter = "0";

            var month = MonthNumber("").ToString();
            if (string.IsNullOrWhiteSpace(month)) month = "0";

            list.Add(new TwoString("Q", quarter));
            list.Add(new TwoString("M", month));
            // The dots in these date formats are literal, so BD and ED always read day.month.year
            // with dots, whatever the culture.
            list.Add(new TwoString("BD", RepPar.PeriodStart.ToString("dd.MM.yyyy")));
            list.Add(new TwoString("ED", RepPar.PeriodEnd.ToString("dd.MM.yyyy")));

            list.Add(new TwoString("10", GetKbkByCode("676").ToString()));
            list.Add(new TwoString("01", GetKbkByCode("674").ToString()));
            list.Add(new TwoString("02", GetKbkByCode("674").ToString()));
            list.Add(new TwoString("03", GetKbkByCode("674").ToString()));
            list.Add(new TwoString("04", GetKbkByCode("674").ToString()));
            list.Add(new TwoString("05", GetKbkByCode("674").ToString()));
            list.Add(new TwoString("42", GetKbkByCode("674").ToString()));
            list.Add(new TwoString("41", GetKbkByCode("672").ToString()));
            list.Add(new TwoString("43", GetKbkByCode("672").ToString()));
            list.Add(new TwoString(" ", GetKbkByCode("672").ToString()));

            // Only the January key uses the following year. For a period starting in year Y, the
            // first key is "28.01." followed by Y+1, and the others end in Y. Each value is the
            // next work day string for the 28th of that month.
            list.Add(new TwoString("28.01." + (RepPar.PeriodStart.Year + 1),
                WorkDays.GetNextWorkDayString(new DateTime(RepPar.PeriodStart.Year + 1, 1, 28))));
            list.Add(new TwoString("28.02." + (RepPar.PeriodStart.Year),
                WorkDays.GetNextWorkDayString(new DateTime(RepPar.PeriodStart.Year, 2, 28))));
            list.Add(new TwoString("28.03." + (RepPar.PeriodStart.Year),
                WorkDays.GetNextWorkDayString(new DateTime(RepPar.PeriodStart.Year, 3, 28))));
            list.Add(new TwoString("28.04." + (RepPar.PeriodStart.Year),
                WorkDays.GetNextWorkDayString(new DateTime(RepPar.PeriodStart.Year, 4, 28))));
            list.Add(new TwoString("28.05." + (RepPar.PeriodStart.Year),
                WorkDays.GetNextWorkDayString(new DateTime(RepPar.PeriodStart.Year, 5, 28))));
            list.Add(new TwoString("28.06." + (RepPar.PeriodStart.Year),
                WorkDays.GetNextWorkDayString(new DateTime(RepPar.PeriodStart.Year, 6, 28))));
            list.Add(new TwoString("28.07." + (RepPar.PeriodStart.Year),
                WorkDays.GetNextWorkDayString(new DateTime(RepPar.PeriodStart.Year, 7, 28))));
            // This key has a dot before the year, so it reads as "28.08.2024" for a 2024 period,
            // like the other month keys.
            list.Add(new TwoString("28.08." + (RepPar.PeriodStart.Year),
                WorkDays.GetNextWorkDayString(new DateTime(RepPar.PeriodStart.Year, 8, 28))));
            list.Add(new TwoString("28.09." + (RepPar.PeriodStart.Year),
                WorkDays.GetNextWorkDayString(new DateTime(RepPar.PeriodStart.Year, 9, 28))));
            list.Add(new TwoString("28.10." + (RepPar.PeriodStart.Year),
                WorkDays.GetNextWorkDayString(new DateTime(RepPar.PeriodStart.Year, 10, 28))));
            list.Add(new TwoString("28.11." + (RepPar.PeriodStart.Year),
                WorkDays.GetNextWorkDayString(new DateTime(RepPar.PeriodStart.Year, 11, 28))));
            list.Add(new TwoString("28.12." + (RepPar.PeriodStart.Year),
                WorkDays.GetNextWorkDayString(new DateTime(RepPar.PeriodStart.Year, 12, 28))));

            // The pairs go in as the eighth argument, with Id32 as the part.
            DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "UpdateListData_02_1_1078", null, Id32, null, list);
        }

        /// <summary>
        /// Runs "UpdateListData_11_1_990" against part Id42.
        /// </summary>
        public void UpdateListData_11_1_1078()
        {
            DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "UpdateListData_11_1_990", null, Id42);
        }

        /// <summary>
        /// Runs "UpdateListData_14_1_1078" against part Id34.
        /// </summary>
        public void UpdateListData_14_1_1078()
        {
            DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "UpdateListData_14_1_1078", null, Id34);
        }

        /// <summary>
        /// hh is the name of a list that the store command reads. When the period starts on 01.01,
        /// hh stays empty and no list is built.
        /// </summary>
        public void CreateLz5_1078()
        {
            var hh = "";

            if (RepPar.PeriodStart.ToString("dd.MM") != "01.01")
            {
                // A result of "1" reuses list LZ1. Any other result builds a temporary list from
                // the cells named in List_lz5_1078_1.
                var isCurPeriod = (string)IfExistPrev("1;0") == "1";
                if (!isCurPeriod)
                {
                    var tt = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string));
                    foreach (var w in List_lz5_1078_1)
                    {
                        // w[1] is a Kb cell id, and a row is added only when that cell is not
                        // blank.
                        var rr = Kb.GetValue2(w[1], 0, 0, "", false);
                        if (!string.IsNullOrWhiteSpace(rr))
                            tt.AddRow(w[0], rr, w[2], w[3]);
                    }
                    // A fresh GUID gives each call its own list name.
                    var rr1 = Guid.NewGuid();
                    hh = rr1.ToString();
                    CreateListFomOiTable(Id32, hh, tt);
                }
                else
                {
                    // If LZ1 is missing or has no rows, hh stays empty.
                    var ll = GetList("LZ1");
                    if (ll != null && ll.Rows.Any())
                    {
                        var tt = new OiDataTable("col1", typeof(string), "col2", typeof(string));
                        foreach (var row in ll.Rows)
                            tt.AddRow(row[1].Value, row[2].Value);

                        CreateListFomOiTable(Id32, "LZ1", tt);

                        hh = "LZ1";
                    }
                }
            }

            // Id34 travels as a string argument next to the list name, while Id32 is the part.
            DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "CreateLz5_1078", new List<string> { hh, Id34.ToString() }, Id32);

            // Only the temporary GUID-named list is deleted, and only after the command has used
            // it. LZ1 and the empty name are left alone.
            if (hh != "LZ1" && !string.IsNullOrWhiteSpace(hh))
            {
                DeleteData_All(hh);
            }
        }

        /// <summary>
        /// Sends the value of cell "600078000002" and Id34 as arguments to "CreateLz34_1078" for
        /// part Id32.
        /// </summary>
        public void CreateLz34_1078()
        {
            var ll = new List<string>
            {
                Kb.GetValue2("600078000002", 0, 0, "", false),
                Id34.ToString()
            };

            DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "CreateLz34_1078", ll, Id32);
        }

        /// <summary>
        /// Fetches rows with columns tp1 and sm for part Id32. For each dynamic row of element
        /// "0100002", it writes three truncated amounts: column 3 is a formula result, column 4 is
        /// the sum of sm over the store rows matching that row's tp1, and column 2 is their total.
        /// A zero is written as an empty string.
        /// </summary>
        public void SelectList_01_1_1078()
        {
            var rr = (OiDataTable)DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "SelectList_01_1_1078", null, Id32);

            var dyn = Dc.GetElement(_reportId, "010000000000", "0100002", "0");
            if (dyn != null)
            {
                // ii[1] counts the dynamic rows handled so far, starting at 1 for the first row,
                // and it is passed to Parent.Calculate with the formula. ii[0] stays 0.
                var ii = new int?[2] { 0, 0 };

                foreach (var k in dyn.DynamicList)
                {
                    // The row count is the same for every dynamic row, so either all rows are
                    // computed or all four columns are cleared, including the tp1 cell.
                    if (rr.RowCount > 0)
                    {
                        ii[1]++;

                        var tp1 = Kb.GetValue2("010000200001", 0, k.Value, "", false);
                        // The formula gives 0 when the period starts on January 1, and otherwise a
                        // LISTSUM over LZ6 keyed by tp1.
                        var f = Parent.Calculate("IFEQUAL(PERIOD(#0);DATESERIAL(YEAR;01;01);0;LISTSUM($LZ6;1;" + tp1 + ";2))", null, ii);
                        decimal d;
                        // A null or blank result counts as "0". If parsing fails, TryParse sets d
                        // to 0, so column 3 is left unwritten, but the total still adds 0.
                        if (decimal.TryParse(f == null || string.IsNullOrWhiteSpace(f.ToString()) ? "0" : f.ToString(), out d))
                        {
                            Kb.SetValue2("010000200003", d == 0 ? "" : Math.Truncate(d).ToString(), 0, k.Value, true);
                        }

                        var sm1 = rr.Rows.Where(rr1 => rr1.GetString("tp1") == tp1).Sum(r => r.GetDecimal("sm"));
                        Kb.SetValue2("010000200004", sm1 == 0 ? "" : Math.Truncate(sm1).ToString(), 0, k.Value, true);

                        // The total is truncated only after adding, so 120.7 and 30.6 give "120"
                        // and "30", but a total of "151", not 150.
                        var res = d + sm1;
                        Kb.SetValue2("010000200002", res == 0 ? "" : Math.Truncate(res).ToString(), 0, k.Value, true);
                    }
                    else
                    {
                        Kb.SetValue2("010000200001", "", 0, k.Value, true);
                        Kb.SetValue2("010000200002", "", 0, k.Value, true);
                        Kb.SetValue2("010000200003", "", 0, k.Value, true);
                        Kb.SetValue2("010000200004", "", 0, k.Value, true);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches rows from the store, and when there are any, rebuilds the dynamic rows of
        /// "7000005" from them. When none come back, the existing bindings stay as they are.
        /// </summary>
        public void SetDynamicRow_LZ2_70_1078()
        {
            var rez = (OiDataTable)DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "SetDynamicRow_LZ2_70_990", null);

            if (rez.Rows.Any())
            {
                // ToList copies the matching bindings first, so removing entries does not change
                // the collection being enumerated.
                foreach (var di in Kb.Bindings.Where(w => w.Key.StartsWith("7000005")).ToList())
                {
                    Kb.Bindings.Remove(di.Key);
                }

                // The name is based on the current count, so with 3 nested objects the new one is
                // "Nobject_3".
                var obj = "Nobject_" + Parent.NestedObjectsDictionary.Count;
                var list = Convert_OiDataTable_B2List(rez);
                Parent.NestedObjectsDictionary.Add(obj, list);
                SetDynamicRow(obj + ";#7000005xxx02");
            }
        }

        /// <summary>
        /// Runs "CreateLz4_844" against part Id33.
        /// </summary>
        public void CreateLz4_1078()
        {
            DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "CreateLz4_844", null, Id33);
        }

        /// <summary>
        /// Runs "CreateLz2_844" against part Id32.
        /// </summary>
        public void CreateLz2_1078()
        {
            DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "CreateLz2_844", null, Id32);
        }

        /// <summary>
        /// For each dynamic row of "7000005", the row's key from cell 700000500002 is matched
        /// against tp3 in rows whose tp1 is "1", "2" or "3". The truncated sm of each match fills
        /// cells 07, 08 and 09. A missing match or a zero writes null.
        /// </summary>
        public void SelectList_70_1_1078()
        {
            var rr = (OiDataTable)DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "SelectList_70_1_990", null, Id32);

            var dyn = Dc.GetElement(_reportId, "700000500002", "7000005", "0");
            if (dyn != null)
            {
                foreach (var k in dyn.DynamicList)
                {
                    var tp4 = Kb.GetValue2("700000500002", 0, k.Value, "", false);

                    // FirstOrDefault takes only the first matching row, so any later duplicates
                    // are ignored.
                    var r1 = rr.Rows.FirstOrDefault(rr1 => rr1.GetString("tp1") == "1" && rr1.GetString("tp3") == tp4);
                    var r2 = rr.Rows.FirstOrDefault(rr1 => rr1.GetString("tp1") == "2" && rr1.GetString("tp3") == tp4);
                    var r3 = rr.Rows.FirstOrDefault(rr1 => rr1.GetString("tp1") == "3" && rr1.GetString("tp3") == tp4);

                    decimal m1 = 0, m2 = 0, m3 = 0;

                    if (r1 != null) m1 = Math.Truncate(r1.GetDecimal("sm"));
                    if (r2 != null) m2 = Math.Truncate(r2.GetDecimal("sm"));
                    if (r3 != null) m3 = Math.Truncate(r3.GetDecimal("sm"));

                    Kb.SetValue2("700000500007", (m1 == 0 ? null : m1.ToString()), 0, k.Value, true);

                    // A period within one month, such as March to March, fills only cell 07 and
                    // clears 08 and 09. A period from January to March fills all three.
                    if (RepPar.PeriodEnd.Month != RepPar.PeriodStart.Month)
                    {
                        Kb.SetValue2("700000500008", (m2 == 0 ? null : m2.ToString()), 0, k.Value, true);
                        Kb.SetValue2("700000500009", (m3 == 0 ? null : m3.ToString()), 0, k.Value, true);
                    }
                    else
                    {
                        Kb.SetValue2("700000500008", null, 0, k.Value, true);
                        Kb.SetValue2("700000500009", null, 0, k.Value, true);
                    }
                }
            }
        }

        /// <summary>
        /// Runs "CreateLz17_990" against part Id32.
        /// </summary>
        public void CreateLz17_1078()
        {
            DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "CreateLz17_990", null, Id32);
        }

        /// <summary>
        /// Runs only when the period ends on 31.12, and otherwise does nothing.
        /// </summary>
        public void CreateLz18_1078()
        {
            if (RepPar.PeriodEnd.ToString("dd.MM") == "31.12")
            {
                DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                    RepPar.TableNo, "CreateLz18_1078", null, Id34);
            }
        }

        /// <summary>
        /// Runs "CreateLz17_4_990" against part Id42.
        /// </summary>
        public void CreateLz17_4_1078()
        {
            DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                RepPar.TableNo, "CreateLz17_4_990", null, Id42);
        }
    }
}
