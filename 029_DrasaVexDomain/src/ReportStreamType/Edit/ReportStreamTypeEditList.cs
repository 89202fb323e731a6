/*
 * Editable list of ReportStreamTypeEdit rows with no methods of its own. Every data portal
 * operation on it goes to the factory in its attribute.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.ReportStreamType.Edit
{
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStreamType.Edit.ReportStreamTypeEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    [Serializable]
    public class ReportStreamTypeEditList : BusinessListBase<ReportStreamTypeEditList, ReportStreamTypeEdit>
    {
    }
}
