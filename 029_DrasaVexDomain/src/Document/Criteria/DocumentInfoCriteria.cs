/*
 * Carries the parameters for fetching a document's data through the CSLA data portal: the document
 * id, a flag and a list of field keys that limits which fields are loaded. All three are fixed in
 * the constructor and exposed through read-only properties.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Domain.Document.Criteria
{
    using Csla;

    //! DocumentInfoCriteria
    /*! \brief Критерий Получения данных документа. */
    [Serializable]
    public class DocumentInfoCriteria : CriteriaBase<DocumentInfoCriteria>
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
        /// Увеличить или нет размерность?
        /// </summary>
        public static readonly PropertyInfo<bool> IsLoadDynamicProperty = RegisterProperty<bool>(c => c.IsLoadDynamic);
        public bool IsLoadDynamic
        {
            get { return ReadProperty(IsLoadDynamicProperty); }
        }

        /// <summary>
        /// Фильтр по ключевым полям? т.е. загружать только определенные поля
        /// </summary>
        public static readonly PropertyInfo<List<string>> FilterProperty = RegisterProperty<List<string>>(c => c.Filter);
        public List<string> Filter
        {
            get { return ReadProperty(FilterProperty); }
        }

        /// <summary>
        /// isLoadDynamic defaults to false and filter defaults to null, so only the id is required.
        /// </summary>
        public DocumentInfoCriteria(Guid docId, bool isLoadDynamic = false, List<string> filter = null)
        {
            LoadProperty(DocIdProperty, docId);
            LoadProperty(IsLoadDynamicProperty, isLoadDynamic);
            LoadProperty(FilterProperty, filter);
            // A null filter is replaced by an empty list, so readers of Filter never get null. For
            // example, new DocumentInfoCriteria(id) yields IsLoadDynamic false and a Filter with
            // zero entries.
            if (filter == null)
                LoadProperty(FilterProperty, new List<string>());
        }
    }
}
