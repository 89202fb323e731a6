/*
 * Declares a CSLA object factory type with just an empty parameterless constructor and no fetch or
 * update methods.
 */
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Server.Solver;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public class EnvoyInfoListFactory : ObjectFactory
    {
        public EnvoyInfoListFactory()
        {
        }
    }
}
