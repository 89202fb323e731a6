using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.NsiRegion.Edit
{
    /// <summary>
    /// Список регионов
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiRegion.Edit.RegionEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class RegionEditList : BusinessListBase<RegionEditList, RegionEdit>
    {
    }
}
