using System.Data.Entity;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.FatcaCountryCurrency;
using DrasaVex.Domain.FatcaUtils;
using DrasaVex.Domain.Party.Enums;
using DrasaVex.Domain.Party.Info;
namespace DrasaVex.Server.Factory.Main.SqlServer.FatcaUtils
{
    /// <summary>
    /// Загрузка ID НП и ОП по GIIN
    /// </summary>
    public class FatcaIdByGiin : ObjectFactory
    {
    }
}
