using System;
using Csla;

namespace DrasaVex.Domain.NavigationTreeItem.Criteria
{
    /// <summary>
    /// A wrapper for mandatory criteria arguments. 
    /// </summary>
    [Serializable]
    public sealed class RefreshReportStreamRecursiveCriteria : CriteriaBase<RefreshReportStreamRecursiveCriteria>
    {
        #region Properties

        /// <summary>
        /// Represents the criteria property "ReportStreamIdName"
        /// </summary>
        public static readonly PropertyInfo<Guid> ReportStreamIdNameProperty = RegisterProperty<Guid>(c => c.ReportStreamIdName);

        /// <summary>
        /// Идентификатор отчетного потока
        /// </summary>
        public Guid ReportStreamIdName
        {
            // This class holds only this one id.
            get { return ReadProperty(ReportStreamIdNameProperty); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RefreshReportStreamRecursiveCriteria"/> class.
        /// </summary>
        /// <param name="id">ID ПП</param>
        public RefreshReportStreamRecursiveCriteria(Guid id)
        {
            // The id is stored as given, with no check against Guid.Empty.
            LoadProperty(ReportStreamIdNameProperty, id);
        }
        #endregion
    }
}
