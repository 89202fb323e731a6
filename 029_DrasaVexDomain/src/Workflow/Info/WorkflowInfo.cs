/*
 * Describes one read-only record that is a list item of WorkflowInfoList, whose ObjectFactory
 * attribute names the SQL Server factory that loads it. Each value is registered as a CSLA
 * PropertyInfo and exposed through a getter with no setter, so values can only be put in by code
 * with access to the CSLA field manager, such as LoadProperty. The record carries an identifier,
 * file name, file contents, file date, subfolder, a nullable processing date and the identifier of
 * a related description file.
 */
using System;
using Csla;

namespace DrasaVex.Domain.Workflow.Info
{
    /// <summary>
    /// Сведения о документообороте
    /// </summary>
    [Serializable]
    public class WorkflowInfo : ReadOnlyBase<WorkflowInfo>
    {

        #region Свойства

        /// <summary>
        /// Идентификатор
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        /// <summary>
        /// Read-only: there is no setter, so this value stays as loaded.
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Имя файла
        /// </summary>
        public static readonly PropertyInfo<string> FileNameProperty = RegisterProperty<string>(c => c.FileName);
        public string FileName
        {
            get { return GetProperty(FileNameProperty); }
        }

        /// <summary>
        /// Файл
        /// </summary>
        public static readonly PropertyInfo<byte[]> FileProperty = RegisterProperty<byte[]>(c => c.File);
        public byte[] File
        {
            get { return GetProperty(FileProperty); }
        }

        /// <summary>
        /// Дата создания файла
        /// </summary>
        public static readonly PropertyInfo<DateTime> FileDateProperty = RegisterProperty<DateTime>(c => c.FileDate);
        public DateTime FileDate
        {
            get { return GetProperty(FileDateProperty); }
        }

        /// <summary>
        /// Подпапка
        /// </summary>
        public static readonly PropertyInfo<string> SubFolderProperty = RegisterProperty<string>(c => c.SubFolder);
        public string SubFolder
        {
            get { return GetProperty(SubFolderProperty); }
        }

        /// <summary>
        /// Дата обработки
        /// </summary>
        public static readonly PropertyInfo<DateTime?> ModifiedProperty = RegisterProperty<DateTime?>(c => c.Modified);
        /// <summary>
        /// Null when the nullable date was never loaded.
        /// </summary>
        public DateTime? Modified
        {
            get { return GetProperty(ModifiedProperty); }
        }

        /// <summary>
        /// Идентификатор файла с описанием
        /// </summary>
        public static readonly PropertyInfo<Guid> FileIdProperty = RegisterProperty<Guid>(c => c.FileId);
        public Guid FileId
        {
            get { return GetProperty(FileIdProperty); }
        }
        #endregion //Свойства

    }
}
