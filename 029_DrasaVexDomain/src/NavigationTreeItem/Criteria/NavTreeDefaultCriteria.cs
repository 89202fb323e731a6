using System;
using Csla;
using DrasaVex.Domain.Enums.Navigator;

namespace DrasaVex.Domain.NavigationTreeItem.Criteria
{
    /// <summary>
    /// A wrapper for mandatory criteria arguments. 
    /// </summary>
    [Serializable]
    public class NavTreeDefaultCriteria : CriteriaBase<NavTreeDefaultCriteria>
    {
        #region Properties

        /// <summary>
        /// Represents the criteria property "SortTypeTp"
        /// </summary>
        public static readonly PropertyInfo<NavSortType> SortTypeTpProperty = RegisterProperty<NavSortType>(c => c.SortTypeTp);

        /// <summary>
        /// Sort types
        /// </summary>
        public NavSortType SortTypeTp
        {
            // The Tp, Rs and Br suffixes split sorting into three independent settings, one each
            // for taxpayer, report stream and branch nodes, per the constructor's parameter notes.
            get { return ReadProperty(SortTypeTpProperty); }
        }

        /// <summary>
        /// Represents the criteria property "SortByAscTp"
        /// </summary>
        public static readonly PropertyInfo<bool> SortByAscTpProperty = RegisterProperty<bool>(c => c.SortByAscTp);

        /// <summary>
        /// Sorting order
        /// </summary>
        public bool SortByAscTp
        {
            // Ascending when true; it applies only to the taxpayer level and leaves report stream
            // and branch order alone.
            get { return ReadProperty(SortByAscTpProperty); }
        }

        /// <summary>
        /// Represents the criteria property "SortTypeRs"
        /// </summary>
        public static readonly PropertyInfo<NavSortType> SortTypeRsProperty = RegisterProperty<NavSortType>(c => c.SortTypeRs);

        /// <summary>
        /// Sort types
        /// </summary>
        public NavSortType SortTypeRs
        {
            get { return ReadProperty(SortTypeRsProperty); }
        }

        /// <summary>
        /// Represents the criteria property "SortByAscRs"
        /// </summary>
        public static readonly PropertyInfo<bool> SortByAscRsProperty = RegisterProperty<bool>(c => c.SortByAscRs);

        /// <summary>
        /// Sorting order
        /// </summary>
        public bool SortByAscRs
        {
            // Ascending when true, for report stream nodes only.
            get { return ReadProperty(SortByAscRsProperty); }
        }


        /// <summary>
        /// Represents the criteria property "SortTypeBr"
        /// </summary>
        public static readonly PropertyInfo<NavSortType> SortTypeBrProperty = RegisterProperty<NavSortType>(c => c.SortTypeBr);

        /// <summary>
        /// Sort types
        /// </summary>
        public NavSortType SortTypeBr
        {
            get { return ReadProperty(SortTypeBrProperty); }
        }

        /// <summary>
        /// Represents the criteria property "SortByAscBr"
        /// </summary>
        public static readonly PropertyInfo<bool> SortByAscBrProperty = RegisterProperty<bool>(c => c.SortByAscBr);

        /// <summary>
        /// Sorting order
        /// </summary>
        public bool SortByAscBr
        {
            // Ascending when true, for branch nodes only.
            get { return ReadProperty(SortByAscBrProperty); }
        }


        /// <summary>
        /// Represents the criteria property "RestorePositionId"
        /// </summary>
        public static readonly PropertyInfo<Guid> RestorePositionIdProperty = RegisterProperty<Guid>(c => c.RestorePositionId);

        /// <summary>
        /// The identifier of the node you need focus after the upload default criteria grid
        /// </summary>
        public Guid RestorePositionId
        {
            // Guid.Empty is a legal value here because the type is a non-nullable Guid; this class
            // does not check for it.
            get { return ReadProperty(RestorePositionIdProperty); }
        }

        /// <summary>
        /// Represents the criteria property "IsNeedFocusedOnGrid"
        /// </summary>
        public static readonly PropertyInfo<bool> IsNeedFocusedOnGridProperty = RegisterProperty<bool>(c => c.IsNeedFocusedOnGrid);

        /// <summary>
        /// If is equal "false" - there is no need to apply a focus on the grid after updating the data, used for updating the data after operations with the data of groups of taxpayers
        /// </summary>
        public bool IsNeedFocusedOnGrid
        {
            // The constructor fills this from the parameter isNeedFocusedOnFirstRow, so the two
            // names refer to the same flag.
            get { return ReadProperty(IsNeedFocusedOnGridProperty); }
        }

        /// <summary>
        /// Represents the criteria property "NavigationBackId"
        /// </summary>
        public static readonly PropertyInfo<Guid> NavigationBackIdProperty = RegisterProperty<Guid>(c => c.NavigationBackId);

        /// <summary>
        /// Node identifier with "Previous"(Back) button pressed
        /// </summary>
        public Guid NavigationBackId
        {
            // Like RestorePositionId, this is a plain Guid, so Guid.Empty is the only way to pass
            // "no node".
            get { return ReadProperty(NavigationBackIdProperty); }
        }

        /// <summary>
        /// Represents the criteria property "WithoutArchive"
        /// </summary>
        public static readonly PropertyInfo<bool> WithoutArchiveProperty = RegisterProperty<bool>(c => c.WithoutArchive);

        /// <summary>
        /// Displays parent's and higher level entities excluding entities from archive
        /// </summary>
        public bool WithoutArchive
        {
            // The same flag as GlobalReportStreamsCriteria.WithoutArchive, but here it applies to
            // parent and higher level entities in the default tree load.
            get { return ReadProperty(WithoutArchiveProperty); }
        }

        /// <summary>
        /// Represents the criteria property "ShowClosedBranches"
        /// </summary>
        public static readonly PropertyInfo<bool> ShowClosedBranchesProperty = RegisterProperty<bool>(c => c.ShowClosedBranches);

        /// <summary>
        /// Whether closed branches are shown
        /// </summary>
        public bool ShowClosedBranches
        {
            // This is independent of WithoutArchive, so closed branches and archived entities are
            // toggled separately.
            get { return ReadProperty(ShowClosedBranchesProperty); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NavTreeDefaultCriteria"/> class.
        /// </summary>
        /// <param name="restorePositionId">The identifier of the node you need focus after the upload default criteria grid</param>
        /// <param name="navigationBackId">Node identifier with "Previous"(Back) button pressed</param>
        /// <param name="isNeedFocusedOnFirstRow">If is equal "false" - there is no need to apply a focus on the grid after updating the data, used for updating the data after operations with the data of groups of taxpayers</param>
        /// <param name="withoutArchive">Displays parent's and higher level entities excluding entities from archive</param>
        /// <param name="sortTypeTp">Sort types</param>
        /// <param name="sortByAscTp">Sorting order for Taxpayer</param>
        /// <param name="sortTypeRs">Sort types</param>
        /// <param name="sortByAscRs">Sorting order for Report stream</param>
        /// <param name="sortTypeBr">Sort types</param>
        /// <param name="sortByAscBr">Sorting order for Branch</param>
        /// <param name="showClosedBranches">Whether closed branches are shown</param>
        public NavTreeDefaultCriteria(Guid restorePositionId, Guid navigationBackId, bool isNeedFocusedOnFirstRow, bool withoutArchive, NavSortType sortTypeTp, bool sortByAscTp, NavSortType sortTypeRs, bool sortByAscRs, NavSortType sortTypeBr, bool sortByAscBr, bool showClosedBranches)
        {
            // Each argument goes to the property with the matching suffix; the positional
            // constructor has three NavSortType/bool pairs in a row, so swapping arguments
            // compiles silently and mixes up levels.
            LoadProperty(SortTypeTpProperty, sortTypeTp);
            LoadProperty(SortByAscTpProperty, sortByAscTp);
            LoadProperty(SortTypeRsProperty, sortTypeRs);
            LoadProperty(SortByAscRsProperty, sortByAscRs);
            LoadProperty(RestorePositionIdProperty, restorePositionId);
            // The parameter name isNeedFocusedOnFirstRow differs from the property name but
            // carries the same value.
            LoadProperty(IsNeedFocusedOnGridProperty, isNeedFocusedOnFirstRow);
            LoadProperty(NavigationBackIdProperty, navigationBackId);
            LoadProperty(WithoutArchiveProperty, withoutArchive);
            LoadProperty(SortTypeBrProperty, sortTypeBr);
            LoadProperty(SortByAscBrProperty, sortByAscBr);
            LoadProperty(ShowClosedBranchesProperty, showClosedBranches);
        }
        #endregion
    }
}
