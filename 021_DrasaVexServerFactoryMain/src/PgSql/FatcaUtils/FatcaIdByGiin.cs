/*
 * Declares an object factory type with no members of its own.
 */
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.FatcaUtils;

namespace DrasaVex.Server.Factory.Main.PgSql.FatcaUtils
{
    public class FatcaIdByGiin : ObjectFactory
    {
    }
}
