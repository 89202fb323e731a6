/*
 * Holds the parameters for fetching the report slots of one reporting period within a report
 * stream, along with navigation state (back and forward identifiers and folders, a back-navigation
 * flag), grid focus, folder type, a document filter, sort and a branch flag. Each value is a CSLA
 * managed property that the constructor fills through LoadProperty, and GetEmpty builds a default
 * instance. The Serializable attribute lets the object be serialized, as CSLA expects of criteria
 * passed through the data portal.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.NavigatorReportSlot.Criteria
{
    /// <summary>
    /// класс критерия для выборки листв отчета по отчетному периоду
    /// </summary>
    [Serializable]
    public class NavigatorReportSlotByPeriodCriteria : CriteriaBase<NavigatorReportSlotByPeriodCriteria>
    {
        /// <summary>
        /// Registered with a lambda so the property name comes from ReportPeriodId itself; there is
        /// no setter, so the value is fixed once the constructor has loaded it.
        /// </summary>
        public static readonly PropertyInfo<Guid> ReportPeriodIdProperty = RegisterProperty<Guid>(c => c.ReportPeriodId);
        /// <summary>
        /// Идентификатор отчетного периода, по которому производится выборка
        /// </summary>
        public Guid ReportPeriodId { get { return ReadProperty<Guid>(ReportPeriodIdProperty); } }

        /// <summary>
        /// Set only through the constructor, where reportStreamId is the first argument, ahead of
        /// reportPeriodId; both are Guid, so swapping them compiles without error.
        /// </summary>
        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(c => c.ReportStreamId);
        /// <summary>
        /// Идентификатор потока отчетов
        /// </summary>
        public Guid ReportStreamId { get { return ReadProperty<Guid>(ReportStreamIdProperty); } }

        /// <summary>
        /// Filled from the constructor argument isNeedFocusedOnFirstRow; with no setter it cannot
        /// change after construction.
        /// </summary>
        public static readonly PropertyInfo<bool> IsNeedFocusedOnGridProperty = RegisterProperty<bool>(c => c.IsNeedFocusedOnGrid);
        /// <summary>
        /// Необходимо ли фокусировать грид после обновления
        /// </summary>
        public bool IsNeedFocusedOnGrid { get { return ReadProperty<bool>(IsNeedFocusedOnGridProperty); } }

        /// <summary>
        /// In the constructor navigationBackId is the fifth argument and navigationForwardId the
        /// seventh, with navigationBackFolder between them, so positions matter for these
        /// same-typed Guids.
        /// </summary>
        public static readonly PropertyInfo<Guid> NavigationBackIdProperty = RegisterProperty<Guid>(c => c.NavigationBackId);
        /// <summary>
        /// Идентификатор таксплательщика, будем использоваться в навигации назад
        /// </summary>
        public Guid NavigationBackId { get { return ReadProperty<Guid>(NavigationBackIdProperty); } }

        public static readonly PropertyInfo<Guid> NavigationForwardIdProperty = RegisterProperty<Guid>(c => c.NavigationForwardId);
        /// <summary>
        /// Идентификатор таксплательщика или типа документа, будем использоваться в навигации вперед
        /// </summary>
        public Guid NavigationForwardId { get { return ReadProperty<Guid>(NavigationForwardIdProperty); } }

        /// <summary>
        /// Outside code can only read this flag; its value comes from the constructor argument
        /// isBackNavigation.
        /// </summary>
        public static readonly PropertyInfo<bool> IsBackNavigationProperty = RegisterProperty<bool>(c => c.IsBackNavigation);
        /// <summary>
        /// Признак навигации назад
        /// </summary>
        public bool IsBackNavigation
        {
            get { return ReadProperty(IsBackNavigationProperty); }
            private set { LoadProperty(IsBackNavigationProperty, value); }
        }

        /// <summary>
        /// FolderName is the third constructor argument; GetEmpty leaves it null, so code reading
        /// it must allow a null folder.
        /// </summary>
        public static readonly PropertyInfo<string> FolderNameProperty = RegisterProperty<string>(c => c.FolderName);
        public string FolderName
        {
            get { return ReadProperty(FolderNameProperty); }
            private set { LoadProperty(FolderNameProperty, value); }
        }

        /// <summary>
        /// Paired with NavigationBackId for backward navigation; GetEmpty also leaves it null.
        /// </summary>
        public static readonly PropertyInfo<string> NavigationBackFolderProperty = RegisterProperty<string>(c => c.NavigationBackFolder);
        public string NavigationBackFolder
        {
            get { return ReadProperty(NavigationBackFolderProperty); }
            private set { LoadProperty(NavigationBackFolderProperty, value); }
        }

        /// <summary>
        /// Unlike the identifiers above, this property and the three after it have public setters,
        /// so a caller can change the folder type, document filter, sort and branch flag on an
        /// existing instance.
        /// </summary>
        public static readonly PropertyInfo<NavigatorItemType> NavItemTypeProperty = RegisterProperty<NavigatorItemType>(c => c.NavItemType);
        /// <summary>
        /// Тип папки для выборки
        /// </summary>
        public NavigatorItemType NavItemType
        {
            get { return ReadProperty(NavItemTypeProperty); }
            set { LoadProperty(NavItemTypeProperty, value); }
        }

        public static readonly PropertyInfo<bool> OnlyExistsDocProperty = RegisterProperty<bool>(c => c.OnlyExistsDoc);
        /// <summary>
        /// Признак того, что нужно отображать только те записи в гриде, для которых есть документы
        /// </summary>
        public bool OnlyExistsDoc
        {
            get { return ReadProperty(OnlyExistsDocProperty); }
            set { LoadProperty(OnlyExistsDocProperty, value); }
        }

        /// <summary>
        /// GetEmpty defaults this to ByName, while the NavigatorReportSlotCriteria constructor
        /// defaults its sort to ByNum.
        /// </summary>
        public static readonly PropertyInfo<NavigatorSlotSortTypeEnum> SortTypeProperty = RegisterProperty<NavigatorSlotSortTypeEnum>(c => c.SortType);
        /// <summary>
        /// Вид сортировки
        /// </summary>
        public NavigatorSlotSortTypeEnum SortType
        {
            get { return ReadProperty(SortTypeProperty); }
            set { LoadProperty(SortTypeProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsBranchProperty = RegisterProperty<bool>(c => c.IsBranch);
        public bool IsBranch
        {
            get { return ReadProperty(IsBranchProperty); }
            set { LoadProperty(IsBranchProperty, value); }
        }

        /// <summary>
        /// Each LoadProperty writes its value directly, without authorization or rule checks; the
        /// call order does not matter because each call sets a different property. The mapping is
        /// one to one, for example sotType goes to SortType and isNeedFocusedOnFirstRow to
        /// IsNeedFocusedOnGrid.
        /// </summary>
        public NavigatorReportSlotByPeriodCriteria(Guid reportStreamId, Guid reportPeriodId, string folderName, bool isNeedFocusedOnFirstRow, Guid navigationBackId, string navigationBackFolder, Guid navigationForwardId, bool isBackNavigation,
                                                   NavigatorItemType navItemType, bool onlyExistsDoc, NavigatorSlotSortTypeEnum sotType, bool isBranch)
        {
            LoadProperty(ReportStreamIdProperty, reportStreamId);
            LoadProperty(ReportPeriodIdProperty, reportPeriodId);
            LoadProperty(FolderNameProperty, folderName);
            LoadProperty(IsNeedFocusedOnGridProperty, isNeedFocusedOnFirstRow);
            LoadProperty(NavigationBackIdProperty, navigationBackId);
            LoadProperty(NavigationForwardIdProperty, navigationForwardId);
            LoadProperty(IsBackNavigationProperty, isBackNavigation);
            LoadProperty(NavigationBackFolderProperty, navigationBackFolder);
            LoadProperty(NavItemTypeProperty, navItemType);
            LoadProperty(OnlyExistsDocProperty, onlyExistsDoc);
            LoadProperty(SortTypeProperty, sotType);
            LoadProperty(IsBranchProperty, isBranch);
        }

        /// <summary>
        /// Builds a default instance in which every identifier is Guid.Empty, both folder strings
        /// are null, every flag is false, NavItemType is Navigation and SortType is ByName.
        /// </summary>
        public static NavigatorReportSlotByPeriodCriteria GetEmpty()
        {
            return new NavigatorReportSlotByPeriodCriteria(Guid.Empty, Guid.Empty, null, false, Guid.Empty, null, Guid.Empty, false,
                                                           NavigatorItemType.Navigation, false, NavigatorSlotSortTypeEnum.ByName, false);
        }
    }
}
