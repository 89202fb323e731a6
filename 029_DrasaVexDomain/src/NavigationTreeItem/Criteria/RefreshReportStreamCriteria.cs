using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.NavigationTreeItem.Criteria
{
    /// <summary>
    /// A wrapper for mandatory criteria arguments. 
    /// </summary>
    [Serializable]
    public sealed class RefreshReportStreamCriteria : CriteriaBase<RefreshReportStreamCriteria>
    {
        #region Properties

        /// <summary>
        /// Represents the criteria property "ReportStreamIdName"
        /// </summary>
        public static readonly PropertyInfo<Guid> ReportStreamIdNameProperty = RegisterProperty<Guid>(c => c.ReportStreamIdName);

        /// <summary>
        /// ID ПП
        /// </summary>
        public Guid ReportStreamIdName
        {
            // Despite the "IdName" suffix, this holds only a Guid id, taken from the constructor's
            // id argument.
            get { return ReadProperty(ReportStreamIdNameProperty); }
        }

        /// <summary>
        /// Represents the criteria property "ParentNodeType"
        /// </summary>
        public static readonly PropertyInfo<NavigatorItemType?> ParentNodeTypeProperty = RegisterProperty<NavigatorItemType?>(c => c.ParentNodeType);

        /// <summary>
        /// Тип родительской ноды (Taxpayer или ReportStreams)
        /// </summary>
        public NavigatorItemType? ParentNodeType
        {
            // Null is allowed, which stands for no parent type; the documented values are Taxpayer
            // or ReportStreams.
            get { return ReadProperty(ParentNodeTypeProperty); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RefreshReportStreamCriteria"/> class.
        /// </summary>
        /// <param name="id">ID ПП</param>
        /// <param name="parentNodeType">Тип родительской ноды (Taxpayer или ReportStreams)</param>
        public RefreshReportStreamCriteria(Guid id, NavigatorItemType? parentNodeType)
        {
            // Both values are stored unvalidated; any NavigatorItemType value, not just the two
            // documented ones, can be passed.
            LoadProperty(ReportStreamIdNameProperty, id);
            LoadProperty(ParentNodeTypeProperty, parentNodeType);
        }
        #endregion
    }
}
