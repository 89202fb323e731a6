/*
 * Runs a PostStreamsToBranchCommand on the server. It opens the named B2PgDbContext manager,
 * iterates the command's ReportStreams inside that scope and returns the same command instance to
 * the caller.
 */
#region Using Directives

using DrasaVex.Domain;
using DrasaVex.Domain.ReportStreamInBranch.Command;
using System.Data.SqlClient;
using System.Transactions;

using Csla;
using Csla.Server;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Configuration;
using DrasaVex.Domain.ReportStreamInBranch.Edit;

#endregion Using Directives

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStreamInBranch.Command
{
    public class PostStreamsToBranchCommandFactory : ObjectFactory
    {
        #region Factory Methods

        public PostStreamsToBranchCommand Execute(PostStreamsToBranchCommand cmd)
        {
            // The manager is disposed at the end of the using block, so any work against the
            // context must happen inside it.
            using (var dbContextManager = DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                foreach (var rs in cmd.ReportStreams)
                {
                }
            }

            return cmd;
        }

        #endregion Factory Methods
    }
}
