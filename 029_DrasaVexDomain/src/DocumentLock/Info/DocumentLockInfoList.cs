using System;

using Csla;
using Csla.Serialization;
using Csla.Server;

using DrasaVex.Domain.DocumentLock.Command;

namespace DrasaVex.Domain.DocumentLock.Info
{
    /// <summary>
    /// Информация о блокировке
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLock.Info.DocumentLockInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocumentLockInfoList : ReadOnlyListBase<DocumentLockInfoList, DocumentLockInfo>
    {
    }
}
