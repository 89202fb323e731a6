using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;

using DrasaVex.Domain.File.Criteria;

namespace DrasaVex.Domain.File.Info
{
    /// <summary>
    /// Реадонли бизнес объект для хранения сведений о вложеном файле.
    /// </summary>
    [Serializable()]
#if !CSLA_NETCORE
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.File.Info.AttachedFileInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
#endif
    public class AttachedFileInfo : ReadOnlyBase<AttachedFileInfo>
    {
        #region Property

        /// <summary>
        /// Guid FileID
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty(new PropertyInfo<Guid>("Id"));
        public Guid Id
        {
            get { return (ReadProperty(IdProperty)); }
        }

        public static readonly PropertyInfo<Guid?> DocIdProperty = RegisterProperty(new PropertyInfo<Guid?>("DocId"));
        public Guid? DocId
        {
            get { return (GetProperty(DocIdProperty)); }
        }

        /// <summary>
        /// Описание файла
        /// </summary>
        public static readonly PropertyInfo<string> FileNameProperty = RegisterProperty(new PropertyInfo<string>("FileName"));
        public string FileName
        {
            get { return (GetProperty(FileNameProperty)); }
        }

        /// <summary>
        /// Attachment File Type
        /// </summary>
        public static readonly PropertyInfo<AttachedFileType> FileTypeProperty = RegisterProperty(new PropertyInfo<AttachedFileType>("FileType"));
        public AttachedFileType FileType
        {
            get { return (GetProperty(FileTypeProperty)); }
        }

        public static readonly PropertyInfo<B2WAttachmentType> AttachmentTypeProperty = RegisterProperty(new PropertyInfo<B2WAttachmentType>("AttachmentType"));
        public B2WAttachmentType AttachmentType
        {
            get { return (GetProperty(AttachmentTypeProperty)); }
        }

        /// <summary>
        /// Byte array containing the file
        /// </summary>
        public static readonly PropertyInfo<byte[]> FileDataProperty = RegisterProperty(new PropertyInfo<byte[]>("FileData"));
        public byte[] FileData
        {
            get { return GetProperty(FileDataProperty); }
        }

        #endregion

        #region Factory Methods


        public static AttachedFileInfo LoadRecord(Guid aId)
        {
            return DataPortal.Fetch<AttachedFileInfo>(aId);
        }

        #endregion
    }
}
