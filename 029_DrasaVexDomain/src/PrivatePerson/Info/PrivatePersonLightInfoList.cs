using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.PrivatePerson.Info {
    /// <summary>
    /// Список ФЛ
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.PrivatePerson.Info.PrivatePersonLightInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PrivatePersonLightInfoList : ReadOnlyListBase<PrivatePersonLightInfoList, PrivatePersonLightInfo> {
    }
}
