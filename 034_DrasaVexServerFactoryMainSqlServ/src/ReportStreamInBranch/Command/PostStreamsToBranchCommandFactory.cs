/*
 * Executes the post-streams command on the server. It opens the B2SqlDbContext through
 * DbContextManager, walks cmd.ReportStreams without acting on any element, and returns the same
 * command object. No database change is made.
 */
using Csla.Server;
using DrasaVex.Domain.ReportStreamInBranch.Command;
using DrasaVex.CoreLib;
using Csla.Data.EF6;
using System.Data.Entity;
using DrasaVex.Server.Factory.Main.SqlServer.ReportStreamInBranch.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStreamInBranch.Command
{
    public class PostStreamsToBranchCommandFactory : ObjectFactory
    {
        public PostStreamsToBranchCommand Execute(PostStreamsToBranchCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                #region Сохранение сведений о ПО в карточке филиала 'Общая информация для ПОД'

                foreach (var reportStream in cmd.ReportStreams)
                {

                }
                #endregion
            }

            // The same instance goes back to the caller as the command result.
            return cmd;
        }

    }
}
