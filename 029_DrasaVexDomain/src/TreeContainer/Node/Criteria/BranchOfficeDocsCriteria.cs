using Csla;
using System;

namespace DrasaVex.Domain.TreeContainer.Node.Criteria
{
    /// <summary>
    /// Описывает критерий поиска корректировчного филиала в головном
    /// </summary>
    [Serializable]
    public class BranchOfficeDocsCriteria : CriteriaBase<BranchOfficeDocsCriteria>
    {
        /// <summary>
        /// Идентификатор головного документа
        /// </summary>
        public Guid? HeadDocId { get; set; }
        /// <summary>
        /// Идентификатор НП
        /// </summary>
        public Guid? TaxPayerId { get; set; }
        /// <summary>
        /// Идентификатор отчетного периода
        /// </summary>
        public Guid? ReportPeriodId { get; set; }
        /// <summary>
        /// Идентификатор потока отчета
        /// </summary>
        public Guid? ReportStreamId { get; set; }
        /// <summary>
        /// Идентификатор формы филиала
        /// </summary>
        public Guid? DocFormId { get; set; }
        /// <summary>
        /// Тип формы филиала
        /// </summary>
        public Enums.TreeContainerNodeTypes FormType { get; set; }
    }
}
