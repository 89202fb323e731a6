using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.WarrantPerson.Info
{
    /// <summary>
    /// Коллекция полномочий
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.WarrantPerson.Info.WarrantPowerInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class WarrantPowerInfoList : ReadOnlyListBase<WarrantPowerInfoList, WarrantPowerInfo>
    {

    }
}
