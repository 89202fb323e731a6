/*
 * Criteria object that carries a single report period Guid to the data portal. Passing this type
 * lets the factory choose its Fetch overload by argument type.
 */
using System;
using Csla;

namespace DrasaVex.Domain.ReportPeriod.Criteria
{
    [Serializable]
    public class ReportPeriodByID : CriteriaBase<ReportPeriodByID>
    {
        public ReportPeriodByID(Guid aPeriodID)
        {
            LoadProperty(PeriodIdProperty, aPeriodID); 
        }

        public static readonly PropertyInfo<Guid> PeriodIdProperty = RegisterProperty<Guid>(p => p.PeriodId);
        public Guid PeriodId
        {
            get { return ReadProperty(PeriodIdProperty); } 
        }
    }
}
