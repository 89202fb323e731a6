using System;
using System.Collections.Generic;
using Csla;

namespace DrasaVex.Domain.DocForm.Criteria {
    /// <summary>
    /// Параметры поиска для смены номера формы
    /// </summary>
    [Serializable]
    public class ChangeDocFormNumCriteria : CriteriaBase<ChangeDocFormNumCriteria> {
        /// <summary>
        /// Stored by reference; later changes to the caller's list reach the criteria until it is
        /// serialized.
        /// </summary>
        private List<Guid> _docsIdList;

        /// <summary>
        /// Список идентификаторов документов, для которых смотреть историю редактирования
        /// </summary>
        public List<Guid> DocIdList
        {
            get { return _docsIdList; }
            set { _docsIdList = value; }
        }

        /// <summary>
        /// A null or empty list is accepted here and handled, if at all, by the fetching factory.
        /// </summary>
        public ChangeDocFormNumCriteria(List<Guid> docs) {
            DocIdList = docs;
        }
    }
}
