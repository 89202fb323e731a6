/*
 * Holds one read-only row with an integer key, an optional subject key and a country code string.
 * Each value sits in a CSLA managed field that callers can read through a getter but cannot set.
 */
using System;
using System.Dynamic;
using Csla;

namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// IFatcaCitizenshipInfo-- read-only child of IFatcaCitizenshipInfoList
    /// </summary>
    
    [Serializable]
    public class IFatcaCitizenshipInfo : ReadOnlyBase<IFatcaCitizenshipInfo>
    {
        #region Business Properties

        /// <summary>
        /// Nothing here sets these fields, so an Id that was never loaded reads as 0 and an
        /// unloaded string reads as null.
        /// </summary>
        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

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
