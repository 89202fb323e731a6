/*
 * Holds the parameters for loading the report stream navigator as a serializable CSLA criteria
 * object: the taxpayer, the navigation position ids, display and filter flags, the item type and
 * the last chosen sort of the form registry. Every value is written once in the constructor
 * through LoadProperty and read back through getter-only properties that call ReadProperty, so
 * callers cannot change it after construction. The [Serializable] attribute lets the whole object
 * be serialized, for example when passed through the CSLA data portal.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Enums.Navigator;

namespace DrasaVex.Domain.NavigatorReportStream.Criteria
{
    /// <summary> 
    /// Criteria for loading the report stream navigator.
    /// </summary> 
    [Serializable]
    public class NavigatorReportStreamCriteria : CriteriaBase<NavigatorReportStreamCriteria>
    {
        /// <summary>
        /// Each static PropertyInfo is registered through a lambda from which CSLA takes the
        /// property name, so the field and its getter must keep matching names.
        /// </summary>
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty =
            RegisterProperty<Guid>(c => c.TaxPayerId);

        public static readonly PropertyInfo<Boolean> IsNeedFocusedOnGridProperty =
            RegisterProperty<Boolean>(c => c.IsNeedFocusedOnGrid);

        public static readonly PropertyInfo<Guid> RestorePositionIdProperty =
            RegisterProperty<Guid>(c => c.RestorePositionId);

        public static readonly PropertyInfo<Guid> NavigationBackIdProperty =
            RegisterProperty<Guid>(c => c.NavigationBackId);

        public static readonly PropertyInfo<Guid> NavigationForwardIdProperty =
            RegisterProperty<Guid>(c => c.NavigationForwardId);

        public static readonly PropertyInfo<Boolean> IsBackNavigationProperty =
            RegisterProperty<Boolean>(c => c.IsBackNavigation);

        public static readonly PropertyInfo<Boolean> WithoutArchiveProperty =
            RegisterProperty<Boolean>(c => c.WithoutArchive);

        public static readonly PropertyInfo<NavigatorItemType> ItemTypeProperty =
            RegisterProperty<NavigatorItemType>(c => c.ItemType);
        /// <summary>
        /// Последняя выбранная сортировка Реестра Формы, полученного из Резерва + Формы
        /// </summary>
        public static readonly PropertyInfo<NavSortType> SortTypeRsProperty = RegisterProperty<NavSortType>(c => c.SortTypeRs);

        /// <summary>
        /// ReadProperty returns the stored value directly, without running CSLA authorization
        /// checks on the read.
        /// </summary>
        public NavSortType SortTypeRs
        {
            get { return ReadProperty(SortTypeRsProperty); }
        }

        /// <summary>
        /// Последняя выбранная сортировка определяет ASC или DESC в реестре Формы
        /// (объединение РС + Формы)
        /// </summary>
        public static readonly PropertyInfo<bool> SortByAscRsProperty = RegisterProperty<bool>(c => c.SortByAscRs);

        /// <summary>
        /// Read together with SortTypeRs: this flag gives only the direction, and SortTypeRs gives
        /// the sort kind.
        /// </summary>
        public bool SortByAscRs
        {
            get { return ReadProperty(SortByAscRsProperty); }
        }

        /// <summary>
        /// Registered after the sort properties, but its getter sits with the other getters below;
        /// the order of registration does not affect what the getters return.
        /// </summary>
        public static readonly PropertyInfo<Boolean> WithoutNavItemProperty =
            RegisterProperty<Boolean>(c => c.WithoutNavItem);

        #region Property Getters

        public Guid TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
        }

        public Boolean IsNeedFocusedOnGrid
        {
            get { return ReadProperty(IsNeedFocusedOnGridProperty); }
        }

        public Guid RestorePositionId
        {
            get { return ReadProperty(RestorePositionIdProperty); }
        }

        public Guid NavigationBackId
        {
            get { return ReadProperty(NavigationBackIdProperty); }
        }

        public Guid NavigationForwardId
        {
            get { return ReadProperty(NavigationForwardIdProperty); }
        }

        public Boolean IsBackNavigation
        {
            get { return ReadProperty(IsBackNavigationProperty); }
        }

        public Boolean WithoutArchive
        {
            get { return ReadProperty(WithoutArchiveProperty); }
        }

        /// <summary>
        /// Тип Организации
        /// </summary>
        public NavigatorItemType ItemType
        {
            // Returns the enum value as given to the constructor; no range check is made, so any
            // NavigatorItemType value can arrive here.
            get { return ReadProperty(ItemTypeProperty); }
        }
        public Boolean WithoutNavItem
        {
            get { return ReadProperty(WithoutNavItemProperty); }
        }

        #endregion
        #region Factory Methods

        /// <summary>
        /// Several Guid and Boolean parameters sit next to each other, and their order differs from
        /// the field order (restorePositionId comes before isNeedFocusedOnGrid), so swapped
        /// arguments still compile; pass them by name when calling.
        /// </summary>
        public NavigatorReportStreamCriteria(Guid taxPayerId, Guid restorePositionId, Guid navigationBackId, Guid navigationForwardId, Boolean isNeedFocusedOnGrid, Boolean isBackNavigation, Boolean withoutArchive, NavigatorItemType itemType
            , NavSortType sortTypeRs, bool sortByAscRs, Boolean withoutNavItem
            )
        {
            // LoadProperty stores each value without business-rule or authorization checks, which
            // is why it works in a type that exposes no setters.
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            LoadProperty(IsNeedFocusedOnGridProperty, isNeedFocusedOnGrid);
            LoadProperty(RestorePositionIdProperty, restorePositionId);
            LoadProperty(NavigationBackIdProperty, navigationBackId);
            LoadProperty(NavigationForwardIdProperty, navigationForwardId);
            LoadProperty(IsBackNavigationProperty, isBackNavigation);
            LoadProperty(WithoutArchiveProperty, withoutArchive);
            LoadProperty(ItemTypeProperty, itemType);
            LoadProperty(SortTypeRsProperty, sortTypeRs);
            LoadProperty(SortByAscRsProperty, sortByAscRs);
            LoadProperty(WithoutNavItemProperty, withoutNavItem);
        }

        #endregion
    }
}
