/*
 * Criteria object carrying a single document Guid, serializable so it can pass through the CSLA
 * data portal to a fetch.
 */
using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.NavigatorReportSlot.Criteria {
[Serializable]
public class NavigatorReportSlotByIdCriteria : CriteriaBase<NavigatorReportSlotByIdCriteria>
{
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(p => p.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        public NavigatorReportSlotByIdCriteria(Guid docId)
        {
            // LoadProperty sets the value without running rules or raising change notifications;
            // the private setter does the same.
            LoadProperty(DocumentIdProperty, docId);
        }
}
}
