/*
 * Implements the report-844 part of the control-ratio functions. V001_844 fills the shared LZ and
 * PR list variables: it runs named selections through CalculateCommand and expressions through
 * Parent.Calculate, so any check expression that reads these variables needs it to have run first.
 * The V…_844 check methods return a left and a right result string. The part helpers wrap
 * CalculateCommand operations on report parts: the empty test, create, delete, id lookup,
 * duplication and clearing. After duplicating or clearing, they refresh the bound report part. The
 * Cell and OrderNums setters keep the cached sheet and row numbers in step with the values they
 * store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.Controller.BigData.Cash;
using DrasaVex.Domain.Util;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib.Data;
using DrasaVex.Client.Main.Controller.Calculate.List;
using Convert = System.Convert;
using DrasaVex.Client.Main.Controller.Bindings;
using System.Reflection;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    /// <summary>
    /// Содержит множество однотипных функций, которые отличаются только параметрами, используемые для вычисления контрольных соотношений КС (класс вешается в граф класса <see cref="B2Parsing"/>)
    /// </summary>
    public partial class B2BaseFunctions
    {
        /// <summary>
        /// Builds the variables in a fixed order, because later expressions read earlier ones: LZ3
        /// reads $LZ2, the LZ5 join reads $LZ5 and $LZ1, and LZ6 reads $LZ1. Selections against
        /// part Id3 feed LZ7, LZ5, PR2 and PR3, and selections against part Id31 feed LZ4 and PR4.
        /// </summary>
        public void V001_844()
        {
            Parent.Calculate("SETVARIABLE(#LZ1;FORDOC(-1;0;#624,846,844;LISTCREATE2(#0100002xxx01;#0100002xxx02)))");

            OiDataTable cash = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_LZ7_844", null, Id3);

            // Starts empty, so if the LZ7 selection returns no rows, LZ2 below is set to an empty
            // list and LZ7 itself is not set here.
            B2List List = new B2List();
            if (cash.Rows.Any())
            {
                List = Convert_OiDataTable_B2List(cash);
                SetVariableInt("LZ7", List);
            }

            // Keeps only rows whose fourth cell (index 3) is not blank. For example, rows with
            // r[3] values "x", " " and null leave just the first row.
            SetVariableInt("LZ2", new B2List
            {
                Rows = List.Rows.Where(r => !string.IsNullOrWhiteSpace(r[3].Value)).ToList()
            });

            Parent.Calculate("SETVARIABLE(#LZ3;LISTNOTEMPTY(LISTNOTEMPTY(LISTNOTEMPTY(LISTUNIQUE(LISTJOIN(LISTSELECTROWS($LZ2;7;#1);LISTSELECTROWS($LZ2;7;#3));6;3;5;8;9);1);2);3)");


            // The result of this and the later selections overwrites the shared List, but LZ4,
            // PR2, PR3 and PR4 are set only when their selection returns rows.
            cash = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_LZ4_844", null, Id31);

            if (cash.Rows.Any())
            {
                List = Convert_OiDataTable_B2List(cash);
                SetVariableInt("LZ4", List);
            }

            // Unlike the other selections, LZ5 is always set, and it becomes an empty list when no
            // rows come back, so the join below always has a $LZ5 to read.
            cash = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_LZ5_844", null, Id3);

            if (cash.Rows.Any())
            {
                List = Convert_OiDataTable_B2List(cash);
            }
            else
            {
                List = new B2List();
            }

            SetVariableInt("LZ5", List);

            // Extends LZ5 only when the period does not start on 1 January. For example, a
            // PeriodStart of 01.04 gives "01.04" and the join runs, while 01.01 skips it.
            if (RepPar.PeriodStart.ToString("dd.MM") != "01.01")
            {
                Parent.Calculate(
                "SETVARIABLE(#LZ5;LISTJOIN($LZ5;IFEXISTPREV($LZ1;LISTNOTEMPTY(LISTBYVALUES(3;#01;520000100002;#1;#02;520000200002;" +
                "#1;#03;520000300002;#1;#04;520000400002;#1;#05;520000500002;#1;#06;520000600002;#1;#07;520000700002;" +
                "#1;#08;520000800002;#1;#09;520000900002;#1;#10;520001000002;#1;#11;520001100002;#1;#12;520001200002;" +
                "#1;#13;520001300002;#1;#14;520001400002;#1;#15;520001500002;#1;#16;520001600002;#1;#17;520001700002;" +
                "#1;#18;520001800002;#1;#19;520001900002;#1;#20;520002000002;#1;#21;520002100002;#1;#22;520002200002;" +
                "#1;#23;520002300002;#1;#24;520002400002;#1;#25;520002500002;#1;#26;520002600002;#1;#27;520002700002;" +
                "#1;#28;520002800002;#1);2))))");
            }


            // Evaluates the same IFEXISTPREV expression that is joined into LZ5 above, but LZ6 is
            // set unconditionally, whatever the period start is.
            Parent.Calculate(
            "SETVARIABLE(#LZ6;IFEXISTPREV($LZ1;LISTNOTEMPTY(LISTBYVALUES(3;#01;520000100002;#1;#02;520000200002;" +
                "#1;#03;520000300002;#1;#04;520000400002;#1;#05;520000500002;#1;#06;520000600002;#1;#07;520000700002;" +
                "#1;#08;520000800002;#1;#09;520000900002;#1;#10;520001000002;#1;#11;520001100002;#1;#12;520001200002;" +
                "#1;#13;520001300002;#1;#14;520001400002;#1;#15;520001500002;#1;#16;520001600002;#1;#17;520001700002;" +
                "#1;#18;520001800002;#1;#19;520001900002;#1;#20;520002000002;#1;#21;520002100002;#1;#22;520002200002;" +
                "#1;#23;520002300002;#1;#24;520002400002;#1;#25;520002500002;#1;#26;520002600002;#1;#27;520002700002;" +
                "#1;#28;520002800002;#1);2))");

            //$LZ16 = $070000400003 или $070000600003 или $070002300003
            Parent.Calculate("SETVARIABLE(#LZ16;LISTNOTEMPTY(LISTCREATE2(#07nn00400003;#07nn00600003;#07nn02300003);1))");


            Parent.Calculate("SETVARIABLE(#PR1;LISTNOTEMPTY(LISTCREATE2(#7000005xxx02;#7000005xxx03;#7000005xxx04);1))");

            //PR2 - прибыль\убыток до налогообложения
            cash = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_PR2_844", null, Id3);

            if (cash.Rows.Any())
            {
                List = Convert_OiDataTable_B2List(cash);
                SetVariableInt("PR2", List);
            }

            cash = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_PR3_844", null, Id3);

            if (cash.Rows.Any())
            {
                List = Convert_OiDataTable_B2List(cash);
                SetVariableInt("PR3", List);
            }

            cash = (OiDataTable)CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "V_SelectList_PR4_844", null, Id31);

            if (cash.Rows.Any())
            {
                List = Convert_OiDataTable_B2List(cash);
                SetVariableInt("PR4", List);
            }
        }

        public void V11_844(out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        public void V17_844(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        /// <summary>
        /// Evaluates the check's two expressions for the dynamic row numRow only when IsExist300 is
        /// true. Otherwise both results stay null.
        /// </summary>
        public void V15_844(B2Checkup checkup, int numRow, int?[] orderNums, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            string key = CellKey.MakeEmptyDynamicCellKey(0, numRow);

            if (IsExist300)
            {
                // A null from Parent.Calculate is turned into an empty string, so callers get ""
                // rather than null whenever IsExist300 holds.
                rezL = (Parent.Calculate(checkup.ExpressL, key, orderNums) ?? "").ToString();
                rezR = (Parent.Calculate(checkup.ExpressR, key, orderNums) ?? "").ToString();
            }
        }

        public void V228_844(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        public void V229_844(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        public void V290_844(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        public void V292_844(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        public void V345_844(B2Checkup checkup, int numRow, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
        }

        /// <summary>
        /// для формирования собственнго алгоримта парсирования из разных таблиц
        /// </summary>
        public bool V57_844(out string rezL, out string rezR)//Асимметричная
        {
            rezL = null;
            rezR = null;
            // With CorrectionNumber 0 the method returns false and leaves both results null.
            // Otherwise it returns true.
            if (RepPar.CorrectionNumber == 0) { return false; }
            // Counts three conditions as 0 or 1 each: IsExist400, IsExist4100, and
            // IFEXISTTABLE(#08) not yielding "1". For example, 400 present, 4100 absent and table
            // #08 present gives "1", which is compared with the right side "0".
            rezL = ((IsExist400 ? 1 : 0) + (IsExist4100 ? 1 : 0) + Convert.ToInt32(Parent.Calculate(@"IFEXISTTABLE(#08;1;0)")
               .ToString() != "1")).ToString();
            rezR = "0";
            return true;
        }

        public bool IsEmptyPart_All(int partId)
        {
            var objReturn = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "IsEmptyPart", null, partId);
            var list = objReturn as List<string>;

            // True only when the command returns a non-empty List<string> whose first item is "1".
            // Any other return type, an empty list or another first value gives false.
            return list != null && list.Any() && list[0] == "1";
        }
        public bool CreateData_All(int partId)
        {
            CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "CreateData", null, partId);
            return true;
        }
        public bool DeleteData_All(string listName)
        {
            CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "DeleteData", new List<string> { listName });
            return true;
        }
        public int GetPartId_All(string partCode)
        {
            var objReturn = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetPartId", null, null, partCode);
            // Expects the command to return a List<string> and parses its first item as the part
            // id.
            return Convert.ToInt32(((List<string>)objReturn)[0]);
        }

        private void EndCalcCheck()
        {
            // Passes a null list name to the DeleteData command.
            DeleteData_All(null);
        }

        public bool CreateListFomOiTable(int partId, string list2, OiDataTable par)
        {
            CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "CreateListFomOiTable", new List<string> { list2 }, partId, null, null ,par);
            return true;
        }

        /// <summary>
        /// Дублировать строчку (только для сложных листов)
        /// </summary>
        public void DuplicatePart(int partOld, bool onlyUtoch = false)
        {
            // With onlyUtoch set, duplication happens only for a correction, meaning a
            // CorrectionNumber above 0.
            if(onlyUtoch && RepPar.CorrectionNumber <= 0)
            {
                return;
            }

            // Any partOld other than Id3 is handled as the Id31 case, with its own column mapping
            // list, target id Id41 and code "41".
            List<TwoString> list = partOld == Id3 ? List_Dublicate_Part_3_844 : List_Dublicate_Part_31_844;
            int new_Id = partOld == Id3 ? Id4 : Id41;
            string new_Code = partOld == Id3 ? "4" : "41";

            // The command parameters start with the old and new part ids. Further values are
            // appended after them.
            var pars = new List<string> { partOld.ToString(), new_Id.ToString() };

            // For every binding under 070002300003 whose value is "1", looks up the binding at the
            // matching position under 070000400003 and adds its value if it is not blank.
            foreach (KeyValuePair<string, B2KeyBinding> kvp in Kb.Bindings.Where(w => w.Key.StartsWith("070002300003") && (w.Value.Value ?? "") == "1"))
            {

                var bind = Kb.GetBinding(CellKey.ConvertCellNumber("070000400003", kvp.Key, -1, -1));

                if (bind != null && !string.IsNullOrWhiteSpace(bind.Value))
                {
                    pars.Add(bind.Value);
                }
            }

            CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "DuplicatePart", pars , null, null ,list);

            //обновление Part-a
            IB2Binding bindpart = B2BindingContainer.Instance.GetBindingForBigReportPart(RepPar.ReportId, new_Code);
            // After the command, reloads the target part's binding, when one exists, so its rows
            // reflect the duplicated data.
            if (bindpart != null)
            {
                ((B2ReportBigPartBinding)bindpart).RefreshReportPart();
            }
        }

        /// <summary>
        /// Очистить лист (при изменении ОКТМО)
        /// </summary>
        public void ClearPart(int? partId, string partCode)
        {
            // These are passed by ref as the command requires. Their results are not read
            // afterwards.
            System.Int32? countRow = null;
            System.Int64? newId = null;
            // partId must have a value, because partId.Value throws InvalidOperationException on
            // null.
            RowCellBigDataCommand.Execute(new RowCellBigDataCriteria(new Guid(RepPar.DocId),
                BigDataOperaionTypeEnum.ClearPart, partId.Value, RepPar.DbName, RepPar.TableNo),
                ref countRow, ref newId);
            IB2Binding bindpart = B2BindingContainer.Instance.GetBindingForBigReportPart(RepPar.ReportId, partCode);
            if (bindpart != null)
            {
                ((B2ReportBigPartBinding)bindpart).RefreshReportPart();
            }
        }

        public void ClearClac()
        {
            // Drops the cached rows of every part for the current report and document.
            B2RowsCashContainer.ClearAllPart(RepPar.ReportId, RepPar.DocId);
        }

        public string Parameters { get; set; }

        public string Cell
        {
            get { return _cell; }
            set
            {
                _cell = value;
                // Parses the sheet and row numbers out of the cell key. A null or empty key resets
                // both to 0.
                if (!string.IsNullOrEmpty(_cell))
                {
                    _numSheet = Convert.ToInt32(CellKey.GetSheet_N(_cell));
                    _numRow = Convert.ToInt32(CellKey.GetRow_N(_cell));
                }
                else
                {
                    _numSheet = 0;
                    _numRow = 0;
                }
            }
        }

        public int?[] OrderNums
        {
            get { return _orderNums; }
            set
            {
                _orderNums = value;
                // A null array sets both order numbers to -1. Otherwise the first two elements are
                // read, and a null element gives 0. For example, {null, 5} yields sheet 0 and row
                // 5.
                if (_orderNums == null)
                {
                    _orderNumSheet = -1;
                    _orderNumRow = -1;
                }
                else
                {
                    if (_orderNums[0].HasValue)
                        _orderNumSheet = _orderNums[0].Value;
                    else
                        _orderNumSheet = 0;

                    if (_orderNums[1].HasValue)
                        _orderNumRow = _orderNums[1].Value;
                    else
                        _orderNumRow = 0;
                }
            }
        }

        /// <summary>
        /// Exposes the shared static _methods dictionary, which maps names to MethodInfo.
        /// </summary>
        public static Dictionary<string, MethodInfo> Methods
        {
            get
            {
                return _methods;
            }
        }
    }
}
