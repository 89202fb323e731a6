using System.Linq;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.TaxPayer.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.TaxPayer.Command
{
    /// <summary>
    /// Whether a tax payer with the given INN and KPP exists (an empty KPP matches tax payers without one).
    /// </summary>
    public class IsExistTaxPayerCommandFactory : ObjectFactory
    {
        public IsExistTaxPayerCommand Execute(IsExistTaxPayerCommand cmd)
        {
            string inn = cmd.Inn, kpp = string.IsNullOrEmpty(cmd.Kpp) ? null : cmd.Kpp;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                cmd.Result = ctx.DbContext.B2NTaxPayer.Any(t => t.B2NSubject.Inn == inn &&
                    (kpp == null ? (t.B2NSubject.Kpp == null || t.B2NSubject.Kpp == "") : t.B2NSubject.Kpp == kpp));
            }
            return cmd;
        }
    }
}
