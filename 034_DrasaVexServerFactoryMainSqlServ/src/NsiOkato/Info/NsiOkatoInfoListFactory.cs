/*
 * Reads every row of the table, ordered by Code, into an NsiOkatoInfoList, copying Id, Code and
 * Name for each row. The list is unlocked while items are added and locked again before it is
 * returned.
 */
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.NsiOkato.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.NsiOkato.Info
{
    public class NsiOkatoInfoListFactory : ObjectFactory
    {
        public NsiOkatoInfoList Fetch()
        {
            var result = new NsiOkatoInfoList();
            SetIsReadOnly(result, false);

            IList<B2NNsiOkato> o;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // ToList runs the query while the context manager is still open; the loop below
                // only reads values that are already loaded.
                o = ctx.DbContext.B2NNsiOkato.OrderBy(c => c.Code).ToList<B2NNsiOkato>();
            }

            foreach (var okato in o)
            {
                var ok = new NsiOkatoInfo();

                LoadProperty(ok, NsiOkatoInfo.IdProperty, okato.Id);
                LoadProperty(ok, NsiOkatoInfo.CodeProperty, okato.Code);
                LoadProperty(ok, NsiOkatoInfo.NameProperty, okato.Name);

                result.Add(ok);
            }

            SetIsReadOnly(result, true);

            return result;
        }
    }
}
