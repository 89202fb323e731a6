/*
 * Declares a CSLA object factory type whose only member is an empty parameterless constructor,
 * with no data access methods of its own.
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
    public class AccGeneralInfoListFactory : ObjectFactory
    {
        public AccGeneralInfoListFactory()
        {
        }
    }
}
