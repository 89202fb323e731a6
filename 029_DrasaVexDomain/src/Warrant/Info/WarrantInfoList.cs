using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Warrant.Info
{
    /// <summary>
    /// List of warrant infos in application.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Info.WarrantInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class WarrantInfoList : ReadOnlyListBase<WarrantInfoList, WarrantInfo>
    {
    }
}
