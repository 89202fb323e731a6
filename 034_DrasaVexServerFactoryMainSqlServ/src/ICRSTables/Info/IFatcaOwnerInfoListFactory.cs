/*
 * Loads all FATCA owner rows through the EF6 context and returns them as a read-only list of owner
 * info objects. Fetch enumerates the owner set inside a named context manager and passes each
 * entity to createFromB2N. That method copies the owner fields into the info object's backing
 * fields, and Fetch adds the result to the list. The list is unlocked only while it is being
 * filled.
 */
using Csla.Server;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.ICRS.Info;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info
{
    class IFatcaOwnerInfoListFactory : ObjectFactory
    {

        [RunLocal]
        public IFatcaOwnerInfoList Fetch()
        {
            IFatcaOwnerInfoList items = new IFatcaOwnerInfoList();

            SetIsReadOnly(items, false);

            // Enumeration has to finish inside this using block, because the query runs when the
            // foreach starts. No filter or ordering is applied, so the list follows whatever order
            // the database returns.
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {

                foreach (var src in dbContextManager.DbContext.B2NIfatcaOwner)
                {

                    items.Add(createFromB2N(src));
                }

            }

            SetIsReadOnly(items, true);

            return items;
        }


        /// <summary>
        /// Each entity field goes to the info property of the same name; the entity itself is not
        /// kept.
        /// </summary>
        private IFatcaOwnerInfo createFromB2N(B2NIfatcaOwner src)
        {


            IFatcaOwnerInfo item = new IFatcaOwnerInfo();

            //записываем значения во внутренние свойства объекта не обращаясь к его свойствам				
            LoadProperty(item, IFatcaOwnerInfo.IdProperty, src.Id);
            LoadProperty(item, IFatcaOwnerInfo.SubjectIdProperty, src.SubjectId);
            LoadProperty(item, IFatcaOwnerInfo.OwnerTypeProperty, src.OwnerType);
            LoadProperty(item, IFatcaOwnerInfo.NameProperty, src.Name);
            LoadProperty(item, IFatcaOwnerInfo.AddressCountryProperty, src.AddressCountry);
            LoadProperty(item, IFatcaOwnerInfo.AddressFixProperty, src.AddressFix);
            LoadProperty(item, IFatcaOwnerInfo.AddressFixFreeProperty, src.AddressFixFree);
            LoadProperty(item, IFatcaOwnerInfo.AddressFreeProperty, src.AddressFree);
            LoadProperty(item, IFatcaOwnerInfo.CitizenshipProperty, src.Citizenship);
            LoadProperty(item, IFatcaOwnerInfo.BirtDatePlaceProperty, src.BirtDatePlace);
            LoadProperty(item, IFatcaOwnerInfo.ItinSsnEinProperty, src.ItinSsnEin);
            LoadProperty(item, IFatcaOwnerInfo.TaxCountryCodeProperty, src.TaxCountryCode);
          

            return item;
        }
    }
}
