/*
 * Runs one big-data row, cell or part operation against SQL Server, chosen by the command's
 * operation code, and returns the same command with the affected row or cell id filled in. Most
 * operations share a single transaction that is committed once. ClearPart instead runs afterwards
 * in a loop, with a fresh transaction for each pass.
 */
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;
using System;
using System.Data.SqlClient;
using Csla.Server;
using Csla.Data;
using Csla;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Command
{
    public class RowCellBigDataCommandFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes CSLA run this method where it is called rather than sending it through
        /// the data portal.
        /// </summary>
        [RunLocal]
        public RowCellBigDataCommand Execute(RowCellBigDataCommand cmd)
        {
            // Every operation code, ClearPart included, opens and commits this transaction; for
            // ClearPart no branch matches, so nothing is done in it.
            using (var ctlx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                if (cmd.Criteria.OperationCode == BigDataOperaionTypeEnum.AddRow)
                {
                    cmd.RowID = new RowOperationFactory().InsertRow(cmd.Criteria.DbName, cmd.Criteria.PartId, null, ctlx, cmd.Criteria.TbName);
                }
                else if (cmd.Criteria.OperationCode == BigDataOperaionTypeEnum.DeleteRow)
                {
                    new RowOperationFactory().DeleteRow(cmd.Criteria.DbName, cmd.Criteria.RowId.Value, ctlx, cmd.Criteria.TbName);
                    // The deleted row's id is echoed back so the caller can tell which row went.
                    cmd.RowID = cmd.Criteria.RowId.Value;
                }
                else if (cmd.Criteria.OperationCode == BigDataOperaionTypeEnum.UpdateValue)
                {
                    cmd.CellID = new CellOperationFactory().UpdateCellValue(cmd.Criteria.DbName, 
                        cmd.Criteria.RowId, cmd.Criteria.CellId, cmd.Criteria.ColNo, cmd.Criteria.Value, ctlx, cmd.Criteria.TbName, cmd.Criteria.IsNullCreate, cmd.Criteria.IsEdited).Value;
                }
                else if (cmd.Criteria.OperationCode == BigDataOperaionTypeEnum.RecreateChildRow)
                {
                    new RowOperationFactory().RecreateChildRows(cmd.Criteria.DbName, cmd.Criteria.PartId, cmd.Criteria.CellId.Value, cmd.Criteria.ChildRows, ctlx, cmd.Criteria.TbName);
                }
                else if (cmd.Criteria.OperationCode == BigDataOperaionTypeEnum.ClearRow)
                {
                    new RowOperationFactory().ClearRow(cmd.Criteria.DbName, cmd.Criteria.RowId.Value, ctlx, cmd.Criteria.TbName);
                }
                else if (cmd.Criteria.OperationCode == BigDataOperaionTypeEnum.DeleteChildRows)
                {
                    new RowOperationFactory().DeleteChildRows(cmd.Criteria.DbName, cmd.Criteria.CellId.Value, ctlx, cmd.Criteria.TbName);
                }
                else if(cmd.Criteria.OperationCode == BigDataOperaionTypeEnum.ClearEmptyPart)
                {
                    PartOperationFactory.ClearEmptyRowPart(cmd.Criteria.DocId, cmd.Criteria.DbName, cmd.Criteria.PartId, ctlx, cmd.Criteria.TbName);
                }
                // Commit is reached only if the chosen operation did not throw; otherwise
                // disposing the manager leaves the work uncommitted.
                ctlx.Commit();
            }
            if (cmd.Criteria.OperationCode == BigDataOperaionTypeEnum.ClearPart)
            {
                bool result = true;
                // ClearPart's return value decides whether another pass is needed, so the part is
                // cleared in repeated chunks until it returns false.
                while(result)
                { 
                    using (var ctlx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
                    {
                        result = PartOperationFactory.ClearPart(cmd.Criteria.DocId, cmd.Criteria.DbName, cmd.Criteria.PartId, ctlx, cmd.Criteria.TbName);
                        try
                        {
                            // The log shrink runs only for a whole-database clear, meaning a
                            // database name is given but no table name.
                            if (string.IsNullOrWhiteSpace(cmd.Criteria.TbName) && !string.IsNullOrWhiteSpace(cmd.Criteria.DbName))
                            {
                                // Doubling any "]" keeps the name valid inside the bracketed
                                // identifier; the log file named DbName plus "_log" is shrunk to a
                                // 1 MB target.
                                DataBaseOperationFactory.CommandDatabaseForName(cmd.Criteria.DbName, "DBCC SHRINKFILE  ([" + cmd.Criteria.DbName.Replace("]", "]]") + "_log], 1);", false);
                            }
                        }
                        catch(Exception)
                        {
                        }
                        // Any exception from the shrink is ignored above, so each pass's clearing
                        // work is still committed.
                        ctlx.Commit();
                    }
                }
            }
            return cmd;
        }
    }
}
