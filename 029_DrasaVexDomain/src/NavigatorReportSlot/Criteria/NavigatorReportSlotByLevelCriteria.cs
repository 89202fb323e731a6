/*
 * Criteria object that names a report stream and a report level by Guid for a CSLA data portal
 * request, serializable so it can cross the portal.
 */
using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.NavigatorReportSlot.Criteria {
	[Serializable]
	public class NavigatorReportSlotByLevelCriteria : CriteriaBase<NavigatorReportSlotByLevelCriteria>
	{
		#region Properties
        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(p => p.ReportStreamId);
        public Guid ReportStreamId
        {
            // Getters only, so callers can read but not assign either Guid.
            get { return ReadProperty(ReportStreamIdProperty); }
          
        }

        public static readonly PropertyInfo<Guid> ReportLevelIdProperty = RegisterProperty<Guid>(p => p.ReportLevelId);
        public Guid ReportLevelId
        {
            get { return ReadProperty(ReportLevelIdProperty); }
           
        }
		#endregion
	}
}
