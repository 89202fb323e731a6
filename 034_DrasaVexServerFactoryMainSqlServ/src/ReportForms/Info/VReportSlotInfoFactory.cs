/*
 * Declares an ObjectFactory subclass that has no members of its own.
 */
using DrasaVex.Domain.ReportForms.Info;
using Csla.Data.EF6;
using Csla.Core;
namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public class VReportSlotInfoFactory:Csla.Server.ObjectFactory
    {
    }
}
