/*
 * Copies the stored big-data of one document to a new document id inside the caller's open
 * PostgreSQL transaction. A fresh table name is obtained first, and an optional comma-separated
 * list of part codes is turned into the source document's part ids. Both are passed, with the two
 * document ids and the copy flag, to the DublicateBigData database procedure, which does the
 * copying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Data;
using Csla.Data.EF6;
using NLog;
using Npgsql;
using NpgsqlTypes;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData.Operation
{
    /// <summary>
    /// фабрика по дублированию документа
    /// </summary>
    public class DuplicateDocumentOperationFactory : Csla.Server.ObjectFactory
    {
        #region Команда многоразового применения

        public static void DuplicateDocument(Guid docId, Guid newDocId, bool copyPrevData, TransactionManager<NpgsqlConnection, NpgsqlTransaction> man, string tb = null, string parts=null)
        {
            var tbName = "";
            tbName = DocumentOperationFactory.CreateBigDataDocument();

            // Part codes are matched against the source document's parts. With parts "A,C" and a
            // part map {5:"A", 6:"B", 7:"C"}, the string becomes "5,7". Codes with no match are
            // dropped, so if none match the result is an empty string.
            if (!String.IsNullOrWhiteSpace(parts))
            {
                Dictionary<int, string> dict = DrasaVex.Domain.BigData.Command.GetListPartBigDataCommand.Execute(docId, null, tb);
                var partList = parts.Split(',');

                parts = string.Join(",", dict.Where(w=>partList.Contains(w.Value)).Select(s=>s.Key.ToString()));
            }

            using (var d = man.Connection.CreateCommand())
            {
                d.Transaction = man.Transaction;
                d.CommandType = System.Data.CommandType.Text;
                d.CommandText = @"call DublicateBigData(@DOC_ID, @DOC_ID_NEW, @DBNAME, @DBNAME_NEW, @TBNAME, @TBNAME_NEW, @COPYPREVDATA, @PARTS);";
                // Zero removes the command time limit, so a large copy can run as long as the
                // database needs.
                d.CommandTimeout = 0;

                d.Parameters.Add("@DOC_ID", NpgsqlDbType.Uuid).Value = docId;
                d.Parameters.Add("@DOC_ID_NEW", NpgsqlDbType.Uuid).Value = newDocId;
                d.Parameters.Add("@DBNAME", NpgsqlDbType.Varchar, 20).Value = "";
                d.Parameters.Add("@DBNAME_NEW", NpgsqlDbType.Varchar, 20).Value = "";
                d.Parameters.Add("@TBNAME", NpgsqlDbType.Varchar, 20).Value = tb??"";
                d.Parameters.Add("@TBNAME_NEW", NpgsqlDbType.Varchar, 20).Value = tbName;
                d.Parameters.Add("@COPYPREVDATA", NpgsqlDbType.Boolean).Value = copyPrevData;
                // An empty or null part list reaches the procedure as SQL NULL rather than as an
                // empty string.
                if (string.IsNullOrEmpty(parts))
                    d.Parameters.Add("PARTS", NpgsqlDbType.Varchar, 20).Value = DBNull.Value;
                else
                    d.Parameters.Add("PARTS", NpgsqlDbType.Varchar).Value = parts;

                d.ExecuteNonQuery();
            }
        }


        #endregion
    }
}
