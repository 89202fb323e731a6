/*
 * Loads every row of the B2N_ICRS_ADDRESS table into a read-only address info list, with no
 * filter. RunLocal makes the data portal run Fetch in the calling process instead of sending it to
 * a remote server.
 */
using Csla.Server;
using DrasaVex.Domain.ICRS.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info
{
    internal class IcrsAddressInfoListFactory : ObjectFactory
    {
        [Csla.RunLocal]
        public IcrsAddressInfoList Fetch()
        {
            IcrsAddressInfoList lst = new IcrsAddressInfoList();
            SetIsReadOnly(lst, false);
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The DbSet is enumerated inside the using block, so the query runs while the
                // context is still open.
                foreach(var addr in ctx.DbContext.B2NIcrsAddress)
                {
                    lst.Add(createFromB2N(addr));
                }
            }
            SetIsReadOnly(lst, true);
            return lst;
        }
        /// <summary>
        /// Copies the id, the two person links and the address fields one to one. LoadProperty sets
        /// the values without running business rules.
        /// </summary>
        private IcrsAddressInfo createFromB2N(B2NIcrsAddress src)
        {
            var dst = new IcrsAddressInfo();
            LoadProperty(dst, IcrsAddressInfo.IdProperty, src.Id);
            LoadProperty(dst, IcrsAddressInfo.LegalPersonIdProperty, src.LegalPersonId);
            LoadProperty(dst, IcrsAddressInfo.PrivatePersonIdProperty, src.PrivatePersonId);
            LoadProperty(dst, IcrsAddressInfo.AddressTypeProperty, src.AddressType);
            LoadProperty(dst, IcrsAddressInfo.AddressCountryProperty, src.AddressCountry);
            LoadProperty(dst, IcrsAddressInfo.AddressFixProperty, src.AddressFix);
            LoadProperty(dst, IcrsAddressInfo.AddressFixFreeProperty, src.AddressFixFree);
            LoadProperty(dst, IcrsAddressInfo.AddressFreeProperty, src.AddressFree);
            return dst;
        }
    }
}
