/*
 * Loads all rows of the B2NIfatcaCitizenship set into an IFatcaCitizenshipInfoList and returns it
 * locked as read-only. Fetch, run in the caller's process because of [RunLocal], unlocks the list
 * and reads the rows through a shared EF6 context. It maps each row with createFromB2N and relocks
 * the list after the context is released.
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
    internal class IFatcaCitizenshipInfoListFactory : ObjectFactory
    {

        #region Factory Methods

        /// <summary>
        /// Fetches the read-only list from underlying DataBase. 
        /// </summary>
        [RunLocal]
        public IFatcaCitizenshipInfoList Fetch()
        {
            IFatcaCitizenshipInfoList lBusinessObjectList = new IFatcaCitizenshipInfoList();
            // A read-only list refuses Add, so it is unlocked first. With no rows, an empty locked
            // list is returned.
            SetIsReadOnly(lBusinessObjectList, false);

            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // No filter or ordering is applied, so every row comes back in the database's
                // order.
                foreach (B2NIfatcaCitizenship src in dbContextManager.DbContext.B2NIfatcaCitizenship)
                {
                    lBusinessObjectList.Add(createFromB2N(src));
                }
            }

            SetIsReadOnly(lBusinessObjectList, true);
            return lBusinessObjectList;
        }

        private IFatcaCitizenshipInfo createFromB2N(B2NIfatcaCitizenship src)
        {
            IFatcaCitizenshipInfo dst = new IFatcaCitizenshipInfo();

            // LoadProperty sets the backing fields directly, skipping authorization and rules.
            // Values, including nulls, are copied as they are.
            LoadProperty(dst, IFatcaCitizenshipInfo.IdProperty, src.Id);
            LoadProperty(dst, IFatcaCitizenshipInfo.SubjectIdProperty, src.SubjectId);
            LoadProperty(dst, IFatcaCitizenshipInfo.CountryCodeProperty, src.CountryCode);
            

            return dst;
        }

        #endregion
    }
}
