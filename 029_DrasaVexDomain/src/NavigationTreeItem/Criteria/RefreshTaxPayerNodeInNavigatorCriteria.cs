using System;
using Csla;


namespace DrasaVex.Domain.NavigationTreeItem.Criteria
{
    /// <summary>
    /// Criteria of update taxpayer in navigator.
    /// </summary>
    [Serializable]
    public class RefreshTaxPayerNodeInNavigatorCriteria : CriteriaBase<RefreshTaxPayerNodeInNavigatorCriteria>
    {
        #region Properties

        /// <summary>
        /// Represents the criteria property "TaxPayerId"
        /// </summary>
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);

        /// <summary>
        /// Идентификатор обновляемого элемента
        /// </summary>
        public Guid TaxPayerId
        {
            // This is the only node identifier; the global report streams node is chosen by
            // IsGlobRs, not by a separate id.
            get { return ReadProperty(TaxPayerIdProperty); }
        }


        /// <summary>
        /// Represents the criteria property "IsGlobRs"
        /// </summary>
        public static readonly PropertyInfo<bool> IsGlobRsProperty = RegisterProperty<bool>(c => c.IsGlobRs);

        /// <summary>
        /// Флаг отвечает за то обновлять ноду глобальных отчетных потоков.
        /// При добавлении новых ПП это значение должно быть false, а при удалении true, чтобы обновить ноду ГПО
        /// </summary>
        public bool IsGlobRs
        {
            // Pass false after adding report streams and true after deleting them, so that the
            // global report streams node is refreshed as well.
            get { return ReadProperty(IsGlobRsProperty); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RefreshTaxPayerNodeInNavigatorCriteria"/> class.
        /// </summary>
        /// <param name="taxPayerId">Идентификатор обновляемого элемента</param>
        /// <param name="isGlobRs">Флаг отвечает за то обновлять ноду глобальных отчетных потоков.At create RS and delete at True for update GPO</param>
        public RefreshTaxPayerNodeInNavigatorCriteria(Guid taxPayerId, bool isGlobRs)
        {
            // Neither value is validated; the caller decides IsGlobRs by the kind of change just
            // made.
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            LoadProperty(IsGlobRsProperty, isGlobRs);
        }
        #endregion
    }
}
