/*
 * Builds a read-only list of FatcaFFIInfo objects from the B2NNsiFatcaFfi table, optionally
 * filtered by the criteria. Rows are read into memory inside the context scope, and mapping to
 * info objects happens after the context is released.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Data.Sql;
using System.Data.SqlClient;
using Npgsql;

using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;

using DrasaVex.Domain.FatcaFFI.Info;
using DrasaVex.Domain.FatcaFFI.Criteria;

namespace DrasaVex.Server.Factory.Main.PgSql.FatcaFFI.Info
{
    public class FatcaFFIInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public FatcaFFIInfoList Fetch (FatcaFFICriteria criteria)
        {

            FatcaFFIInfoList list = new FatcaFFIInfoList();
            // The list must be writable while it is filled. It is locked again before it is
            // returned.
            this.SetIsReadOnly(list, false);
            IList<B2NNsiFatcaFfi> ffiRows;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // With null criteria every row is returned. Otherwise a null or empty Code or Name
                // switches that filter off, and matching is exact equality. For example, Code "X"
                // with Name null matches rows whose Giin is "X", whatever their Fin.
                ffiRows = criteria == null ? ctx.DbContext.B2NNsiFatcaFfi.ToList() : ctx.DbContext.B2NNsiFatcaFfi.Where(ffi => ((criteria.Code ?? "") == "" || ffi.Giin == criteria.Code)
                                                                                    && ((criteria.Name ?? "") == "" || ffi.Fin == criteria.Name)).ToList();
            }
            foreach (var item in ffiRows)
            {
                var newFatcaFFIInfo = new FatcaFFIInfo();
                this.LoadProperty(newFatcaFFIInfo, FatcaFFIInfo.FatcaFFINameProperty, item.Fin);
                this.LoadProperty(newFatcaFFIInfo, FatcaFFIInfo.GIINProperty, item.Giin);
                list.Add(newFatcaFFIInfo);
            }
            this.SetIsReadOnly(list, true);
            return list;
        }
    }
}
