/*
 * Runs one big-data calculation step on the server, chosen by the text in cmd.Contex, and sends
 * the same command object back carrying the outcome. Every step shares one transaction manager on
 * B2PgDbContext; steps that write get it passed in, and a single Commit after the switch makes all
 * of them permanent together. Scalar answers travel back as strings in cmd.Result, formatted with
 * B2Culture.ServerCulture, while table answers replace cmd.ResultTable. cmd.Parameters carries
 * positional string arguments that each case parses itself, and a few cases also read input from
 * cmd.Result or cmd.ResultTable.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Core;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Server.Factory.Main.PgSql.BigData.Calculate;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    /// <summary>
    /// Holds no state; every case builds a fresh CalculateOperationFactory or CalculateUtils, so
    /// the only thing cases share is the transaction manager opened in Execute.
    /// </summary>
    public class CalculateCommandFactory : ObjectFactory
    {
        /// <summary>
        /// An exception from any case leaves Execute before Commit, so writes done through
        /// dcManager are not committed and the exception reaches the caller instead of a filled
        /// command. A Contex value that matches no case does no work, still commits, and returns
        /// the command with Result at least an empty list.
        /// </summary>
        public CalculateCommand Execute(CalculateCommand cmd)
        {
            // The manager is opened before the switch even for cases that only read, so every case
            // runs inside the same transaction and the using block disposes it after Commit.
            using (TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction> dcManager =
                TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction>.
                    GetManager("B2PgDbContext"))
            {
                // Cases below call cmd.Result.Add with no null check, so an empty list is created
                // first; a list the caller sent is kept, which GetSumManyCol and GetCount rely on.
                if (cmd.Result == null) cmd.Result = new System.Collections.Generic.List<string>();
                // Contex is compared as an exact, case-sensitive string, so "getcount" or a name
                // with a trailing space matches no case.
                switch (cmd.Contex)
                {
                    // The flag is turned into text: a part reported empty gives "1" and a part
                    // with data gives "0", appended after anything already in Result.
                    case "IsEmptyPart":
                        cmd.Result.Add(!new CalculateOperationFactory().IsEmptyPart(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName)
                            ? "0"
                            : "1");
                        break;

                    // Writing steps such as this one receive dcManager so their SQL runs inside
                    // the shared transaction and takes effect only at the Commit at the end.
                    case "CreateData":
                        new CalculateOperationFactory().CreateData(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "DeleteData":
                        // Parameters[0] is the list name for DeleteList; a blank name clears the
                        // whole calc table instead of one list, and a missing first entry throws.
                        new CalculateUtils().DeleteList(cmd.Parameters[0], cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "GetPartId":
                        // Result is replaced rather than appended, so it holds exactly one entry;
                        // when GetPartId returns null the nullable's ToString gives "", so the
                        // caller gets an empty string instead of a number.
                        cmd.Result = new System.Collections.Generic.List<string>
                        {
                            new CalculateUtils().GetPartId(cmd.DocId, cmd.PartCode, cmd.DbName, cmd.TbName).ToString()
                        };
                        break;

                    case "GetSumCol":
                        // Parameters[0] names the column as a short: "12" works, non-numeric text
                        // throws FormatException and values above 32767 throw OverflowException.
                        // The sum is formatted with ServerCulture, so its decimal separator
                        // follows that culture and not the thread's.
                        cmd.Result.Add(new CalculateOperationFactory().GetSumCol(cmd.DocId,
                                cmd.PartId,
                                Convert.ToInt16(cmd.Parameters[0]),
                                cmd.Precision,
                                cmd.Scale,
                                cmd.DbName,
                                cmd.TbName).ToString(B2Culture.ServerCulture)
                            );
                        break;
                    case "GetSumManyCol":
                        {
                            // Optional input arrives in Result: when the caller sent entries,
                            // Result[0] is parsed as a short and Result[1] taken as text, then the
                            // list is cleared so only the sum goes back. With an empty Result they
                            // stay -1 and "". A single entry is not enough, since reading
                            // Result[1] then throws. For example, Result ["4", "X"] with
                            // Parameters ["3", "7"] calls GetSumManyCol with columns {3, 7}, 4 and
                            // "X", and returns a one-entry list.
                            short calcSqrColInt = -1;
                            string calcSqrColStr = "";
                            if (cmd.Result != null && cmd.Result.Any())
                            {
                                calcSqrColInt = Convert.ToInt16(cmd.Result[0]);
                                calcSqrColStr = cmd.Result[1];
                                cmd.Result.Clear();
                            }
                            cmd.Result.Add(new CalculateOperationFactory().GetSumManyCol(cmd.DocId,
                                    cmd.PartId,
                                    cmd.Parameters.Select(s => Convert.ToInt16(s)).ToArray(),
                                    cmd.Precision,
                                    cmd.Scale,
                                    calcSqrColInt,
                                    calcSqrColStr,
                                    cmd.DbName,
                                    cmd.TbName
                                    ).ToString(B2Culture.ServerCulture)
                                );
                        }
                        break;
                    case "GetCount":
                        {
                            // Takes the same optional pair from Result as GetSumManyCol and clears
                            // it the same way before adding the count.
                            short calcSqrColInt = -1;
                            string calcSqrColStr = "";
                            if (cmd.Result != null && cmd.Result.Any())
                            {
                                calcSqrColInt = Convert.ToInt16(cmd.Result[0]);
                                calcSqrColStr = cmd.Result[1];
                                cmd.Result.Clear();
                            }
                            // The count is cast to decimal before formatting, so the text uses
                            // decimal formatting under ServerCulture.
                            cmd.Result.Add(((decimal)new CalculateOperationFactory().GetCount(cmd.DocId,
                                    cmd.PartId,
                                    calcSqrColInt,
                                    calcSqrColStr,
                                    cmd.DbName,
                                    cmd.TbName
                                    )).ToString(B2Culture.ServerCulture)
                                );
                        }
                        break;

                    case "UpdateListData_02_1_1078":
                        // UpdateListData steps get the shared transaction; only some of them also
                        // receive cmd.ParamList, while the others work from document, part and
                        // table names alone.
                        new CalculateOperationFactory().UpdateListData_02_1_1078(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, dcManager);
                        break;

                    case "UpdateListData_11_1_1078":
                        new CalculateOperationFactory().UpdateListData_11_1_1078(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "UpdateListData_14_1_1078":
                        new CalculateOperationFactory().UpdateListData_14_1_1078(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "CreateLz5_1078":
                        // Parameters[1] is parsed as an Int32 and passed before Parameters[0],
                        // which goes as text, so the caller must send at least two entries with
                        // the number second; for example, ["A", "15"] passes 15 and "A".
                        new CalculateOperationFactory().CreateLz5_1078(cmd.DocId, cmd.PartId, Convert.ToInt32(cmd.Parameters[1]), cmd.DbName, cmd.TbName, cmd.Parameters[0], dcManager);
                        break;

                    case "CreateLz34_1078":
                        new CalculateOperationFactory().CreateLz34_1078(cmd.DocId, cmd.PartId, Convert.ToInt32(cmd.Parameters[1]), cmd.DbName, cmd.TbName, cmd.Parameters[0], dcManager);
                        break;


                    case "CreateLz18_1078":
                        new CalculateOperationFactory().CreateLz18_1078(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "SelectList_01_1_1078":
                        // Select steps return their table through an out argument, which then
                        // replaces cmd.ResultTable; anything the caller put there is discarded.
                        new CalculateOperationFactory().SelectList_01_1_1078(cmd.DocId, cmd.PartId,
                            out OiDataTable t01_1_1078, cmd.DbName, cmd.TbName);
                        cmd.ResultTable = t01_1_1078;
                        break;

                    case "SelectList_07_1_1078":
                        new CalculateOperationFactory().SelectList_07_1_1078(cmd.DocId, cmd.PartId,
                            out OiDataTable t07_1_1078, cmd.DbName, cmd.TbName);
                        cmd.ResultTable = t07_1_1078;
                        break;

                    //990    
                    case "UpdateListData_02_1_990":
                        new CalculateOperationFactory().UpdateListData_02_1_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, dcManager);
                        break;

                    case "UpdateListData_11_1_990":
                        new CalculateOperationFactory().UpdateListData_11_1_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "CreateLz5_990":
                        // Unlike CreateLz5_1078, this step takes only Parameters[0] as text, so
                        // one entry is enough.
                        new CalculateOperationFactory().CreateLz5_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.Parameters[0], dcManager);
                        break;

                    case "SelectList_01_1_990":
                        new CalculateOperationFactory().SelectList_01_1_990(cmd.DocId, cmd.PartId, out OiDataTable t01_1_990,
                            cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t01_1_990;
                        break;

                    case "CreateLz3_990":
                        new CalculateOperationFactory().CreateLz3_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "SetDynamicRow_LZ2_70_990":
                        // SetDynamicRow steps return the table directly instead of through an out
                        // argument, and they are given no transaction manager.
                        cmd.ResultTable = new CalculateOperationFactory().
                            SetDynamicRow_LZ2_70_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName);
                        break;

                    case "SelectList_70_1_990":
                        new CalculateOperationFactory().SelectList_70_1_990(cmd.DocId, cmd.PartId, out OiDataTable t70_1_990,
                            cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t70_1_990;
                        break;

                    case "CreateLz17_990":
                        new CalculateOperationFactory().CreateLz17_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "SelectList_07_1_990":
                        new CalculateOperationFactory().SelectList_07_1_990(cmd.DocId, cmd.PartId, out OiDataTable t07_1_990,
                            cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t07_1_990;
                        break;

                    case "CreateLz17_4_990":
                        new CalculateOperationFactory().CreateLz17_4_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "SelectList_17_4_1_990":
                        new CalculateOperationFactory().SelectList_17_4_1_990(cmd.DocId, cmd.PartId, out OiDataTable t17_4_1_990,
                            cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t17_4_1_990;
                        break;
                    //844
                    case "CreateLz4_844":
                        new CalculateOperationFactory().CreateLz4_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "UpdateListData_02_1_844":
                        new CalculateOperationFactory().UpdateListData_02_1_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, dcManager);
                        break;

                    case "CreateLz2_844":
                        new CalculateOperationFactory().CreateLz2_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "CreateLz3_844":
                        new CalculateOperationFactory().CreateLz3_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "SetDynamicRow_LZ5_01_844":
                        cmd.ResultTable = new CalculateOperationFactory().
                            SetDynamicRow_LZ5_01_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName);
                        break;

                    case "CreateLz5_844":
                        new CalculateOperationFactory().CreateLz5_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.Parameters[0], dcManager);
                        break;

                    case "CreateListFomOiTable":
                        // Here cmd.ResultTable is input, not output: the caller must fill it
                        // before sending. It goes with Parameters[0] and the shared transaction to
                        // CreateListFomOiTable, and the table is left as it was in the returned
                        // command.
                        new CalculateOperationFactory().CreateListFomOiTable(cmd.DocId, cmd.PartId, cmd.ResultTable, cmd.Parameters[0], cmd.DbName,
                            cmd.TbName, dcManager);
                        break;

                    case "SelectList_01_1_844":
                        new CalculateOperationFactory().SelectList_01_1_844(cmd.DocId, cmd.PartId,
                            out OiDataTable t01_1_844, cmd.DbName, cmd.TbName);
                        cmd.ResultTable = t01_1_844;
                        break;

                    case "SetDynamicRow_LZ2_70_844":
                        cmd.ResultTable = new CalculateOperationFactory().
                             SetDynamicRow_LZ2_70_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName);
                        break;

                    case "SelectList_70_1_844":
                        new CalculateOperationFactory().SelectList_70_1_844(cmd.DocId, cmd.PartId, out OiDataTable t70_1_844,
                            cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t70_1_844;
                        break;

                    case "CreateLz8_844":
                        new CalculateOperationFactory().CreateLz8_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "UpdateListData_02_2_844":
                        new CalculateOperationFactory().UpdateListData_02_2_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, dcManager);
                        break;

                    case "UpdateListData_03_1_844":
                        new CalculateOperationFactory().UpdateListData_03_1_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, dcManager);
                        break;

                    case "CreateLz17_844":
                        new CalculateOperationFactory().CreateLz17_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, dcManager);
                        break;

                    case "SelectList_07_1_844":
                        new CalculateOperationFactory().SelectList_07_1_844(cmd.DocId, cmd.PartId,
                            out OiDataTable t07_1_844, cmd.DbName, cmd.TbName);
                        cmd.ResultTable = t07_1_844;
                        break;

                    case "DuplicatePart":
                        // Parameters[0] and Parameters[1] are parsed as Int32 for the two integer
                        // arguments, and the whole Parameters list plus ParamList go along too, so
                        // those two leading entries must be numeric text; cmd.PartId is not passed
                        // here.
                        new CalculateOperationFactory().DuplicatePart(cmd.DocId, Convert.ToInt32(cmd.Parameters[0]), Convert.ToInt32(cmd.Parameters[1]), cmd.DbName, cmd.TbName, cmd.ParamList, cmd.Parameters,  dcManager);
                        break;
                    case "V_SelectList_LP34_1078":
                        new CalculateOperationFactory().V_SelectList_LP34_1078(cmd.DocId, cmd.PartId, out OiDataTable t34_1078, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t34_1078;
                        break;

                    case "V00_844":
                        // V00 steps write through dcManager and take ParamList; the V_SelectList
                        // steps around them fill a fresh ResultTable like the other select cases.
                        new CalculateOperationFactory().V00_844(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, dcManager);
                        break;

                    case "V_SelectList_LZ2_844":
                        new CalculateOperationFactory().V_SelectList_LZ2_844(cmd.DocId, cmd.PartId, out OiDataTable t2_844, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t2_844;
                        break;

                    case "V_SelectList_LZ7_844":
                        new CalculateOperationFactory().V_SelectList_LZ7_844(cmd.DocId, cmd.PartId, out OiDataTable t7_844, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t7_844;
                        break;

                    case "V_SelectList_LZ4_844":
                        new CalculateOperationFactory().V_SelectList_LZ4_844(cmd.DocId, cmd.PartId, out OiDataTable t4_844, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t4_844;
                        break;

                    case "V_SelectList_PR2_844":
                        new CalculateOperationFactory().V_SelectList_PR2_844(cmd.DocId, cmd.PartId, out OiDataTable t10_844, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t10_844;
                        break;

                    case "V_SelectList_LZ5_844":
                        new CalculateOperationFactory().V_SelectList_LZ5_844(cmd.DocId, cmd.PartId, out OiDataTable t5_844, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t5_844;
                        break;

                    case "V_SelectList_PR3_844":
                        new CalculateOperationFactory().V_SelectList_PR3_844(cmd.DocId, cmd.PartId, out OiDataTable t11_844, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t11_844;
                        break;

                    case "V_SelectList_PR4_844":
                        new CalculateOperationFactory().V_SelectList_PR4_844(cmd.DocId, cmd.PartId, out OiDataTable t12_844, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t12_844;
                        break;

                    case "V00_990":
                        new CalculateOperationFactory().V00_990(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.ParamList, dcManager);
                        break;

                    case "V_SelectList_LZ2_990":
                        new CalculateOperationFactory().V_SelectList_LZ2_990(cmd.DocId, cmd.PartId, out OiDataTable t2_990, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t2_990;
                        break;

                    case "V_SelectList_LZ7_990":
                        new CalculateOperationFactory().V_SelectList_LZ7_990(cmd.DocId, cmd.PartId, out OiDataTable t7_990, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t7_990;
                        break;

                    case "V_SelectList_LZ4_990":
                        new CalculateOperationFactory().V_SelectList_LZ4_990(cmd.DocId, cmd.PartId, out OiDataTable t4_990, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t4_990;
                        break;

                    case "V_SelectList_PR2_990":
                        new CalculateOperationFactory().V_SelectList_PR2_990(cmd.DocId, cmd.PartId, out OiDataTable t10_990, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t10_990;
                        break;

                    case "V_SelectList_LZ5_990":
                        new CalculateOperationFactory().V_SelectList_LZ5_990(cmd.DocId, cmd.PartId, out OiDataTable t5_990, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t5_990;
                        break;

                    case "V_SelectList_PR3_990":
                        new CalculateOperationFactory().V_SelectList_PR3_990(cmd.DocId, cmd.PartId, out OiDataTable t11_990, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t11_990;
                        break;

                    case "V_SelectList_PR4_990":
                        new CalculateOperationFactory().V_SelectList_PR4_990(cmd.DocId, cmd.PartId, out OiDataTable t12_990, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t12_990;
                        break;

                    case "V_SelectList_LP41_990":
                        new CalculateOperationFactory().V_SelectList_LP41_990(cmd.DocId, cmd.PartId, out OiDataTable t41_990, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t41_990;
                        break;

                    case "V_SelectList_LP2_990":
                        new CalculateOperationFactory().V_SelectList_LP2_990(cmd.DocId, cmd.PartId, out OiDataTable t02_990, cmd.DbName,
                            cmd.TbName);
                        cmd.ResultTable = t02_990;
                        break;

                    case "V0136_752":
                        // The result's string form is upper-cased using the current culture's
                        // rules and appended to Result; the whole Parameters list is passed
                        // through.
                        cmd.Result.Add(new CalculateOperationFactory().V0136_752(cmd.DocId, cmd.PartId, cmd.DbName, cmd.TbName, cmd.Parameters).ToString().ToUpper());
                        break;


                }
                // Commit runs after every case, including reads, and is reached only when the
                // chosen case finished without throwing.
                dcManager.Commit();
            }
            // The object the caller sent is the one returned, now carrying Result or ResultTable.
            return cmd;
        }
    }
}
