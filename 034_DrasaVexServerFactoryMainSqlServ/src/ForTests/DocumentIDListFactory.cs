/*
 * Builds a read-only list of document summaries (id, document number and the form's alternate
 * name) straight from SQL Server with a hand-written query. It leaves out two fixed document types
 * and orders the rows by document number. The list is unlocked with SetIsReadOnly(false) so rows
 * can be added, then locked again before it is returned.
 */
using System.Linq;
using Csla;
using DrasaVex.Domain.TestLists;
using Csla.Server;
using DrasaVex.Domain.ForTests;
using Csla.Data;
using System.Data.SqlClient;
using System.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.ForTests
{
    public class DocumentIDListFactory : ObjectFactory
    {
        public DocInfoList Fetch()
        {
            var lst = new DocInfoList();

            SetIsReadOnly(lst, false);
            using (var ctxManager = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand cmd = ctxManager.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The inner join drops any document whose DOC_FORM_ID has no matching
                    // B2N_DOC_FORM row. The rows come back ordered by doc_number, and the loop
                    // below keeps that order in the list.
                    cmd.CommandText = " select d.id, d.doc_number, f.ALT_NAME " +
                                      " from      B2N_DOCUMENT d   " + 
                                      "\t join B2N_DOC_FORM f on d.DOC_FORM_ID = f.ID " +
                                      " where 1=1 " +
                                      "   and not d.DOC_TYPE_ID in ( '558837A0-FD3C-4FBB-B3A2-3ECB632C825E', '7CDC6BF2-A9C2-4637-8C79-6DFADD905618' ) " +
                                      " order by d.doc_number ";

                    var reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        DocInfo item = new DocInfo();
                        // Columns are read by name, so renaming a column in the query also means
                        // changing these lookups.
                        LoadProperty(item, DocInfo.propId,       reader["id"]);
                        LoadProperty(item, DocInfo.propDocNum,   reader["doc_number"]);
                        LoadProperty(item, DocInfo.propFormName, reader["ALT_NAME"]);
                        lst.Add(item);
                    }

                    reader.Close();
                }
            }
            SetIsReadOnly(lst, true);
            return lst;
        }
    }
}
