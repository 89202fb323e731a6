/*
 * Answers whether a taxpayer has branches: the result is true when a taxpayer with the command's
 * id exists and its subject is the parent in at least one branch office link, and false when it
 * has none or the taxpayer is not found.
 */
using System.Data.Entity;
using System.Linq;
using Generic = System.Collections.Generic;
using Csla.Data.EF6;
using DrasaVex.Domain.BranchOffice.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.BranchOffice.Command
{
    /// <summary>
    /// Фабрика команды проверки ТП на присутствии филиалов
    /// </summary>
    public class IsExistBranchCommandFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Запрос
        /// </summary>
        public IsExistBranchCommand Execute(IsExistBranchCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Any is translated into a database query, so the check runs on the server and
                // returns only a boolean, with no taxpayer entities materialised.
                bool res = (from t in ctx.DbContext.B2NTaxPayer.
                            Include(t => t.B2NSubject.B2NBranchOffice_ParentId)
                            where t.Id == cmd.TaxPayerId &&
                                  t.B2NSubject.B2NBranchOffice_ParentId.Any()
                            select t).Any();
                cmd.Result = res;
            }

            return cmd;
        }
    }
}
