/*
 * Carries out one edit on a document's big-data rows, cells or parts, chosen by
 * cmd.Criteria.OperationCode. Each code handled by the switch is dispatched to the row, cell or
 * part operations inside one transaction that is committed afterwards. ClearPart matches no case,
 * so that first transaction commits with nothing done. ClearPart then runs as a loop of separate
 * transactions until the part reports nothing left to clear. Ids produced by an operation are
 * written back to RowID or CellID.
 */
using Csla.Data;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSql.BigData.Operation;
using Csla;
using Csla.Server;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class RowCellBigDataCommandFactory : ObjectFactory
    {
        [RunLocal]
        public RowCellBigDataCommand Execute(RowCellBigDataCommand cmd)
        {
            using (var trans = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                switch (cmd.Criteria.OperationCode)
                {
                    case BigDataOperaionTypeEnum.AddRow:
                        // The new row has no parent cell, passed as null, and its id is returned
                        // as RowID.
                        cmd.RowID = new RowOperationFactory().InsertRow(
                            cmd.Criteria.DbName,
                            cmd.Criteria.PartId,
                            null,
                            trans,
                            cmd.Criteria.TbName
                            );
                        break;
                    case BigDataOperaionTypeEnum.DeleteRow:
                        // DeleteRow and ClearRow need RowId, since .Value throws on null;
                        // DeleteRow echoes the deleted id into RowID.
                        new RowOperationFactory().DeleteRow(
                            cmd.Criteria.DbName,
                            cmd.Criteria.RowId.Value,
                            trans,
                            cmd.Criteria.TbName
                            );
                        cmd.RowID = cmd.Criteria.RowId.Value;
                        break;
                    case BigDataOperaionTypeEnum.UpdateValue:
                        // RowId and CellId are passed as nullable, with IsNullCreate and IsEdited;
                        // the returned cell id must not be null, because its .Value becomes
                        // CellID.
                        cmd.CellID = new CellOperationFactory().UpdateCellValue(
                            cmd.Criteria.DbName,
                            cmd.Criteria.RowId,
                            cmd.Criteria.CellId,
                            cmd.Criteria.ColNo,
                            cmd.Criteria.Value,
                            trans,
                            cmd.Criteria.TbName,
                            cmd.Criteria.IsNullCreate,
                            cmd.Criteria.IsEdited).Value;
                        break;
                    case BigDataOperaionTypeEnum.UpdateRow:
                        // UpdateRow needs CellId: the child rows under that cell are rebuilt from
                        // Criteria.ChildRows within the given part.
                        new RowOperationFactory().RecreateChildRows(cmd.Criteria.DbName, cmd.Criteria.PartId, cmd.Criteria.CellId.Value, cmd.Criteria.ChildRows, trans, cmd.Criteria.TbName);
                        break;
                    case BigDataOperaionTypeEnum.ClearRow:
                        new RowOperationFactory().ClearRow(cmd.Criteria.DbName, cmd.Criteria.RowId.Value, trans, cmd.Criteria.TbName);
                        break;
                    case BigDataOperaionTypeEnum.DeleteChildRows:
                        new RowOperationFactory().DeleteChildRows(
                            cmd.Criteria.DbName,
                            cmd.Criteria.CellId.Value,
                            trans,
                            cmd.Criteria.TbName
                            );
                        break;
                    case BigDataOperaionTypeEnum.ClearEmptyRow:
                        PartOperationFactory.ClearEmptyRowPart(
                            cmd.Criteria.DocId,
                            cmd.Criteria.DbName,
                            cmd.Criteria.PartId,
                            trans,
                            cmd.Criteria.TbName
                            );
                        break;
                }
                trans.Commit();
            }

            if (cmd.Criteria.OperationCode == BigDataOperaionTypeEnum.ClearPart)
            {
                //  постранично чистим раздел                
                var
                    cont = true;
                // Each pass clears one portion and commits it in its own transaction, so earlier
                // passes stay committed if a later one fails; ClearPart returning false ends the
                // loop.
                while (cont)
                {
                    using (var trans = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
                    {
                        cont = PartOperationFactory.ClearPart(cmd.Criteria.DocId, cmd.Criteria.DbName, cmd.Criteria.PartId, trans, cmd.Criteria.TbName);
                        trans.Commit();
                    }
                }
            }

            return cmd;
        }
    }
}
