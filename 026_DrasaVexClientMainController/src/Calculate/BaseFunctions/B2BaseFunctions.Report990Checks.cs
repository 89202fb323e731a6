/*
 * Fills dynamic report rows and publishes named list variables from server-side queries, and
 * computes the left and right value pairs that checks compare. Queries go through
 * CalculateCommand.Execute with the document id, database name and table number from RepPar plus a
 * report part id (Id32, Id33 or Id42), and return an OiDataTable or a List<string>. Tables are
 * either summed per row code into cells through Kb, or turned into a B2List by
 * Convert_OiDataTable_B2List and stored with SetVariableInt, while Parent.Calculate evaluates
 * expressions that build or read further variables. Check methods set rezL and rezR, and the
 * bool-returning ones return false when the check does not apply. InitCalcCheck_844 assigns part
 * ids and IsExist flags that V15_990 and V57_990 read, so those results depend on that call having
 * run for the current report.
 */
#region using directives

using Unity;
using DrasaVex.Client.Interface.ExtensionServices;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.Command;
using RENBERIO.SysLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

#endregion

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    public partial class B2BaseFunctions
    {
        /// <summary>
        /// For each row of dynamic element 070000000000, sums five amount columns of the query
        /// result over rows whose tp1 equals that row's code. Each sum goes to a ...03 cell at that
        /// row, and a fixed cell read at row 0 is copied into the matching ...04 cell.
        /// </summary>
        public void SelectList_07_1_990()
        {
            // One query serves the whole loop; each sum below filters all of its rows again by
            // tp1.
            OiDataTable Tab = (OiDataTable)CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "SelectList_07_1_990", null, Id32, null, null, null, 30, 2, null);
            // When the dynamic element is not found, nothing is written.
            B2Dynamic dynamic = Dc.GetElement(_reportId, "070000000000", null, "0");
            if (dynamic != null)
            {
                // Only the int Value of each entry is used, as the row argument of GetValue2 and
                // SetValue2.
                foreach (KeyValuePair<string, int> digitalSer in dynamic.DynamicList)
                {
                    string oksm_code = Kb.GetValue2("070000400003", digitalSer.Value, 0);
                    // Example: rows (tp1 "A", sm2 10), (tp1 "A", sm2 5) and (tp1 "B", sm2 3). A
                    // row whose code is "A" gets 15 and "15" is written. For code "C" the sum is 0
                    // and an empty string is written instead of "0".
                    decimal qq = Tab.Rows.Where(rr => rr.GetString("tp1") == oksm_code).Sum(r => r.GetDecimal("sm2"));
                    Kb.SetValue2("070002500003", qq == 0 ? "" : qq.ToString(), digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                    // Sources pair with targets as written: 0700025 with ...12, 0700026 with
                    // ...13, 0700027 with ...14, 0700028 with ...16 and 0700031 with ...15.
                    Kb.SetValue2("070002500004", Kb.GetValue2("070003000012", 0, 0), digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                    decimal mp1 = Tab.Rows.Where(rr => rr.GetString("tp1") == oksm_code).Sum(r => r.GetDecimal("sm3"));
                    Kb.SetValue2("070002600003", mp1 == 0 ? "" : mp1.ToString(), digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                    Kb.SetValue2("070002600004", Kb.GetValue2("070003000013", 0, 0),  digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                    decimal mp2 = Tab.Rows.Where(rr => rr.GetString("tp1") == oksm_code).Sum(r => r.GetDecimal("sm4"));
                    Kb.SetValue2("070002700003",mp2 == 0 ? "" : mp2.ToString(), digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                    Kb.SetValue2("070002700004",Kb.GetValue2("070003000014", 0, 0),digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                    decimal mp3 = Tab.Rows.Where(rr => rr.GetString("tp1") == oksm_code).Sum(r => r.GetDecimal("sm5"));
                    Kb.SetValue2("070002800003",mp3 == 0 ? "" : mp3.ToString(), digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                    Kb.SetValue2("070002800004",Kb.GetValue2("070003000016", 0, 0), digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                    decimal mp4 = Tab.Rows.Where(rr => rr.GetString("tp1") == oksm_code).Sum(r => r.GetDecimal("sm6"));
                    Kb.SetValue2("070003100003",mp4 == 0 ? "" : mp4.ToString(), digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                    Kb.SetValue2("070003100004",Kb.GetValue2("070003000015", 0, 0), digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                }
            }
        }


        /// <summary>
        /// Uses the same per-code summing as SelectList_07_1_990, here for dynamic element
        /// 090000000000 with two amount columns. sm1 goes to 090002500003 and sm2 to 090002600003,
        /// each paired with a copy of a row-0 cell into the matching ...04 cell.
        /// </summary>
        public void SelectList_17_4_1_990()
        {
            OiDataTable Tab = (OiDataTable)CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "SelectList_17_4_1_990", null, Id32, null, null, null, 30, 2, null);
            B2Dynamic dynamic = Dc.GetElement(_reportId, "090000000000", null, "0");
            if (dynamic != null)
            {
                foreach (KeyValuePair<string, int> digitalSer in dynamic.DynamicList)
                {
                    string oksm_code = Kb.GetValue2("090000400003", digitalSer.Value, 0);
                    // A zero sum writes an empty string, so codes with no matching query rows
                    // leave the cell blank.
                    decimal mp1 = Tab.Rows.Where(rr => rr.GetString("tp1") == oksm_code).Sum(r => r.GetDecimal("sm1"));
                    Kb.SetValue2("090002500003",mp1 == 0 ? "" : mp1.ToString(), digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                    Kb.SetValue2("090002500004",Kb.GetValue2("090003000008", 0, 0),digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                    decimal mp2 = Tab.Rows.Where(rr => rr.GetString("tp1") == oksm_code).Sum(r => r.GetDecimal("sm2"));
                    Kb.SetValue2("090002600003",mp2 == 0 ? "" : mp2.ToString(), digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                    Kb.SetValue2("090002600004",Kb.GetValue2("090003000009", 0, 0), digitalSer.Value, 0, true, true, false, true, false, false, true, true);
                }
            }
        }

        
        /// <summary>
        /// Sends a fixed list of code and value pairs with the V00_990 command; the command's
        /// return value is discarded.
        /// </summary>
        public void V00_990()
        {
            List<TwoString> param = new List<TwoString>();

            // Each TwoString pairs a code with the string form of GetKbkByCode's result. "10" gets
            // the value for "676", while "01" to "05" and "42" all get the value for "674".
            param.Add(new TwoString("10", GetKbkByCode("676").ToString()));

            param.Add(new TwoString("01", GetKbkByCode("674").ToString()));
            param.Add(new TwoString("02", GetKbkByCode("674").ToString()));
            param.Add(new TwoString("03", GetKbkByCode("674").ToString()));
            param.Add(new TwoString("04", GetKbkByCode("674").ToString()));
            param.Add(new TwoString("05", GetKbkByCode("674").ToString()));
            param.Add(new TwoString("42", GetKbkByCode("674").ToString()));

            // The code here is a single space, not an empty string, and maps to the value for
            // "672".
            param.Add(new TwoString(" ", GetKbkByCode("672").ToString()));

            // param fills the argument slot that every other Execute call in this file leaves
            // null.
            CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V00_990", null, Id32, null, param, null, 30, 2, null);
        }


        #region V001_990

        /// <summary>
        /// Builds named list variables in a fixed order, because later expressions read earlier
        /// variables: LZ1 is referenced by the LZ5 join and by LZ6, and LZ2 feeds LZ3. B_List is
        /// reused across steps. Except for LZ2 and LZ5, each SetVariableInt call sits inside the
        /// branch that just refilled B_List.
        /// </summary>
        [FuncCategoryGuid("ВЛ00600", "B96A52C0-EE8F-4E4D-9144-3754B5F4208D")]
        public void V001_990()
        {
            Parent.Calculate("SETVARIABLE(#LZ1;FORDOC(-1;0;#624,846,844,990,989;LISTCREATE2(#0100002xxx01;#0100002xxx02)))");

            OiDataTable Tab;
            B2List B_List = new B2List();

            // LZ7 is set only when the query returns rows; otherwise B_List stays the empty list
            // created above, which makes LZ2 empty too.
            Tab = (OiDataTable)CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_LZ7_990", null, Id32, null, null, null, 30, 2, null);

            if (Tab.Rows.Any())
            {
                B_List = Convert_OiDataTable_B2List(Tab);
                SetVariableInt("LZ7", B_List);
            }

            // LZ2 keeps only the LZ7 rows whose cells at indexes 2 and 3 are both non-blank. Cell
            // positions follow the query's column order, as Convert_OiDataTable_B2List builds
            // them.
            SetVariableInt("LZ2", new B2List()
            {
                Rows = B_List.Rows.Where(r => !String.IsNullOrWhiteSpace(r[3].Value) &&
                    !String.IsNullOrWhiteSpace(r[2].Value)).ToList()
            });

            // LZ3 is derived from LZ2 by the expression engine, so it must come after the LZ2
            // assignment.
            Parent.Calculate("SETVARIABLE(#LZ3;LISTNOTEMPTY(LISTNOTEMPTY(LISTNOTEMPTY(LISTUNIQUE(LISTSELECTROWS($LZ2;7;#1);2;3;5;8;9);1);2);3));");

            // Queried against part Id33 rather than Id32; LZ4 is not set when there are no rows.
            Tab = (OiDataTable)CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_LZ4_990", null, Id33, null, null, null, 30, 2, null);

            if (Tab.Rows.Any())
            {
                B_List = Convert_OiDataTable_B2List(Tab);
                SetVariableInt("LZ4", B_List);
            }

            // Unlike LZ4 and LZ7, LZ5 is set in both cases, using an empty B2List when the query
            // returns nothing, so the join below has a list to extend.
            Tab = (OiDataTable)CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_LZ5_990", null, Id32, null, null, null, 30, 2, null);

            if (Tab.Rows.Any())
            {
                B_List = Convert_OiDataTable_B2List(Tab);
            }
            else
            {
                B_List = new B2List();
            }
            SetVariableInt("LZ5", B_List);

            // The "dd.MM" pattern has no culture-dependent separator. A period starting 1 April
            // gives "01.04" and takes this branch, while one starting 1 January gives "01.01" and
            // skips the join.
            if (RepPar.PeriodStart.ToString("dd.MM") != "01.01")
            {
                // Appends to LZ5 rows built from 40 numbered cells, four values each, through
                // IFEXISTPREV over LZ1, so the result depends on LZ1 having been set first.
                Parent.Calculate("SETVARIABLE("
                    + "#LZ5;LISTJOIN($LZ5;IFEXISTPREV($LZ1;LISTNOTEMPTY(LISTBYVALUES(4;"
                    + "#01;520000100002;#1;#1;"
                    + "#02;520000200002;#1;#1;"
                    + "#03;520000300002;#1;#1;"
                    + "#04;520000400002;#1;#1;"
                    + "#05;520000500002;#1;#1;"
                    + "#06;520000600002;#1;#1;"
                    + "#07;520000700002;#1;#1;"
                    + "#08;520000800002;#1;#1;"
                    + "#09;520000900002;#1;#1;"
                    + "#10;520001000002;#1;#1;"
                    + "#11;520001100002;#1;#1;"
                    + "#12;520001200002;#1;#1;"
                    + "#13;520001300002;#1;#1;"
                    + "#14;520001400002;#1;#1;"
                    + "#15;520001500002;#1;#1;"
                    + "#16;520001600002;#1;#1;"
                    + "#17;520001700002;#1;#1;"
                    + "#18;520001800002;#1;#1;"
                    + "#19;520001900002;#1;#1;"
                    + "#20;520002000002;#1;#1;"
                    + "#21;520002100002;#1;#1;"
                    + "#22;520002200002;#1;#1;"
                    + "#23;520002300002;#1;#1;"
                    + "#24;520002400002;#1;#1;"
                    + "#25;520002500002;#1;#1;"
                    + "#26;520002600002;#1;#1;"
                    + "#27;520002700002;#1;#1;"
                    + "#28;520002800002;#1;#1;"
                    + "#29;520002900002;#1;#1;"
                    + "#30;520003000002;#1;#1;"
                    + "#31;520003100002;#1;#1;"
                    + "#32;520003200002;#1;#1;"
                    + "#33;520003300002;#1;#1;"
                    + "#34;520003400002;#1;#1;"
                    + "#35;520003500002;#1;#1;"
                    + "#36;520003600002;#1;#1;"
                    + "#37;520003700002;#1;#1;"
                    + "#38;520003800002;#1;#1;"
                    + "#39;520003900002;#1;#1;"
                    + "#40;520004000002;#1;#1);2))))");
            }

            // LZ6 reads the same 40 cells with three values per row instead of four, and is built
            // whatever the period start date.
            Parent.Calculate("SETVARIABLE("
                + "#LZ6;IFEXISTPREV($LZ1;LISTNOTEMPTY(LISTBYVALUES(3;"
                + "#01;520000100002;#1;"
                + "#02;520000200002;#1;"
                + "#03;520000300002;#1;"
                + "#04;520000400002;#1;"
                + "#05;520000500002;#1;"
                + "#06;520000600002;#1;"
                + "#07;520000700002;#1;"
                + "#08;520000800002;#1;"
                + "#09;520000900002;#1;"
                + "#10;520001000002;#1;"
                + "#11;520001100002;#1;"
                + "#12;520001200002;#1;"
                + "#13;520001300002;#1;"
                + "#14;520001400002;#1;"
                + "#15;520001500002;#1;"
                + "#16;520001600002;#1;"
                + "#17;520001700002;#1;"
                + "#18;520001800002;#1;"
                + "#19;520001900002;#1;"
                + "#20;520002000002;#1;"
                + "#21;520002100002;#1;"
                + "#22;520002200002;#1;"
                + "#23;520002300002;#1;"
                + "#24;520002400002;#1;"
                + "#25;520002500002;#1;"
                + "#26;520002600002;#1;"
                + "#27;520002700002;#1;"
                + "#28;520002800002;#1;"
                + "#29;520002900002;#1;"
                + "#30;520003000002;#1;"
                + "#31;520003100002;#1;"
                + "#32;520003200002;#1;"
                + "#33;520003300002;#1;"
                + "#34;520003400002;#1;"
                + "#35;520003500002;#1;"
                + "#36;520003600002;#1;"
                + "#37;520003700002;#1;"
                + "#38;520003800002;#1;"
                + "#39;520003900002;#1;"
                + "#40;520004000002;#1);2)))");

            // LZ16, and LP42 below, are built by the expression engine from cell patterns rather
            // than by a server query.
            Parent.Calculate("SETVARIABLE(#LZ16;LISTNOTEMPTY(LISTCREATE2(#07nn00400003;#07nn00600003;#07nn02300003);1))");

            // PR2, PR3, PR4, LP41 and LP2 follow the same rule as LZ4: each is set only when its
            // query returns rows. PR4 uses part Id33 and LP41 uses part Id42.
            Tab = (OiDataTable)CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_PR2_990", null, Id32, null, null, null, 30, 2, null);
            if (Tab.Rows.Any())
            {
                B_List = Convert_OiDataTable_B2List(Tab);
                SetVariableInt("PR2", B_List);
            }

            Tab = (OiDataTable)CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_PR3_990", null, Id32, null, null, null, 30, 2, null);
            if (Tab.Rows.Any())
            {
                B_List = Convert_OiDataTable_B2List(Tab);
                SetVariableInt("PR3", B_List);
            }

            Tab = (OiDataTable)CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_PR4_990", null, Id33, null, null, null, 30, 2, null);
            if (Tab.Rows.Any())
            {
                B_List = Convert_OiDataTable_B2List(Tab);
                SetVariableInt("PR4", B_List);
            }

            Tab = (OiDataTable)CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_LP41_990", null, Id42, null, null, null, 30, 2, null);
            if (Tab.Rows.Any())
            {
                B_List = Convert_OiDataTable_B2List(Tab);
                SetVariableInt("LP41", B_List);
            }

            Parent.Calculate("SETVARIABLE(#LP42;LISTNOTEMPTY(LISTCREATE2(#09nn00400003);1))");

            Tab = (OiDataTable)CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_LP2_990", null, Id32, null, null, null, 30, 2, null);
            if (Tab.Rows.Any())
            {
                B_List = Convert_OiDataTable_B2List(Tab);
                SetVariableInt("LP2", B_List);
            }
        }
        #endregion V001_990


        #region V11_990
        /// <summary>
        /// Applies only when IsExist32 is true; otherwise it returns false with both outputs null.
        /// rezL sums the totals of three columns through the expression engine. rezR is the first
        /// value GetSumCol returns for argument "16" on part Id32.
        /// </summary>
        [FuncCategoryGuid("ВЛ00701", "3F950AA4-8102-47DD-A076-0648A59BAA82")]
        public bool V11_990(out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            if (IsExist32)
            {
                // A null result from Parent.Calculate becomes an empty string rather than null.
                rezL = (Parent.Calculate("SUM(TOTAL(7000005xxx07);TOTAL(7000005xxx08);TOTAL(7000005xxx09))") ?? "").ToString();

                var resParams = CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumCol", new List<string> { "16" }, Id32, null, null, null, 30, 2, null) as List<string>;

                if (resParams != null && resParams.Any())
                {
                    rezR = resParams[0];
                    // Strips a trailing ".00", so "1250.00" becomes "1250" while "1250.50" is
                    // kept. V19_990 and V119_990 do not strip it.
                    if (rezR != null && rezR.EndsWith(".00"))
                        rezR = rezR.Substring(0, rezR.Length - 3);
                }

                // True is returned even when GetSumCol gives no values, which leaves rezR null.
                return true;
            }

            return false;
        }
        #endregion V11_990


        #region V19_990
        /// <summary>
        /// Runs only when IFEXISTTABLE(#01;1;0) yields the string "1". A null result becomes "" and
        /// the method returns false with both outputs null. rezL is the value of cell 010000400004,
        /// and rezR is the first GetSumCol value for "16" on Id32, kept exactly as returned.
        /// </summary>
        [FuncCategoryGuid("А110", "918E08BE-A472-4147-BFDB-8EE79D6F6CC8")]
        public bool V19_990(out string rezL, out string rezR)
        {

            rezL = null;
            rezR = null;

            if ((string)(Parent.Calculate("IFEXISTTABLE(#01;1;0)") ?? "") == "1")
            {

                rezL = (Parent.Calculate("EQUAL(010000400004)") ?? "").ToString();

                var resParams = CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumCol", new List<string> { "16" }, Id32, null, null, null, 30, 2, null) as List<string>;

                if (resParams != null && resParams.Any())
                {
                    rezR = resParams[0];
                }
                return true;
            }

            return false;

        }
        #endregion V19_990


        #region V17_990
        [FuncCategoryGuid("А800", "3D6A1B60-0F5C-4E1E-B1BD-95286CC4E459")]
        public void V17_990(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {

            rezL = null;
            rezR = null;
        }
        #endregion V17_990


        #region V15_990
        /// <summary>
        /// Evaluates the checkup's left and right expressions for dynamic row numRow, but only when
        /// IsExist300 is set; otherwise both outputs stay null.
        /// </summary>
        [FuncCategoryGuid("ВС00200", "0CEEAF0D-F610-4190-AF95-6592C8063E23")]
        public void V15_990(B2Checkup checkup, int numRow, int?[] orderNums, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            // The key is built from 0 and numRow and passed to both expressions together with
            // orderNums.
            string key = Domain.Util.CellKey.MakeEmptyDynamicCellKey(0, numRow);

            if (IsExist300)
            {
                rezL = (Parent.Calculate(checkup.ExpressL, key, orderNums) ?? "").ToString();
                rezR = (Parent.Calculate(checkup.ExpressR, key, orderNums) ?? "").ToString();
            }
        }
        #endregion V15_990

        #region V228_990
        [FuncCategoryGuid("ВС00100", "39806feb-f2e4-4805-94d0-bf0255cf443a")]
        public void V228_990(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }
        #endregion V228_990

        #region V229_990
        [FuncCategoryGuid("ВС00200", "a4a55a2c-1840-4143-8851-228b87a9fa5c")]
        public void V229_990(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }
        #endregion V229_990

        #region V290_990
        [FuncCategoryGuid("К100", "1D67C339-F250-42AF-9F81-25C24CAAA6B7")]
        public void V290_990(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }
        #endregion V290_990

        #region V292_990
        [FuncCategoryGuid("А605", "337cdbe0-b0e2-46ee-8191-693f64208e46")]
        public void V292_990(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }
        #endregion V292_990

        #region V345_990
        [FuncCategoryGuid("А606", "3A7E83AA-022F-11E7-A763-51918F3A74D6")]
        public void V345_990(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }
        #endregion V345_990

        #region V57_990
        /// <summary>
        /// Returns false when CorrectionNumber is 0. Otherwise rezL counts, as a string, how many
        /// of three conditions hold: part 4 present, part 41 present, and table #08 absent. rezR is
        /// fixed at "0". Example: part 4 present, part 41 absent and table #08 present give 1 + 0 +
        /// 0, so rezL is "1".
        /// </summary>
        [FuncCategoryGuid("НОВ1402", "F771B096-4910-4B8C-B95D-104508E6C30E", "1D9FF979-F6FE-4840-AD00-33746D19037F", "004A9832-6731-452B-A4F9-ADC78F8F524F", "B3An", "8AAE12A9-FC15-4BCB-803A-034BED021B73", "С14", "D4E347BC-7BE9-43D5-B824-62BC65A2DF00")]
        public bool V57_990(out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            if (RepPar.CorrectionNumber == 0) return false;

            // Convert.ToInt32 turns the inequality test on table #08 into 1 or 0.
            rezL = ((IsExist400 ? 1 : 0) + (IsExist4100 ? 1 : 0) + Convert.ToInt32(Parent.Calculate("IFEXISTTABLE(#08;1;0)").ToString() != "1")).ToString();
            rezR = "0";

            return true;
        }
        #endregion V57_990

        #region V119_990
        /// <summary>
        /// Returns true on every path. rezL is the checkup's left expression evaluated at dynamic
        /// row numRow. rezR is the first GetSumCol value for "16" on Id32, or null when none comes
        /// back.
        /// </summary>
        [FuncCategoryGuid("А104", "17573fd9-5f6e-46ba-a44b-dfc269c63aed")]
        public bool V119_990(B2Checkup checkup, int numRow, int?[] orderNums, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            string key = Domain.Util.CellKey.MakeEmptyDynamicCellKey(0, numRow);
            rezL = (Parent.Calculate(checkup.ExpressL, key, orderNums) ?? "").ToString();

            var resParams = CalculateCommand.Execute(new System.Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumCol", new List<string> { "16" }, Id32, null, null, null, 30, 2, null) as List<string>;

            if (resParams != null && resParams.Any())
            {
                rezR = resParams[0];
            }

            return true;
        }
        #endregion V119_990

        public static string RelplaceKey(string line, Dictionary<int, string> row, string fixPart)
        {
            string newLine = line.ToUpper();

            foreach (KeyValuePair<int, string> pair in row)
            {
                // Only line is uppercased, so fixPart has to be uppercase to match. Keys of 100 or
                // more yield three digits.
                string key = fixPart + pair.Key.ToString().PadLeft(2, '0');
                // Replacements run in dictionary enumeration order on the already-changed string.
                // A value that contains another entry's placeholder can therefore be replaced
                // again by a later pass.
                newLine = newLine.Replace(key, pair.Value.Replace("(", "@@@").Replace(")", "~~~"));
            }

            return newLine;
        }

        /// <summary>
        /// Copies an OiDataTable into a B2List row by row, with one cell per column in the table's
        /// column order, so cell n of a row holds column n. An empty table gives an empty list.
        /// </summary>
        public B2List Convert_OiDataTable_B2List(OiDataTable tab)
        {
            B2List rez = new B2List();

            foreach (OiDataRow row in tab.Rows)
            {
                B2ListRowCell rowRez = new B2ListRowCell();

                foreach (OiDataColumn col in tab.Columns)
                {
                    // Every cell gets an empty name, and its value is read with GetString whatever
                    // the column type.
                    rowRez.AddCell("", row.GetString(col.Name));
                }

                rez.AddRow(rowRez);
            }

            return rez;
        }

        #region InitCalcCheckService_844

        /// <summary>
        /// Acts only for form "844" when TemplateUtils.IsInoBigData accepts it. It fetches the part
        /// ids for "3", "31", "4" and "41" and sets each IsExist flag to whether that part is
        /// non-empty. For any other form, ids and flags are left as they were.
        /// </summary>
        public void InitCalcCheck_844(bool isFull)
        {
            if (Core.Utils.TemplateUtils.IsInoBigData(RepPar.DocFormNum) && RepPar.DocFormNum == "844")
            {
                // Получение ReportPartId

                Id3 = GetPartId_All("3");

                Id31 = GetPartId_All("31");

                Id4 = GetPartId_All("4");

                Id41 = GetPartId_All("41");

                // The flags are computed before the isFull branch, so they describe the parts as
                // found before DeleteData_All and CreateData_All run.
                IsExist300 = !IsEmptyPart_All(Id3);

                IsExist3100 = !IsEmptyPart_All(Id31);

                IsExist400 = !IsEmptyPart_All(Id4);

                IsExist4100 = !IsEmptyPart_All(Id41);

                // On a full run, DeleteData_All is called with null and then CreateData_All for
                // parts 3 and 31 only; parts 4 and 41 get no CreateData_All call.
                if (isFull)
                {
                    DeleteData_All(null);

                    CreateData_All(Id3);

                    CreateData_All(Id31);
                }
            }
        }
        #endregion InitCalcCheckService_844
    }
}
