/*
 * Wraps one required document id in a serializable CSLA criteria object that only its constructor
 * sets.
 */
using System;
using Csla;

namespace DrasaVex.Domain.DocumentLight.Criteria {
    [Serializable]
    public class DocSigningCriteria : CriteriaBase<DocSigningCriteria> {
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public Guid DocId {
            get { return ReadProperty(DocIdProperty); }
            private set { LoadProperty(DocIdProperty, value); }
        }

        /// <summary>
        /// The id is a non-nullable Guid, so the caller must supply one.
        /// </summary>
        public DocSigningCriteria(Guid docId) {
            LoadProperty(DocIdProperty, docId);
        }
    }
}
