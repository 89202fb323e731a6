/*
 * Builds a read-only list of IFatcaOwnerInfo objects from every B2NIfatcaOwner entity, read
 * through the Entity Framework context managed under the name B2PgDbContext. Fetch unlocks the
 * list, converts each entity with createFromB2N and locks the list again. Callers therefore
 * receive it read-only whether or not the table has rows.
 */
using Csla;
using Csla.Data;

using DrasaVex.Domain.ICRS.Info;

using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ICRSTables.Info
{
    internal class IFatcaOwnerInfoListFactory : Csla.Server.ObjectFactory
    {
        #region Factory Methods

        /// <summary>
        /// RunLocal keeps the CSLA data portal from forwarding this call to an application server,
        /// so the query runs in the calling process.
        /// </summary>
        [RunLocal]
        public IFatcaOwnerInfoList Fetch()
        {
            IFatcaOwnerInfoList iFatcaOwnerInfoList = new IFatcaOwnerInfoList();

            this.SetIsReadOnly(iFatcaOwnerInfoList, false);

            // The manager shares one context per name and releases its reference when this using
            // block ends. The context is disposed once no other holder remains.
            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                foreach (B2NIfatcaOwner src in ctx.DbContext.B2NIfatcaOwner)
                    iFatcaOwnerInfoList.Add(createFromB2N(src));
            };

            this.SetIsReadOnly(iFatcaOwnerInfoList, true);

            return iFatcaOwnerInfoList;
        }

        /// <summary>
        /// Copies each column straight across with LoadProperty. SubjectId is nullable, so an owner
        /// row without a subject loads as null.
        /// </summary>
        private IFatcaOwnerInfo createFromB2N(B2NIfatcaOwner src)
        {
            IFatcaOwnerInfo iFatcaOwnerInfo = new IFatcaOwnerInfo();

            LoadProperty<int>(iFatcaOwnerInfo, IFatcaOwnerInfo.IdProperty, src.Id);
            LoadProperty<int?>(iFatcaOwnerInfo, IFatcaOwnerInfo.SubjectIdProperty, src.SubjectId);
            LoadProperty<string>(iFatcaOwnerInfo, IFatcaOwnerInfo.OwnerTypeProperty, src.OwnerType);
            LoadProperty<string>(iFatcaOwnerInfo, IFatcaOwnerInfo.NameProperty, src.Name);
            LoadProperty<string>(iFatcaOwnerInfo, IFatcaOwnerInfo.AddressCountryProperty, src.AddressCountry);
            LoadProperty<string>(iFatcaOwnerInfo, IFatcaOwnerInfo.AddressFixProperty, src.AddressFix);
            LoadProperty<string>(iFatcaOwnerInfo, IFatcaOwnerInfo.AddressFixFreeProperty, src.AddressFixFree);
            LoadProperty<string>(iFatcaOwnerInfo, IFatcaOwnerInfo.AddressFreeProperty, src.AddressFree);
            LoadProperty<string>(iFatcaOwnerInfo, IFatcaOwnerInfo.CitizenshipProperty, src.Citizenship);
            LoadProperty<string>(iFatcaOwnerInfo, IFatcaOwnerInfo.BirtDatePlaceProperty, src.BirtDatePlace);
            LoadProperty<string>(iFatcaOwnerInfo, IFatcaOwnerInfo.ItinSsnEinProperty, src.ItinSsnEin);
            LoadProperty<string>(iFatcaOwnerInfo, IFatcaOwnerInfo.TaxCountryCodeProperty, src.TaxCountryCode);

            return iFatcaOwnerInfo;
        }

        #endregion Factory Methods
    }
}
