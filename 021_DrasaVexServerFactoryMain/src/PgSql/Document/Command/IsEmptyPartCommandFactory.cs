/*
 * Answers on the server, with a single SQL query, whether a document part holds any data. The
 * query checks the key-value cells, dynamic rows and dynamic sheets of the document for keys that
 * start with the part's prefix.
 */
using Csla.Data;
using Csla.Server;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.Domain.Document.Command;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    /// <summary>A part is empty when no cell, dynamic row or sheet of it holds data (the keys clearpart removes: the part code's first two characters).</summary>
    public class IsEmptyPartCommandFactory : ObjectFactory
    {
        public IsEmptyPartCommand Execute(IsEmptyPartCommand cmd)
        {
            using (var cm = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext"))
            using (var q = cm.Connection.CreateCommand())
            {
                // A cell counts only if its value is non-empty. Dynamic rows and sheets count
                // merely by existing.
                q.CommandText = "select not exists (select 1 from b2n_doc_key_value where doc_id = @doc and key_cell like @part || '%' and coalesce(value, '') <> '')"
                    + " and not exists (select 1 from b2n_dynamic_row where doc_id = @doc and row_key like @part || '%')"
                    + " and not exists (select 1 from b2n_dynamic_sheet where doc_id = @doc and report_part_key like @part || '%')";
                q.Parameters.Add("doc", NpgsqlDbType.Uuid).Value = cmd.DocumentId;
                string part = cmd.PartCode ?? "";
                // "1A05" is matched as "1A%". A code of two characters or fewer is used whole, so
                // an empty code matches every key of the document.
                q.Parameters.Add("part", NpgsqlDbType.Varchar).Value = part.Length > 2 ? part.Substring(0, 2) : part;
                cmd.Result = (bool)q.ExecuteScalar();
            }
            return cmd;
        }
    }
}
