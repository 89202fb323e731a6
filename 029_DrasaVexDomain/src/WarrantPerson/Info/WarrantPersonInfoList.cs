using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.WarrantPerson.Info
{
    /// <summary>
    /// Коллекция лиц
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.WarrantPerson.Info.WarrantPersonInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class WarrantPersonInfoList : ReadOnlyListBase<WarrantPersonInfoList, WarrantPersonInfo>
    {

    }
}
