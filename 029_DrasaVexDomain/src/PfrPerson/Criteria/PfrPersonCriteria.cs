using System;
using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.PfrPerson.Criteria {
    /// <summary>
    /// Критерия поиска персоны ПФР
    /// </summary>
    [Serializable]
    public class PfrPersonCriteria : CriteriaBase<PfrPersonCriteria> {

        #region Attributes
        public static readonly PropertyInfo<string> BaseNameProperty = RegisterProperty<string>(o => o.BaseName);
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(o => o.DocumentId);
        #endregion

        #region Properties
        /// <summary>
        /// Био компонент с которого вызвалась данная форма(для ассоциированых записей это Дм и По соответственно)
        /// </summary>
        public string BaseName {
            get { return ReadProperty(BaseNameProperty); }
        }
        /// <summary>
        /// Идентификатор соответствующего докмента
        /// </summary>
        public Guid DocumentId {
            get { return ReadProperty(DocumentIdProperty); }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Both values are set only here. The properties have no setters, so the criteria cannot
        /// change after construction and are passed whole through the data portal. A null baseName
        /// is stored as given.
        /// </summary>
        public PfrPersonCriteria(Guid documentId, string baseName) {
            LoadProperty(BaseNameProperty, baseName);
            LoadProperty(DocumentIdProperty, documentId);
        }

        #endregion

    }
}
