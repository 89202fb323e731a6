/*
 * Exposes one read-only profile row for a document form: its ids, a begin and end date, and the
 * names, codes and ordering of the linked report level and report stream type. Every property has
 * only a getter, so values can only arrive through LoadProperty in the fetching code, and
 * GetProperty applies CSLA read authorization on each access.
 */
using System;
using Csla;

namespace DrasaVex.Domain.DocFormReportProfile.Info {
    /// <summary>
    /// Реквизиты профиля формы документа
    /// </summary>
    [Serializable]
    public class DocFormReportProfileInfo : ReadOnlyBase<DocFormReportProfileInfo> {
        #region  Поля и свойства

        /// <summary>
        /// Computed on each read rather than stored: false exactly when ReportLevelId equals
        /// Guid.Empty, which is also what that property returns when it was never loaded.
        /// </summary>
        public bool isActive => Guid.Empty != ReportLevelId;

        /// <summary>
        /// These fields use a prop prefix instead of the Property suffix used elsewhere; the lambda
        /// still ties each one to the property it names, and CSLA stores the value under that
        /// property.
        /// </summary>
        public static readonly PropertyInfo<Guid> propId = RegisterProperty<Guid>(c => c.Id);
        public Guid Id => GetProperty(propId);

        public static readonly PropertyInfo<Guid> propDocTypeId = RegisterProperty<Guid>(c => c.DocTypeId);
        public Guid DocTypeId => GetProperty(propDocTypeId);

        public static readonly PropertyInfo<Guid> propReportLevelId = RegisterProperty<Guid>(c => c.ReportLevelId);
        public Guid ReportLevelId => GetProperty(propReportLevelId);

        public static readonly PropertyInfo<Guid> propReportStreamTypeId = RegisterProperty<Guid>(c => c.ReportStreamTypeId);
        public Guid ReportStreamTypeId => GetProperty(propReportStreamTypeId);

        public static readonly PropertyInfo<DateTime> propBeginDate = RegisterProperty<DateTime>(c => c.BeginDate);
        public DateTime BeginDate => GetProperty(propBeginDate);

        public static readonly PropertyInfo<DateTime> propEndDate = RegisterProperty<DateTime>(c => c.EndDate);
        public DateTime EndDate => GetProperty(propEndDate);

        public static readonly PropertyInfo<string> propReportLevelName = RegisterProperty<string>(c => c.ReportLevelName);
        public string ReportLevelName => GetProperty(propReportLevelName);

        /// <summary>
        /// A plain int, so it reads 0 when it is not loaded, the same as a real order number of
        /// zero.
        /// </summary>
        public static readonly PropertyInfo<int> propReportLevelNavOrderNum = RegisterProperty<int>(c => c.ReportLevelNavOrderNum);
        public int ReportLevelNavOrderNum => GetProperty(propReportLevelNavOrderNum);

        public static readonly PropertyInfo<string> propReportLevelAlias = RegisterProperty<string>(c => c.ReportLevelAlias);
        public string ReportLevelAlias => GetProperty(propReportLevelAlias);

        public static readonly PropertyInfo<bool> propReportLevelVisible = RegisterProperty<bool>(c => c.ReportLevelVisible);
        public bool ReportLevelVisible => GetProperty(propReportLevelVisible);

        public static readonly PropertyInfo<string> propReportLevelLevelType = RegisterProperty<string>(c => c.ReportLevelLevelType);
        public string ReportLevelLevelType => GetProperty(propReportLevelLevelType);

        public static readonly PropertyInfo<string> propReportStreamTypeTypeName = RegisterProperty<string>(c => c.ReportStreamTypeTypeName);
        public string ReportStreamTypeTypeName => GetProperty(propReportStreamTypeTypeName);

        public static readonly PropertyInfo<string> propReportStreamTypeCode = RegisterProperty<string>(c => c.ReportStreamTypeCode);
        public string ReportStreamTypeCode => GetProperty(propReportStreamTypeCode);

        #endregion
    }
}
