/*
 * Answers whether a branch-office link exists whose child has the command's Inn and Kpp and whose
 * parent has the same Inn. The answer is stored in cmd.Result.
 */
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.TaxPayer.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;


namespace DrasaVex.Server.Factory.Main.PgSql.TaxPayer.Command
{

    /// <summary>
    /// IsExistBranchOfficeCommandFactory
    /// </summary>
    public class IsExistBranchOfficeCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Execute
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public IsExistBranchOfficeCommand Execute(IsExistBranchOfficeCommand cmd)
        {
            bool exist = false;
            using (var _dbContextManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Any stops at the first matching link. If no link matches, Result stays false.
                exist = _dbContextManager.DbContext.B2NBranchOffice
                    .Include(b => b.Parent)
                    .Include(b => b.Child)
                    .Any(b =>
                        b.Child.Inn == cmd.Inn && b.Child.Kpp == cmd.Kpp &&
                        b.Parent.Inn == cmd.Inn);
            }
            cmd.Result = exist;
            return cmd;
        }

    }
}
