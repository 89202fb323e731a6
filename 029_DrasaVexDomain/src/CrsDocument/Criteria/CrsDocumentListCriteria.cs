/*
 * Holds the period id, template string and stream id used as fetch criteria; the constructor
 * copies its three arguments unchanged, and all three properties stay publicly settable
 * afterwards.
 */
using System;

namespace DrasaVex.Domain.CrsDocument.Criteria
{
    [Serializable]
    public class CrsDocumentListCriteria : Csla.CriteriaBase<DrasaVex.Domain.DocForm.Criteria.ChangeDocFormNumCriteria>
    {
        /// <summary>
        /// Идентификатор ПО
        /// </summary>
        public System.Guid PeriodId { get; set; }
        /// <summary>
        /// Stored as passed; nothing here checks it for null or empty.
        /// </summary>
        public string Template { get; set; }

        /// <summary>
        /// Идентификатор исходного ПП
        /// </summary>
        public System.Guid StreamId { get; set; }

        public CrsDocumentListCriteria(System.Guid periodId, string template, System.Guid streamId)
        {
            PeriodId = periodId;
            Template = template;
            StreamId = streamId;
        }
    }
}
