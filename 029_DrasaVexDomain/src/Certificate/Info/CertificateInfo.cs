using System;

using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.Certificate.Info
{
    /// <summary>
    /// Информация о сертификате. Используется НФ СПАРК.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Certificate.Info.CertificateInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class CertificateInfo : ReadOnlyBase<CertificateInfo>
    {
        #region Properties

        /// <summary>
        /// Read-only CSLA object. Every property exposes only a getter, so the values are set when
        /// the object is loaded through the data portal.
        /// </summary>
        public static readonly PropertyInfo<System.Guid> IdProperty = RegisterProperty<System.Guid>(p => p.Id);
        /// <summary>
        /// Гуид сертификата.
        /// ReadProperty
        /// </summary>
        /// <value>The id.</value>
        public System.Guid Id
        {
            // Id is read with ReadProperty, which skips the per-property authorization check that
            // GetProperty applies to the other properties.
            get { return ReadProperty(IdProperty); }
        }

        /// <summary>
        /// A null CertificateType means the type is not set; consumers must handle the missing
        /// value.
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<int>> CertificateTypeProperty = RegisterProperty<System.Nullable<int>>(p => p.CertificateType);
        /// <summary>
        /// Тип сертификата.
        /// ReadProperty
        /// </summary>
        /// <value>The type of the certificate.</value>
        public System.Nullable<int> CertificateType
        {
            get { return GetProperty(CertificateTypeProperty); }
        }

        public static readonly PropertyInfo<string> CertificateCodeProperty = RegisterProperty<string>(p => p.CertificateCode);
        /// <summary>
        /// Код типа сертификата.
        /// ReadProperty
        /// </summary>
        /// <value>The code of the certificate.</value>
        public string CertificateCode
        {
            get { return GetProperty(CertificateCodeProperty); }
        }

        public static readonly PropertyInfo<string> CertificateNameProperty = RegisterProperty<string>(p => p.CertificateName);
        /// <summary>
        /// Имя типа сертификата.
        /// ReadProperty
        /// </summary>
        /// <value>The name of the certificate.</value>
        public string CertificateName
        {
            get { return GetProperty(CertificateNameProperty); }
        }

        public static readonly PropertyInfo<string> SeriesProperty = RegisterProperty<string>(p => p.Series);
        /// <summary>
        /// Серия регистрации.
        /// ReadProperty
        /// </summary>
        /// <value>The series.</value>
        public string Series
        {
            get { return GetProperty(SeriesProperty); }
        }

        public static readonly PropertyInfo<string> NumberProperty = RegisterProperty<string>(p => p.Number);
        /// <summary>
        /// Номер регистрации.
        /// ReadProperty
        /// </summary>
        /// <value>The number.</value>
        public string Number
        {
            get { return GetProperty(NumberProperty); }
        }

        /// <summary>
        /// A null IssueDate means no registration date is known.
        /// </summary>
        public static readonly PropertyInfo<System.Nullable<DateTime>> IssueDateProperty = RegisterProperty<System.Nullable<DateTime>>(p => p.IssueDate);
        /// <summary>
        /// Дата регистрации.
        /// ReadProperty
        /// </summary>
        /// <value>The issue date.</value>
        public System.Nullable<DateTime> IssueDate
        {
            get { return GetProperty(IssueDateProperty); }
        }

        public static readonly PropertyInfo<string> IssueOrgProperty = RegisterProperty<string>(p => p.IssueOrg);
        /// <summary>
        /// РО. (WHO_ISSUED)
        /// ReadProperty
        /// </summary>
        /// <value>The issue org.</value>
        public string IssueOrg
        {
            get { return GetProperty(IssueOrgProperty); }
        }

        public static readonly PropertyInfo<string> IssueOrgCodeProperty = RegisterProperty<string>(p => p.IssueOrgCode);
        /// <summary>
        /// Код РО. (WHO_ISSUED_CODE)
        /// ReadProperty
        /// </summary>
        /// <value>The issue org code.</value>
        public string IssueOrgCode
        {
            get { return GetProperty(IssueOrgCodeProperty); }
        }
        #endregion



        /// <summary>
        /// Создание нового экземпляра информации о сертификате. Используется НФ СПАРК.
        /// </summary>
        public CertificateInfo()
        { }

    }
}
