using System;
using Csla;

namespace DrasaVex.Domain.NavigationTreeItem.Criteria
{
    /// <summary>
    /// A wrapper for mandatory criteria arguments. 
    /// </summary>
    [Serializable]
    public class RefreshAllBranchesCriteria : CriteriaBase<RefreshAllBranchesCriteria>
    {
        #region Properties

        /// <summary>
        /// Represents the criteria property "DefaultCriteria"
        /// </summary>
        public static readonly PropertyInfo<NavTreeDefaultCriteria> DefaultCriteriaProperty = RegisterProperty<NavTreeDefaultCriteria>(c => c.DefaultCriteria);

        /// <summary>
        /// Взаймно-однозначное соответсвие запросу NavTreeDefaultCriteria
        /// </summary>
        public NavTreeDefaultCriteria DefaultCriteria
        {
            // The nested criteria is stored by reference, so this object and the caller share one
            // NavTreeDefaultCriteria instance.
            get { return ReadProperty(DefaultCriteriaProperty); }
            // The private setter is not used by the constructor, which loads the field directly;
            // callers cannot replace the nested criteria.
            private set { LoadProperty(DefaultCriteriaProperty, value); }
        }

        /// <summary>
        /// Represents the criteria property "TaxPayerId"
        /// </summary>
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty = RegisterProperty<Guid>(c => c.TaxPayerId);

        /// <summary>
        /// Идентификатор выбранного НП
        /// </summary>
        public Guid TaxPayerId
        {
            // A Guid.Empty taxpayer id is accepted without a check.
            get { return ReadProperty(TaxPayerIdProperty); }
            private set { LoadProperty(TaxPayerIdProperty, value); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RefreshAllBranchesCriteria"/> class.
        /// </summary>
        /// <param name="taxPayerId">Идентификатор выбранного НП</param>
        /// <param name="defaultCriteria">Взаймно-однозначное соответсвие запросу NavTreeDefaultCriteria</param>
        public RefreshAllBranchesCriteria(Guid taxPayerId, NavTreeDefaultCriteria defaultCriteria)
        {
            // A null defaultCriteria is stored as given; nothing here rejects it, so readers of
            // DefaultCriteria must handle null.
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            LoadProperty(DefaultCriteriaProperty, defaultCriteria);
        }
        #endregion
    }
}
