/*
 * Sets IsChecked on the document with the command's DocumentId to IsVerify and saves right away.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLight.Command
{
    public class SetVerifyDocCommandFactory : ObjectFactory
    {
        /// <summary>
        /// In CSLA, RunLocal makes the data portal run this method where it is called instead of on
        /// a remote server.
        /// </summary>
        [RunLocal]
        public SetVerifyDocCommand Execute(SetVerifyDocCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var at = ctx.DbContext.B2NDocument.FirstOrDefault(kv => kv.Id == cmd.DocumentId);
                at.IsChecked = cmd.IsVerify;
                // Saves regardless of the manager's RefCount.
                ctx.DbContext.SaveChanges();                
            }
            return cmd;
        }
    }
}
