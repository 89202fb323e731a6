using System.Data.Entity;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.FatcaCountryCurrency;
using DrasaVex.Domain.FatcaUtils;
namespace DrasaVex.Server.Factory.Main.SqlServer.FatcaUtils
{
    /// <summary>
    /// Загрузка ID НП и ОП по GIIN
    /// </summary>
    public class FatcaIdByGiin : ObjectFactory
    {
    }
}
