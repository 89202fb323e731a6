/*
 * Reads the B2NIcrsControlPerson table and returns its rows as a read-only
 * IcrsControlPersonInfoList. Fetch keeps the list open for Add only between the two SetIsReadOnly
 * calls. It keeps the database context alive only inside its using block and hands each row to
 * createFromB2N for a column-by-column copy.
 */
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.ICRS.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
// ReSharper disable InconsistentNaming 

namespace DrasaVex.Server.Factory.Main.PgSql.ICRSTables.Info
{
    internal class IcrsControlPersonInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Получает список контролирующих лиц.
        /// </summary>
        [RunLocal]
        public IcrsControlPersonInfoList Fetch()
        {
            var result = new IcrsControlPersonInfoList();

            // The list must be unlocked first, because adding to a read-only list fails.
            SetIsReadOnly(result, false);

            // The manager is looked up by the name "B2PgDbContext". An already open manager with
            // that name is reused, and only the last disposal closes its context.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Rows are streamed from the query while the list fills. No filter applies, and
                // this code does not fix the row order.
                foreach (var item in ctx.DbContext.B2NIcrsControlPerson)
                    result.Add(createFromB2N(item));
            }

            // Locking the list again makes the returned list reject further edits by callers.
            SetIsReadOnly(result, true);

            return result;
        }

        /// <summary>
        /// Maps one row to a new info object without looking anything up or deriving any value.
        /// Each of the 25 columns is copied to the property with the matching name.
        /// </summary>
        private IcrsControlPersonInfo createFromB2N(B2NIcrsControlPerson src)
        {
            var item = new IcrsControlPersonInfo();
            LoadProperty(item, IcrsControlPersonInfo.IdProperty, src.Id);
            // Both owner keys are copied as stored, and the code does not check which one is set
            // or whether either is.
            LoadProperty(item, IcrsControlPersonInfo.LegalPersonIdProperty, src.LegalPersonId);
            LoadProperty(item, IcrsControlPersonInfo.PrivatePersonIdProperty, src.PrivatePersonId);
            LoadProperty(item, IcrsControlPersonInfo.PersonTypeProperty, src.PersonType);
            LoadProperty(item, IcrsControlPersonInfo.CountryCodeProperty, src.CountryCode);
            LoadProperty(item, IcrsControlPersonInfo.TinCodeProperty, src.TinCode);
            LoadProperty(item, IcrsControlPersonInfo.ReasonNoTinProperty, src.ReasonNoTin);
            LoadProperty(item, IcrsControlPersonInfo.ReasonNoTinDescProperty, src.ReasonNoTinDesc);
            LoadProperty(item, IcrsControlPersonInfo.NamePersonTypeProperty, src.NamePersonType);
            LoadProperty(item, IcrsControlPersonInfo.NamePersonProperty, src.NamePerson);
            LoadProperty(item, IcrsControlPersonInfo.AddressTypeProperty, src.AddressType);
            LoadProperty(item, IcrsControlPersonInfo.AddressCountryProperty, src.AddressCountry);
            LoadProperty(item, IcrsControlPersonInfo.AddressFixProperty, src.AddressFix);
            LoadProperty(item, IcrsControlPersonInfo.AddressFixFreeProperty, src.AddressFixFree);
            LoadProperty(item, IcrsControlPersonInfo.AddressFreeProperty, src.AddressFree);
            LoadProperty(item, IcrsControlPersonInfo.BirthDatePlaceProperty, src.BirthDatePlace);
            LoadProperty(item, IcrsControlPersonInfo.ReasonNoBirthDatePlaceProperty, src.ReasonNoBirthDatePlace);
            LoadProperty(item, IcrsControlPersonInfo.InnProperty, src.Inn);
            LoadProperty(item, IcrsControlPersonInfo.ReasonNoInnProperty, src.ReasonNoInn);
            LoadProperty(item, IcrsControlPersonInfo.ConfirmDiffCountryCodeProperty, src.ConfirmDiffCountryCode);
            LoadProperty(item, IcrsControlPersonInfo.LegalPersonAbsIdProperty, src.LegalPersonAbsId);
            LoadProperty(item, IcrsControlPersonInfo.ForeighPhoneProperty, src.ForeighPhone);
            LoadProperty(item, IcrsControlPersonInfo.AddressPostRestanteProperty, src.AddressPostRestante);
            LoadProperty(item, IcrsControlPersonInfo.NamePersonCyrProperty, src.NamePersonCyr);
            LoadProperty(item, IcrsControlPersonInfo.IdtypeProperty, src.Idtype);
            return item;
        }
    }
}
