/*
 * Returns the contents of the B2NIcrsPrivatePerson table as a read-only IcrsPrivatePersonInfoList.
 * Fetch runs locally, opens the shared named context, and fills the list only while its read-only
 * flag is cleared. createFromB2N turns each row into an IcrsPrivatePersonInfo by copying columns
 * one to one.
 */
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.ICRS.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
// ReSharper disable InconsistentNaming 

namespace DrasaVex.Server.Factory.Main.PgSql.ICRSTables.Info
{
    internal class IcrsPrivatePersonInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Получает список физических лиц.
        /// </summary>
        [RunLocal]
        public IcrsPrivatePersonInfoList Fetch()
        {
            var result = new IcrsPrivatePersonInfoList();

            // Clearing the read-only flag lets the loop below call Add.
            SetIsReadOnly(result, false);

            // The manager shares one context per name. Leaving the using block releases this use
            // and closes the context once no other holder remains, including when reading throws.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // All rows are loaded and none are skipped, so duplicate rows in the table become
                // duplicate entries in the list.
                foreach (var item in ctx.DbContext.B2NIcrsPrivatePerson)
                    result.Add(createFromB2N(item));
            }

            // The flag is set back to read-only only after every row is added. If loading fails
            // part way, the exception leaves Fetch instead of a writable list being returned.
            SetIsReadOnly(result, true);

            return result;
        }

        /// <summary>
        /// Each of the 43 LoadProperty calls copies one column into the property of the same name.
        /// Values, including nulls, are stored as read, and no rules or authorization are run.
        /// </summary>
        private IcrsPrivatePersonInfo createFromB2N(B2NIcrsPrivatePerson src)
        {
            var item = new IcrsPrivatePersonInfo();
            LoadProperty(item, IcrsPrivatePersonInfo.IdProperty, src.Id);
            LoadProperty(item, IcrsPrivatePersonInfo.AccountTypeProperty, src.AccountType);
            LoadProperty(item, IcrsPrivatePersonInfo.AccountNoTypeProperty, src.AccountNoType);
            LoadProperty(item, IcrsPrivatePersonInfo.AccountNoProperty, src.AccountNo);
            LoadProperty(item, IcrsPrivatePersonInfo.OpenDateProperty, src.OpenDate);
            LoadProperty(item, IcrsPrivatePersonInfo.CategoryProperty, src.Category);
            LoadProperty(item, IcrsPrivatePersonInfo.AccountStateProperty, src.AccountState);
            // Amount columns come in value and currency pairs. None is converted, rounded or
            // recomputed, so AmountTotal is whatever the row holds.
            LoadProperty(item, IcrsPrivatePersonInfo.AmountRestProperty, src.AmountRest);
            LoadProperty(item, IcrsPrivatePersonInfo.AmountRestCurrProperty, src.AmountRestCurr);
            LoadProperty(item, IcrsPrivatePersonInfo.AmountDivProperty, src.AmountDiv);
            LoadProperty(item, IcrsPrivatePersonInfo.AmountDivCurrProperty, src.AmountDivCurr);
            LoadProperty(item, IcrsPrivatePersonInfo.AmountIntProperty, src.AmountInt);
            LoadProperty(item, IcrsPrivatePersonInfo.AmountIntCurrProperty, src.AmountIntCurr);
            LoadProperty(item, IcrsPrivatePersonInfo.AmountTotalProperty, src.AmountTotal);
            LoadProperty(item, IcrsPrivatePersonInfo.AmountTotalCurrProperty, src.AmountTotalCurr);
            LoadProperty(item, IcrsPrivatePersonInfo.AmountOthersProperty, src.AmountOthers);
            LoadProperty(item, IcrsPrivatePersonInfo.AmountOthersCurrProperty, src.AmountOthersCurr);
            LoadProperty(item, IcrsPrivatePersonInfo.ClientTypeProperty, src.ClientType);
            LoadProperty(item, IcrsPrivatePersonInfo.InnProperty, src.Inn);
            LoadProperty(item, IcrsPrivatePersonInfo.ReasonNoInnProperty, src.ReasonNoInn);
            LoadProperty(item, IcrsPrivatePersonInfo.NamePersonTypeProperty, src.NamePersonType);
            LoadProperty(item, IcrsPrivatePersonInfo.NamePersonLatProperty, src.NamePersonLat);
            LoadProperty(item, IcrsPrivatePersonInfo.NamePersonCyrProperty, src.NamePersonCyr);
            LoadProperty(item, IcrsPrivatePersonInfo.BirthDatePlaceProperty, src.BirthDatePlace);
            LoadProperty(item, IcrsPrivatePersonInfo.ReasonNoBirthDatePlaceProperty, src.ReasonNoBirthDatePlace);
            LoadProperty(item, IcrsPrivatePersonInfo.ConfirmDiffCountryCodeProperty, src.ConfirmDiffCountryCode);
            LoadProperty(item, IcrsPrivatePersonInfo.AccountAbsIdProperty, src.AccountAbsId);
            LoadProperty(item, IcrsPrivatePersonInfo.LegalPersonAbsIdProperty, src.LegalPersonAbsId);
            // DocRefId, CorrDocRefId and ChangeSign are taken as stored, and nothing here derives
            // one from another.
            LoadProperty(item, IcrsPrivatePersonInfo.DocRefIdProperty, src.DocRefId);
            LoadProperty(item, IcrsPrivatePersonInfo.CorrDocRefIdProperty, src.CorrDocRefId);
            LoadProperty(item, IcrsPrivatePersonInfo.ChangeSignProperty, src.ChangeSign);
            LoadProperty(item, IcrsPrivatePersonInfo.QueryResultProperty, src.QueryResult);
            LoadProperty(item, IcrsPrivatePersonInfo.ReasonNoContractHolderProperty, src.ReasonNoContractHolder);
            LoadProperty(item, IcrsPrivatePersonInfo.IdTypeProperty, src.IdType);
            LoadProperty(item, IcrsPrivatePersonInfo.ForeighPhoneProperty, src.ForeighPhone);
            LoadProperty(item, IcrsPrivatePersonInfo.StandingOrderProperty, src.StandingOrder);
            LoadProperty(item, IcrsPrivatePersonInfo.WarrantProperty, src.Warrant);
            LoadProperty(item, IcrsPrivatePersonInfo.AddressPostRestanteProperty, src.AddressPostRestante);
            // JustForExclusion and InclusionSign are copied independently, and no relation between
            // them is enforced here.
            LoadProperty(item, IcrsPrivatePersonInfo.JustForExclusionProperty, src.JustForExclusion);
            LoadProperty(item, IcrsPrivatePersonInfo.InclusionSignProperty, src.InclusionSign);
            LoadProperty(item, IcrsPrivatePersonInfo.ClientNoProperty, src.ClientNo);
            LoadProperty(item, IcrsPrivatePersonInfo.ClientCuratorProperty, src.ClientCurator);
            LoadProperty(item, IcrsPrivatePersonInfo.ClientCategoryProperty, src.ClientCategory);
            return item;
        }
    }
}
