/*
 * Carries a taxpayer id, together with grid focus and navigation values, as one serializable CSLA
 * criteria object that `NavigatorExecutiveOrEnvoyInfoList.GetList` hands to `DataPortal.Fetch`.
 * Every value is written once in the constructor through `LoadProperty` and read back through
 * `ReadProperty`. So the object is fixed after construction, and the fetch side sees exactly what
 * the caller passed in.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Csla;

namespace DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Criteria
{
    /// <summary>
    /// `[Serializable]` is required so that the data portal can copy the criteria to the tier that
    /// runs the fetch.
    /// </summary>
    [Serializable]
    public class ExecutiveOrEnvoyByTaxPayerCriteria : CriteriaBase<ExecutiveOrEnvoyByTaxPayerCriteria>
    {
        #region Static Properties

        /// <summary>
        /// The registered `PropertyInfo` fields are the storage that CSLA serializes; the public
        /// getters below only read from them.
        /// </summary>
        public static readonly PropertyInfo<Guid> TaxPayerIdProperty =
            RegisterProperty<Guid>(c => c.TaxPayerId);

        public static readonly PropertyInfo<bool> IsNeedFocusedOnGridProperty =
            RegisterProperty<bool>(c => c.IsNeedFocusedOnGrid);

        public static readonly PropertyInfo<Guid> RestorePositionIdProperty =
            RegisterProperty<Guid>(c => c.RestorePositionId);

        public static readonly PropertyInfo<Guid> NavigationBackIdProperty =
            RegisterProperty<Guid>(c => c.NavigationBackId);

        public static readonly PropertyInfo<Guid> NavigationForwardIdProperty =
            RegisterProperty<Guid>(c => c.NavigationForwardId);

        public static readonly PropertyInfo<Boolean> IsBackNavigationProperty =
            RegisterProperty<Boolean>(c => c.IsBackNavigation);

        #endregion

        #region Properties

        public Guid TaxPayerId { get { return ReadProperty(TaxPayerIdProperty); } }
        public Boolean IsNeedFocusedOnGrid { get { return ReadProperty(IsNeedFocusedOnGridProperty); } }
        public Guid RestorePositionId { get { return ReadProperty(RestorePositionIdProperty); } }
        public Guid NavigationBackId { get { return ReadProperty(NavigationBackIdProperty); } }
        public Guid NavigationForwardId { get { return ReadProperty(NavigationForwardIdProperty); } }
        public Boolean IsBackNavigation { get { return ReadProperty(IsBackNavigationProperty); } private set { LoadProperty(IsBackNavigationProperty, value); } }

        #endregion

        #region Constructors

        /// <summary>
        /// Two bools and three Guids sit next to each other in this list, so swapping arguments
        /// still compiles but sends wrong values to the fetch. Note that `isNeedFocusedOnFirstRow`
        /// is stored as `IsNeedFocusedOnGrid`.
        /// </summary>
        public ExecutiveOrEnvoyByTaxPayerCriteria(Guid taxPayerId, bool isNeedFocusedOnFirstRow, Guid restorePositionId, Guid navigationBackId, Guid navigationForwardId, bool isBackNavigation)
        {
            LoadProperty(TaxPayerIdProperty, taxPayerId);
            LoadProperty(IsNeedFocusedOnGridProperty, isNeedFocusedOnFirstRow);
            LoadProperty(RestorePositionIdProperty, restorePositionId);
            LoadProperty(NavigationBackIdProperty, navigationBackId);
            LoadProperty(NavigationForwardIdProperty, navigationForwardId);
            LoadProperty(IsBackNavigationProperty, isBackNavigation);
        }

        #endregion
    }
}
