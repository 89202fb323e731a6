using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain;
using Csla.Reflection;
using System.Data.SqlClient;
using System.Transactions;
using Csla.Core;
using System.Security;

namespace DrasaVex.Domain.DocumentGroup.Info
{
    /// <summary>
    /// Список групп документов
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentGroup.Info.DocumentGroupInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocumentGroupInfoList : ReadOnlyListBase<DocumentGroupInfoList, DocumentGroupInfo>
    {
    }
}
