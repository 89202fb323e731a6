/*
 * Read-only CSLA view of a non-resident representative of a foreign organization, with its loading
 * left to the object factory named in the attribute. All properties have getters only, so callers
 * cannot change a loaded object. Unlike the editable class, which stores plain integer country
 * ids, it exposes the registration and location countries as CountryInfo objects.
 */
using System;
using Csla;
using DrasaVex.Domain.NsiCountry.Info;

namespace DrasaVex.Domain.ForeignOrgRepTaxPayer.Info
{
    /// <summary>
    /// Представляет нерезидента - представителя организации-нерезидента для просмотра
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ForeignOrgRepTaxPayer.Info.ForeignOrgRepTaxPayerInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ForeignOrgRepTaxPayerInfo : ReadOnlyBase<ForeignOrgRepTaxPayerInfo>
    {
        #region Business Methods

        /// <summary>
        /// Идентификатор
        /// </summary>
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        public System.Guid Id
        {
            get { return GetProperty<System.Guid>(IdProperty); }
        }

        /// <summary>
        /// Идентификатор
        /// </summary>
        public static readonly PropertyInfo<System.Guid> LegalPersonIdProperty = RegisterProperty<System.Guid>(c => c.LegalPersonId);
        /// <summary>
        /// A separate value from Id, although both are documented only as "Идентификатор"; neither
        /// is derived from the other here.
        /// </summary>
        public System.Guid LegalPersonId
        {
            get { return GetProperty<System.Guid>(LegalPersonIdProperty); }
        }


        /// <summary>
        /// Полное наименование организации-нерезидента
        /// </summary>
        public static readonly PropertyInfo<System.String> OrgNameProperty = RegisterProperty<System.String>(c => c.OrgName);
        /// <summary>
        /// Holds the full organization name, the counterpart of ForeignOrgName in the editable
        /// class under a different name.
        /// </summary>
        public System.String OrgName
        {
            get { return GetProperty<System.String>(OrgNameProperty); }
        }

        /// <summary>
        /// Код ИМНС
        /// </summary>
        public static readonly PropertyInfo<System.String> ForeignTpCodeProperty = RegisterProperty<System.String>(c => c.ForeignTpCode);
        public System.String ForeignTpCode
        {
            get { return GetProperty<System.String>(ForeignTpCodeProperty); }
        }

        /// <summary>
        /// Страна регистрации
        /// </summary>
        public static readonly PropertyInfo<CountryInfo> RegCountryProperty = RegisterProperty<CountryInfo>(c => c.RegCountry);
        /// <summary>
        /// A CountryInfo object rather than an id, so callers can read country details directly; it
        /// is null when nothing was loaded.
        /// </summary>
        public CountryInfo RegCountry
        {
            get { return GetProperty<CountryInfo>(RegCountryProperty); }
        }

        /// <summary>
        /// Адрес в стране регистрации
        /// </summary>
        public static readonly PropertyInfo<System.String> RegCountryAddressProperty = RegisterProperty<System.String>(c => c.RegCountryAddress);
        public System.String RegCountryAddress
        {
            get { return GetProperty<System.String>(RegCountryAddressProperty); }
        }

        /// <summary>
        /// Страна места нахождения
        /// </summary>
        public static readonly PropertyInfo<CountryInfo> LocationCountryProperty = RegisterProperty<CountryInfo>(c => c.LocationCountry);
        /// <summary>
        /// Matches LocCountryId in the editable class, but is named LocationCountry here.
        /// </summary>
        public CountryInfo LocationCountry
        {
            get { return GetProperty<CountryInfo>(LocationCountryProperty); }
        }


        #endregion
    }
}
