using System;
using Csla;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.File.Criteria;

namespace DrasaVex.Domain.File.Edit
{
    [Serializable]
#if !CSLA_NETCORE
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.File.Edit.FileEditObjectFactory, DrasaVex.Server.Factory.Main.SqlServer")]
#endif
    public class FileEdit : BusinessBase<FileEdit>
    {
        #region Property

        /// <summary>
        /// Guid FileID
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty(new PropertyInfo<Guid>("Id"));
        public Guid Id
        {
            get { return (GetProperty(IdProperty)); }
            set { SetProperty(IdProperty, value); }
        }

        /// <summary>
        /// Идентификатор "главного" документа.
        /// </summary>
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty(new PropertyInfo<Guid>("DocId"));
        public Guid DocId
        {
            get { return (GetProperty(DocIdProperty)); }
            set { SetProperty(DocIdProperty, value); }
        }

        /// <summary>
        /// Attachment File Type
        /// </summary>
        public static readonly PropertyInfo<AttachedFileType> FileTypeProperty = RegisterProperty(new PropertyInfo<AttachedFileType>("FileType"));
        public AttachedFileType FileType
        {
            get { return (GetProperty(FileTypeProperty)); }
            set { SetProperty(FileTypeProperty, value); }
        }

        /// <summary>
        /// Тип вложения с точки зрения бухгалтерии.
        /// </summary>
        public static readonly PropertyInfo<B2WAttachmentType> AttachmentTypeProperty = RegisterProperty(new PropertyInfo<B2WAttachmentType>("AttachmentType"));
        public B2WAttachmentType AttachmentType
        {
            get { return (GetProperty(AttachmentTypeProperty)); }
            set { SetProperty(AttachmentTypeProperty, value); }
        }

        /// <summary>
        /// Описание файла
        /// </summary>
        public static readonly PropertyInfo<string> FileNameProperty = RegisterProperty(new PropertyInfo<string>("FileName"));
        public string FileName
        {
            get { return (GetProperty(FileNameProperty)); }
            set { SetProperty(FileNameProperty, value); }
        }

        /// <summary>
        /// Byte array containing the file
        /// </summary>
        public static readonly PropertyInfo<byte[]> FileDataProperty = RegisterProperty(new PropertyInfo<byte[]>("FileData"));
        public byte[] FileData
        {
            get { return GetProperty(FileDataProperty); }
            set { SetProperty(FileDataProperty, value); }
        }

        /// <summary>
        /// дата техническая, изменений файла
        /// </summary>
        public static readonly PropertyInfo<DateTime?> ModifiedUtcProperty = RegisterProperty(new PropertyInfo<DateTime?>("ModifiedUtc"));
        public DateTime? ModifiedUtc
        {
            get { return GetProperty(ModifiedUtcProperty); }
            set { SetProperty(ModifiedUtcProperty, value); }
        }

        /// <summary>
        /// Дополнять при вставке файла список описаний (заголовков) файлов, уже находящихся в документе
        /// </summary>
        public static readonly PropertyInfo<bool> AppendOnInsertProperty = RegisterProperty<bool>(new PropertyInfo<bool>("AppendOnInsert"));
        public bool AppendOnInsert
        {
            get { return GetProperty(AppendOnInsertProperty); }
            set { SetProperty(AppendOnInsertProperty, value); }
        }

        public static readonly PropertyInfo<string> SubFolderProperty = RegisterProperty<string>(new PropertyInfo<string>("SubFolder"));
        public string SubFolder
        {
            get { return GetProperty(SubFolderProperty); }
            set { SetProperty(SubFolderProperty, value); }
        }

        #endregion


        public FileEdit(Guid docId, string fileName, AttachedFileType fileType, B2WAttachmentType attType, bool appendOnInsert, string subFolder = null)
        {
            LoadProperty(IdProperty, Guid.NewGuid());
            LoadProperty(DocIdProperty, docId);
            LoadProperty(FileNameProperty, fileName);
            LoadProperty(FileTypeProperty, fileType);
            LoadProperty(AttachmentTypeProperty, attType);
            LoadProperty(AppendOnInsertProperty, appendOnInsert);
            LoadProperty(SubFolderProperty, subFolder);
        }

        public FileEdit()
        {

        }


        #region получение файла

        public static FileEdit GetFile(Guid docId, AttachedFileType fileType, bool withContent = false)
        {
            var criteria = new AttachedFileCriteria(docId, fileType, withContent);
            return DataPortal.Fetch<FileEdit>(criteria);
        }


        public static FileEdit GetFileById(Guid id)
        {
            var criteria = new DrasaVex.Domain.File.Criteria.FileWithContentCriteria(id);
            return DataPortal.Fetch<FileEdit>(criteria);
        }

        public byte[] GetBytes()
        {
            FileEdit file = DataPortal.Fetch<FileEdit>(new FileWithContentCriteria(this.Id));
            if (file == null)
                return null;
            return file.FileData;
        }

        #endregion
    }
}
