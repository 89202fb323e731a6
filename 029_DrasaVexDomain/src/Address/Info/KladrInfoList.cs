/*
 * Read-only CSLA list of KladrInfo items, fetched through the SQL Server factory named in its
 * ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using Csla.Data;

namespace DrasaVex.Domain.Address.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Address.Info.KladrInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class KladrInfoList : ReadOnlyListBase<KladrInfoList, KladrInfo>
    {
    }
}
