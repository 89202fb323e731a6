/*
 * Represents one read-only owner record with an integer Id, an optional SubjectId, an OwnerType
 * string, and string fields for name, four address parts, citizenship, BirtDatePlace, ItinSsnEin
 * and TaxCountryCode. Every value is a CSLA managed property, registered once per type and read
 * through GetProperty. Because there are no setters, an instance keeps the values it was loaded
 * with.
 */
using System;
using System.Dynamic;
using Csla;

namespace DrasaVex.Domain.ICRS.Info
{
    /// <summary>
    /// IFatcaOwnerInfo-- read-only child of IFatcaOwnerInfoList
    /// </summary>
    
    [Serializable]
    public class IFatcaOwnerInfo : ReadOnlyBase<IFatcaOwnerInfo>
    {
        #region Business Properties

        /// <summary>
        /// Id is a non-nullable int, so it reads as 0 if it was never loaded, while SubjectId is
        /// int? and can be null.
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

        public static readonly PropertyInfo<string> OwnerTypeProperty = RegisterProperty<string>(c => c.OwnerType);
        public string OwnerType
        {
            get { return GetProperty(OwnerTypeProperty); }
        }

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);
        public string Name
        {
            get { return GetProperty(NameProperty); }
        }

        /// <summary>
        /// The four address strings are kept as they come; nothing here combines them or checks
        /// that any of them is set.
        /// </summary>
        public static readonly PropertyInfo<string> AddressCountryProperty = RegisterProperty<string>(c => c.AddressCountry);
        public string AddressCountry
        {
            get { return GetProperty(AddressCountryProperty); }
        }

        public static readonly PropertyInfo<string> AddressFixProperty = RegisterProperty<string>(c => c.AddressFix);
        public string AddressFix
        {
            get { return GetProperty(AddressFixProperty); }
        }

        public static readonly PropertyInfo<string> AddressFixFreeProperty = RegisterProperty<string>(c => c.AddressFixFree);
        public string AddressFixFree
        {
            get { return GetProperty(AddressFixFreeProperty); }
        }

        public static readonly PropertyInfo<string> AddressFreeProperty = RegisterProperty<string>(c => c.AddressFree);
        public string AddressFree
        {
            get { return GetProperty(AddressFreeProperty); }
        }

        public static readonly PropertyInfo<string> CitizenshipProperty = RegisterProperty<string>(c => c.Citizenship);
        public string Citizenship
        {
            get { return GetProperty(CitizenshipProperty); }
        }

        /// <summary>
        /// BirtDatePlace is one string rather than a date type, so no date parsing or validation
        /// happens here.
        /// </summary>
        public static readonly PropertyInfo<string> BirtDatePlaceProperty = RegisterProperty<string>(c => c.BirtDatePlace);
        public string BirtDatePlace
        {
            get { return GetProperty(BirtDatePlaceProperty); }
        }

        /// <summary>
        /// ItinSsnEin is held as a plain string, so its formatting and any leading zeros survive
        /// exactly as stored.
        /// </summary>
        public static readonly PropertyInfo<string> ItinSsnEinProperty = RegisterProperty<string>(c => c.ItinSsnEin);
        public string ItinSsnEin
        {
            get { return GetProperty(ItinSsnEinProperty); }
        }

        /// <summary>
        /// TaxCountryCode is separate from AddressCountry, and nothing here requires the two to
        /// match.
        /// </summary>
        public static readonly PropertyInfo<string> TaxCountryCodeProperty = RegisterProperty<string>(c => c.TaxCountryCode);
        public string TaxCountryCode
        {
            get { return GetProperty(TaxCountryCodeProperty); }
        }

        #endregion

    }
}
