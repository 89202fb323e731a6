/*
 * Server-side factories for the big-data commands, each returning the command it received with
 * Result filled. One reads the configured storage mode from the key/value table, and two save and
 * read a document's part list through PartOperationFactory. One creates or recreates a big-data
 * table set through DocumentOperationFactory, and one imports book rows with a stored procedure.
 * Writes run in a TransactionManager over the "B2SqlDbContext" connection and commit only after
 * the whole operation returns, so an exception skips the commit.
 */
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
                // FirstOrDefault yields null when the key is missing, so TryParse fails and the
                // mode falls back to OneDataBase, as it also does for non-numeric text. A numeric
                // value is cast straight to the enum, so "2" becomes (BigDataDbType)2.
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
            // SavePartList receives the manager, so its writes join this transaction. The commit
            // and Result = true follow only after it returns, so a throw leaves Result unset and
            // nothing committed.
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
            // A pure read, so no transaction is opened.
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
            // If either name is non-blank, that table set is recreated and Result is left
            // untouched. If both are blank, a new set is made and its number goes into Result.
            if (!string.IsNullOrWhiteSpace(cmd.DbName) || !string.IsNullOrWhiteSpace(cmd.TbName))
                DocumentOperationFactory.ReCreateBigDataDocument(cmd.DbName, cmd.TbName);
            else
                cmd.Result = DocumentOperationFactory.CreateBigDataDocument();
            return cmd;
        }
    }
}

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Command
{
    using System.Data;
    using DrasaVex.CoreLib;

    /// <summary> Rows of a book/journal document into a part of the target document (stored procedure ImportBigDataFromBook). </summary>
    public class ImportFromBookCommandFactory : ObjectFactory
    {
        public ImportFromBookCommand Execute(ImportFromBookCommand cmd)
        {
            // The target document is read in its own context first, only for its database and
            // table numbers. An unknown target passes empty strings to the procedure.
            B2NDocument to;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                to = ctx.DbContext.B2NDocument.FirstOrDefault(d => d.Id == cmd.ToDocId);
            using (var man = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var c = man.Connection.CreateCommand())
                {
                    c.Transaction = man.Transaction;
                    c.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 means no limit, so a long import is not cut off.
                    c.CommandTimeout = 0;
                    c.CommandText = "ImportBigDataFromBook";
                    c.Parameters.Add("@DOC_ID_FROM", SqlDbType.UniqueIdentifier).Value = cmd.FromDocId;
                    c.Parameters.Add("@DOC_ID_TO", SqlDbType.UniqueIdentifier).Value = cmd.ToDocId;
                    c.Parameters.Add("@PART_ID", SqlDbType.Int).Value = cmd.PartId;
                    c.Parameters.Add("@DBNAME", SqlDbType.VarChar, 20).Value = to?.DbNo ?? "";
                    c.Parameters.Add("@TBNAME", SqlDbType.VarChar, 20).Value = to?.TableNo ?? "";
                    // All cells go as one table-valued parameter of the server type
                    // dbo.TwoStringListType, built from OiCells by ConvertTo.ToDataTable.
                    var p = c.Parameters.Add("@LISTCELL", SqlDbType.Structured);
                    p.TypeName = "dbo.TwoStringListType";
                    p.Value = ConvertTo.ToDataTable(cmd.OiCells);
                    c.ExecuteNonQuery();
                }
                // The commit comes only after the procedure returns, so an exception leaves the
                // import uncommitted.
                man.Commit();
            }
            return cmd;
        }
    }
}
