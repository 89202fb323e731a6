using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.TaxPayer.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.TaxPayer.Command
{
    /// <summary>
    /// The object factory for checking existence of tax payers.
    /// </summary>
    public class IsExistTaxPayersCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Checks existence of tax payers.
        /// </summary>
        public IsExistTaxPayersCommand Execute(IsExistTaxPayersCommand cmd)
        {
            bool isExist = false;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Any() stops at the first row, so the result is false only when the table is
                // empty.
                isExist = ctx.DbContext.B2NTaxPayer.Any();
            }
            cmd.Result = isExist;

            return cmd;
        }
    }
}
