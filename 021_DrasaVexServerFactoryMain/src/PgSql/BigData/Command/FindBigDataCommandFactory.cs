/*
 * Finds the next or previous row of a document part whose cell matches a search value, wrapping
 * around when the search runs off either end. Execute builds one base query from the row and cell
 * tables chosen by DocId. ExecCmd then runs it for one or two directions and returns the single ID
 * it reads, or null. Nested rows are reported as the row that owns their parent cell.
 */
using Csla;
using Csla.Data;
using Csla.Server;
using NpgsqlTypes;
using DrasaVex.CoreLib;
using DrasaVex.Domain.BigData.Command;
using System.Data;
using System.Linq;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class FindBigDataCommandFactory : ObjectFactory
    {

        [RunLocal]// for bigdata
        public FindBigDataCommand Execute(FindBigDataCommand cmdObj)
        {
            using (var ctx = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = ctx.Connection.CreateCommand())
                {
                    string tableRow = BigDataControlClass.GetTableRowName(null, null, cmdObj.DocId) + " rr ";
                    string tableCell = BigDataControlClass.GetTableCellName(null, null, cmdObj.DocId) + " cc ";
                    string tableCellPar = BigDataControlClass.GetTableCellName(null, null, cmdObj.DocId) + " ccpar ";
                    string findVal = "" + cmdObj.FindVal;
                    // FindMode 1 gives a prefix match, 2 a substring match, 3 a suffix match, and
                    // any other value an exact match. For FindVal "ab" and mode 2 the parameter
                    // becomes "%ab%". A null FindVal becomes an empty string through the
                    // concatenation.
                    string findPattern = (cmdObj.FindMode == 1) ? findVal + "%" :
                                         ((cmdObj.FindMode == 2) ? "%" + findVal + "%" :
                                          ((cmdObj.FindMode == 3) ? "%" + findVal : findVal));
                    string findOpt = " and " +
                                      ((cmdObj.FindMode == 1) ? " cc.cell_value" + " like @findVal" :
                                       ((cmdObj.FindMode == 2) ? " cc.cell_value" + " like @findVal" :
                                        ((cmdObj.FindMode == 3) ? " cc.cell_value" + " like @findVal" :
                                          " cc.cell_value" + " = @findVal"))
                                       );
                    // The column test prefers the parent cell's column, so a match inside a nested
                    // row counts for the column of the cell it hangs under.
                    string findCol = (cmdObj.ColNum != null) ? " and coalesce(ccpar.col_num, cc.col_num)=" + cmdObj.ColNum.Value : "";

                    cmd.CommandType = CommandType.Text;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.Add("findVal", NpgsqlDbType.Text).Value = findPattern;

                    // The coalesce maps a nested row to the row holding its parent cell, so the
                    // outer ID filter and ordering work on top-level row IDs.
                    string commandTxt = "select id from (select coalesce(ccpar.row_id,rr.ID) ID from " + tableRow + " join " + tableCell +
                              " on rr.ID = cc.ROW_ID " +
                              " left join " + tableCellPar + " on rr.parent_cell_id = ccpar.id " +
                              " where rr.PART_ID = " + cmdObj.PartId +
                              findOpt + findCol + " ) inn ";

                    int? res = null;
                    // Strict comparisons keep CurrRow itself out of the result. With matches at 5,
                    // 12 and 40, forward from 12 gives 40. Forward from 40 finds nothing above and
                    // wraps to the lowest, 5. Backward from 5 finds nothing below and wraps to the
                    // highest, 40.
                    if (cmdObj.IsForward)
                    {
                        cmd.CommandText = commandTxt + " where ID > " + cmdObj.CurrRow + "  order by ID limit 1;";
                        res = ExecCmd(cmd);
                        if (res == null)//if next row not found
                        {
                            cmd.CommandText = commandTxt + " where ID < " + cmdObj.CurrRow + "  order by ID limit 1;";
                            res = ExecCmd(cmd);
                        }
                    }
                    else
                    {
                        cmd.CommandText = commandTxt + " where ID < " + cmdObj.CurrRow + "  order by ID desc limit 1;";
                        res = ExecCmd(cmd);
                        if (res == null)//if next row not found
                        {
                            cmd.CommandText = commandTxt + " where ID > " + cmdObj.CurrRow + "  order by ID desc limit 1;";
                            res = ExecCmd(cmd);
                        }
                    }
                    cmdObj.Result = res;
                }
            }
            return cmdObj;
        }

        private int? ExecCmd(NpgsqlCommand cmdInn)
        {
            int? res = null;
            using (var rdr = cmdInn.ExecuteReader())
            {
                while (rdr.Read())
                {
                    // The cast requires the ID column to arrive as a 32-bit integer. Every query
                    // ends in limit 1, so at most one row is read.
                    res = (int)rdr["ID"];
                }
                rdr.Close();
            }
            return res;
        }

    }
}
