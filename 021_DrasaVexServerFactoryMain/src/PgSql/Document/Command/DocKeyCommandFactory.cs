/*
 * Looks up one key-value cell of a document and copies its value into the command's Result when
 * exactly one row matches.
 */
using Csla.Server;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    /// <summary>
    ///     DocKeyCommandFactory 
    /// </summary>
    public class DocKeyCommandFactory : ObjectFactory
    {
        /// <summary>
        ///     Execute DocKeyCommand
        /// </summary>
        /// <param name="cmd">command object</param>
        /// <returns>command object</returns>
        [RunLocal]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public DocKeyCommand Execute(DocKeyCommand cmd)
        {
            var result = new System.Collections.Generic.List<B2NDocKeyValue>();

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.DbContextName))
            {
                // The lookup compares against a 28-character key, so the requested key is
                // right-padded with '0': "1234" becomes "1234" followed by 24 zeros.
                var key = cmd.Key.PadRight(28, '0');
                result = ctx.DbContext.B2NDocKeyValue
                            .Where(p => p.DocId == cmd.DocId &&
                                        p.KeyCell == key).ToList();
            }

            // With no match or with several matches, Result is left as it was rather than cleared.
            if (result.Count == 1)
                cmd.Result = result.FirstOrDefault().Value;

            return cmd;
        }
    }
}
