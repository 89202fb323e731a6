using Prism.Events;
using CommonServiceLocator;
using Csla;

namespace DrasaVex.Domain.Events
{
    /// <summary>
    /// Shared helpers for Prism publish/subscribe notices about entity changes.
    /// </summary>
    public static class EventUtils
    {
        public const bool ItIsServer = false;
        public const bool ItIsClient = true;
        
        /// <summary>
        /// Classifies a CSLA entity's pending change for a notice. Order matters: IsDeleted is
        /// checked before IsNew, so a new object that is then deleted reports Deleted, not Created.
        /// A clean entity reports None even if it is marked deleted.
        /// </summary>
        public static EntityAlterationType GetAlterationType<T>(BusinessBase<T> aEntity)
          where T : BusinessBase<T>
        {
            //Этот метод выполняется на клиенте

            //Важно не путать элемент списка, сильно похожий на сущность, с сущностью (например, HistoryJournalItem и HistoryJournal)
            //Проверяется не состояние элемента, а состояние списка, из которого это элемент берется!

            if (aEntity == null)
            {
                return EntityAlterationType.None;
            }

            // A null entity and an unchanged entity both give None, so callers can publish
            // unconditionally and filter on None.
            if (aEntity.IsDirty==false)
            {
                return EntityAlterationType.None;
            }

            if (aEntity.IsDeleted)
            {
                return EntityAlterationType.Deleted;
            }

            if (aEntity.IsNew)
            {
                return EntityAlterationType.Created;
            }

            return EntityAlterationType.Changed;
        }

        //----------------------------------------------------------
        private static EventAggregator fCachedEventAggregator = null;
        /// <summary>
        /// Resolves the EventAggregator once through the service locator and reuses it. The check
        /// is not synchronized, so two threads racing on the first call may each resolve one.
        /// </summary>
        public static EventAggregator GetEventAggregator()
        {
            if (fCachedEventAggregator == null)
            {
                // Requires ServiceLocator.Current to be set up before the first notice is
                // published or subscribed.
                fCachedEventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            }

            return fCachedEventAggregator;
        }
        //----------------------------------------------------------
        public static void EventsNotImplementedOnServer()
        {
        }
        
    }
}
