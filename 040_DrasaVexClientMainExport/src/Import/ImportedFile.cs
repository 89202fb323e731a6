/*
 * Holds one source file of an import together with its own error list, its type and two
 * per-instance identifiers. All error queries delegate to Errors, and the text variants return an
 * empty string when no matching error exists. The constructor is internal, so instances come from
 * the owning unit, whose AddFile sets FileName and Type after construction.
 */
using System;

using DrasaVex.CoreLib;
using DrasaVex.Enums;
using DrasaVex.Client.UserInterface;

using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.KprImport;
using DrasaVex.Client.Main.Export.Recognizing;

namespace DrasaVex.Client.Main.Export.Import
{
    /// <summary>
    /// Загруженный из XML-файла документ
    /// </summary>
    public class ImportedFile
    {
        /// <summary>Блок файлов-источников, к которому относится этот файл</summary>
        public readonly ImportedUnit Parent;

        /// <summary>
        /// Загружаемый (импортируемый) файл, имя файла.
        /// </summary>
        public string FileName;

        /// <summary>Идентификатор записи (не связан с данными в файле)</summary>
        public readonly Guid ItemID = Guid.NewGuid();

        /// <summary>
        /// Сплошной счетчик (не связан с файлом)
        /// </summary>
        public readonly int ItemID2 = fItemID2Counter++;

        /// <summary>Коллекция ошибок, связанных с данным файлом</summary>
        public readonly ExchangeErrorsList Errors = new ExchangeErrorsList(400);

        /// <summary>Тип загружаемого файла</summary>
        public EnImportedFileType Type;

        internal ImportedFile(ImportedUnit aParent)
        {
            Parent = aParent;
        }

        public ErrorLevel MaxErrorLevel()
        {
            return Errors.MaxErrorLevel();
        }

        public bool HasCriticalError()
        {
            return Errors.HasCriticalError();
        }

        public ExchangeError GetFirstCriticalError()
        {
            return Errors.GetFirstCriticalError();
        }

        public string GetFirstCriticalErrorText()
        {
            var err = GetFirstCriticalError();
            return err != null ? err.Message : "";
        }

        public bool HasFatalError()
        {
            return Errors.HasFatalError();
        }

        public ExchangeError GetFirstFatalError()
        {
            return Errors.GetFirstFatalError();
        }

        public string GetFirstFatalErrorText()
        {
            var err = GetFirstFatalError();
            return err != null ? err.Message : "";
        }

        internal string GetFileTypeName()
        {
            // Only a subfile gets a label; main files, untyped files and any other value yield an
            // empty string, so report banners show just the file name for them.
            switch (Type)
            {
                case EnImportedFileType.None:
                    return "";
                case EnImportedFileType.MainFile:
                    return "";
                case EnImportedFileType.SubFile:
                    return "Дочерний файл";
                default:
                    return "";
            }
        }

        public string GetHtmlAnchor()
        {
            // Format "N" gives 32 hex digits without hyphens, so the anchor is "file" followed by
            // 32 characters and is unique per instance.
            return "file" + ItemID.ToString("N");
        }

        internal void AddErrorsEpilogue()
        {
            Errors.AddEpilogue();
        }

        /// <summary>
        /// Static, so numbering runs across all units and results: the first file created gets
        /// ItemID2 = 1, the next gets 2, and so on.
        /// </summary>
        private static int fItemID2Counter = 1;
    }
}
