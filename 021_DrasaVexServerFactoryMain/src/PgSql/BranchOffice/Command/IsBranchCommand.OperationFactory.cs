/*
 * Answers whether a taxpayer is a branch: the result is true when a taxpayer with the command's id
 * exists and its subject appears in at least one branch office link through the ChildId
 * navigation, and false otherwise, including when no such taxpayer exists.
 */
using System.Linq;
using Generic = System.Collections.Generic;
using Csla.Data.EF6;
using DrasaVex.Domain.BranchOffice.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.BranchOffice.Command
{
    /// <summary>
    /// Фабрика команды проверки ТП на филиал
    /// </summary>
    public class IsBranchCommandFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Запрос
        /// </summary>
        [Csla.RunLocal]
        public IsBranchCommand Execute(IsBranchCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                bool res = (from t in ctx.DbContext.B2NTaxPayer
                            where t.Id == cmd.TaxPayerId && t.B2NSubject.B2NBranchOffice_ChildId.Any()
                            select t).Any();
                cmd.Result = res;
            }

            return cmd;
        }
    }
}
