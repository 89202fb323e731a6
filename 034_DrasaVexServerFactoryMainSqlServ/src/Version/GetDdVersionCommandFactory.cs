/*
 * Reads the version number of the first B2NVersion row flagged Actual, either into a CSLA command
 * or, through the static method, as a plain string; both give null when no row is flagged.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Version.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Version
{
    public class GetDdVersionCommandFactory : ObjectFactory
    {
        ///  <summary>
        /// Получить версию актуальной базы данных
        /// </summary>
        ///  <returns></returns> 
        [RunLocal]
        public GetDdVersionCommand Execute(GetDdVersionCommand obj)
        {
            B2NVersion version;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The context is disposed right after this read, so only the already loaded entity
                // is used below.
                version = ctx.DbContext.B2NVersion.FirstOrDefault(v => v.Actual);
            }
            obj.VersionNumber = version != null ? version.VersionNumber : null;
            return obj;
        }
        
        /// <summary>
        /// Runs the same lookup for callers that have no command object.
        /// </summary>
        public static string ExecuteWithoutCsla()
        {
            B2NVersion version;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                version = ctx.DbContext.B2NVersion.FirstOrDefault(v => v.Actual);
            }
            if (version == null)
            {
                return null;
            }
            return version.VersionNumber;
        }

    }
}
