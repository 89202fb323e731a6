/*
 * Carries out one calculation request on big-data tables, chosen by the text in cmd.Contex. Each
 * case calls CalculateUtils or a fresh CalculateOperationFactory with the document id, part id,
 * database name and table name carried on the command. All cases share one transaction manager,
 * opened at the start and committed once after the switch. Cases that write receive that manager,
 * so their changes commit together, while reading cases are called without it. Answers go back on
 * the same command: scalar values as strings in cmd.Result, tables in cmd.ResultTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Rules;
using Csla.Security;
using Csla.Server;
using NLog;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Server.Factory.Main.SqlServer;
using DrasaVex.Server.Factory.Main.SqlServer.BigData;
using DrasaVex.CoreLib.Data;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Calculate;
using DrasaVex.Core;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Command
{
    public class CalculateCommandFactory : ObjectFactory
    {
        /// <summary>
        /// An exception in any case leaves the method before Commit is reached, so nothing is
        /// committed. A Contex value that matches no case does nothing and still reaches Commit.
        /// </summary>
        public CalculateCommand Execute(CalculateCommand cmd)
        {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // Guarantees a list for the cases that Add to it. An existing list is kept, so
                // values added below come after whatever the caller already put there.
                if (cmd.Result == null)
                {
                    cmd.Result = new List<string>();
                }

                // Holds the numeric answer of the sum and count cases until it is formatted as
                // text.
                decimal result;
                switch (cmd.Contex)
                {
                    case "IsEmptyPart":
                        {
                            // list is the same object as cmd.Result, so adding to it adds to the
                            // command's answer.
                            var list = cmd.Result;
                            string val = "0";
                            // The emptiness check is called without the transaction manager,
                            // unlike the writing cases.
                            if (new CalculateOperationFactory().IsEmptyPart(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName))
                            {
                                val = "1";
                            }

                            // Appends "1" when the part is empty and "0" otherwise, after any
                            // entries already in Result.
                            list.Add(val);
                            break;
                        }

                    case "CreateData":
                        {
                            // CreateData receives ctx, so whatever it writes is committed by the
                            // single Commit below.
                            new CalculateOperationFactory().CreateData(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "DeleteData":
                        {
                            // Parameters[0] is the list name. A blank name makes DeleteList clear
                            // the whole calc table, inside this transaction.
                            new CalculateUtils().DeleteList(cmd.Parameters[0], cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "GetPartId":
                        {
                            // Replaces Result with a single entry. A part that is not found gives
                            // a null int?, whose ToString is the empty string, so Result becomes
                            // [""].
                            cmd.Result = new List<string> { new CalculateUtils().GetPartId(cmd.DocId, cmd.PartCode, cmd.DbName, cmd.TbName).ToString() };
                            break;
                        }

                    case "GetSumCol":
                        {
                            // Parameters[0] must hold a column number that fits a short: "5"
                            // works, "abc" throws FormatException and "40000" throws
                            // OverflowException. The sum is formatted with
                            // B2Culture.ServerCulture, so its decimal separator follows that
                            // culture rather than the thread's culture.
                            result = new CalculateOperationFactory().GetSumCol(cmd.DocId, cmd.PartId, Convert.ToInt16(cmd.Parameters[0]), cmd.Precision, cmd.Scale, cmd.DbName, cmd.TbName);
                            cmd.Result.Add(result.ToString(B2Culture.ServerCulture));
                            break;
                        }

                    case "GetSumManyCol":
                        {
                            // Here Result doubles as an input. If the caller pre-filled it,
                            // Result[0] is read as a short and Result[1] as a separator, then the
                            // list is cleared so that only the sum is returned. Example: ["3",
                            // ";"] gives rassKol 3 and separator ";", and Result ends as [sum]. An
                            // empty list keeps the defaults -1 and "". A list with only one entry
                            // throws on Result[1]. The null test always passes after the
                            // initialisation above.
                            short rassKol = -1;
                            string separator = "";
                            if (cmd.Result != null && cmd.Result.Any())
                            {
                                rassKol = Convert.ToInt16(cmd.Result[0]);
                                separator = cmd.Result[1];
                                cmd.Result.Clear();
                            }

                            // Every entry of Parameters is converted to a short column number, so
                            // each must be numeric and within the short range.
                            result = new CalculateOperationFactory().GetSumManyCol(cmd.DocId, cmd.PartId, cmd.Parameters.Select(s => Convert.ToInt16(s)).ToArray(), cmd.Precision, cmd.Scale, rassKol, separator, cmd.DbName, cmd.TbName);
                            cmd.Result.Add(result.ToString(B2Culture.ServerCulture));
                            break;
                        }

                    case "GetCount":
                        {
                            // Uses the same input convention as GetSumManyCol: a pre-filled Result
                            // supplies rassKol and the separator, then is cleared, leaving only
                            // the count.
                            short rassKol = -1;
                            string separator = "";
                            if (cmd.Result != null && cmd.Result.Any())
                            {
                                rassKol = Convert.ToInt16(cmd.Result[0]);
                                separator = cmd.Result[1];
                                cmd.Result.Clear();
                            }

                            result = new CalculateOperationFactory().GetCount(cmd.DocId, cmd.PartId, rassKol, separator, cmd.DbName, cmd.TbName);
                            cmd.Result.Add(result.ToString(B2Culture.ServerCulture));
                            break;
                        }

                    case "UpdateListData_02_1_1078":
                        {
                            // Update cases receive cmd.ParamList and the shared transaction
                            // manager, so their writes are committed together at the end.
                            new CalculateOperationFactory().UpdateListData_02_1_1078(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, ctx);
                            break;
                        }

                    case "UpdateListData_11_1_1078":
                        {
                            // Unlike the 02 update, this one takes no ParamList, only the part
                            // identity, the table names and ctx.
                            new CalculateOperationFactory().UpdateListData_11_1_1078(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "UpdateListData_14_1_1078":
                        {
                            new CalculateOperationFactory().UpdateListData_14_1_1078(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "CreateLz5_1078":
                        {
                            // Parameters[1] is parsed as an int and passed before the names, while
                            // Parameters[0] is passed as text after them. Both entries must exist,
                            // or indexing throws.
                            new CalculateOperationFactory().CreateLz5_1078(cmd.DocId, cmd.PartId, Convert.ToInt32(cmd.Parameters[1]), cmd.DbName, cmd.TbName, cmd.Parameters[0], ctx);
                            break;
                        }

                    case "CreateLz34_1078":
                        {
                            new CalculateOperationFactory().CreateLz34_1078(cmd.DocId, cmd.PartId, Convert.ToInt32(cmd.Parameters[1]), cmd.DbName, cmd.TbName, cmd.Parameters[0], ctx);
                            break;
                        }

                    case "CreateLz18_1078":
                        {
                            new CalculateOperationFactory().CreateLz18_1078(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "SelectList_01_1_1078":
                        {
                            // Select cases fill a table through an out parameter, then replace any
                            // table already held in ResultTable.
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().SelectList_01_1_1078(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "SelectList_07_1_1078":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().SelectList_07_1_1078(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "UpdateListData_02_1_990":
                        {
                            new CalculateOperationFactory().UpdateListData_02_1_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, ctx);
                            break;
                        }

                    case "UpdateListData_11_1_990":
                        {
                            new CalculateOperationFactory().UpdateListData_11_1_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "CreateLz5_990":
                        {
                            // Only Parameters[0] is used here, as text; CreateLz5_1078 also parses
                            // Parameters[1].
                            new CalculateOperationFactory().CreateLz5_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.Parameters[0], ctx);
                            break;
                        }

                    case "SelectList_01_1_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().SelectList_01_1_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "CreateLz3_990":
                        {
                            new CalculateOperationFactory().CreateLz3_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "SetDynamicRow_LZ2_70_990":
                        {
                            // SetDynamicRow cases return the table directly instead of through an
                            // out parameter, and the result still overwrites ResultTable.
                            cmd.ResultTable = new CalculateOperationFactory().SetDynamicRow_LZ2_70_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName);
                            break;
                        }

                    case "SelectList_70_1_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().SelectList_70_1_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "CreateLz17_990":
                        {
                            new CalculateOperationFactory().CreateLz17_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "SelectList_07_1_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().SelectList_07_1_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "CreateLz17_4_990":
                        {
                            new CalculateOperationFactory().CreateLz17_4_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "SelectList_17_4_1_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().SelectList_17_4_1_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "CreateLz4_844":
                        {
                            new CalculateOperationFactory().CreateLz4_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "UpdateListData_02_1_844":
                        {
                            new CalculateOperationFactory().UpdateListData_02_1_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, ctx);
                            break;
                        }

                    case "CreateLz2_844":
                        {
                            new CalculateOperationFactory().CreateLz2_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "CreateLz3_844":
                        {
                            new CalculateOperationFactory().CreateLz3_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "SetDynamicRow_LZ5_01_844":
                        {
                            cmd.ResultTable = new CalculateOperationFactory().SetDynamicRow_LZ5_01_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName);
                            break;
                        }

                    case "CreateLz5_844":
                        {
                            new CalculateOperationFactory().CreateLz5_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.Parameters[0], ctx);
                            break;
                        }

                    case "CreateListFomOiTable":
                        {
                            // Here ResultTable is an input: the table the caller put on the
                            // command is passed to the operation together with Parameters[0],
                            // within the shared transaction.
                            new CalculateOperationFactory().CreateListFomOiTable(cmd.DocId, cmd.PartId, cmd.ResultTable, cmd.Parameters[0], cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "SelectList_01_1_844":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().SelectList_01_1_844(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "SetDynamicRow_LZ2_70_844":
                        {
                            cmd.ResultTable = new CalculateOperationFactory().SetDynamicRow_LZ2_70_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName);
                            break;
                        }

                    case "SelectList_70_1_844":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().SelectList_70_1_844(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "CreateLz8_844":
                        {
                            new CalculateOperationFactory().CreateLz8_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "UpdateListData_02_2_844":
                        {
                            new CalculateOperationFactory().UpdateListData_02_2_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, ctx);
                            break;
                        }

                    case "UpdateListData_03_1_844":
                        {
                            new CalculateOperationFactory().UpdateListData_03_1_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, ctx);
                            break;
                        }

                    case "CreateLz17_844":
                        {
                            new CalculateOperationFactory().CreateLz17_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, ctx);
                            break;
                        }

                    case "SelectList_07_1_844":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().SelectList_07_1_844(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "DuplicatePart":
                        {
                            // cmd.PartId is not passed. The two part numbers come from
                            // Parameters[0] and Parameters[1], parsed as ints, and the full
                            // Parameters list and ParamList are passed as well.
                            new CalculateOperationFactory().DuplicatePart(cmd.DocId, Convert.ToInt32(cmd.Parameters[0]), Convert.ToInt32(cmd.Parameters[1]), cmd.DbName, cmd.TbName, cmd.ParamList, cmd.Parameters, ctx);
                            break;
                        }

                    // V_SelectList cases follow the same out-parameter pattern and are called
                    // without the transaction manager.
                    case "V_SelectList_LP34_1078":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_LP34_1078(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V00_844":
                        {
                            // V00 cases take ParamList and the shared transaction manager, like
                            // the update cases.
                            new CalculateOperationFactory().V00_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, ctx);
                            break;
                        }

                    case "V_SelectList_LZ2_844":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_LZ2_844(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_LZ7_844":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_LZ7_844(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_LZ4_844":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_LZ4_844(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_PR2_844":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_PR2_844(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_LZ5_844":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_LZ5_844(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_PR3_844":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_PR3_844(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_PR4_844":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_PR4_844(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V00_990":
                        {
                            new CalculateOperationFactory().V00_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, ctx);
                            break;
                        }

                    case "V_SelectList_LZ2_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_LZ2_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_LZ7_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_LZ7_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_LZ4_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_LZ4_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_PR2_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_PR2_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_LZ5_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_LZ5_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_PR3_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_PR3_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_PR4_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_PR4_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_LP41_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_LP41_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V_SelectList_LP2_990":
                        {
                            CoreLib.Data.OiDataTable odt;
                            new CalculateOperationFactory().V_SelectList_LP2_990(cmd.DocId, cmd.PartId, out odt, cmd.DbName, cmd.TbName);
                            cmd.ResultTable = odt;
                            break;
                        }

                    case "V0136_752":
                        {
                            // Whatever the operation returns is converted to text and upper-cased
                            // before being appended, so a value whose text is "abc" arrives as
                            // "ABC". Earlier entries of Result stay in front of it.
                            cmd.Result.Add(new CalculateOperationFactory().V0136_752(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.Parameters).ToString().ToUpper());
                            break;
                        }
                }

                // One commit covers every write made through ctx by the chosen case.
                ctx.Commit();
            }

            // Returns the same command instance, now carrying Result or ResultTable.
            return cmd;
        }
    }
}
