using System;
using Csla;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Enums.Navigator;

namespace DrasaVex.Domain.NavigationTreeItem.Criteria
{
    /// <summary>
    /// A wrapper for criteria arguments. 
    /// </summary>
    [Serializable]
    public class GlobalReportStreamsCriteria : CriteriaBase<GlobalReportStreamsCriteria>
    {
        #region Properties

        /// <summary>
        /// Represents the criteria property "ItemType"
        /// </summary>
        public static readonly PropertyInfo<NavigatorItemType> ItemTypeProperty = RegisterProperty<NavigatorItemType>(c => c.ItemType);

        /// <summary>
        /// Type of the item to inqury data base for.
        /// </summary>
        public NavigatorItemType ItemType
        {
            // No setter exists, so this value is fixed at construction; CSLA criteria are meant to
            // be immutable once handed to a data portal fetch.
            get { return ReadProperty(ItemTypeProperty); }
        }

        /// <summary>
        /// Represents the criteria property "WithoutArchive"
        /// </summary>
        public static readonly PropertyInfo<bool> WithoutArchiveProperty = RegisterProperty<bool>(c => c.WithoutArchive);

        /// <summary>
        /// Report stream in archive or not.
        /// </summary>
        public bool WithoutArchive
        {
            // True keeps archived report streams out of the result; false reads them from the
            // archive, per the constructor's parameter note.
            get { return ReadProperty(WithoutArchiveProperty); }
        }

        /// <summary>
        /// Represents the criteria property "SortType"
        /// </summary>
        public static readonly PropertyInfo<NavSortType> SortTypeProperty = RegisterProperty<NavSortType>(c => c.SortType);

        /// <summary>
        /// Branch sorting criteria.
        /// </summary>
        public NavSortType SortType
        {
            get { return ReadProperty(SortTypeProperty); }
        }

        /// <summary>
        /// Represents the criteria property "SortByAsc"
        /// </summary>
        public static readonly PropertyInfo<bool> SortByAscProperty = RegisterProperty<bool>(c => c.SortByAsc);

        /// <summary>
        /// The sorting order for the branch by whether true ascending or descending.
        /// </summary>
        public bool SortByAsc
        {
            // True sorts the branch ascending and false descending; it pairs with SortType, which
            // chooses the key.
            get { return ReadProperty(SortByAscProperty); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalReportStreamsCriteria"/> class.
        /// </summary>
        /// <param name="itemType">Type of the item.</param>
        /// <param name="withoutArchive">if set to <c>true</c> means report streams "without archive", else "from archive".</param>
        /// <param name="sortType">Type of the sort.</param>
        /// <param name="sortByAsc">if set to <c>true</c> data sorting must perform "by asc", else "by desc"</param>
        public GlobalReportStreamsCriteria(NavigatorItemType itemType, bool withoutArchive, NavSortType sortType, bool sortByAsc)
        {
            // The order of these loads does not matter, since each writes an independent
            // registered field and nothing reads them here.
            LoadProperty(SortByAscProperty, sortByAsc);
            LoadProperty(SortTypeProperty, sortType);
            LoadProperty(ItemTypeProperty, itemType);
            LoadProperty(WithoutArchiveProperty, withoutArchive);
        }
        #endregion
    }
}
