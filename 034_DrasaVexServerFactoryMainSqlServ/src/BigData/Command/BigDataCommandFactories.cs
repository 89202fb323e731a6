using System;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation;

// The big-data commands' SQL Server factories (twins of 021's).
namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Command
{
    /// <summary> The big-data storage mode set up with the database (B2N_VALUES 'BigDataWorkMode'); one database when unset. </summary>
    public class RefreshWorkModeCommandFactory : ObjectFactory
    {
        [RunLocal]
        public RefreshWorkModeCommand Execute(RefreshWorkModeCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var v = ctx.DbContext.B2NValues.Where(x => x.DataKey == "BigDataWorkMode").Select(x => x.DataValue).FirstOrDefault();
                cmd.Result = int.TryParse(v, out var mode) ? (BigDataDbType)mode : BigDataDbType.OneDataBase;
            }
            return cmd;
        }
    }

    public class SaveListPartBigDataCommandFactory : ObjectFactory
    {
        [RunLocal]
        public SaveListPartBigDataCommand Execute(SaveListPartBigDataCommand cmd)
        {
            using (var trans = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                PartOperationFactory.SavePartList(cmd.DocId, cmd.DbName, cmd.PartList, trans, cmd.TbName);
                trans.Commit();
                cmd.Result = true;
            }
            return cmd;
        }
    }

    public class GetListPartBigDataCommandFactory : ObjectFactory
    {
        [RunLocal]
        public GetListPartBigDataCommand Execute(GetListPartBigDataCommand cmd)
        {
            cmd.Result = PartOperationFactory.GetPartList(cmd.DocId, cmd.DbName, cmd.TbName);
            return cmd;
        }
    }

    /// <summary> A new big-data table set (its number in Result), or the named one made anew. </summary>
    public class TableBigDataCommandFactory : ObjectFactory
    {
        [RunLocal]
        public TableBigDataCommand Execute(TableBigDataCommand cmd)
        {
            if (!string.IsNullOrWhiteSpace(cmd.DbName) || !string.IsNullOrWhiteSpace(cmd.TbName))
                DocumentOperationFactory.ReCreateBigDataDocument(cmd.DbName, cmd.TbName);
            else
                cmd.Result = DocumentOperationFactory.CreateBigDataDocument();
            return cmd;
        }
    }
}
