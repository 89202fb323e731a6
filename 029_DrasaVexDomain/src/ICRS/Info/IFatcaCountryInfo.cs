/*
 * Carries one read-only record made of an integer Id, a nullable SubjectId and a CountryCode
 * string. These are stored as registered CSLA properties that callers can read but not change.
 */
using System;
using System.Dynamic;
using Csla;

namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// IFatcaCountryInfo-- read-only child of IFatcaCountryInfoList
    /// </summary>
    
    [Serializable]
    public class IFatcaCountryInfo : ReadOnlyBase<IFatcaCountryInfo>
    {
        #region Business Properties

        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// SubjectId is int?, so a row without a subject reads as null; Id instead falls back to 0
        /// when it was never loaded.
        /// </summary>
        public static readonly PropertyInfo<int?> SubjectIdProperty = RegisterProperty<int?>(c => c.SubjectId);
        public int? SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
        }

        public static readonly PropertyInfo<string> CountryCodeProperty = RegisterProperty<string>(c => c.CountryCode);
        public string CountryCode
        {
            get { return GetProperty(CountryCodeProperty); }
        }

        #endregion

    }
}
