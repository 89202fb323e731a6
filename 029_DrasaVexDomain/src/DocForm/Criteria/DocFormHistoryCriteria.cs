using System;
using Csla;

namespace DrasaVex.Domain.DocForm.Criteria {
    /// <summary>
    /// Параметры поиска форм документа для получения их истории
    /// </summary>
    [Serializable]
    public class DocFormHistoryCriteria : CriteriaBase<DocFormHistoryCriteria>
    {
        /// <summary>
        /// Идентификатор вида документа, для которого смотрим историю
        /// </summary>
        public Guid DocTypeId { get; set; }
        /// <summary>
        /// Первый год в дереве слева страницы
        /// </summary>
        public int FirstYearInTree { get; set; }

        /// <summary>
        /// Plain auto-properties, unlike the other criteria: values can still be changed after
        /// construction.
        /// </summary>
        public DocFormHistoryCriteria(Guid docTypeId, int firstYearInTree) {
            DocTypeId = docTypeId;
            FirstYearInTree = firstYearInTree;
        }
    }
}
