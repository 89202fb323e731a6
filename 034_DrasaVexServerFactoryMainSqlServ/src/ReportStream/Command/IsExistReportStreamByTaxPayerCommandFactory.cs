/*
 * Sets Result to true when at least one report stream has SenderId equal to the command's
 * TaxPayerId, otherwise false.
 */
using Csla.Server;
using DrasaVex.Domain.ReportStream.Command;
using System.Linq;

using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Command
{
    /// <summary>
    /// Проверка существования потоков в АРМ
    /// </summary>
    public class IsExistReportStreamByTaxPayerCommandFactory : ObjectFactory
    {
        public IsExistReportStreamByTaxPayerCommand Execute(IsExistReportStreamByTaxPayerCommand obj)
        {
            // Stays false if no stream matches; the context is released before Result is written.
            bool result = false;
            using (var ctxMain = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                result = ctxMain.DbContext.B2NReportStream.Any(rs => rs.SenderId == obj.TaxPayerId);
            }
            obj.Result = result;

            return obj;
        }
    }
}
