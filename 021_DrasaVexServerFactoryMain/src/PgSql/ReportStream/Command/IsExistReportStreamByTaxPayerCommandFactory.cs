#undef RUN_ON_SERVER
#define RUN_LOCAL 
using Csla;
using Csla.Server;
using DrasaVex.Domain.ReportStream.Command;
using System.Linq;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStream.Command
{
	/// <summary>
	/// Команда проверки существуют ли в данный момент потоки для выбранной организации 
    /// (true - существуют, false - не существуют).
	/// </summary>
	public class IsExistReportStreamByTaxPayerCommandFactory : ObjectFactory
    {
		/// <summary>
		/// Проверка существуют ли в данный момент потоки для выбранной организации 
        /// (true - существуют, false - не существуют).
		/// </summary>
		/// <param name="obj">Команда проверки существуют ли в данный момент потоки для выбранной организации</param>
		/// <returns>Команда проверки существуют ли в данный момент потоки для выбранной организации</returns>
		public IsExistReportStreamByTaxPayerCommand Execute(IsExistReportStreamByTaxPayerCommand obj)
        {
            bool result = false;
            using(var context = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // A stream belongs to an organisation through SenderId. A TaxPayerId with no
                // streams, or an unknown one, gives false.
                result =  context.DbContext.B2NReportStream.Any(rs => rs.SenderId == obj.TaxPayerId);
            }
            obj.Result = result;
            return obj;
        }
	}

}
