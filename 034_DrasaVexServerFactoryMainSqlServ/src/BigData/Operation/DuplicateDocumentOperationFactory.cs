/*
 * Duplicates a big-data document inside the caller's SQL transaction by calling the
 * DublicateBigData stored procedure. Before the call, it creates one new target: a new database
 * when no table is given, otherwise a new big-data document. If part codes are given, it turns
 * them into part keys first. The caller must supply a TransactionManager whose connection and
 * transaction are already in place.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    using Csla;
    using Csla.Data;
    using Csla.Server;

    using DrasaVex.Domain.BigData.Command;

    public class DuplicateDocumentOperationFactory : ObjectFactory
    {
        public static void DuplicateDocument(
            Guid docId,
            Guid newDocId,
      bool copyPrevData,
            string db,
            TransactionManager<SqlConnection, SqlTransaction> man,
            string tb = null,
            string parts = null)
        {
            var dbNew = string.Empty;
            var tbNew = string.Empty;
            // Only one target is created, so exactly one of dbNew and tbNew is filled and the
            // other is sent as an empty string.
            if (string.IsNullOrWhiteSpace(tb))
            {
                dbNew = DataBaseOperationFactory.CreateDatabase();
            }
            else
            {
                tbNew = DocumentOperationFactory.CreateBigDataDocument();
            }

            // если указаны части которые необходимо скопировать
            if (!string.IsNullOrWhiteSpace(parts))
            {
                var ids = GetListPartBigDataCommand.Execute(docId, db, tb);
                var partsCodes = parts.Split(',');
                // Codes are matched exactly, without trimming. For example, parts "A,C" with ids
                // {1:"A",2:"B",3:"C"} becomes "1,3". If no code matches, parts becomes empty and
                // @PARTS is sent as NULL.
                parts = string.Join(",", ids.Where(w => partsCodes.Contains(w.Value)).Select(s => s.Key.ToString()));
            }

            using (var cmd = man.Connection.CreateCommand())
            {
                // SqlClient rejects a command on a connection with a pending local transaction
                // unless the command is enlisted in it.
                cmd.Transaction = man.Transaction;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "DublicateBigData";
                // A timeout of zero lets a long copy run without a time limit.
                cmd.CommandTimeout = 0;
                cmd.Parameters.Add("@DOC_ID", SqlDbType.UniqueIdentifier).Value = docId;
                cmd.Parameters.Add("@DOC_ID_NEW", SqlDbType.UniqueIdentifier).Value = newDocId;
                cmd.Parameters.Add("@DBNAME", SqlDbType.VarChar, 20).Value = db ?? string.Empty;
                cmd.Parameters.Add("@DBNAME_NEW", SqlDbType.VarChar, 20).Value = dbNew;
                cmd.Parameters.Add("@TBNAME", SqlDbType.VarChar, 20).Value = tb ?? string.Empty;
                cmd.Parameters.Add("@TBNAME_NEW", SqlDbType.VarChar, 20).Value = tbNew;
        cmd.Parameters.Add("@COPYPREVDATA", SqlDbType.Bit).Value = copyPrevData;
                if (string.IsNullOrEmpty(parts))
                {
                    cmd.Parameters.Add("@PARTS", SqlDbType.VarChar, 20).Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters.Add("@PARTS", SqlDbType.VarChar).Value = parts;
                }
                cmd.ExecuteNonQuery();
            }
        }
    }
}
