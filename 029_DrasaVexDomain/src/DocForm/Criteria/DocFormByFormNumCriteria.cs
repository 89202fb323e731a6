/*
 * Carries a form number as read-only search criteria for finding forms.
 */
using System;
using Csla;

namespace DrasaVex.Domain.DocForm.Criteria {
    /// <summary>
    /// Параметры поиска форм по номеру формы
    /// </summary>
    [Serializable]
    public class DocFormByFormNumCriteria : CriteriaBase<DocFormByFormNumCriteria> {
        /// <summary>
        /// Номер формы
        /// </summary>
        public static readonly PropertyInfo<String> FormNumProperty = RegisterProperty<String>(p => p.FormNum);
        public String FormNum {
            get { return ReadProperty(FormNumProperty); }
        }
        /// <summary>
        /// The value is loaded once here with LoadProperty and the property has no setter, so the
        /// criteria cannot change after construction; a null number is stored as given.
        /// </summary>
        public DocFormByFormNumCriteria(String aFormNum) {
            LoadProperty(FormNumProperty, aFormNum);
        }
    }
}
