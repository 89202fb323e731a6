/*
 * Defines a read-only CSLA business object describing one report stream entry for a navigator: its
 * identifiers, agency and tax payer codes, display data such as an image index and item type, and
 * contact and bank fields. Each value is a managed property registered through a static
 * PropertyInfo field and exposed by a getter, and the class holds no logic beyond that. Some
 * getters use ReadProperty, which skips per-property read authorization, while the rest use
 * GetProperty, which applies it. No setter here is public, so values reach the object through CSLA
 * property loading rather than through callers assigning them.
 */
using System;
using Csla;
using Csla.Data;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.NavigatorReportStream.Info
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
    [Serializable]
    public class NavigatorReportStreamInfo : ReadOnlyBase<NavigatorReportStreamInfo>
    {
        #region PropertyInfo

        /// <summary>
        /// RegisterProperty takes the managed property's name from the lambda, so the lambda, the
        /// getter and any code loading the value by this field must stay in step when a member is
        /// renamed.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        /// <summary>
        /// ReadProperty returns the stored value without consulting authorization rules, so this
        /// getter and the ones down to TaxPayerId hand back whatever was loaded, whatever the
        /// caller's read rights.
        /// </summary>
        public Guid Id => ReadProperty(IdProperty);

        public static readonly PropertyInfo<string> ReportStreamNameProperty = RegisterProperty<string>(c => c.ReportStreamName);
        public string ReportStreamName => ReadProperty(ReportStreamNameProperty);

        public static readonly PropertyInfo<string> ReportStreamShortNameProperty = RegisterProperty<string>(c => c.ReportStreamShortName);
        public string ReportStreamShortName => ReadProperty(ReportStreamShortNameProperty);

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp => ReadProperty(KppProperty);

        public static readonly PropertyInfo<string> StateAgencyOfficeCodeProperty = RegisterProperty<string>(c => c.StateAgencyOfficeCode);
        public string StateAgencyOfficeCode => ReadProperty(StateAgencyOfficeCodeProperty);

        public static readonly PropertyInfo<string> StateAgencyOfficeCode2Property = RegisterProperty<string>(c => c.StateAgencyOfficeCode2);
        public string StateAgencyOfficeCode2 => ReadProperty(StateAgencyOfficeCode2Property);

        /// <summary>
        /// The type here binds to the enum through the namespace-level alias, which lets the
        /// property and its type share one name without ambiguity.
        /// </summary>
        public static readonly PropertyInfo<ReportStreamType> ReportStreamTypeProperty = RegisterProperty<ReportStreamType>(c => c.ReportStreamType);
        public ReportStreamType ReportStreamType => ReadProperty(ReportStreamTypeProperty);

        public static readonly PropertyInfo<int> ImageIndexProperty = RegisterProperty<int>(c => c.ImageIndex);
        public int ImageIndex => ReadProperty(ImageIndexProperty);

        /// <summary>
        /// The registered name comes from the lambda, so this managed property is keyed as
        /// ItemTypeInfo even though its field is called ItemTypeProperty; rules or loaders that
        /// look it up by name must use ItemTypeInfo.
        /// </summary>
        public static readonly PropertyInfo<NavigatorItemType> ItemTypeProperty = RegisterProperty<NavigatorItemType>(c => c.ItemTypeInfo);
        public NavigatorItemType ItemTypeInfo => ReadProperty(ItemTypeProperty);

        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
        public Guid TaxPayerId => ReadProperty(TaxPayerIdProperty);

        public static readonly PropertyInfo<string> TaxPayerInnProperty = RegisterProperty<string>(c => c.TaxPayerInn);
        /// <summary>
        /// From here on, getters switch to GetProperty, which checks read authorization first; when
        /// a rule denies access, the caller gets the property's default value instead of the stored
        /// one, for example null for a string.
        /// </summary>
        public string TaxPayerInn => GetProperty(TaxPayerInnProperty);

        public static readonly PropertyInfo<string> TaxPayerKppProperty = RegisterProperty<string>(c => c.TaxPayerKpp);
        public string TaxPayerKpp => GetProperty(TaxPayerKppProperty);

        public static readonly PropertyInfo<string> TaxPayerNameProperty = RegisterProperty<string>(c => c.TaxPayerName);
        public string TaxPayerName => GetProperty(TaxPayerNameProperty);

        public static readonly PropertyInfo<bool> ArchivedProperty = RegisterProperty<bool>(c => c.Archived);
        /// <summary>
        /// For the boolean flags, a denied read yields false, so false can mean either "not set" or
        /// "not allowed to see it".
        /// </summary>
        public bool Archived => GetProperty(ArchivedProperty);

        public static readonly PropertyInfo<bool> IsBranchProperty = RegisterProperty<bool>(c => c.IsBranch);
        public bool IsBranch => GetProperty(IsBranchProperty);

        public static readonly PropertyInfo<bool> IsClosedProperty = RegisterProperty<bool>(c => c.IsClosed);
        public bool IsClosed => GetProperty(IsClosedProperty);

        public static readonly PropertyInfo<string> OktmoProperty = RegisterProperty<string>(c => c.Oktmo);
        /// <summary>
        /// Reads are authorization-checked like the getters above, but this property also has a
        /// private setter that only code inside this class can call.
        /// </summary>
        public string Oktmo
        {
            get => GetProperty(OktmoProperty);
            // LoadProperty stores the value without running business rules, authorization or
            // change tracking, which fits a read-only base where nothing may be edited through the
            // public surface.
            private set => LoadProperty(OktmoProperty, value);
        }

        public static readonly PropertyInfo<string> SlaveCodeFssProperty = RegisterProperty<string>(c => c.SlaveCodeFss);
        public string SlaveCodeFss
        {
            get => GetProperty(SlaveCodeFssProperty);
            private set => LoadProperty(SlaveCodeFssProperty, value);
        }

        public static readonly PropertyInfo<string> RegCodeFssProperty = RegisterProperty<string>(c => c.RegCodeFss);

        /// <summary>
        /// RegCodeFss follows the same pattern: checked read, private load-only write.
        /// </summary>
        public string RegCodeFss
        {
            get => GetProperty(RegCodeFssProperty);
            private set => LoadProperty(RegCodeFssProperty, value);
        }

        public static readonly PropertyInfo<string> GiinProperty = RegisterProperty<string>(c => c.Giin);
        public string Giin
        {
            get => GetProperty(GiinProperty);
            private set => LoadProperty(GiinProperty, value);
        }

        public static readonly PropertyInfo<string> AbonentIdProperty = RegisterProperty<string>(c => c.AbonentId);
        public string AbonentId
        {
            get => GetProperty(AbonentIdProperty);
            private set => LoadProperty(AbonentIdProperty, value);
        }

        public static readonly PropertyInfo<string> ApplicantTypeProperty = RegisterProperty<string>(c => c.ApplicantType);
        public string ApplicantType
        {
            get => GetProperty(ApplicantTypeProperty);
            private set => LoadProperty(ApplicantTypeProperty, value);
        }

        public static readonly PropertyInfo<string> SwiftProperty = RegisterProperty<string>(c => c.Swift);
        public string Swift
        {
            get => GetProperty(SwiftProperty);
            private set => LoadProperty(SwiftProperty, value);
        }

        public static readonly PropertyInfo<string> BikProperty = RegisterProperty<string>(c => c.Bik);
        public string Bik
        {
            get => GetProperty(BikProperty);
            private set => LoadProperty(BikProperty, value);
        }

        public static readonly PropertyInfo<string> AbonentIrsNameProperty = RegisterProperty<string>(c => c.AbonentIrsName);
        public string AbonentIrsName
        {
            get => GetProperty(AbonentIrsNameProperty);
            private set => LoadProperty(AbonentIrsNameProperty, value);
        }

        public static readonly PropertyInfo<string> OkpoProperty = RegisterProperty<string>(c => c.Okpo);
        public string Okpo
        {
            get => GetProperty(OkpoProperty);
            private set => LoadProperty(OkpoProperty, value);
        }

        public static readonly PropertyInfo<string> NonStructAddressProperty = RegisterProperty<string>(c => c.NonStructAddress);
        public string NonStructAddress
        {
            get => GetProperty(NonStructAddressProperty);
            private set => LoadProperty(NonStructAddressProperty, value);
        }

        /// <summary>
        /// Email is stored as a plain string, and nothing in this class validates its format.
        /// </summary>
        public static readonly PropertyInfo<string> EmailProperty = RegisterProperty<string>(c => c.Email);
        public string Email
        {
            get => GetProperty(EmailProperty);
            private set => LoadProperty(EmailProperty, value);
        }

        #endregion

        /// <summary>
        /// The parameterless constructor lets the data portal and serializers create an instance
        /// before loading its property values.
        /// </summary>
        public NavigatorReportStreamInfo()
        {
            
        }
    }
}
