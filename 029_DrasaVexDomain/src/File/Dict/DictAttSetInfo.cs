using System;
using Csla;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.File.Dict
{
    [Serializable()]
#if !CSLA_NETCORE
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.File.Dict.DictAttSetInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
#endif
    public class DictAttSetInfo : ReadOnlyBase<DictAttSetInfo>
    {

        #region Property.

        public static readonly PropertyInfo<int> IdProperty = RegisterProperty(new PropertyInfo<int>("Id"));
        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Attached File Type
        /// </summary>
        public static readonly PropertyInfo<AttachedFileType> FileTypeProperty = RegisterProperty(new PropertyInfo<AttachedFileType>("FileType"));
        public AttachedFileType FileType
        {
            get { return (GetProperty(FileTypeProperty)); }
        }

        public static readonly PropertyInfo<B2WAttachmentType> AttTypeProperty = RegisterProperty(new PropertyInfo<B2WAttachmentType>("AttType"));
        public B2WAttachmentType AttType
        {
            get { return GetProperty(AttTypeProperty); }
        }
        #endregion
    }
}
