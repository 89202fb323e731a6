/*
 * Describes one read-only summary row keyed by a group type string, with an account count, two
 * decimal amounts and a currency code. The values live in CSLA managed fields and are exposed only
 * through getters, so a row cannot change after it is loaded.
 */
using System;
using System.Dynamic;
using Csla;

namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// IFatcaGroupTypeAccountInfo-- read-only child of IFatcaGroupTypeAccountInfoList
    /// </summary>
    
    [Serializable]
    public class IFatcaGroupTypeAccountInfo : ReadOnlyBase<IFatcaGroupTypeAccountInfo>
    {
        #region Business Properties

        public static readonly PropertyInfo<string> GroupTypeProperty = RegisterProperty<string>(c => c.GroupType);
        public string GroupType
        {
            get { return GetProperty(GroupTypeProperty); }
        }

        /// <summary>
        /// As a short?, the count is capped at 32767 and reads as null when no count was loaded.
        /// </summary>
        public static readonly PropertyInfo<short?> AccountCountProperty = RegisterProperty<short?>(c => c.AccountCount);
        public short? AccountCount
        {
            get { return GetProperty(AccountCountProperty); }
        }

        /// <summary>
        /// Both amounts are decimal?, so a missing value stays null instead of becoming zero;
        /// nothing here ties them to CurrencyCode.
        /// </summary>
        public static readonly PropertyInfo<decimal?> AmountTotalProperty = RegisterProperty<decimal?>(c => c.AmountTotal);
        public decimal? AmountTotal
        {
            get { return GetProperty(AmountTotalProperty); }
        }

        public static readonly PropertyInfo<decimal?> AmountBalanceProperty = RegisterProperty<decimal?>(c => c.AmountBalance);
        public decimal? AmountBalance
        {
            get { return GetProperty(AmountBalanceProperty); }
        }

        public static readonly PropertyInfo<string> CurrencyCodeProperty = RegisterProperty<string>(c => c.CurrencyCode);
        public string CurrencyCode
        {
            get { return GetProperty(CurrencyCodeProperty); }
        }

        #endregion

    }
}
