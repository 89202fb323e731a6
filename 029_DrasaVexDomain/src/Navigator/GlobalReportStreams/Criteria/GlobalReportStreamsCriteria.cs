using System;
using Csla;

namespace DrasaVex.Domain.Navigator.GlobalReportStreams.Criteria
{
    /// <summary>
    /// Критерии взаимодействия с БД для получения списока потоков с указанным родителем.
    /// </summary>
    [Serializable]
    public class GlobalReportStreamsCriteria : CriteriaBase<GlobalReportStreamsCriteria>
    {
        /// <summary>
        /// Properties are registered on the criteria so CSLA serializes them with the object when
        /// it crosses the data portal.
        /// </summary>
        public static readonly PropertyInfo<bool> IsNeedFocusedOnGridProperty = RegisterProperty<bool>(c => c.IsNeedFocusedOnGrid);

        public static readonly PropertyInfo<Guid> RestorePositionIdProperty = RegisterProperty<Guid>(c => c.RestorePositionId);

        public static readonly PropertyInfo<Guid> NavigationBackIdProperty = RegisterProperty<Guid>(c => c.NavigationBackId);

        public static readonly PropertyInfo<Guid> NavigationForwardIdProperty = RegisterProperty<Guid>(c => c.NavigationForwardId);

        public static readonly PropertyInfo<bool> IsBackNavigationProperty = RegisterProperty<bool>(c => c.IsBackNavigation);


        /// <summary>
        /// Признак, что необходимо установить фокус на грид.
        /// </summary>
        public bool IsNeedFocusedOnGrid
        {
            get { return ReadProperty(IsNeedFocusedOnGridProperty); }
        }

        /// <summary>
        /// ИД выбранной записи до перехода во вьюшку.
        /// </summary>
        public Guid RestorePositionId
        {
            // Guid.Empty is a possible value when no record was selected before the transition.
            get { return ReadProperty(RestorePositionIdProperty); }
        }

        /// <summary>
        /// ИД выбранной записи на вьюшке со связью с представлениями, из которой осуществлен переход.
        /// </summary>
        public Guid NavigationBackId
        {
            get { return ReadProperty(NavigationBackIdProperty); }
        }

        /// <summary>
        /// ИД выбранной записи на вьюшке со связью с представлениями, в которую осуществлен переход.
        /// </summary>
        public Guid NavigationForwardId
        {
            get { return ReadProperty(NavigationForwardIdProperty); }
        }

        /// <summary>
        /// Признак, что осуществлен переход на вкладке Связи с представлениями.
        /// </summary>
        public bool IsBackNavigation
        {
            // Read with NavigationBackId and NavigationForwardId, which identify the rows on
            // either side of the transition.
            get { return ReadProperty(IsBackNavigationProperty); }
        }

        /// <summary>
        /// All values are fixed at construction; the properties have no setters, so a new criteria
        /// is built for each fetch.
        /// </summary>
        public GlobalReportStreamsCriteria(Guid restorePositionId, Guid navigationBackId, Guid navigationForwardId,
            bool isNeedFocusedOnGrid, bool isBackNavigation)
        {
            // LoadProperty stores values directly, bypassing rules and authorization, which is how
            // read-only criteria are filled.
            LoadProperty(IsNeedFocusedOnGridProperty, isNeedFocusedOnGrid);
            LoadProperty(RestorePositionIdProperty, restorePositionId);
            LoadProperty(NavigationBackIdProperty, navigationBackId);
            LoadProperty(NavigationForwardIdProperty, navigationForwardId);
            LoadProperty(IsBackNavigationProperty, isBackNavigation);
        }
    }
}
