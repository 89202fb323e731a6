/*
 * Loads a read-only list of documents for tests, each paired with its document number and its
 * form's alternate name, with a raw SQL query over the Npgsql connection. Fetch unlocks the list,
 * streams the reader rows into DocInfo children through LoadProperty, then locks the list again
 * before returning it.
 */
using System.Data;
using DrasaVex.Domain.ForTests;
using DrasaVex.Domain.TestLists;
using NLog;
using Csla.Data;
using Npgsql;

namespace DrasaVex.Server.Factory.Main.PgSql.ForTests
{
    public class DocumentIDListFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Runs the query and fills the list, so the caller gets every document except two excluded
        /// document types, sorted by document number.
        /// </summary>
        public DocInfoList Fetch()
        {
            var lst = new DocInfoList();
            this.SetIsReadOnly(lst, false);

            // The connection comes from the manager keyed "B2PgDbContext", so it is shared with
            // other code using the same key in this scope and is released when the using block
            // ends.
            using (var ctxCM = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            {
                using (var cmd = ctxCM.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // A timeout of 0 lets the query wait without limit.
                    cmd.CommandTimeout = 0;
                    
                    // The inner join drops any document with no matching form row, and the NOT IN
                    // filter excludes the two listed document type ids.
                    cmd.CommandText = " select d.id, d.doc_number, f.ALT_NAME " +
                                      " from      B2N_DOCUMENT d " +
                                      "   " + 
                                      "   " + 
                                      "  join B2N_DOC_FORM f on d.DOC_FORM_ID = f.ID " +
                                      " where 1=1 " +
                                      "   and not d.DOC_TYPE_ID in ( " +
                                      "'558837A0-FD3C-4FBB-B3A2-3ECB632C825E'" +
                                      ", " +
                                      "'7CDC6BF2-A9C2-4637-8C79-6DFADD905618'" +
                                      ")" +
                                      " order by d.doc_number";

                    var rdr = cmd.ExecuteReader();
                    while (rdr.Read())
                    {
                        var docInfo = new DocInfo();
                        // LoadProperty sets each field directly, without running the business
                        // object's property rules.
                        LoadProperty(docInfo, DocInfo.propId, rdr["id"]);
                        LoadProperty(docInfo, DocInfo.propDocNum, rdr["doc_number"]);
                        LoadProperty(docInfo, DocInfo.propFormName, rdr["ALT_NAME"]);
                        lst.Add(docInfo);
                    }
                    rdr.Close();
                }
            }
            this.SetIsReadOnly(lst, true);
            return lst;
        }
    }
}
