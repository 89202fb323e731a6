/*
 * Reads every row of the B2NIfatcaCountry set into a new IFatcaCountryInfoList and returns it
 * locked as read-only. Fetch unlocks the list and streams the rows through createFromB2N while the
 * pooled context is open. It then locks the list again before returning it. The [RunLocal]
 * attribute makes the CSLA data portal run this in the caller's process instead of sending it to
 * an application server.
 */
using DrasaVex.Domain.ICRS.Info;
using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info
{
    /// <summary>
    /// This class is used as (Object) Factory for CSLA.Net pattern and is intended
    /// to retrieve data from underlying DataBase.
    /// </summary>
    internal class IFatcaCountryInfoListFactory : ObjectFactory
    {

        #region Factory Methods

        /// <summary>
        /// Fetches the read-only list from underlying DataBase. 
        /// </summary>
        [RunLocal]
        public IFatcaCountryInfoList Fetch()
        {
            IFatcaCountryInfoList lBusinessObjectList = new IFatcaCountryInfoList();
            // A new read-only list rejects Add, so it has to be unlocked before filling. An empty
            // table still yields an empty, locked list.
            SetIsReadOnly(lBusinessObjectList, false);

            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                foreach (B2NIfatcaCountry src in dbContextManager.DbContext.B2NIfatcaCountry)
                {
                    lBusinessObjectList.Add(createFromB2N(src));
                }
            }

            SetIsReadOnly(lBusinessObjectList, true);
            return lBusinessObjectList;
        }

        private IFatcaCountryInfo createFromB2N(B2NIfatcaCountry src)
        {
            IFatcaCountryInfo dst = new IFatcaCountryInfo();

            // LoadProperty writes the backing field directly, so no authorization or business
            // rules run while the child is being filled.
            LoadProperty(dst, IFatcaCountryInfo.IdProperty, src.Id);
            LoadProperty(dst, IFatcaCountryInfo.SubjectIdProperty, src.SubjectId);
            LoadProperty(dst, IFatcaCountryInfo.CountryCodeProperty, src.CountryCode);
            

            return dst;
        }

        #endregion
    }
}
