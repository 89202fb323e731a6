/*
 * Materializes the full B2NIcrsLegalPerson set as an IcrsLegalPersonInfoList of
 * IcrsLegalPersonInfo children. Fetch is marked [RunLocal], so the CSLA data portal runs it in the
 * calling process. The list is created read-only, unlocked for filling, and populated while a
 * shared EF6 context from DbContextManager is open. It is then locked before being returned.
 * createFromB2N is the only place that decides which columns reach the info object. It copies
 * about forty columns one to one, and it is called once per row from the loop in Fetch.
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
    internal class IcrsLegalPersonInfoListFactory : ObjectFactory
    {

        #region Factory Methods

        /// <summary>
        /// Fetches the read-only list from underlying DataBase. 
        /// </summary>
        [RunLocal]
        public IcrsLegalPersonInfoList Fetch()
        {
            IcrsLegalPersonInfoList lBusinessObjectList = new IcrsLegalPersonInfoList();
            // Read-only lists refuse Add until IsReadOnly is cleared, so this step must come
            // before the loop.
            SetIsReadOnly(lBusinessObjectList, false);

            // The context is looked up by the name B2SqlDbContext and reused if one is already
            // open in the current logical context. Disposal at the end of the block releases this
            // reference.
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Enumerating the set sends a query with no WHERE or ORDER BY. Row order is
                // therefore the database's, and a table of 500 rows gives 500 children. Mapping
                // happens inside the loop, while the reader is still open.
                foreach (B2NIcrsLegalPerson src in dbContextManager.DbContext.B2NIcrsLegalPerson)
                {
                    lBusinessObjectList.Add(createFromB2N(src));
                }
            }

            // Setting the flag again locks the list for callers. If the loop throws, this line is
            // never reached, and no list is returned.
            SetIsReadOnly(lBusinessObjectList, true);
            return lBusinessObjectList;
        }

        /// <summary>
        /// Builds one detached info object from one entity row. The result holds copied values
        /// only, not a reference to the entity.
        /// </summary>
        private IcrsLegalPersonInfo createFromB2N(B2NIcrsLegalPerson src)
        {
            IcrsLegalPersonInfo dst = new IcrsLegalPersonInfo();

            // Each LoadProperty sets the backing field directly, so no authorization or business
            // rules fire and nothing is validated here. Null values from the row are stored as
            // null.
            LoadProperty(dst, IcrsLegalPersonInfo.IdProperty, src.Id);
            LoadProperty(dst, IcrsLegalPersonInfo.AccountTypeProperty, src.AccountType);
            LoadProperty(dst, IcrsLegalPersonInfo.AccountNoTypeProperty, src.AccountNoType);
            LoadProperty(dst, IcrsLegalPersonInfo.AccountNoProperty, src.AccountNo);
            LoadProperty(dst, IcrsLegalPersonInfo.OpenDateProperty, src.OpenDate);
            LoadProperty(dst, IcrsLegalPersonInfo.CategoryProperty, src.Category);
            LoadProperty(dst, IcrsLegalPersonInfo.AccountStateProperty, src.AccountState);
            // Each amount and its Curr column are loaded from the same row, so both values on a
            // child always come from one record.
            LoadProperty(dst, IcrsLegalPersonInfo.AmountRestProperty, src.AmountRest);
            LoadProperty(dst, IcrsLegalPersonInfo.AmountRestCurrProperty, src.AmountRestCurr);
            LoadProperty(dst, IcrsLegalPersonInfo.AmountDivProperty, src.AmountDiv);
            LoadProperty(dst, IcrsLegalPersonInfo.AmountDivCurrProperty, src.AmountDivCurr);
            LoadProperty(dst, IcrsLegalPersonInfo.AmountIntProperty, src.AmountInt);
            LoadProperty(dst, IcrsLegalPersonInfo.AmountIntCurrProperty, src.AmountIntCurr);
            LoadProperty(dst, IcrsLegalPersonInfo.AmountTotalProperty, src.AmountTotal);
            LoadProperty(dst, IcrsLegalPersonInfo.AmountTotalCurrProperty, src.AmountTotalCurr);
            LoadProperty(dst, IcrsLegalPersonInfo.AmountOthersProperty, src.AmountOthers);
            LoadProperty(dst, IcrsLegalPersonInfo.AmountOthersCurrProperty, src.AmountOthersCurr);
            LoadProperty(dst, IcrsLegalPersonInfo.ClientTypeProperty, src.ClientType);
            LoadProperty(dst, IcrsLegalPersonInfo.InnProperty, src.Inn);
            LoadProperty(dst, IcrsLegalPersonInfo.ReasonNoInnProperty, src.ReasonNoInn);
            LoadProperty(dst, IcrsLegalPersonInfo.KppProperty, src.Kpp);
            LoadProperty(dst, IcrsLegalPersonInfo.OrganizationTypeProperty, src.OrganizationType);
            LoadProperty(dst, IcrsLegalPersonInfo.NameOrgTypeProperty, src.NameOrgType);
            LoadProperty(dst, IcrsLegalPersonInfo.NameOrgLatProperty, src.NameOrgLat);
            LoadProperty(dst, IcrsLegalPersonInfo.NameOrgCyrProperty, src.NameOrgCyr);
            LoadProperty(dst, IcrsLegalPersonInfo.ConfirmDiffCountryCodeProperty, src.ConfirmDiffCountryCode);
            LoadProperty(dst, IcrsLegalPersonInfo.AccountAbsIdProperty, src.AccountAbsId);
            LoadProperty(dst, IcrsLegalPersonInfo.LegalPersonAbsIdProperty, src.LegalPersonAbsId);
            LoadProperty(dst, IcrsLegalPersonInfo.DocRefIdProperty, src.DocRefId);
            LoadProperty(dst, IcrsLegalPersonInfo.CorrDocRefIdProperty, src.CorrDocRefId);
            LoadProperty(dst, IcrsLegalPersonInfo.ChangeSignProperty, src.ChangeSign);
            LoadProperty(dst, IcrsLegalPersonInfo.QueryResultProperty, src.QueryResult);
            LoadProperty(dst, IcrsLegalPersonInfo.PlaceIncorporationProperty, src.PlaceIncorporation);
            LoadProperty(dst, IcrsLegalPersonInfo.MainOfficeAddressProperty, src.MainOfficeAddress);
            LoadProperty(dst, IcrsLegalPersonInfo.BossAddressProperty, src.BossAddress);
            LoadProperty(dst, IcrsLegalPersonInfo.JustForExclusionProperty, src.JustForExclusion);
            LoadProperty(dst, IcrsLegalPersonInfo.InclusionSignProperty, src.InclusionSign);
            LoadProperty(dst, IcrsLegalPersonInfo.ClientNoProperty, src.ClientNo);
            LoadProperty(dst, IcrsLegalPersonInfo.ClientCuratorProperty, src.ClientCurator);
            LoadProperty(dst, IcrsLegalPersonInfo.ClientCategoryProperty, src.ClientCategory);
            

            // The child is fully loaded at this point, and Fetch adds it to the list as it is.
            return dst;
        }

        #endregion
    }
}
