/*
 * Loads every ICRS address row into a read-only list of IcrsAddressInfo. Fetch enumerates the
 * table through the shared context and passes each row to createFromB2N, which copies its fields
 * across with LoadProperty.
 */
using DrasaVex.Domain.ICRS.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.ICRSTables.Info
{
    internal class IcrsAddressInfoListFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the data portal run this fetch where it is called, without a remote call.
        /// </summary>
        [RunLocal]
        public IcrsAddressInfoList Fetch()
        {
            var lst = new IcrsAddressInfoList();
            SetIsReadOnly(lst, false);

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The DbSet is enumerated directly, so rows stream from the open query with no
                // filter and no ordering, and the context must stay open until the loop ends.
                foreach (var o in ctx.DbContext.B2NIcrsAddress)
                    lst.Add(createFromB2N(o));
            }

            SetIsReadOnly(lst, true);
            return lst;
        }

        /// <summary>
        /// Copies the id, the legal and private person ids, and the address type, country and text
        /// fields, without running property rules.
        /// </summary>
        private IcrsAddressInfo createFromB2N(B2NIcrsAddress src)
        {
            var res = new IcrsAddressInfo();
            LoadProperty(res, IcrsAddressInfo.IdProperty, src.Id);
            LoadProperty(res, IcrsAddressInfo.LegalPersonIdProperty, src.LegalPersonId);
            LoadProperty(res, IcrsAddressInfo.PrivatePersonIdProperty, src.PrivatePersonId);
            LoadProperty(res, IcrsAddressInfo.AddressTypeProperty, src.AddressType);
            LoadProperty(res, IcrsAddressInfo.AddressCountryProperty, src.AddressCountry);
            LoadProperty(res, IcrsAddressInfo.AddressFixProperty, src.AddressFix);
            LoadProperty(res, IcrsAddressInfo.AddressFixFreeProperty, src.AddressFixFree);
            LoadProperty(res, IcrsAddressInfo.AddressFreeProperty, src.AddressFree);
            return res;
        }
    }
}
