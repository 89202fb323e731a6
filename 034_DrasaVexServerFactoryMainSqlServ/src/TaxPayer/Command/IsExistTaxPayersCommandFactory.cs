/*
 * Reports whether any tax payer row exists. It runs an EF6 Any query and writes the answer into
 * the command's Result.
 */
using System.Linq;
using Csla.Server;
using DrasaVex.Domain.TaxPayer.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.TaxPayer.Command
{
    public class IsExistTaxPayersCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Execute.
        /// </summary>
        /// <param name="cmd">An instance of <see cref="IsExistTaxPayersCommand"/>.</param>
        /// <returns>Changed instance of <see cref="IsExistTaxPayersCommand"/>.</returns>
        public IsExistTaxPayersCommand Execute(IsExistTaxPayersCommand cmd)
        {
            bool result = false;

            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Any becomes an existence check in the database, so no rows are loaded. An empty
                // table gives false.
                result = ctx.DbContext.B2NTaxPayer.Any();
            }

            cmd.Result = result;
            return cmd;
        }
    }
}
