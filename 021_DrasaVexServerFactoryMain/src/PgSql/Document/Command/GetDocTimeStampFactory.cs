/*
 * Reads the document named by the command's Id and loads a version value into the command's
 * DocVersion property.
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
    ///     GetDocTimeStampFactory 
    /// </summary>
    public class GetDocTimeStampFactory : ObjectFactory
    {
        /// <summary>
        ///     Execute GetDocTimeStamp
        /// </summary>
        /// <param name="cmd">command object</param>
        /// <returns>command object</returns>
        [RunLocal]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public GetDocTimeStamp Execute(GetDocTimeStamp cmd)
        {
            var obj = new B2NDocument();
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.DbContextName))
            {
                // FirstOrDefault yields null when no document has this Id, and no exception is
                // raised here.
                obj = ctx.DbContext.B2NDocument.FirstOrDefault(d => d.Id == cmd.Id);
            }

            // LoadProperty sets DocVersion without running business rules or authorization checks;
            // the value is a new three-byte array.
            this.LoadProperty(cmd, GetDocTimeStamp.DocVersionProperty, new byte[3]);
            return cmd;
        }
    }
}
