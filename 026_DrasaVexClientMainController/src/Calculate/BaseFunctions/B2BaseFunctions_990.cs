/*
 * Builds, checks and fills the data of report form 990 by sending named commands through
 * CalculateCommand.Execute, always with the document id, database name and table number from
 * RepPar, and usually with one part id. InitCalcCheck_990 sets Id32, Id33 and Id42, so it has to
 * run before the table methods that pass them. The check methods return a left and a right value
 * as strings, and each check runs only when its filter is empty or evaluates to "1". The table
 * methods do one of three things: forward a bare command, first build parameter pairs or a
 * temporary list table, or read a result table back and write truncated sums into dynamic rows.
 */
namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    using System;
    using System.Collections.Generic;
    using DrasaVex.Client.Main.Controller.Bindings;
    using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
    using DrasaVex.Client.Main.Controller.StandardReport;
    using DrasaVex.Client.Main.Controller.VerifyKS;
    using DrasaVex.Core;
    using DrasaVex.Core.Utils;
    using DrasaVex.CoreLib;
    using DrasaVex.Domain.BigData;
    using DrasaVex.Domain.BigData.Command;
    using DrasaVex.Domain.WorkDays;
    using System.Linq;
    using DevExpress.XtraPrinting;
    using DrasaVex.CoreLib.Data;

    public partial class B2BaseFunctions
    {

        #region Проверки контрольных соотношений

        #region проверка контрольных соотношений 1721

        //Проверим, верно ли, что: код строки 010 (графа 5 строки + графа 6 строки) = код строки 040 (графа 4) + код строки 041 (графа 4)
        public bool V22_1078(B2Checkup checkup, out string rezL, out string rezR)
        {
            // Both sides start as null. If a list is missing, empty or cannot be parsed, rezR
            // stays null, but rezL is still read and true is returned.
            rezL = null;
            rezR = null;
            // The check runs when Filter is blank or when Parent.Calculate on it yields the string
            // "1"; a null result counts as "". Any other result returns false and leaves both
            // sides null.
            if (string.IsNullOrWhiteSpace(checkup.Filter) || (string)(this.Parent.Calculate(checkup.Filter) ?? "") == "1")
            {
                // Runs "GetSumCol" for column "16" on part Id32. The first string of the returned
                // list is taken as the sum.
                object obj1 =
                    CalculateCommand.Execute(
                        new Guid(this.RepPar.DocId),
                        this.RepPar.DbName,
                        this.RepPar.TableNo,
                        "GetSumCol",
                        new List<string>()
                        {
                            "16"
                        },
                        this.Id32);
                // Runs the same command for column "7", but against part Id34.
                object obj2 =
                    CalculateCommand.Execute(
                        new Guid(this.RepPar.DocId),
                        this.RepPar.DbName,
                        this.RepPar.TableNo,
                        "GetSumCol",
                        new List<string>()
                        {
                            "7"
                        },
                        this.Id34);

                List<string> ss1 = obj1 as List<string>;
                List<string> ss2 = obj2 as List<string>;

                decimal val1 = new decimal();
                decimal val2 = new decimal();

                // The right side is set only when both lists parse. A partial sum is never
                // produced. Example: ["120.5"] and ["30"] give 150.5, formatted with
                // B2Culture.ClientCulture.
                if (ss1 != null
                    && ss1.Any() && decimal.TryParse(ss1[0], out val1)
                    && ss2 != null
                    && ss2.Any() && decimal.TryParse(ss2[0], out val2))
                {
                    rezR = (val1 + val2).ToString(B2Culture.ClientCulture);
                }
            }
            else
            {
                return false;
            }

            // Read only after the filter passes, because the else branch returns first. The left
            // side always comes from key "010000400004", whatever ExpressL holds.
            rezL = this.Kb.GetValue2("010000400004");
            return true;
        }


        //Проверим, верно ли, что: код строки 010 (графа 5 строки) = код строки 040 (графа 4)
        public bool V21_1078(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            // Uses the same filter gate as V22_1078, but the right side is only the Id32 column
            // "16" sum.
            if (string.IsNullOrWhiteSpace(checkup.Filter) || (string)(this.Parent.Calculate(checkup.Filter) ?? "") == "1")
            {
                object obj1 =
                    CalculateCommand.Execute(
                        new Guid(this.RepPar.DocId),
                        this.RepPar.DbName,
                        this.RepPar.TableNo,
                        "GetSumCol",
                        new List<string>()
                        {
                            "16"
                        },
                        this.Id32);
                List<string> ss1 = obj1 as List<string>;

                decimal val1 = new decimal();

                // A missing, empty or unparsable result leaves rezR null while the method still
                // returns true.
                if (ss1 != null
                    && ss1.Any() && decimal.TryParse(ss1[0], out val1))
                {
                    rezR = val1.ToString(B2Culture.ClientCulture);
                }
            }
            else
            {
                return false;
            }

            rezL = this.Kb.GetValue2("010000400004");
            return true;
        }


        //Проверим, верно ли, что: код строки 010 (графа 5 строки) = код строки 050 (графа 4)
        public bool V1721_1078(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            if (string.IsNullOrWhiteSpace(checkup.Filter) || (string)(this.Parent.Calculate(checkup.Filter) ?? "") == "1")
            {
                // Unlike the two checks above, the left side here comes from evaluating
                // checkup.ExpressL. A null result becomes an empty string.
                rezL = (this.Parent.Calculate(checkup.ExpressL) ?? "").ToString();

                object obj2 =
                    CalculateCommand.Execute(
                        new Guid(this.RepPar.DocId),
                        this.RepPar.DbName,
                        this.RepPar.TableNo,
                        "GetSumCol",
                        new List<string>()
                        {
                            "7"
                        },
                        this.Id34);

                List<string> ss2 = obj2 as List<string>;

                // The right side is the first string exactly as the command returned it. It is not
                // parsed or reformatted with the client culture.
                if (ss2 != null
                    && ss2.Any())
                {
                    rezR = ss2[0];
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        #endregion

        #endregion


        #region Таблицы

        #region ЛЗ-1  (990)

        public void InitCalcCheck_990(bool isFull)
        {
            // Does nothing unless the form number is "990" and TemplateUtils.IsInoBigData accepts
            // it. In that case the part ids and IsExist flags keep their earlier values.
            if (TemplateUtils.IsInoBigData(this.RepPar.DocFormNum) && this.RepPar.DocFormNum == "990")
            {
                this.Id32 = this.GetPartId_All("32");
                this.Id33 = this.GetPartId_All("33");
                this.Id42 = this.GetPartId_All("42");

                // The existence flags are computed before the deletion below. They therefore
                // record whether each part held data before a full recalculation.
                this.IsExist32 = !this.IsEmptyPart_All(this.Id32);
                this.IsExist33 = !this.IsEmptyPart_All(this.Id33);
                this.IsExist42 = !this.IsEmptyPart_All(this.Id42);

                // A full run calls DeleteData_All(null) and then CreateData_All for parts 32, 33
                // and 42, in that order, so the parts are recreated after the delete.
                if (isFull)//обнуление  данных
                {
                    this.DeleteData_All(null);

                    this.CreateData_All(this.Id32);
                    this.CreateData_All(this.Id33);
                    this.CreateData_All(this.Id42);
                }
            }
        }

        #endregion

        #region ЛЗ-2  (990)

        public void CreateLz3_990()
        {
            // Forwards "CreateLz3_990" for part Id32 with no parameter list.
            CalculateCommand.Execute(
                new Guid(this.RepPar.DocId),
                this.RepPar.DbName,
                this.RepPar.TableNo,
                "CreateLz3_990",
                null, this.Id32);
        }

        public void UpdateListData_02_1_990()
        {
            // Collects key/value pairs that go to the command as its last argument, after a null
            // and part Id32.
            var _1_1Dict = new List<TwoString>();
            // A blank quarter or month number is replaced with "0", so keys Q and M always carry a
            // value.
            var q = QuarterNumber("").ToString();
            if (string.IsNullOrWhiteSpace(q))
            {
                q = "0";
            }
            var m = MonthNumber("").ToString();
            if (string.IsNullOrWhiteSpace(m))
            {
                m = "0";
            }
            _1_1Dict.Add(new TwoString("Q", q));//Q
            _1_1Dict.Add(new TwoString("M", m));//M
            // Period bounds are written with the literal-dot format dd.MM.yyyy.
            _1_1Dict.Add(new TwoString("BD", this.RepPar.PeriodStart.ToString("dd.MM.yyyy")));//BD
            _1_1Dict.Add(new TwoString("ED", this.RepPar.PeriodEnd.ToString("dd.MM.yyyy")));//ED

            // KBK values from GetKbkByCode: code "676" for key "10", code "674" for keys "01" to
            // "05" and "42", and code "672" for the single-space key, which is a distinct key and
            // not an empty one.
            _1_1Dict.Add(new TwoString("10", this.GetKbkByCode("676").ToString()));//010

            _1_1Dict.Add(new TwoString("01", this.GetKbkByCode("674").ToString()));//акциз b34.2л2[4 - 4] ...
            _1_1Dict.Add(new TwoString("02", this.GetKbkByCode("674").ToString()));//налоги на отобранную

            _1_1Dict.Add(new TwoString("03", this.GetKbkByCode("674").ToString()));//03 уплачен акциз по G34.2 G34.2l2[4 - 4]
            _1_1Dict.Add(new TwoString("04", this.GetKbkByCode("674").ToString()));//04 уплачен акциз по G34.18 G34.18l2[4 - 4]
            _1_1Dict.Add(new TwoString("05", this.GetKbkByCode("674").ToString()));//05 отмена акциза по G34.2 G34.2l2[4 - 4]

            _1_1Dict.Add(new TwoString("42", this.GetKbkByCode("674").ToString()));//42 уплачен акциз по операциям G34.2 G34.2l2[2 - 1] - G34.2l2[2 - 2] - G34.2l2[2 - 3] - G34.2l2[2 - 4]

            _1_1Dict.Add(new TwoString(" ", this.GetKbkByCode("672").ToString()));//титульные

            // Deadline pairs: each key is "28.MM." plus a year, and each value is
            // WorkDays.GetNextWorkDayString for that day. With PeriodStart in year Y, January uses
            // Y+1, so the keys are "28.01.(Y+1)" and then "28.02.Y" through "28.12.Y".
            _1_1Dict.Add(new TwoString("28.01." + (this.RepPar.PeriodStart.Year + 1), WorkDays.GetNextWorkDayString(new DateTime(this.RepPar.PeriodStart.Year + 1, 1, 28))));//28.01.{Year(тек периода)+1}
            _1_1Dict.Add(new TwoString("28.02." + this.RepPar.PeriodStart.Year, WorkDays.GetNextWorkDayString(new DateTime(this.RepPar.PeriodStart.Year, 2, 28))));
            _1_1Dict.Add(new TwoString("28.03." + this.RepPar.PeriodStart.Year, WorkDays.GetNextWorkDayString(new DateTime(this.RepPar.PeriodStart.Year, 3, 28))));
            _1_1Dict.Add(new TwoString("28.04." + this.RepPar.PeriodStart.Year, WorkDays.GetNextWorkDayString(new DateTime(this.RepPar.PeriodStart.Year, 4, 28))));
            _1_1Dict.Add(new TwoString("28.05." + this.RepPar.PeriodStart.Year, WorkDays.GetNextWorkDayString(new DateTime(this.RepPar.PeriodStart.Year, 5, 28))));
            _1_1Dict.Add(new TwoString("28.06." + this.RepPar.PeriodStart.Year, WorkDays.GetNextWorkDayString(new DateTime(this.RepPar.PeriodStart.Year, 6, 28))));
            _1_1Dict.Add(new TwoString("28.07." + this.RepPar.PeriodStart.Year, WorkDays.GetNextWorkDayString(new DateTime(this.RepPar.PeriodStart.Year, 7, 28))));
            _1_1Dict.Add(new TwoString("28.08." + this.RepPar.PeriodStart.Year, WorkDays.GetNextWorkDayString(new DateTime(this.RepPar.PeriodStart.Year, 8, 28))));
            _1_1Dict.Add(new TwoString("28.09." + this.RepPar.PeriodStart.Year, WorkDays.GetNextWorkDayString(new DateTime(this.RepPar.PeriodStart.Year, 9, 28))));
            _1_1Dict.Add(new TwoString("28.10." + this.RepPar.PeriodStart.Year, WorkDays.GetNextWorkDayString(new DateTime(this.RepPar.PeriodStart.Year, 10, 28))));
            _1_1Dict.Add(new TwoString("28.11." + this.RepPar.PeriodStart.Year, WorkDays.GetNextWorkDayString(new DateTime(this.RepPar.PeriodStart.Year, 11, 28))));
            _1_1Dict.Add(new TwoString("28.12." + this.RepPar.PeriodStart.Year, WorkDays.GetNextWorkDayString(new DateTime(this.RepPar.PeriodStart.Year, 12, 28))));

            CalculateCommand.Execute(
                new Guid(this.RepPar.DocId),
                this.RepPar.DbName,
                this.RepPar.TableNo,
                "UpdateListData_02_1_990",
                null, this.Id32,
                null,
                _1_1Dict);
        }

        #endregion

        #region ЛЗ-3  (990)

        // Лист 02 Раздел 1.1

        public void UpdateListData_11_1_990()
        {
            // Forwards "UpdateListData_11_1_990" for part Id42.
            CalculateCommand.Execute(
                new Guid(this.RepPar.DocId),
                this.RepPar.DbName,
                this.RepPar.TableNo,
                "UpdateListData_11_1_990",
                null, this.Id42);
        }


        #endregion

        #region ЛЗ-4  (990)

        //Таблица № 5 Сведения о налоговых вычетах по акцизам.
        // проверка на  1 января

        public void CreateLz5_990()
        {
            // listKey stays empty for periods starting on 1 January. In that case the command gets
            // an empty key and the cleanup at the end is skipped.
            string listKey = "";

            if (this.RepPar.PeriodStart.ToString("dd.MM") != "01.01")
            {
                // IfExistPrev("1;0") is cast to string and compared with "1" to decide whether
                // earlier data exists.
                bool ifExistPrev = (string)this.IfExistPrev("1;0") == "1";
                if (this.RepPar.PeriodStart.Year > 2023)
                {
                    if (!ifExistPrev)
                    {
                        var tableValue = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string));
                        // Each row holds four items. Item 1 is a key looked up with Kb.GetValue2,
                        // and items 0, 2 and 3 are copied as they are. Rows whose value is null or
                        // whitespace are skipped.
                        foreach (var rrow in this.List_lz5_990_1)
                        {
                            var value = this.Kb.GetValue2(rrow[1]);
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                tableValue.AddRow(rrow[0], value, rrow[2], rrow[3]);
                            }
                        }
                        // The temporary list is named by a new Guid string. It is removed with
                        // DeleteData_All at the end of the method.
                        listKey = Guid.NewGuid().ToString();
                        // list 35
                        CreateListFomOiTable(this.Id32, listKey, tableValue);
                    }
                    else
                    {
                        // When earlier data exists, columns 1 and 2 of list "LZ1" are written back
                        // as a two-column table under the same key. If the list is null or has no
                        // rows, listKey stays empty.
                        var list = this.GetList("LZ1");
                        if (list != null)
                        {
                            if (list.Rows.Any())
                            {
                                var val = new OiDataTable("col1", typeof(string), "col2", typeof(string));
                                foreach (var r in list.Rows)
                                {
                                    val.AddRow(r[1].Value, r[2].Value);
                                }
                                CreateListFomOiTable(this.Id32, "LZ1", val);
                                listKey = "LZ1";
                            }
                        }
                    }
                }
                else
                {
                    // For years up to 2023, List_lz5_990_2 is used. A code in item 0 that is 12
                    // characters long and starts with "53" is treated as a key and replaced by its
                    // value; other codes are copied literally.
                    var tableValue = new OiDataTable("col1", typeof(string), "col2", typeof(string), "col3", typeof(string), "col4", typeof(string));
                    foreach (var rrow in List_lz5_990_2)
                    {
                        var value = this.Kb.GetValue2(rrow[1]);
                        var kod = rrow[0];
                        if (kod.Length == 12 && kod.StartsWith("53"))
                        {
                            kod = this.Kb.GetValue2(rrow[0]);
                        }
                        // This branch uses IsNullOrEmpty, so a whitespace-only value is kept,
                        // unlike the branch above.
                        if (!string.IsNullOrEmpty(value))
                        {
                            tableValue.AddRow(kod, value, rrow[2], rrow[3]);
                        }
                    }
                    listKey = Guid.NewGuid().ToString();
                    // list 35
                    CreateListFomOiTable(this.Id32, listKey, tableValue);
                }
            }
            // The possibly empty listKey is the only parameter of "CreateLz5_990" on part Id32.
            CalculateCommand.Execute(
                new Guid(this.RepPar.DocId),
                this.RepPar.DbName,
                this.RepPar.TableNo,
                "CreateLz5_990",
                new List<string>()
                {
                    listKey
                }, this.Id32);

            // Only the Guid-named temporary list is deleted. "LZ1" is kept, and an empty key skips
            // the call.
            if (listKey != "LZ1")
                if (!string.IsNullOrWhiteSpace(listKey))
                    DeleteData_All(listKey);
        }

        #endregion

        #region ЛЗ-5  (990)

        //Таблица № 7 Отчет о движении   ...

        public void SelectList_01_1_990()
        {
            // The command's result is cast directly to OiDataTable. Its rows are matched on "tp1"
            // and summed on "sm".
            var dtAll = (OiDataTable)CalculateCommand.Execute(new Guid(this.RepPar.DocId), this.RepPar.DbName, this.RepPar.TableNo,
                               "SelectList_01_1_990",
                               null, this.Id32);

            #region Если выбранно только графа 444, то пробегаемся по всему динамику графы 444 (Таблица № 2) и заполняем данные

            // If Dc.GetElement finds nothing for these keys, no row is written.
            var rec = this.Dc.GetElement(this._reportId, "010000000000", "0100002", "0");
            if (rec != null)
            {
                // The two-element array goes to Parent.Calculate. ss[1] is increased before each
                // call, so it reads 1 for the first dynamic row, 2 for the second, and so on.
                int?[] ss = new int?[2] { 0, 0 };

                foreach (var dyn in rec.DynamicList)
                {
                    // When the result table is empty, all four cells of every dynamic row are
                    // cleared, including the code cell 010000200001 itself.
                    if (dtAll.RowCount > 0)
                    {
                        ss[1]++;
                        var kod = this.Kb.GetValue2("010000200001", 0, dyn.Value);

                        #region получаем поступление

                        // The row's code is spliced unquoted into the expression text, between
                        // "LISTSUM($LZ6;1;" and ";2))".
                        object ss0 =
                                    this.Parent.Calculate(
                                        "IFEQUAL(PERIOD(#0);DATESERIAL(YEAR;01;01);0;LISTSUM($LZ6;1;" + kod +
                                        ";2))", null, ss);

                        decimal val0;
                        // A null or blank result is parsed as "0". A failed parse skips writing
                        // cell 003, but TryParse leaves val0 at 0, so the total below still works.
                        if ((decimal.TryParse((ss0 == null || string.IsNullOrWhiteSpace(ss0.ToString()) ? "0" : ss0.ToString()), out val0)))
                        {
                            // Zero is written as an empty string. Other values are truncated
                            // toward zero, so 1234.9 becomes "1234" and -5.7 becomes "-5".
                            this.Kb.SetValue2("010000200003", val0 == 0 ? "" : Math.Truncate(val0).ToString(), 0, dyn.Value);
                        }

                        #endregion

                        #region получаем уплаченный

                        // Sums "sm" over every row whose "tp1" equals the code. No matching row
                        // gives 0.
                        decimal val2 =
                            dtAll.Rows.Where(rr => rr.GetString("tp1") == kod)
                                .Sum(r => r.GetDecimal("sm"));
                        this.Kb.SetValue2("010000200004", val2 == 0 ? "" : Math.Truncate(val2).ToString(), 0, dyn.Value);
                        #endregion

                        // The total is built from the untruncated values and truncated only
                        // afterwards. Example: 10.6 and 20.6 show as "10" and "20", but the total
                        // is 31.2, shown as "31".
                        decimal val3 = val0 + val2;
                        this.Kb.SetValue2("010000200002", val3 == 0 ? "" : Math.Truncate(val3).ToString(), 0, dyn.Value);
                    }
                    else
                    {
                        this.Kb.SetValue2("010000200001", "", 0, dyn.Value);
                        this.Kb.SetValue2("010000200002", "", 0, dyn.Value);
                        this.Kb.SetValue2("010000200003", "", 0, dyn.Value);
                        this.Kb.SetValue2("010000200004", "", 0, dyn.Value);
                    }

                }
            }
            #endregion
        }

        #endregion

        #region ЛЗ-6  (990)

        //Таблица № 9 Сведения об  ...

        //for 990
        public void SetDynamicRow_LZ2_70_990()
        {
            // The command gets no parameter list and no part id. The result is cast to
            // OiDataTable.
            var dt =
                (OiDataTable)CalculateCommand.Execute(new Guid(this.RepPar.DocId), this.RepPar.DbName, this.RepPar.TableNo, "SetDynamicRow_LZ2_70_990");

            if (dt.Rows.Any())
            {
                // ToList copies the matching bindings first, so entries can be removed from
                // Kb.Bindings without changing the collection being enumerated.
                foreach (var di in Kb.Bindings.Where(w => w.Key.StartsWith("7000005")).ToList())
                {
                    Kb.Bindings.Remove(di.Key);
                }

                // The key uses the dictionary count before the add; with three entries, for
                // example, it is "Nobject_3". The converted list is stored there, and
                // SetDynamicRow receives that key joined with "#7000005xxx02".
                var nobjKey = "Nobject_" + Parent.NestedObjectsDictionary.Count;
                var list = this.Convert_OiDataTable_B2List(dt);
                Parent.NestedObjectsDictionary.Add(nobjKey, list);
                this.SetDynamicRow(nobjKey + ";#7000005xxx02");
            }
        }

        #endregion

        #region ЛЗ-7  (990)

        //Таблица № 12  Расчет суммы возврата ..

        public void CreateLz4_990()
        {
            // Forwards the command named "CreateLz4_844" for part Id33.
            CalculateCommand.Execute(
                new Guid(this.RepPar.DocId),
                this.RepPar.DbName,
                this.RepPar.TableNo,
                "CreateLz4_844",
                null, this.Id33);
        }

        #endregion

        #region ЛЗ-8 (990)

        //Таблица № 15  Сведения об остатках ..  

        //for 990

        public void CreateLz2_990()
        {
            // Forwards the command named "CreateLz2_844" for part Id32.
            CalculateCommand.Execute(
                new Guid(this.RepPar.DocId),
                this.RepPar.DbName,
                this.RepPar.TableNo,
                "CreateLz2_844",
                null, this.Id32);
        }

        #endregion

        #region ЛЗ-9  (990)

        //Таблица № 16 Сведения по операциям, необходимым для определения объема ..

        public void SelectList_70_1_990()
        {
            var dtAll = (OiDataTable)CalculateCommand.Execute(new Guid(this.RepPar.DocId), this.RepPar.DbName, this.RepPar.TableNo,
                               "SelectList_70_1_990",
                               null, this.Id32);

            #region Если выбранно только графа 444, то пробегаемся по всему динамику графы 444 (Таблица № 2) и заполняем данные

            // Each dynamic row of this element gives its code from cell 700000500002, and the
            // result rows are matched on that code.
            var rec = this.Dc.GetElement(this._reportId, "700000500002", "7000005", "0");
            if (rec != null)
            {
                foreach (var dyn in rec.DynamicList)
                {
                    string kod = this.Kb.GetValue2("700000500002", 0, dyn.Value);

                    // Only the first row per tp1 value "1", "2" or "3" with a matching "tp3" is
                    // used. Further matches are ignored, unlike the summing in
                    // SelectList_01_1_990.
                    var r1 = dtAll.Rows.FirstOrDefault(rr => rr.GetString("tp1") == "1" && rr.GetString("tp3") == kod);
                    var r2 = dtAll.Rows.FirstOrDefault(rr => rr.GetString("tp1") == "2" && rr.GetString("tp3") == kod);
                    var r3 = dtAll.Rows.FirstOrDefault(rr => rr.GetString("tp1") == "3" && rr.GetString("tp3") == kod);

                    decimal sm1 = 0;
                    decimal sm2 = 0;
                    decimal sm3 = 0;

                    if (r1 != null)
                    {
                        sm1 = Math.Truncate(r1.GetDecimal("sm"));
                    }
                    if (r2 != null)
                    {
                        sm2 = Math.Truncate(r2.GetDecimal("sm"));
                    }
                    if (r3 != null)
                    {
                        sm3 = Math.Truncate(r3.GetDecimal("sm"));
                    }

                    // Each sum is truncated before the zero test. A non-zero value is written as
                    // text, while a zero or a missing row writes null.
                    if (sm1 != 0)
                    {
                        Kb.SetValue2("700000500007", sm1.ToString(), 0, dyn.Value);
                    }
                    else
                    {
                        Kb.SetValue2("700000500007", null, 0, dyn.Value);
                    }

                    // Cells 008 and 009 are filled only when PeriodStart and PeriodEnd have
                    // different month numbers; otherwise both are set to null. Years are not
                    // compared here.
                    if (this.RepPar.PeriodEnd.Month != this.RepPar.PeriodStart.Month)
                    {
                        if (sm2 != 0)
                        {
                            Kb.SetValue2("700000500008", sm2.ToString(), 0, dyn.Value);
                        }
                        else
                        {
                            Kb.SetValue2("700000500008", null, 0, dyn.Value);
                        }

                        if (sm3 != 0)
                        {
                            Kb.SetValue2("700000500009", sm3.ToString(), 0, dyn.Value);
                        }
                        else
                        {
                            Kb.SetValue2("700000500009", null, 0, dyn.Value);
                        }
                    }
                    else
                    {
                        Kb.SetValue2("700000500008", null, 0, dyn.Value);
                        Kb.SetValue2("700000500009", null, 0, dyn.Value);
                    }
                }
            }
            #endregion
        }

        #endregion

        #region ЛЗ-10 (990)

        //Таблица№17 Сведения об остатках нераспределенных сумм.
        public void CreateLz17_990()
        {
            // Forwards "CreateLz17_990" for part Id32.
            CalculateCommand.Execute(
                new Guid(this.RepPar.DocId),
                this.RepPar.DbName,
                this.RepPar.TableNo,
                "CreateLz17_990",
                null, this.Id32);
        }

        public void CreateLz17_4_990()
        {
            // Forwards "CreateLz17_4_990" for part Id42, not Id32.
            CalculateCommand.Execute(
                new Guid(this.RepPar.DocId),
                this.RepPar.DbName,
                this.RepPar.TableNo,
                "CreateLz17_4_990",
                null, this.Id42);
        }

        #endregion

        #endregion



    }
}
