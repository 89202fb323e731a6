/*
 * Read-only CSLA row pairing currency and country data with a CRS exchange flag, used as the
 * element type of FatcaCountryCurrencyInfoList. No property has a public setter, so values are
 * loaded by the fetching side rather than assigned by callers.
 */
using System;
using Csla;
using DrasaVex.Domain.NsiCurrency.Info;
using DrasaVex.Domain.NsiCountry.Info;

namespace DrasaVex.Domain.FatcaCountryCurrency.Info
{
    [Serializable]
    public class FatcaCountryCurrencyInfo : ReadOnlyBase<FatcaCountryCurrencyInfo>
    {
        /// <summary>
        /// A public parameterless constructor lets the object be created empty before its
        /// properties are loaded.
        /// </summary>
        public FatcaCountryCurrencyInfo()
        {

        }

        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty(item => item.Id);
        /// <summary>
        /// Most getters here go through GetProperty, which applies CSLA's read authorization before
        /// returning the value.
        /// </summary>
        public Guid Id
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<NsiCurrencyInfo> CurrencyProperty = RegisterProperty(item => item.Currency);
        public NsiCurrencyInfo Currency
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return GetProperty(CurrencyProperty); }
        }

        public static readonly PropertyInfo<string> CurrProperty = RegisterProperty(item => item.Curr);
        public string Curr
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return GetProperty(CurrProperty); }
            // Curr and Cntry store plain strings next to the Currency and Country objects; their
            // private setters call LoadProperty, which bypasses authorization and business rules.
            private set { LoadProperty(CurrProperty, value); }
        }

        public static readonly PropertyInfo<string> CntryProperty = RegisterProperty(item => item.Cntry);
        public string Cntry
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return GetProperty(CntryProperty); }
            private set { LoadProperty(CntryProperty, value); }
        }

        public static readonly PropertyInfo<CountryInfo> CountryProperty = RegisterProperty(item => item.Country);
        public CountryInfo Country
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return GetProperty(CountryProperty); }
        }

         public static readonly PropertyInfo<bool> CrsInfoExchangeProperty = RegisterProperty(item => item.CrsInfoExchange);
        public bool CrsInfoExchange
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return GetProperty(CrsInfoExchangeProperty); }
        }

    }
}
