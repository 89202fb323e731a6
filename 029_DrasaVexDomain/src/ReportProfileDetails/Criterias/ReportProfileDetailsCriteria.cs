/*
 * Serializable criteria object that carries a report period id and a document form id together as
 * one argument that can cross the data portal.
 */
using System;
using Csla;

namespace DrasaVex.Domain.ReportProfileDetails.Criterias
{
    [Serializable]
    public class ReportProfileDetailsCriteria : CriteriaBase<ReportProfileDetailsCriteria>
    {
        public static readonly PropertyInfo<Guid> ReportPeriodIDProperty = RegisterProperty<Guid>(c => c.ReportPeriodID);
        public Guid ReportPeriodID
        {
            get { return ReadProperty<Guid>(ReportPeriodIDProperty); }
            // LoadProperty stores the value directly, without the rule checks or authorization
            // that SetProperty would run.
            set { LoadProperty(ReportPeriodIDProperty, value); }
        }

        public static readonly PropertyInfo<Guid> DocFormIDProperty =
            RegisterProperty<Guid>(c => c.DocFormID);
        public Guid DocFormID
        {
            get { return ReadProperty(DocFormIDProperty); }
            set { LoadProperty(DocFormIDProperty, value); }
        }
    }
}
