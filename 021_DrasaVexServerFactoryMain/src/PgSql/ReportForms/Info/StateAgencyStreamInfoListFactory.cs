/*
 * Empty CSLA ObjectFactory subclass; it declares no members, so only inherited ObjectFactory
 * behaviour is available.
 */
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
    public class StateAgencyStreamInfoListFactory : ObjectFactory
    {
    }
}
