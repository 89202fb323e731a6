/*
 * Criteria object that pairs a document id with a string key. Both are set once in the constructor
 * and read back through read-only properties for passing to the CSLA data portal.
 */
namespace DrasaVex.Domain.Document.Criteria
{
    using System;
    using Csla;

    //! DocumentKeyCriteria
    /*! \brief Критерий ключа документа. */
    [Serializable]
    public class DocumentKeyCriteria : CriteriaBase<DocumentKeyCriteria>
    {
        /// <summary>
        /// идентификатор документа
        /// </summary>
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
        }

        /// <summary>
        /// 	ключ документа
        /// </summary>
        public static readonly PropertyInfo<string> KeyProperty = RegisterProperty<string>(c => c.Key);
        public string Key
        {
            get { return ReadProperty(KeyProperty); }
        }

        /// <summary>
        /// key is stored as given; a null or empty key is not rejected here.
        /// </summary>
        public DocumentKeyCriteria(Guid docId, string key)
        {
            LoadProperty(DocIdProperty, docId);
            LoadProperty(KeyProperty, key);
        }
    }
}
