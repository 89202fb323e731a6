using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Workflow.Info
{
    /// <summary>
    /// Список информации документообороте.
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Workflow.Info.WorkflowInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class WorkflowInfoList : ReadOnlyListBase<WorkflowInfoList, WorkflowInfo>
    {
    }
}
