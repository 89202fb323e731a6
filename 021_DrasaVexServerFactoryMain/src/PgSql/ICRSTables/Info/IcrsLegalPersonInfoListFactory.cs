/*
 * Produces a read-only IcrsLegalPersonInfoList from every row of the B2NIcrsLegalPerson table.
 * Fetch controls the list's read-only flag and the lifetime of the database context. createFromB2N
 * copies each row's account, amount, identity and reporting columns into an IcrsLegalPersonInfo.
 * The list is writable only during loading, so callers receive it locked.
 */
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.ICRS.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
// ReSharper disable InconsistentNaming 

namespace DrasaVex.Server.Factory.Main.PgSql.ICRSTables.Info
{
    internal class IcrsLegalPersonInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Получает список организаций.
        /// </summary>
        [RunLocal]
        public IcrsLegalPersonInfoList Fetch()
        {
            var result = new IcrsLegalPersonInfoList();

            // Without this, the first Add on the newly created list would be refused because the
            // list is read-only.
            SetIsReadOnly(result, false);

            // Any failure while opening the context or reading rows propagates out of Fetch, and
            // the using block still disposes the manager.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The entire table is enumerated into the list row by row. If there are no rows,
                // the list is returned empty but still locked.
                foreach (var item in ctx.DbContext.B2NIcrsLegalPerson)
                    result.Add(createFromB2N(item));
            }

            SetIsReadOnly(result, true);

            return result;
        }

        /// <summary>
        /// Builds one IcrsLegalPersonInfo per row through LoadProperty. LoadProperty writes field
        /// values without running business rules or authorization checks and without marking the
        /// object as changed.
        /// </summary>
        private IcrsLegalPersonInfo createFromB2N(B2NIcrsLegalPerson src)
        {
            var item = new IcrsLegalPersonInfo();
            LoadProperty(item, IcrsLegalPersonInfo.IdProperty, src.Id);
            LoadProperty(item, IcrsLegalPersonInfo.AccountTypeProperty, src.AccountType);
            LoadProperty(item, IcrsLegalPersonInfo.AccountNoTypeProperty, src.AccountNoType);
            LoadProperty(item, IcrsLegalPersonInfo.AccountNoProperty, src.AccountNo);
            LoadProperty(item, IcrsLegalPersonInfo.OpenDateProperty, src.OpenDate);
            LoadProperty(item, IcrsLegalPersonInfo.CategoryProperty, src.Category);
            LoadProperty(item, IcrsLegalPersonInfo.AccountStateProperty, src.AccountState);
            // Each amount is copied alongside its paired currency column with no conversion.
            // AmountTotal is taken from its own column and is not summed from the other amounts
            // here.
            LoadProperty(item, IcrsLegalPersonInfo.AmountRestProperty, src.AmountRest);
            LoadProperty(item, IcrsLegalPersonInfo.AmountRestCurrProperty, src.AmountRestCurr);
            LoadProperty(item, IcrsLegalPersonInfo.AmountDivProperty, src.AmountDiv);
            LoadProperty(item, IcrsLegalPersonInfo.AmountDivCurrProperty, src.AmountDivCurr);
            LoadProperty(item, IcrsLegalPersonInfo.AmountIntProperty, src.AmountInt);
            LoadProperty(item, IcrsLegalPersonInfo.AmountIntCurrProperty, src.AmountIntCurr);
            LoadProperty(item, IcrsLegalPersonInfo.AmountTotalProperty, src.AmountTotal);
            LoadProperty(item, IcrsLegalPersonInfo.AmountTotalCurrProperty, src.AmountTotalCurr);
            LoadProperty(item, IcrsLegalPersonInfo.AmountOthersProperty, src.AmountOthers);
            LoadProperty(item, IcrsLegalPersonInfo.AmountOthersCurrProperty, src.AmountOthersCurr);
            LoadProperty(item, IcrsLegalPersonInfo.ClientTypeProperty, src.ClientType);
            LoadProperty(item, IcrsLegalPersonInfo.InnProperty, src.Inn);
            LoadProperty(item, IcrsLegalPersonInfo.ReasonNoInnProperty, src.ReasonNoInn);
            LoadProperty(item, IcrsLegalPersonInfo.KppProperty, src.Kpp);
            LoadProperty(item, IcrsLegalPersonInfo.OrganizationTypeProperty, src.OrganizationType);
            LoadProperty(item, IcrsLegalPersonInfo.NameOrgTypeProperty, src.NameOrgType);
            LoadProperty(item, IcrsLegalPersonInfo.NameOrgLatProperty, src.NameOrgLat);
            LoadProperty(item, IcrsLegalPersonInfo.NameOrgCyrProperty, src.NameOrgCyr);
            LoadProperty(item, IcrsLegalPersonInfo.ConfirmDiffCountryCodeProperty, src.ConfirmDiffCountryCode);
            // AccountAbsId and LegalPersonAbsId are separate stored keys, and nothing here checks
            // one against the other.
            LoadProperty(item, IcrsLegalPersonInfo.AccountAbsIdProperty, src.AccountAbsId);
            LoadProperty(item, IcrsLegalPersonInfo.LegalPersonAbsIdProperty, src.LegalPersonAbsId);
            // DocRefId and CorrDocRefId are copied as stored, and the code neither compares them
            // nor fills one from the other.
            LoadProperty(item, IcrsLegalPersonInfo.DocRefIdProperty, src.DocRefId);
            LoadProperty(item, IcrsLegalPersonInfo.CorrDocRefIdProperty, src.CorrDocRefId);
            LoadProperty(item, IcrsLegalPersonInfo.ChangeSignProperty, src.ChangeSign);
            LoadProperty(item, IcrsLegalPersonInfo.QueryResultProperty, src.QueryResult);
            LoadProperty(item, IcrsLegalPersonInfo.PlaceIncorporationProperty, src.PlaceIncorporation);
            LoadProperty(item, IcrsLegalPersonInfo.MainOfficeAddressProperty, src.MainOfficeAddress);
            LoadProperty(item, IcrsLegalPersonInfo.BossAddressProperty, src.BossAddress);
            LoadProperty(item, IcrsLegalPersonInfo.JustForExclusionProperty, src.JustForExclusion);
            LoadProperty(item, IcrsLegalPersonInfo.InclusionSignProperty, src.InclusionSign);
            LoadProperty(item, IcrsLegalPersonInfo.ClientNoProperty, src.ClientNo);
            LoadProperty(item, IcrsLegalPersonInfo.ClientCuratorProperty, src.ClientCurator);
            LoadProperty(item, IcrsLegalPersonInfo.ClientCategoryProperty, src.ClientCategory);
            return item;
        }
    }
}
