/*
 * Declares an object factory for report forms that has no members of its own.
 */
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using System.Data.SqlClient;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public class VReportFormsInfoListFactory : Csla.Server.ObjectFactory
    {
    }
}
