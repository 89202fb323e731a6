#region

using System;
using Csla;

#endregion

namespace DrasaVex.Domain.NavigatorTaxPayerDetails.Criteria
{
    /// <summary>
    /// Параметры запроса данных для данного навигатора.
    /// </summary>
    [Serializable]
    public class NavigatorTaxPayerDetailsCriteria : CriteriaBase<NavigatorTaxPayerDetailsCriteria>
    {
        #region Properties
        /// <summary>
        /// Registered property values travel with the object when CSLA serializes it for the data
        /// portal.
        /// </summary>
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);
        /// <summary>
        /// Идентификатор налогоплательщика, подразделения или иного объекта.
        /// </summary>
        public Guid TaxPayerId
        {
            get { return ReadProperty(TaxPayerIdProperty); }
        }

        public static readonly PropertyInfo<bool> IsNeedFocusedOnGridProperty = RegisterProperty<bool>(c => c.IsNeedFocusedOnGrid);
        /// <summary>
        /// Признак необходимости фокусировки на гриде.
        /// </summary>
        public bool IsNeedFocusedOnGrid
        {
            get { return ReadProperty(IsNeedFocusedOnGridProperty); }
        }

        public static readonly PropertyInfo<Guid> NavigationBackIdProperty = RegisterProperty<Guid>(c => c.NavigationBackId);
        /// <summary>
        /// Идентификатор объекта с которого выполнялся переход (для навигации назад).
        /// </summary>
        public Guid NavigationBackId
        {
            get { return ReadProperty(NavigationBackIdProperty); }
        }

        public static readonly PropertyInfo<Guid> NavigationForwardProperty = RegisterProperty<Guid>(c => c.NavigationForward);
        /// <summary>
        /// Идентификатор выбранного объекта (в навигации вперед).
        /// </summary>
        public Guid NavigationForward
        {
            get { return ReadProperty(NavigationForwardProperty); }
        }

        public static readonly PropertyInfo<bool> IsBackNavigationProperty = RegisterProperty<bool>(c => c.IsBackNavigation);
        /// <summary>
        /// Признак того что происходит (был) возврат с перехода вперед.
        /// </summary>
        public bool IsBackNavigation
        {
            get { return ReadProperty(IsBackNavigationProperty); }
        }

        public static readonly PropertyInfo<bool> ShowClosedBranchesProperty = RegisterProperty<bool>(c => c.ShowClosedBranches);
        /// <summary>
        /// Признак включения в выборку закрытых/неактивных ОП.
        /// </summary>
        public bool ShowClosedBranches
        {
            // When false, closed or inactive branches are left out of the result.
            get { return ReadProperty(ShowClosedBranchesProperty); }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// All six values are loaded once here and exposed only through getters, so the criteria
        /// cannot change after construction and can be sent to the server as it stands.
        /// </summary>
        public NavigatorTaxPayerDetailsCriteria(Guid taxPayerId, bool isNeedFocusedOnFirstRow, Guid navigationBackId, Guid navigationForwardId, bool isBackNavigation, bool showClosedBranches)
        {
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            // The parameter is named for the first row but it feeds IsNeedFocusedOnGrid; callers
            // pass it positionally, so argument order matters more than the names.
            LoadProperty(IsNeedFocusedOnGridProperty, isNeedFocusedOnFirstRow);
            LoadProperty(NavigationBackIdProperty, navigationBackId);
            // NavigationForward holds the id of the object selected when navigating forward;
            // NavigationBackId holds the one navigated from.
            LoadProperty(NavigationForwardProperty, navigationForwardId);
            LoadProperty(IsBackNavigationProperty, isBackNavigation);
            LoadProperty(ShowClosedBranchesProperty, showClosedBranches);
        }
        #endregion
    }
}
