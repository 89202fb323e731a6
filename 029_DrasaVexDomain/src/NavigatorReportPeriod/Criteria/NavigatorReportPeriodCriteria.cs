/*
 * Carries the inputs for loading report periods as one serializable CSLA criteria object. The
 * inputs are a report stream id, a period index, a grid focus flag, back and forward navigation
 * ids, a back-navigation flag and a flag for leaving out month reports. All seven values are
 * loaded once in the constructor with `LoadProperty` and read with `ReadProperty`. The object
 * therefore keeps exactly what the caller supplied.
 */
using System;
using Csla;

namespace DrasaVex.Domain.NavigatorReportPeriod.Criteria
{
    [Serializable]
    public class NavigatorReportPeriodCriteria : CriteriaBase<NavigatorReportPeriodCriteria>
    {
        #region Static Properties

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty =
            RegisterProperty<Guid>(c => c.ReportStreamId);

        /// <summary>
        /// A plain `int` with no range check here, so any value, including a negative one, passes
        /// through unchanged.
        /// </summary>
        public static readonly PropertyInfo<int> PeriodIndexProperty =
       RegisterProperty<int>(c => c.PeriodIndex);

        public static readonly PropertyInfo<bool> IsNeedFocusedOnGridProperty =
            RegisterProperty<bool>(c => c.IsNeedFocusedOnGrid);

        public static readonly PropertyInfo<Guid> NavigationBackIdProperty =
            RegisterProperty<Guid>(c => c.NavigationBackId);

        public static readonly PropertyInfo<Guid> NavigationForwardIdProperty =
            RegisterProperty<Guid>(c => c.NavigationForwardId);

        public static readonly PropertyInfo<Boolean> IsBackNavigationProperty =
            RegisterProperty<Boolean>(c => c.IsBackNavigation);
        /// <summary>
        /// Defaults to `false` unless the constructor sets it. The constructor always sets it from
        /// `withoutMonthReport`.
        /// </summary>
        public static readonly PropertyInfo<Boolean> WithoutMonthReportProperty =
            RegisterProperty<Boolean>(c => c.WithoutMonthReport);
        #endregion

        #region Properties

        public Guid ReportStreamId { get { return ReadProperty(ReportStreamIdProperty); } }

        public int PeriodIndex { get { return ReadProperty(PeriodIndexProperty); } }
        
        public Boolean IsNeedFocusedOnGrid { get { return ReadProperty(IsNeedFocusedOnGridProperty); } }

        public Guid NavigationBackId { get { return ReadProperty(NavigationBackIdProperty); } }

        public Guid NavigationForwardId { get { return ReadProperty(NavigationForwardIdProperty); } }

        public Boolean IsBackNavigation { get { return ReadProperty(IsBackNavigationProperty); } private set { LoadProperty(IsBackNavigationProperty, value); } }

        public Boolean WithoutMonthReport { get { return ReadProperty(WithoutMonthReportProperty); } private set { LoadProperty(WithoutMonthReportProperty, value); } }

        #endregion

        #region Constructors

        /// <summary>
        /// There are four bools and three Guids in positional order, so a swapped argument compiles
        /// silently. As in the taxpayer criteria, `isNeedFocusedOnFirstRow` is stored as
        /// `IsNeedFocusedOnGrid`.
        /// </summary>
        public NavigatorReportPeriodCriteria(Guid reportStreamId, int periodIndex, bool isNeedFocusedOnFirstRow, Guid navigationBackId, Guid navigationForwardId, bool isBackNavigation, bool withoutMonthReport)
        {
            LoadProperty(ReportStreamIdProperty, reportStreamId);
            LoadProperty(PeriodIndexProperty, periodIndex);
            LoadProperty(IsNeedFocusedOnGridProperty, isNeedFocusedOnFirstRow);
            LoadProperty(NavigationBackIdProperty, navigationBackId);
            LoadProperty(NavigationForwardIdProperty, navigationForwardId);
            LoadProperty(IsBackNavigationProperty, isBackNavigation);
            LoadProperty(WithoutMonthReportProperty, withoutMonthReport);
        }

        #endregion
    }
}
