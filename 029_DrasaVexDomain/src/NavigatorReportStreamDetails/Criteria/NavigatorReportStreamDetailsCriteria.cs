using System;
using Csla.Serialization;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.NavigatorReportStreamDetails.Criteria
{
    /// <summary>
    /// Критерий для получения списка для навигатора
    /// </summary>
    [Serializable]
    public class NavigatorReportStreamDetailsCriteria : Csla.CriteriaBase<NavigatorReportStreamDetailsCriteria>
    {
        public static readonly Csla.PropertyInfo<Guid> ReportStreamIdProperty =
            RegisterProperty<Guid>(c => c.ReportStreamId);
        /// <summary>
        /// Id потока форм отчетности
        /// </summary>
        public Guid ReportStreamId
        {
            get { return ReadProperty(ReportStreamIdProperty); }
            // This is the only public setter here. All other values are fixed by the constructor,
            // so the same criterion can be reused for another stream with its paging settings
            // unchanged.
            set { LoadProperty(ReportStreamIdProperty, value); }
        }

        public static readonly Csla.PropertyInfo<bool> IsNeedFocusedOnGridProperty =
            RegisterProperty<bool>(c => c.IsNeedFocusedOnGrid);
        /// <summary>
        /// Список будет сформирован с фокусом на строке, следующей после строки с идентификатором id
        /// </summary>
        public bool IsNeedFocusedOnGrid
        {
            // Set from the constructor argument isNeedFocusedOnFirstRow. The names differ, but the
            // value is the same.
            get { return ReadProperty(IsNeedFocusedOnGridProperty); }
        }


        public static readonly Csla.PropertyInfo<Guid> NavigationBackIdProperty =
            RegisterProperty<Guid>(c => c.NavigationBackId);

        /// <summary>
        /// Идентификатор строки для навигации назад
        /// </summary>
        public Guid NavigationBackId
        {
            get { return ReadProperty(NavigationBackIdProperty); }
        }


        public static readonly Csla.PropertyInfo<Guid> NavigationForwardIdProperty =
            RegisterProperty<Guid>(c => c.NavigationForwardId);

        /// <summary>
        /// Идентификатор строки для навигации вперед
        /// </summary>
        public Guid NavigationForwardId
        {
            get { return ReadProperty(NavigationForwardIdProperty); }
        }

        /// <summary>
        /// Held as a string here, while NavigatorReportStreamDetailsInfo.PeriodIndex is an int.
        /// Callers must convert the row value before passing it in.
        /// </summary>
        public static readonly Csla.PropertyInfo<string> PeriodIndexProperty =
            RegisterProperty<string>(c => c.PeriodIndex);
        /// <summary>
        /// Индекс глубины периода для выполняемого отчета
        /// </summary>
        public string PeriodIndex
        {
            get { return ReadProperty(PeriodIndexProperty); }
        }


        public static readonly Csla.PropertyInfo<bool> IsBackNavigationProperty =
            RegisterProperty<bool>(c => c.IsBackNavigation);
        /// <summary>
        /// Если true - то сформировать строку на одно которое выше - иначе
        /// </summary>
        public bool IsBackNavigation
        {
            get { return ReadProperty(IsBackNavigationProperty); }
            // The setter is private and nothing in this class calls it, so the direction is set
            // only through the constructor.
            private set { LoadProperty(IsBackNavigationProperty, value); }
        }

        public static readonly Csla.PropertyInfo<bool> Last4YearProperty =
            RegisterProperty<bool>(c => c.Last4Year);

        /// <summary>
        /// Только за последние 4 года
        /// </summary>
        public bool Last4Year
        {
            get { return ReadProperty(Last4YearProperty); }
        }

        public static readonly Csla.PropertyInfo<bool> WithoutMonthReportProperty =
            RegisterProperty<bool>(c => c.WithoutMonthReport);

        /// <summary>
        /// Без ежемесячной отчетности: the years are those the stream's tree node has under the same filter
        /// </summary>
        public bool WithoutMonthReport
        {
            get { return ReadProperty(WithoutMonthReportProperty); }
        }

        /// <summary>
        /// Arguments are stored in the order given and without checks. Guid.Empty ids and a null
        /// periodIndex pass through unchanged to the server factory.
        /// </summary>
        public NavigatorReportStreamDetailsCriteria(Guid reportStreamId, bool isNeedFocusedOnFirstRow, Guid navigationBackId, Guid navigationForwardId, string periodIndex, bool isBackNavigation, bool last4Year, bool withoutMonthReport = false)
        {
            LoadProperty(ReportStreamIdProperty, reportStreamId);
            LoadProperty(IsNeedFocusedOnGridProperty, isNeedFocusedOnFirstRow);
            LoadProperty(NavigationBackIdProperty, navigationBackId);
            LoadProperty(NavigationForwardIdProperty, navigationForwardId);
            LoadProperty(PeriodIndexProperty, periodIndex);
            LoadProperty(IsBackNavigationProperty, isBackNavigation);
            LoadProperty(Last4YearProperty, last4Year);
            LoadProperty(WithoutMonthReportProperty, withoutMonthReport);
        }
    }
}
