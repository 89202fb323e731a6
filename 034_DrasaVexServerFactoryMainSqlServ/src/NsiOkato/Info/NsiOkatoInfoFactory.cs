/*
 * Finds the first row whose Code equals the given string and copies its Id, Code and Name into an
 * NsiOkatoInfo, returning null when no row matches.
 */
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiOkato.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiOkato.Info
{
    public class NsiOkatoInfoFactory : ObjectFactory
    {
        public NsiOkatoInfo Fetch(string code)
        {
            B2NNsiOkato b;

            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The comparison runs in SQL Server, so its case sensitivity follows the column's
                // collation rather than C# string equality.
                b = ctx.DbContext.B2NNsiOkato.FirstOrDefault(o => o.Code == code);
            }

            if (b != null)
            {
                var result = new NsiOkatoInfo();

                LoadProperty(result, NsiOkatoInfo.IdProperty, b.Id);
                LoadProperty(result, NsiOkatoInfo.CodeProperty, b.Code);
                LoadProperty(result, NsiOkatoInfo.NameProperty, b.Name);

                return result;
            }

            return null;
        }
    }
}
