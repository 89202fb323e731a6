using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Warrant.Info
{
    /// <summary>
    /// Список информации о полномочиях (Power) по доверенности (Warrant).
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Info.WarrantPowerTypeInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class WarrantPowerTypeInfoList : ReadOnlyListBase<WarrantPowerTypeInfoList, WarrantPowerTypeInfo>
    {
    }
}
