/*
 * Reads every row of the table, ordered by Code, into an OkopfInfoList, copying Id, Code and Name
 * for each row. The list is unlocked while items are added and locked again before it is returned.
 */
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiOkopf.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiOkopf.Info
{
    public class OkopfInfoListFactory : ObjectFactory
    {
        public OkopfInfoList Fetch()
        {
            var result = new OkopfInfoList();
            SetIsReadOnly(result, false);

            List<B2NNsiOkopf> o;

            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Sorting happens in SQL, so the order follows the Code column's collation, and
                // the rows are materialised before the context is released.
                o = ctx.DbContext.B2NNsiOkopf.OrderBy(c => c.Code).ToList<B2NNsiOkopf>();
            }

            foreach (var okato in o)
            {
                var ok = new OkopfInfo();

                LoadProperty(ok, OkopfInfo.IdProperty, okato.Id);
                LoadProperty(ok, OkopfInfo.CodeProperty, okato.Code);
                LoadProperty(ok, OkopfInfo.NameProperty, okato.Name);

                result.Add(ok);
            }

            SetIsReadOnly(result, true);

            return result;
        }
    }
}
