/*
 * Reads the VersionNumber of the first B2NVersion row marked Actual through a named EF6 context
 * manager. It returns that number either in a GetDdVersionCommand for CSLA or as a plain string
 * for other callers. When no such row exists, both paths yield null.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Version
{
    public class GetDdVersionCommandFactory : ObjectFactory
    {
        [RunLocal]
        public DrasaVex.Domain.Version.Command.GetDdVersionCommand Execute(DrasaVex.Domain.Version.Command.GetDdVersionCommand obj)
        {
            B2NVersion firstOrDefault;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                firstOrDefault = ctx.DbContext.B2NVersion.FirstOrDefault(v => v.Actual);
            }

            obj.VersionNumber = firstOrDefault != null ? firstOrDefault.VersionNumber : null;
            return obj;
        }

        /// <summary>
        /// Because it is static, it can be called without a CSLA command object. It runs the same
        /// query as Execute.
        /// </summary>
        public static string ExecuteWithoutCsla()
        {
            B2NVersion firstOrDefault;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                firstOrDefault = ctx.DbContext.B2NVersion.FirstOrDefault(v => v.Actual);
            }

            return firstOrDefault != null ? firstOrDefault.VersionNumber : null;
        }
    }
}
