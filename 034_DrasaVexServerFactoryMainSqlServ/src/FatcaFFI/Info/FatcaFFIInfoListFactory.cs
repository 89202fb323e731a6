/*
 * Fetches the financial institutions of the reference table as a read-only list, filtered by GIIN
 * and by name. A null criteria object, or a null or empty value, turns off that filter, and given
 * values must match exactly.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.FatcaFFI.Criteria;
using DrasaVex.Domain.FatcaFFI.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.FatcaFFI.Info
{
    /// <summary> The FATCA financial institutions of the reference, by GIIN and name when given (twin of 021's). </summary>
    public class FatcaFFIInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public FatcaFFIInfoList Fetch(FatcaFFICriteria criteria)
        {
            var list = new FatcaFFIInfoList();
            SetIsReadOnly(list, false);
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Null criteria and null values both become empty strings, which the query treats
                // as no filter; with both empty every row is returned.
                var code = criteria?.Code ?? ""; var name = criteria?.Name ?? "";
                foreach (var item in ctx.DbContext.B2NNsiFatcaFfi.Where(f => (code == "" || f.Giin == code) && (name == "" || f.Fin == name)).ToList())
                {
                    var info = new FatcaFFIInfo();
                    LoadProperty(info, FatcaFFIInfo.FatcaFFINameProperty, item.Fin);
                    LoadProperty(info, FatcaFFIInfo.GIINProperty, item.Giin);
                    list.Add(info);
                }
            }
            // The list is made read-only only after all rows are added.
            SetIsReadOnly(list, true);
            return list;
        }
    }
}
