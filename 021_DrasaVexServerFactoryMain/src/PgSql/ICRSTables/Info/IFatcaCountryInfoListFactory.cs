/*
 * Builds a read-only list of IFatcaCountryInfo objects from every B2NIfatcaCountry entity, read
 * through the Entity Framework context managed under the name B2PgDbContext. Fetch unlocks the
 * list, maps each entity with createFromB2N, then locks the list again before returning it. An
 * empty table gives an empty, locked list.
 */
using Csla;
using Csla.Data;

using DrasaVex.Domain.ICRS.Info;

using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.ICRSTables.Info
{
    internal class IFatcaCountryInfoListFactory : Csla.Server.ObjectFactory
    {
        #region Factory Methods

        [RunLocal]
        public IFatcaCountryInfoList Fetch()
        {
            IFatcaCountryInfoList iFatcaCountryInfoList = new IFatcaCountryInfoList();

            // The list must stay writable while rows are added, because Add on a locked read-only
            // list fails.
            this.SetIsReadOnly(iFatcaCountryInfoList, false);

            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                foreach (B2NIfatcaCountry src in ctx.DbContext.B2NIfatcaCountry)
                    iFatcaCountryInfoList.Add(createFromB2N(src));
            };

            this.SetIsReadOnly(iFatcaCountryInfoList, true);

            return iFatcaCountryInfoList;
        }

        /// <summary>
        /// LoadProperty sets each value directly and skips the authorization and rule checks that a
        /// normal property setter would run.
        /// </summary>
        private IFatcaCountryInfo createFromB2N(B2NIfatcaCountry src)
        {
            IFatcaCountryInfo iFatcaCountryInfo = new IFatcaCountryInfo();

            // load - read row
            LoadProperty<int>(iFatcaCountryInfo, IFatcaCountryInfo.IdProperty, src.Id);
            LoadProperty<int?>(iFatcaCountryInfo, IFatcaCountryInfo.SubjectIdProperty, src.SubjectId);
            LoadProperty<string>(iFatcaCountryInfo, IFatcaCountryInfo.CountryCodeProperty, src.CountryCode);
            return iFatcaCountryInfo;
        }

        #endregion Factory Methods
    }
}
