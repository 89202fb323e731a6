/*
 * Answers whether one part of a document holds no data, using a single SQL query over cell values,
 * dynamic rows and dynamic sheets. The part is the first two characters of PartCode, matched as a
 * key prefix with LIKE. The query returns 0 when any matching row exists and 1 otherwise.
 */
using System.Data;
using System.Data.SqlClient;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    /// <summary> True when the document has no filled cell, dynamic row or dynamic sheet in the part (its first two key characters). </summary>
    public class IsEmptyPartCommandFactory : ObjectFactory
    {
        public IsEmptyPartCommand Execute(IsEmptyPartCommand cmd)
        {
            using (var cm = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            using (var q = cm.Connection.CreateCommand())
            {
                // Cells count only when VALUE is neither null nor empty; dynamic rows and sheets
                // count by existing at all.
                q.CommandText = "select case when exists (select 1 from [dbo].[B2N_DOC_KEY_VALUE] where [DOC_ID] = @doc and [KEY_CELL] like @part + '%' and isnull([VALUE], '') <> '')"
                    + " or exists (select 1 from [dbo].[B2N_DYNAMIC_ROW] where [DOC_ID] = @doc and [ROW_KEY] like @part + '%')"
                    + " or exists (select 1 from [dbo].[B2N_DYNAMIC_SHEET] where [DOC_ID] = @doc and [REPORT_PART_KEY] like @part + '%') then 0 else 1 end";
                q.Parameters.Add("@doc", SqlDbType.UniqueIdentifier).Value = cmd.DocumentId;
                string part = cmd.PartCode ?? "";
                // A code "AB0102" becomes "AB" and matches keys starting with AB. A null or empty
                // code becomes "", so the pattern "%" matches every key of the document.
                q.Parameters.Add("@part", SqlDbType.VarChar, 12).Value = part.Length > 2 ? part.Substring(0, 2) : part;
                // A 1 means no matching row was found, so Result is true for an empty part.
                cmd.Result = (int)q.ExecuteScalar() == 1;
            }
            return cmd;
        }
    }
}
