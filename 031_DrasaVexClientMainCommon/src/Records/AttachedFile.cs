using System;
using System.Collections.Generic;
using Csla;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.File.Criteria;
using DrasaVex.Domain.File.Edit;
using DrasaVex.Domain.File.Info;

namespace DrasaVex.Client.Main.Common.Records
{
    /// <summary>
    /// Provides usage of AttachedFileInfo and FileEdit data in instant-access mode.
    /// </summary>
    public class AttachedFile: RecordBase<AttachedFile, System.Guid>, RecordBase<AttachedFile, System.Guid>.IDataProvider
    {
        /// <summary>
        /// Set to 0 at the start of each write, and to the content length only when content was
        /// received, so it stays 0 when the server returned no data.
        /// </summary>
        public long LastContentLength;

        private static readonly PropertyInfo<string> PFileName = SimpleProperty<string>();
        private static readonly PropertyInfo<AttachedFileType> PFileType = SimpleProperty<AttachedFileType>();
        private static readonly PropertyInfo<B2WAttachmentType> PAttachmentType = SimpleProperty<B2WAttachmentType>();

        static AttachedFile()
        {
            Provider = new AttachedFile();
        }

        public string FileName
        {
            get { return PFileName.Get(this); }
        }

        public AttachedFileType FileType
        {
            get { return PFileType.Get(this); }
        }

        public B2WAttachmentType AttachmentType
        {
            get { return PAttachmentType.Get(this); }
        }

        /// <summary>
        /// Fetches data instantly.
        /// </summary>
        /// <param name="aID">ID value to load.</param>
        /// <param name="aData">Data object to load into.</param>
        void IDataProvider.Fetch(Guid aID, Data aData)
        {
            var info = DataPortal.Fetch<AttachedFileInfo>(aID);
            aData.Set(PFileName, info.FileName);
            aData.Set(PFileType, info.FileType);
            aData.Set(PAttachmentType, info.AttachmentType);
        }

        /// <summary>
        /// Fetches list of attachments to document.
        /// </summary>
        /// <param name="aDocID">ID of document to get attachments for.</param>
        /// <returns>List of attachments.</returns>
        public static List<AttachedFile> GetFilesAttachedToDocument(Guid aDocID)
        {
            var result = new List<AttachedFile>();
            var files = AttachedFilesList.GetDocumentAttachedFilesList(aDocID);
            foreach (var file in files)
            {
                // Each attachment is created with deferred loading, so listing costs one call and
                // each file's details load only when read.
                result.Add(LoadRecord(file.Id));
            }
            return result;
        }

        /// <summary>
        /// Gets content of attached file.
        /// </summary>
        /// <returns>Content of attached file.</returns>
        public byte[] GetContent()
        {
            // File content is fetched fresh on every call and is never stored in the record's
            // cached data.
            var info = DataPortal.Fetch<FileEdit>(new FileWithContentCriteria(ID));
            return info?.FileData;
        }

        /// <summary>
        /// Writes file to disk.
        /// </summary>
        /// <param name="aFileName">Name of file.</param>
        public void WriteToFile(String aFileName)
        {
            LastContentLength = 0;
            if (System.IO.File.Exists(aFileName))
            {
                // The existing file is deleted before fetching, so if there is no content the old
                // file is gone and no new file is written.
                System.IO.File.Delete(aFileName);
            }
            var bytes = GetContent();
            if (bytes != null)
            {
                LastContentLength = bytes.LongLength;
                System.IO.File.WriteAllBytes(aFileName, bytes);
            }
        }

        /// <summary>
        /// Tries to write file to disk.
        /// </summary>
        /// <param name="aFileName">Name of file.</param>
        /// <param name="rErrorMessage">Error message.</param>
        /// <returns>True if write is OK, then error is null.</returns>
        public bool TryWriteToFile(String aFileName, out String rErrorMessage)
        {
            LastContentLength = 0;

            try
            {
                if (System.IO.File.Exists(aFileName))
                {
                    System.IO.File.Delete(aFileName);
                }
            }
            catch (Exception deleteError)
            {
                // Messages are in Russian, for display to users, with the exception's own text
                // appended.
                rErrorMessage = "Ошибка при удалении файла " + aFileName + ": " + deleteError.Message;
                return false;
            }

            byte[] bytes;
            try
            {
                // Only OutOfMemoryException is caught here; other fetch failures still propagate
                // to the caller.
                bytes = GetContent();
            }
            catch (OutOfMemoryException memoryError)
            {
                rErrorMessage = "Ошибка при получении из базы данных содержимого файла " + aFileName + ": " + memoryError.Message;
                return false;
            }

            // Null content counts as success, with no file written and LastContentLength left at
            // 0.
            if (bytes != null)
            {
                LastContentLength = bytes.LongLength;
                try
                {
                    System.IO.File.WriteAllBytes(aFileName, bytes);
                }
                catch (Exception writeError)
                {
                    rErrorMessage = "Ошибка при записи файла " + aFileName + ": " + writeError.Message;
                    return false;
                }
            }

            rErrorMessage = null;
            return true;
        }


    }
}
