/*
 * Editable licence record attached to a reporting stream. It holds its own Id, the owning stream's
 * Id, the licence type as a nullable Id plus its name and code, the licence number, an optional
 * validity period and the issuer. Every setter goes through SetProperty, which in CSLA checks
 * write authorization, marks the object dirty, runs registered rules and raises change
 * notification. The class has no factory attribute or data-access methods. Because it is marked as
 * a child, CSLA will not save it on its own; it is saved with a parent such as
 * ReportStreamOfrLicenseEditList.
 */
using System;
using Csla;

namespace DrasaVex.Domain.ReportStreamOfrLicense.Edit
{
    /// <summary>
    /// Лицензия потока отчетности.
    /// </summary>
    [Serializable]
    public class ReportStreamOfrLicenseEdit : BusinessBase<ReportStreamOfrLicenseEdit>
    {

        #region Свойства

        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(c => c.Id);
        /// <summary>
        /// Id
        /// </summary>
        public System.Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Id of the owning reporting stream. This is the same kind of key that
        /// ReportStreamOfrLicenseEditList.GetLicenses takes as its fetch criteria.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> ReportStreamIdProperty = RegisterProperty<System.Guid>(c => c.ReportStreamId);
        /// <summary>
        /// ReportStreamId
        /// </summary>
        public System.Guid ReportStreamId
        {
            get { return GetProperty(ReportStreamIdProperty); }
            set { SetProperty(ReportStreamIdProperty, value); }
        }

        /// <summary>
        /// Nullable, so a licence can exist with no type chosen. The type name and code below are
        /// separate properties, and setting this Id does not update them; each must be set on its
        /// own.
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<int>> ReportStreamOfrLicTypeIdProperty = RegisterProperty<System.Nullable<int>>(c => c.ReportStreamOfrLicTypeId);
        /// <summary>
        /// ReportStreamOfrLicTypeId
        /// </summary>
        public System.Nullable<int> ReportStreamOfrLicTypeId
        {
            get { return GetProperty(ReportStreamOfrLicTypeIdProperty); }
            set { SetProperty(ReportStreamOfrLicTypeIdProperty, value); }
        }

        public static readonly PropertyInfo<string> ReportStreamOfrLicTypeNameProperty = RegisterProperty<string>(c => c.ReportStreamOfrLicTypeName);
        /// <summary>
        /// ReportStreamOfrLicTypeName
        /// </summary>
        public string ReportStreamOfrLicTypeName
        {
            get { return GetProperty(ReportStreamOfrLicTypeNameProperty); }
            set { SetProperty(ReportStreamOfrLicTypeNameProperty, value); }
        }

        public static readonly PropertyInfo<string> ReportStreamOfrLicTypeCodeProperty = RegisterProperty<string>(c => c.ReportStreamOfrLicTypeCode);
        /// <summary>
        /// ReportStreamOfrLicTypeCode
        /// </summary>
        public string ReportStreamOfrLicTypeCode
        {
            get { return GetProperty(ReportStreamOfrLicTypeCodeProperty); }
            set { SetProperty(ReportStreamOfrLicTypeCodeProperty, value); }
        }

        public static readonly PropertyInfo<string> LicenseNoProperty = RegisterProperty<string>(c => c.LicenseNo);
        /// <summary>
        /// LicenseNo
        /// </summary>
        public string LicenseNo
        {
            get { return GetProperty(LicenseNoProperty); }
            set { SetProperty(LicenseNoProperty, value); }
        }

        /// <summary>
        /// BeginDate and EndDate are both optional. No rule in this class ties them together, so
        /// either can be null and their order is not checked here.
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<System.DateTime>> BeginDateProperty = RegisterProperty<System.Nullable<System.DateTime>>(c => c.BeginDate);
        /// <summary>
        /// BeginDate
        /// </summary>
        public System.Nullable<System.DateTime> BeginDate
        {
            get { return GetProperty(BeginDateProperty); }
            set { SetProperty(BeginDateProperty, value); }
        }

        public static readonly PropertyInfo<System.Nullable<System.DateTime>> EndDateProperty = RegisterProperty<System.Nullable<System.DateTime>>(c => c.EndDate);
        /// <summary>
        /// EndDate
        /// </summary>
        public System.Nullable<System.DateTime> EndDate
        {
            get { return GetProperty(EndDateProperty); }
            set { SetProperty(EndDateProperty, value); }
        }

        public static readonly PropertyInfo<string> IssuerProperty = RegisterProperty<string>(c => c.Issuer);
        /// <summary>
        /// Issuer
        /// </summary>
        public string Issuer
        {
            get { return GetProperty(IssuerProperty); }
            set { SetProperty(IssuerProperty, value); }
        }
        #endregion
	
        

        #region Фабричные методы
        /// <summary>
        /// Public, so any code can create an item. MarkAsChild makes it a CSLA child: calling Save
        /// on it directly is not supported, and its edit level follows the parent list it is added
        /// to.
        /// </summary>
        public ReportStreamOfrLicenseEdit()
        {
			MarkAsChild();
        }
            
        #endregion
    }
}
