/*
 * Returns every row of the B2NIcrsPrivatePerson set as a locked IcrsPrivatePersonInfoList. Because
 * of [RunLocal], Fetch executes in the caller's process rather than through a remote data portal.
 * It unlocks a fresh read-only list and opens a named, reference-counted EF6 context. It calls
 * createFromB2N once for each streamed row, then relocks the list once the context is released.
 * createFromB2N copies over forty columns into a new IcrsPrivatePersonInfo through LoadProperty,
 * so the info objects carry plain values with no link back to the entity or context.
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
    internal class IcrsPrivatePersonInfoListFactory : ObjectFactory
    {

        #region Factory Methods

        /// <summary>
        /// Fetches the read-only list from underlying DataBase. 
        /// </summary>
        [RunLocal]
        public IcrsPrivatePersonInfoList Fetch()
        {
            IcrsPrivatePersonInfoList lBusinessObjectList = new IcrsPrivatePersonInfoList();
            // The new list starts read-only and would reject Add, so the flag is cleared before
            // filling.
            SetIsReadOnly(lBusinessObjectList, false);

            // GetManager returns a manager that shares one B2SqlDbContext with any other code
            // using the same name in the current logical call. The using block disposes the
            // manager even when a row fails, and the exception then propagates without a list
            // being returned.
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The whole set is enumerated with no filter or ordering. For example, an empty
                // table skips the loop and returns an empty locked list, while 2 rows give 2
                // children in database order.
                foreach (B2NIcrsPrivatePerson src in dbContextManager.DbContext.B2NIcrsPrivatePerson)
                {
                    lBusinessObjectList.Add(createFromB2N(src));
                }
            }

            // Relocking happens after the context has been released, so callers receive a list
            // they cannot change.
            SetIsReadOnly(lBusinessObjectList, true);
            return lBusinessObjectList;
        }

        /// <summary>
        /// Maps a single entity row to a new child. It is called only from the loop in Fetch, while
        /// the query's reader is open.
        /// </summary>
        private IcrsPrivatePersonInfo createFromB2N(B2NIcrsPrivatePerson src)
        {
            IcrsPrivatePersonInfo dst = new IcrsPrivatePersonInfo();

            // LoadProperty writes backing fields without authorization or rule checks, and values
            // are stored as read, nulls included. Any column not listed in this method never
            // reaches the info object, so adding a property means adding a line here.
            LoadProperty(dst, IcrsPrivatePersonInfo.IdProperty, src.Id);
            LoadProperty(dst, IcrsPrivatePersonInfo.AccountTypeProperty, src.AccountType);
            LoadProperty(dst, IcrsPrivatePersonInfo.AccountNoTypeProperty, src.AccountNoType);
            LoadProperty(dst, IcrsPrivatePersonInfo.AccountNoProperty, src.AccountNo);
            LoadProperty(dst, IcrsPrivatePersonInfo.OpenDateProperty, src.OpenDate);
            LoadProperty(dst, IcrsPrivatePersonInfo.CategoryProperty, src.Category);
            LoadProperty(dst, IcrsPrivatePersonInfo.AccountStateProperty, src.AccountState);
            LoadProperty(dst, IcrsPrivatePersonInfo.AmountRestProperty, src.AmountRest);
            // Each amount and its Curr partner are read from the same row, so a child never mixes
            // values from two records.
            LoadProperty(dst, IcrsPrivatePersonInfo.AmountRestCurrProperty, src.AmountRestCurr);
            LoadProperty(dst, IcrsPrivatePersonInfo.AmountDivProperty, src.AmountDiv);
            LoadProperty(dst, IcrsPrivatePersonInfo.AmountDivCurrProperty, src.AmountDivCurr);
            LoadProperty(dst, IcrsPrivatePersonInfo.AmountIntProperty, src.AmountInt);
            LoadProperty(dst, IcrsPrivatePersonInfo.AmountIntCurrProperty, src.AmountIntCurr);
            LoadProperty(dst, IcrsPrivatePersonInfo.AmountTotalProperty, src.AmountTotal);
            LoadProperty(dst, IcrsPrivatePersonInfo.AmountTotalCurrProperty, src.AmountTotalCurr);
            LoadProperty(dst, IcrsPrivatePersonInfo.AmountOthersProperty, src.AmountOthers);
            LoadProperty(dst, IcrsPrivatePersonInfo.AmountOthersCurrProperty, src.AmountOthersCurr);
            LoadProperty(dst, IcrsPrivatePersonInfo.ClientTypeProperty, src.ClientType);
            LoadProperty(dst, IcrsPrivatePersonInfo.InnProperty, src.Inn);
            LoadProperty(dst, IcrsPrivatePersonInfo.ReasonNoInnProperty, src.ReasonNoInn);
            LoadProperty(dst, IcrsPrivatePersonInfo.NamePersonTypeProperty, src.NamePersonType);
            LoadProperty(dst, IcrsPrivatePersonInfo.NamePersonLatProperty, src.NamePersonLat);
            LoadProperty(dst, IcrsPrivatePersonInfo.NamePersonCyrProperty, src.NamePersonCyr);
            LoadProperty(dst, IcrsPrivatePersonInfo.BirthDatePlaceProperty, src.BirthDatePlace);
            LoadProperty(dst, IcrsPrivatePersonInfo.ReasonNoBirthDatePlaceProperty, src.ReasonNoBirthDatePlace);
            LoadProperty(dst, IcrsPrivatePersonInfo.ConfirmDiffCountryCodeProperty, src.ConfirmDiffCountryCode);
            LoadProperty(dst, IcrsPrivatePersonInfo.AccountAbsIdProperty, src.AccountAbsId);
            LoadProperty(dst, IcrsPrivatePersonInfo.LegalPersonAbsIdProperty, src.LegalPersonAbsId);
            LoadProperty(dst, IcrsPrivatePersonInfo.DocRefIdProperty, src.DocRefId);
            LoadProperty(dst, IcrsPrivatePersonInfo.CorrDocRefIdProperty, src.CorrDocRefId);
            LoadProperty(dst, IcrsPrivatePersonInfo.ChangeSignProperty, src.ChangeSign);
            LoadProperty(dst, IcrsPrivatePersonInfo.QueryResultProperty, src.QueryResult);
            LoadProperty(dst, IcrsPrivatePersonInfo.ReasonNoContractHolderProperty, src.ReasonNoContractHolder);
            LoadProperty(dst, IcrsPrivatePersonInfo.IdTypeProperty, src.IdType);
            LoadProperty(dst, IcrsPrivatePersonInfo.ForeighPhoneProperty, src.ForeighPhone);
            LoadProperty(dst, IcrsPrivatePersonInfo.StandingOrderProperty, src.StandingOrder);
            LoadProperty(dst, IcrsPrivatePersonInfo.WarrantProperty, src.Warrant);
            LoadProperty(dst, IcrsPrivatePersonInfo.AddressPostRestanteProperty, src.AddressPostRestante);
            LoadProperty(dst, IcrsPrivatePersonInfo.JustForExclusionProperty, src.JustForExclusion);
            LoadProperty(dst, IcrsPrivatePersonInfo.InclusionSignProperty, src.InclusionSign);
            LoadProperty(dst, IcrsPrivatePersonInfo.ClientNoProperty, src.ClientNo);
            LoadProperty(dst, IcrsPrivatePersonInfo.ClientCuratorProperty, src.ClientCurator);
            LoadProperty(dst, IcrsPrivatePersonInfo.ClientCategoryProperty, src.ClientCategory);
            

            // The finished child goes back to Fetch, which adds it to the list unchanged.
            return dst;
        }

        #endregion
    }
}
