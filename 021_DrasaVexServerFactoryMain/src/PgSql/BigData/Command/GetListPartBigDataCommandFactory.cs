/*
 * Fills the command's Result with the part list that PartOperationFactory.GetPartList returns for
 * the command's document, database and table names, unchanged.
 */
using Csla;
using Csla.Server;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Server.Factory.Main.PgSql.BigData.Operation;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Command
{
    public class GetListPartBigDataCommandFactory : ObjectFactory
    {

        // for bigdata
        [RunLocal]
        public GetListPartBigDataCommand Execute(GetListPartBigDataCommand cmd)
        {
            cmd.Result = PartOperationFactory.GetPartList(cmd.DocId, cmd.DbName, cmd.TbName);
            return cmd;
        }

    }
}
