using System;
using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.Workflow.Edit
{
    /// <summary>
    /// Коллекция вложенных файлов
    /// </summary>
    /// <module>Главная - Электронный документооборот</module>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Workflow.Edit.WorkflowEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class WorkflowEditList : BusinessListBase<WorkflowEditList, WorkflowEdit>
    {

    }
}
