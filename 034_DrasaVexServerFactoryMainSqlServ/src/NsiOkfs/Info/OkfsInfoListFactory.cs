/*
 * Reads every row of the table, ordered by Code, into an OkfsInfoList, copying Id, Code and Name
 * for each row. The list is unlocked while items are added and locked again before it is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiOkfs.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiOkfs.Info
{
    public class OkfsInfoListFactory : ObjectFactory
    {
        public OkfsInfoList Fetch()
        {
            var result = new OkfsInfoList();
            SetIsReadOnly(result, false);

            List<B2NNsiOkfs> o;

            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Sorting happens in SQL, so the order follows the Code column's collation, and
                // the rows are materialised before the context is released.
                o = ctx.DbContext.B2NNsiOkfs.OrderBy(c => c.Code).ToList<B2NNsiOkfs>();
            }

            foreach (var okato in o)
            {
                var ok = new OkfsInfo();

                LoadProperty(ok, OkfsInfo.IdProperty, okato.Id);
                LoadProperty(ok, OkfsInfo.CodeProperty, okato.Code);
                LoadProperty(ok, OkfsInfo.NameProperty, okato.Name);

                result.Add(ok);
            }

            SetIsReadOnly(result, true);

            return result;
        }
    }
}
