/*
 * Carries the settings for fetching a navigator list of branch offices: sort type and direction,
 * the head taxpayer id, ids for restoring or stepping the navigation position, and filter flags.
 * Every value is supplied once through the constructor and stored with LoadProperty. The public
 * properties only read these values back, so callers cannot change the object once it is built.
 * NavigatorBranchOfficeInfoList.GetList passes it to DataPortal.Fetch.
 */
using System;
using DrasaVex.Domain;
using Csla;
using DrasaVex.Domain.Enums.Navigator;

namespace DrasaVex.Domain.NavigatorBranchOffice.Criteria
{
    /// <summary>
    /// Marked serializable so the CSLA data portal can carry the criteria across to the side that
    /// runs the fetch.
    /// </summary>
    [Serializable()]
    public class NavigatorBranchOfficeCriteria : CriteriaBase<NavigatorBranchOfficeCriteria>
    {
        /// <summary>
        /// RegisterProperty takes the property name from the lambda, so each PropertyInfo is named
        /// after the C# property it points at, not after the static field.
        /// </summary>
        public static readonly PropertyInfo<Guid> HeadTaxPayerIdProperty = RegisterProperty<Guid>(c => c.HeadTaxPayerId);
        public Guid HeadTaxPayerId
        {
            get { return ReadProperty(HeadTaxPayerIdProperty); }
        }

        /// <summary>
        /// The lambda points at IsNeedFocusedOnGrid, so this field's PropertyInfo is named
        /// IsNeedFocusedOnGrid. The constructor fills it from its isNeedFocusedOnFirstRow argument.
        /// </summary>
        public static readonly PropertyInfo<bool> IsNeedFocusedOnFirstGridProperty = RegisterProperty<bool>(c => c.IsNeedFocusedOnGrid);
        public bool IsNeedFocusedOnGrid
        {
            get { return ReadProperty(IsNeedFocusedOnFirstGridProperty); }
        }

        public static readonly PropertyInfo<Guid> RestorePositionIdProperty = RegisterProperty<Guid>(c => c.RestorePositionId);
        public Guid RestorePositionId
        {
            get { return ReadProperty(RestorePositionIdProperty); }
        }

        public static readonly PropertyInfo<Guid> NavigationBackIdProperty = RegisterProperty<Guid>(c => c.NavigationBackId);
        public Guid NavigationBackId
        {
            get { return ReadProperty(NavigationBackIdProperty); }
        }

        public static readonly PropertyInfo<Guid> NavigationForwardIdProperty = RegisterProperty<Guid>(c => c.NavigationForwardId);
        public Guid NavigationForwardId
        {
            get { return ReadProperty(NavigationForwardIdProperty); }
        }

        public static readonly PropertyInfo<bool> IsBackNavigationProperty = RegisterProperty<bool>(c => c.IsBackNavigation);
        public bool IsBackNavigation
        {
            get { return ReadProperty(IsBackNavigationProperty); }
            // The setter is private, and the constructor calls LoadProperty directly instead of
            // using it, so code outside the type cannot change the flag.
            private set { LoadProperty(IsBackNavigationProperty, value); }
        }

        public static readonly PropertyInfo<NavSortType> SortTypeProperty = RegisterProperty<NavSortType>(c => c.SortType);
        public NavSortType SortType
        {
            get { return ReadProperty(SortTypeProperty); }
        }

        public static readonly PropertyInfo<bool> SortByAscProperty = RegisterProperty<bool>(c => c.SortByAsc);
        public bool SortByAsc
        {
            get { return ReadProperty(SortByAscProperty); }
        }

        /// <summary>
        /// Like every getter here, this one uses ReadProperty, which returns the stored value
        /// without a CSLA authorization check.
        /// </summary>
        public static readonly PropertyInfo<bool> WithoutArchiveProperty = RegisterProperty<bool>(allInfo => allInfo.WithoutArchive);
        public bool WithoutArchive
        {
            get { return ReadProperty(WithoutArchiveProperty); }
        }

        public static readonly PropertyInfo<bool> WithoutNavItemProperty = RegisterProperty<bool>(allInfo => allInfo.WithoutNavItem);
        public bool WithoutNavItem
        {
            get { return ReadProperty(WithoutNavItemProperty); }
        }

        public static readonly PropertyInfo<bool> ShowClosedBranchesProperty = RegisterProperty<bool>(allInfo => allInfo.ShowClosedBranches);
        public bool ShowClosedBranches
        {
            get { return ReadProperty(ShowClosedBranchesProperty); }
        }


        public static readonly PropertyInfo<Enums.NavigatorItemType> NavItemTypeProperty = RegisterProperty<Enums.NavigatorItemType>(c => c.NavItemType);

        public Enums.NavigatorItemType NavItemType
        {
            get { return ReadProperty(NavItemTypeProperty); }
        }

        /// <summary>
        /// Argument order differs from storage order. For example, taxPayerId goes into
        /// HeadTaxPayerId and isNeedFocusedOnFirstRow goes into IsNeedFocusedOnGrid. LoadProperty
        /// writes each value without running CSLA authorization or business rules.
        /// </summary>
        public NavigatorBranchOfficeCriteria(NavSortType sortType, bool sortByAsc, Guid taxPayerId, Guid restorePositionId, Guid navigationBackId, Guid navigationForwardId, bool isNeedFocusedOnFirstRow, bool isBackNavigation, bool withoutArchive, bool withoutNavItem, bool showClosedBranches, Enums.NavigatorItemType navItemType)
        {
            LoadProperty(SortTypeProperty, sortType);
            LoadProperty(SortByAscProperty, sortByAsc);
            LoadProperty(HeadTaxPayerIdProperty, taxPayerId);
            LoadProperty(IsNeedFocusedOnFirstGridProperty, isNeedFocusedOnFirstRow);
            LoadProperty(RestorePositionIdProperty, restorePositionId);
            LoadProperty(NavigationBackIdProperty, navigationBackId);
            LoadProperty(NavigationForwardIdProperty, navigationForwardId);
            LoadProperty(IsBackNavigationProperty, isBackNavigation);
            LoadProperty(WithoutArchiveProperty, withoutArchive);
            LoadProperty(WithoutNavItemProperty, withoutNavItem);
            LoadProperty(ShowClosedBranchesProperty, showClosedBranches);
            LoadProperty(NavItemTypeProperty, navItemType);
        }
    }
}
