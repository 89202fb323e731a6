/*
 * Carries what is needed to fetch one attached file of a document: the document id, the file type
 * and whether to load its content. Values are set once in the constructor and exposed only through
 * getters, so the object cannot change after creation. FileEdit.GetFile builds one and passes it
 * to DataPortal.Fetch<FileEdit>.
 */
using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.File.Criteria
{
    [Serializable()]
    public class AttachedFileCriteria : CriteriaBase<AttachedFileCriteria>
    {
        #region Property.

        /// <summary>
        /// Идентификатор документа.
        /// </summary>
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty(new PropertyInfo<Guid>("DocId"));
        public Guid DocId
        {
            get { return (ReadProperty(DocIdProperty)); }
        }

        /// <summary>
        /// Attached File Type
        /// </summary>
        public static readonly PropertyInfo<AttachedFileType> FileTypeProperty = RegisterProperty(new PropertyInfo<AttachedFileType>("FileType"));
        public AttachedFileType FileType
        {
            get { return (ReadProperty(FileTypeProperty)); }
        }

        /// <summary>
        /// Load file content
        /// </summary>
        public static readonly PropertyInfo<bool> WithContentProperty = RegisterProperty(new PropertyInfo<bool>("WithContent"));
        public bool WithContent
        {
            get { return (ReadProperty(WithContentProperty)); }
        }
        #endregion


        /// <summary>
        /// All three values must be supplied here because the properties have no setters;
        /// LoadProperty stores them directly.
        /// </summary>
        public AttachedFileCriteria(Guid docId, AttachedFileType fileType, bool withContent)
        {
            LoadProperty(DocIdProperty, docId);
            LoadProperty(FileTypeProperty, fileType);
            LoadProperty(WithContentProperty, withContent);
        }
    }
}
