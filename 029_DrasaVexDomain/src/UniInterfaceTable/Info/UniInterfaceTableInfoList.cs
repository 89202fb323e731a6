using System;

using Csla;
using Csla.Server;
using Csla.Serialization;

namespace DrasaVex.Domain.UniInterfaceTable.Info
{
    /// <summary>
    /// Коллекция сведений о документах.
    /// </summary>
    /// <remarks>
    /// Также требуется зарегистрировать фабрику данных в XML модели данных
    /// для UniInterfaceTableInfoList.
    /// </remarks>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Info.UniInterfaceTableInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UniInterfaceTableInfoList : ReadOnlyListBase<UniInterfaceTableInfoList, UniInterfaceTableInfo>
    {
        /// <summary>
        /// The list has a public constructor and no members of its own. The ObjectFactory named in
        /// the attribute fills it.
        /// </summary>
        public UniInterfaceTableInfoList()
        { }
    }
}
