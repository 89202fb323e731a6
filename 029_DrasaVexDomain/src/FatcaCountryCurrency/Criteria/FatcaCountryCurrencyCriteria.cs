/*
 * Serializable CSLA criteria with one flag, IsAll, loaded once in the constructor and read-only
 * afterward; FatcaCountryCurrencyInfoList.GetList passes it to the data portal.
 */
using System;
using System.Linq.Expressions;
using Csla;

namespace DrasaVex.Domain.FatcaCountryCurrency.Criteria
{
    [Serializable]
    public class FatcaCountryCurrencyCriteria : CriteriaBase<FatcaCountryCurrencyCriteria>
    {
        public static readonly PropertyInfo<bool> IsAllProperty = RegisterProperty(item => item.IsAll);
        public bool IsAll
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return ReadProperty(IsAllProperty); }
        }

        public FatcaCountryCurrencyCriteria(bool isAll)
        {
            LoadProperty(IsAllProperty, isAll);
        }
    }
}
