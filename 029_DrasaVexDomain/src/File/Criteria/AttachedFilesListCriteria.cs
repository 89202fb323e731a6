/*
 * Selects every attached file of one document for a list fetch.
 * AttachedFilesList.GetDocumentAttachedFilesList passes only the document id, so WithContent is
 * false on that path.
 */
using System;
using Csla;

namespace DrasaVex.Domain.File.Criteria
{
    [Serializable]
    public class AttachedFilesListCriteria : CriteriaBase<AttachedFilesListCriteria>
    {
        #region Property

        /// <summary>
        /// Идентификатор документа.
        /// </summary>
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty(new PropertyInfo<Guid>("DocId"));
        public Guid DocId
        {
            get { return (ReadProperty(DocIdProperty)); }
        }

        public static readonly PropertyInfo<bool> WithContentProperty = RegisterProperty(new PropertyInfo<bool>("WithContent"));
        public bool WithContent
        {
            get { return (ReadProperty(WithContentProperty)); }
        }

        #endregion




        /// <summary>
        /// withContent defaults to false, so a caller that gives only the document id asks for no
        /// file content.
        /// </summary>
        public AttachedFilesListCriteria(Guid aDocId, bool withContent = false)
        {
            LoadProperty(DocIdProperty, aDocId);
            LoadProperty(WithContentProperty, withContent);
        }
    }

}
