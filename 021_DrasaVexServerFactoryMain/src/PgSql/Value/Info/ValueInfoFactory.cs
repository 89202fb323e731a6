/*
 * Looks up the single B2NValues row whose DataKey equals the given key and copies its key and
 * value into a new ValueInfo; when no row matches, Fetch returns null.
 */
using System.Linq;
using System.Linq.Expressions;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Value.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Value.Info
{
    internal class ValueInfoFactory : ObjectFactory
    {
        [RunLocal]
        public ValueInfo Fetch(string key)
        {
            ValueInfo returnValue = null;

            // The manager is disposed when the block ends, so the row is read and wrapped inside
            // it.
            using (var manager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var valueRow = manager.DbContext.B2NValues.FirstOrDefault(v=>v.DataKey == key);

                if (null != valueRow)
                    returnValue = new ValueInfo(valueRow.DataKey, valueRow.DataValue);
            }

            return returnValue;
        }
    }
}
