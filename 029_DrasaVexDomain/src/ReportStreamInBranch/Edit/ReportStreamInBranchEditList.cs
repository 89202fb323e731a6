/*
 * Editable CSLA list of report stream rows; the ObjectFactory attribute routes its data portal
 * operations to the named SQL Server factory class.
 */
using System;
using Csla;
using Csla.Server;
namespace DrasaVex.Domain.ReportStreamInBranch.Edit
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStreamInBranch.Edit.ReportStreamInBranchEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportStreamInBranchEditList : BusinessListBase<ReportStreamInBranchEditList, ReportStreamInBranchEdit>
    {
    }
}
