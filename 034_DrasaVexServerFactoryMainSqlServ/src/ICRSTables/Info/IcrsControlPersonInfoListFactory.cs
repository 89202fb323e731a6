/*
 * Loads all rows of the B2NIcrsControlPerson set into a read-only IcrsControlPersonInfoList. Fetch
 * runs in the caller's process ([RunLocal]). It toggles the list's read-only flag off, fills the
 * list, then toggles it back on. The rows are read through a pooled EF6 context named
 * B2SqlDbContext and mapped by createFromB2N, one child per row, with about two dozen columns
 * copied field by field. Nothing is filtered, so the list's size equals the table's row count at
 * the time of the query.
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
    internal class IcrsControlPersonInfoListFactory : ObjectFactory
    {

        #region Factory Methods

        /// <summary>
        /// Fetches the read-only list from underlying DataBase. 
        /// </summary>
        [RunLocal]
        public IcrsControlPersonInfoList Fetch()
        {
            IcrsControlPersonInfoList lBusinessObjectList = new IcrsControlPersonInfoList();
            // Without unlocking, the Add calls below would be refused by the read-only list.
            SetIsReadOnly(lBusinessObjectList, false);

            // The manager is reference-counted by name, so a caller already holding a
            // B2SqlDbContext in the same context shares it. The using block releases this share
            // even if a row fails to map, and the exception then leaves Fetch without returning a
            // list.
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The query runs as the loop starts and streams rows. For example, a table of 3
                // rows gives 3 children, each built and added before the next row is read.
                foreach (B2NIcrsControlPerson src in dbContextManager.DbContext.B2NIcrsControlPerson)
                {
                    lBusinessObjectList.Add(createFromB2N(src));
                }
            }

            // The flag is set back only after the using block has finished, so the returned list
            // is locked and no longer depends on the context.
            SetIsReadOnly(lBusinessObjectList, true);
            return lBusinessObjectList;
        }

        private IcrsControlPersonInfo createFromB2N(B2NIcrsControlPerson src)
        {
            IcrsControlPersonInfo dst = new IcrsControlPersonInfo();

            // LoadProperty fills the backing fields without running authorization or rules. Each
            // property receives exactly the value of its source column, including null. A column
            // added to the entity reaches the info object only if a matching line is added here.
            LoadProperty(dst, IcrsControlPersonInfo.IdProperty, src.Id);
            LoadProperty(dst, IcrsControlPersonInfo.LegalPersonIdProperty, src.LegalPersonId);
            LoadProperty(dst, IcrsControlPersonInfo.PrivatePersonIdProperty, src.PrivatePersonId);
            LoadProperty(dst, IcrsControlPersonInfo.PersonTypeProperty, src.PersonType);
            LoadProperty(dst, IcrsControlPersonInfo.CountryCodeProperty, src.CountryCode);
            LoadProperty(dst, IcrsControlPersonInfo.TinCodeProperty, src.TinCode);
            LoadProperty(dst, IcrsControlPersonInfo.ReasonNoTinProperty, src.ReasonNoTin);
            LoadProperty(dst, IcrsControlPersonInfo.ReasonNoTinDescProperty, src.ReasonNoTinDesc);
            LoadProperty(dst, IcrsControlPersonInfo.NamePersonTypeProperty, src.NamePersonType);
            LoadProperty(dst, IcrsControlPersonInfo.NamePersonProperty, src.NamePerson);
            LoadProperty(dst, IcrsControlPersonInfo.AddressTypeProperty, src.AddressType);
            LoadProperty(dst, IcrsControlPersonInfo.AddressCountryProperty, src.AddressCountry);
            LoadProperty(dst, IcrsControlPersonInfo.AddressFixProperty, src.AddressFix);
            LoadProperty(dst, IcrsControlPersonInfo.AddressFixFreeProperty, src.AddressFixFree);
            LoadProperty(dst, IcrsControlPersonInfo.AddressFreeProperty, src.AddressFree);
            LoadProperty(dst, IcrsControlPersonInfo.BirthDatePlaceProperty, src.BirthDatePlace);
            LoadProperty(dst, IcrsControlPersonInfo.ReasonNoBirthDatePlaceProperty, src.ReasonNoBirthDatePlace);
            LoadProperty(dst, IcrsControlPersonInfo.InnProperty, src.Inn);
            LoadProperty(dst, IcrsControlPersonInfo.ReasonNoInnProperty, src.ReasonNoInn);
            LoadProperty(dst, IcrsControlPersonInfo.ConfirmDiffCountryCodeProperty, src.ConfirmDiffCountryCode);
            LoadProperty(dst, IcrsControlPersonInfo.LegalPersonAbsIdProperty, src.LegalPersonAbsId);
            LoadProperty(dst, IcrsControlPersonInfo.ForeighPhoneProperty, src.ForeighPhone);
            LoadProperty(dst, IcrsControlPersonInfo.AddressPostRestanteProperty, src.AddressPostRestante);
            LoadProperty(dst, IcrsControlPersonInfo.NamePersonCyrProperty, src.NamePersonCyr);
            LoadProperty(dst, IcrsControlPersonInfo.IdtypeProperty, src.Idtype);
            

            return dst;
        }

        #endregion
    }
}
