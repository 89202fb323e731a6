using System;
using System.Collections.Generic;
using System.Linq;

using DrasaVex.CoreLib;
using DrasaVex.Enums;
using DrasaVex.Client.UserInterface;

using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.KprImport;
using DrasaVex.Client.Main.Export.Recognizing;

namespace DrasaVex.Client.Main.Export.Import
{
    /// <summary>
    /// Добавленный данные из каких-либо файлов ничего более не объединяющих артефакт документа, а именно - результат импортирования ф.4к,
    /// реквизты 3-НДФЛ и т.п.
    /// Может быть многофайловым
    /// </summary>
    public class ImportedUnit
    {
        /// <summary>Результат загрузки файлов, которому принадлежит этот блок</summary>
        public readonly ImportResult Parent;

        /// <summary>Коллекция файлов, имевших отношение к данному блоку</summary>
        public IReadOnlyList<ImportedFile> Files { get { return fFiles; } }

        /// <summary>
        /// Данные, добавленные в документ на основании этого блока
        /// </summary>
        public ImportedDocument Doc;

        /// <summary>Идентификатор записи (не связан с данными в файле)</summary>
        public readonly Guid ItemID = Guid.NewGuid();

        /// <summary>
        /// Завершающее сообщение к сведениям загрузщика о том, что был сделан по результатам загрузки 
        /// из данного блока и почему.
        /// Используется, когда данные из файла фактически добавлены не были
        /// </summary>
        public string Conclusion;

        /// <summary>
        /// Все ли в порядке с данными, загруженными из этого блока
        /// </summary>
        public bool IsImported;

        /// <summary>
        /// Имеются ли в результате загрузки этого блока ошибки, необратимо преобразовывающие комплект (справку о доходах),
        /// чтобы можно было отменить сделанные изменения путем перезагрузки единственного файла. 
        /// Например, автовыравнивание загружаемых файлов ф.4к/ЭП2016 - при загрузке файлов автовыравнивается только сам комплект,
        /// но не источники, после перезагрузки загруженные файлы получаются незавыравненными.
        /// Обратимые преобразования, например, замена ОКТМО (будет видно в отчете о загрузке).
        /// </summary>
        public bool NeedReload;

        /// <summary>
        /// При импорте были ограничения лицензии
        /// </summary>
        public bool IsLicenseTruncated;

        /// <summary>
        /// Ошибки, общие для всей группы файлов, входящих в эту единицу.
        /// Например, внутренние ошибки направлококи, не относящиеся ни к какому из файлов.
        /// </summary>
        public readonly ExchangeErrorsList CommonErrors = new ExchangeErrorsList(400);

        private readonly List<ImportedFile> fFiles = new List<ImportedFile>();

        internal ImportedUnit(ImportResult aParent)
        {
            Parent = aParent;
        }

        /// <summary>Метод для полноценного добавления записи для импортируемого документа, набора связанных файлов (блока)</summary>
        public ImportedFile AddFile(string aFileName, EnImportedFileType aType = EnImportedFileType.None)
        {
            // Parent, file name and type are set before the file joins the list, so report code
            // never sees a half-filled entry.
            var m = new ImportedFile(this);
            m.FileName = aFileName;
            m.Type = aType;
            fFiles.Add(m);
            return m;
        }

        public void RemoveFile(ImportedFile aItem)
        {
            // Compares by reference, so an equal but different ImportedFile is never removed by
            // accident; an unknown item is simply ignored.
            fFiles.RemoveAll(x => ReferenceEquals(x, aItem));
        }

        /// <summary>Создание объекта для загружаемого документа, содержащего только сведения о налогоплательщике</summary>
        public void CreateDocWithSubjects()
        {
            // Replaces any earlier Doc, dropping its Subjects and DocSlot.
            Doc = new ImportedDocument(this);
            Doc.Subjects = new ExchangeSubjects();
        }

        /// <summary>Создание объекта для загружаемого документа, содержащего только сведения о налогоплательщике</summary>
        public void CreateDocWithSubjects(DocSlot aDoc)
        {
            Doc = new ImportedDocument(this);
            Doc.Subjects = new ExchangeSubjects();
            Doc.Doc = aDoc;
        }

        /// <summary>
        /// ErrorLevel values are compared as ints, so this depends on higher levels having higher
        /// numbers; with no errors at all the result is whatever CommonErrors reports for an empty
        /// list.
        /// </summary>
        public ErrorLevel MaxErrorLevel()
        {
            var res = (int)CommonErrors.MaxErrorLevel();
            foreach (var f in fFiles)
            {
                var l = (int)f.MaxErrorLevel();
                if (l > res)
                    res = l;
            }
            return (ErrorLevel)res;
        }

        /// <summary>
        /// Critical or anything above it counts, so a Fatal error also makes this true.
        /// </summary>
        public bool HasCriticalErrors()
        {
            if ((int)CommonErrors.MaxErrorLevel() >= (int)ErrorLevel.Critical)
                return true;
            foreach (var f in fFiles)
                if ((int)f.MaxErrorLevel() >= (int)ErrorLevel.Critical)
                    return true;
            return false;
        }

        /// <summary>
        /// Common errors are searched before file errors, and files in the order they were added,
        /// so the first error found is stable between calls.
        /// </summary>
        public ExchangeError GetFirstCriticalError()
        {
            var err = CommonErrors.GetFirstCriticalError();
            if (err != null)
                return err;
            foreach (var f in fFiles)
            {
                err = f.GetFirstCriticalError();
                if (err != null)
                    return err;
            }
            return null;
        }

        public string GetFirstCriticalErrorText()
        {
            var err = GetFirstCriticalError();
            return err != null ? err.Message : "";
        }

        public bool HasFatalErrors()
        {
            if ((int)CommonErrors.MaxErrorLevel() >= (int)ErrorLevel.Fatal)
                return true;
            foreach (var f in fFiles)
                if ((int)f.MaxErrorLevel() >= (int)ErrorLevel.Fatal)
                    return true;
            return false;
        }

        public ExchangeError GetFirstFatalError()
        {
            var err = CommonErrors.GetFirstFatalError();
            if (err != null)
                return err;
            foreach (var f in fFiles)
            {
                err = f.GetFirstFatalError();
                if (err != null)
                    return err;
            }
            return null;
        }

        public string GetFirstFatalErrorText()
        {
            var err = GetFirstFatalError();
            return err != null ? err.Message : "";
        }

        public int ProcessedFilesCount()
        {
            return fFiles.Count;
        }

        /// <summary>
        /// Adds the unit-wide errors to the errors of every file; a unit with no files counts only
        /// its common errors.
        /// </summary>
        public int GetErrorsCount(bool aIncludeSkipped)
        {
            var rv = CommonErrors.GetErrorsCount(aIncludeSkipped);
            rv += fFiles.Sum(x => x.Errors.GetErrorsCount(aIncludeSkipped));
            return rv;
        }

        public int GetWarningsCount(bool aIncludeSkipped)
        {
            var rv = CommonErrors.GetWarningsCount(aIncludeSkipped);
            rv += fFiles.Sum(x => x.Errors.GetWarningsCount(aIncludeSkipped));
            return rv;
        }

        /// <summary>
        /// Вывести краткое сообщение о загрузке одного-единственного файла на основании свойств и кол-ва ошибок.
        /// Если аAfterIsImportedWord = true, то подразумевается, что описание данных будет выведено в предыдущем предложении,
        /// например, в панеле свойств ("Загружена ф.4к-НДФЛ за I кв. 2014"),
        /// и не всегда сообщение о загрузке с ошибкой об этом должно выводится после ("ф.4к-НДФЛ за I кв. 2014 загружена, имеются ошибки")
        /// </summary>
        public string GetConclusionText(bool aAfterIsImportedWord)
        {
            // Order matters: IsImported is checked first, so an imported unit reports success with
            // "has errors" even if some error is Critical or Fatal.
            string rv = null;

            var maxErrorLevel = MaxErrorLevel();
            if (IsImported)
            {
                if (fFiles.Count > 1)
                    rv = "Файлы загружены.";
                else
                    rv = "Файл загружен.";

                // Warning and above count as errors, Information only as warnings. With no
                // problems and aAfterIsImportedWord set, the text becomes empty because the caller
                // has already said the data was loaded.
                if (maxErrorLevel >= ErrorLevel.Warning)
                    rv += " Имеются ошибки.";
                else if (maxErrorLevel == ErrorLevel.Info)
                    rv += " Имеются предупреждения.";
                else if (aAfterIsImportedWord)
                    rv = "";

                // The licence note is added after the error wording, so it still shows when the
                // earlier step has emptied the text.
                if (IsLicenseTruncated)
                    rv = Stuff.Combine(rv, " ", "Часть данных не загружена ввиду лицензионных ограничений.");
            }
            else if (maxErrorLevel == ErrorLevel.Fatal)
            {
                // For Fatal, the first critical error is used; Fatal counts as critical, so a
                // fatal message can be picked up here.
                rv = GetFirstCriticalErrorText();
                if (Stuff.IsNullOrEmpty(rv))
                    rv = "Ошибка загрузки.";
            }
            else if (maxErrorLevel == ErrorLevel.Critical)
            {
                // When the caller already names the data, only the error text is shown; otherwise
                // the fixed prefix comes first and the error text follows it.
                if (aAfterIsImportedWord)
                {
                    rv = GetFirstCriticalErrorText();
                    if (Stuff.IsNullOrEmpty(rv))
                        rv = "Ошибка загрузки.";
                }
                else
                {
                    rv = "Ошибка загрузки.";
                    var firstCritical = GetFirstCriticalErrorText();
                    if (Stuff.NotNullOrEmpty(firstCritical))
                        rv += " " + firstCritical;
                }
            }
            else
            {
                // Not imported and no Critical or Fatal error: only the generic failure wording,
                // with plural or singular chosen by file count.
                if (fFiles.Count > 1)
                    rv = "Файлы не были загружены.";
                else
                    rv = "Файл не был загружен.";
            }

            return rv;
        }

        /// <summary>
        /// aNeedsFileHeader is accepted but never read here.
        /// </summary>
        internal void WriteToReport(ExchangeReportFormer X, bool aNeedsFileHeader)
        {
            // используем информацию о загруженных файлах, доступную во временных структурах
            var fileInfo = fFiles.Select(x => new ExchangeReportImportedFileInfo { TypeName = x.GetFileTypeName(), FileName = x.FileName }).ToList();
            X.WriteImportedFilesBanner(fileInfo, GetHtmlAnchor());

            if (Doc != null)
                X.WriteImportedSubjectsBanner(Doc.Subjects);

            // если документ загружен успешно, то имя документа он будет выведено при подведении итогов загрузки и здесь его повторять не надо
            if (IsImported)
            {
                // When IsImported is set, Doc is read without a null check, so any code that marks
                // a unit imported must first create Doc.
                if (Doc.Doc != null)
                    X.WriteImportedToDocBanner(Doc.Doc);
            }
            else
            {
                // если загрузить не удалось, но был заполнен Conclusion - добавляем причину в отчет
                if (Stuff.NotNullOrEmpty(Conclusion))
                    X.WriteImportedBadConclusionBanner(Conclusion);
            }

            // общие ошибки
            if (CommonErrors.Count > 0)
                CommonErrors.WriteToReport(X);

            // With one file the file banner has already been written above, so no per-file sub
            // banner is added.
            if (fFiles.Count == 1)
            {
                // один файл

                // если ошибок в одном файле нет, но была в общих, то конкретный файл не выводим
                // если кроме общих ошибок иные отсутствуют, то подразумевается, что практически всегда выводится сообщение
                // о загрузке (или неудаче загрузки) файлов в целом и более детальное сообщение об общей ошибке может нести излишнюю информацию
                if (fFiles[0].Errors.Count > 0 || CommonErrors.Count == 0)
                    fFiles[0].Errors.WriteToReport(X);
            }
            else
            {
                // несколько файлов

                // если есть критическая/фатальная ошибка в комплекте, а всех файлах нет ошибок - ничего больше не пишем
                {
                    // With several files, if a common critical error exists and no file has errors
                    // of its own, the per-file lists would only repeat clean file names, so they
                    // are skipped.
                    var fileErrorsCount = fFiles.Sum(x => x.Errors.Count);
                    if (CommonErrors.HasCriticalError() && fileErrorsCount == 0)
                        return;
                }

                // если ошибка загрузки комплекта, а всех файлах нет ошибок - ничего больше не пишем
                {
                    var fileErrorsCount = fFiles.Sum(x => x.Errors.Count);
                    // Same rule for a unit that was not imported: with no file errors, listing
                    // clean files adds nothing to the conclusion already written.
                    if (!IsImported && fileErrorsCount == 0)
                        return;
                }

                // выводим для каждого файла список ошибок, если они есть, при этом файлы без ошибок все-равно упоминаем
                foreach (var file in fFiles)
                {
                    // Every file gets a sub banner even with no errors, so all files of the set
                    // are listed.
                    X.WriteImportedFileSubBanner(file.GetFileTypeName(), file.FileName, file.GetHtmlAnchor());
                    file.Errors.WriteToReport(X);
                }
            }
        }

        /// <summary>
        /// Unlike WriteToReport, no file or subject banners are written, and files below the
        /// threshold are left out entirely. The fileInfo list built below is never used.
        /// </summary>
        internal void WriteToReportWithMinErrorLevel(ExchangeReportFormer X, bool aNeedsFileHeader, ErrorLevel aMinErrorLevel)
        {
            // используем информацию о загруженных файлах, доступную во временных структурах
            var fileInfo = fFiles.Select(x => new ExchangeReportImportedFileInfo { TypeName = x.GetFileTypeName(), FileName = x.FileName }).ToList();
            // при выводе ошибок не пишем информацию о файлах в целом

            // ошибки комплекта не выводим

            // общие ошибки
            if ((int)CommonErrors.MaxErrorLevel() >= (int)aMinErrorLevel)
                CommonErrors.WriteToReportWithMinErrorLevel(X, aMinErrorLevel);

            if (fFiles.Count == 1)
            {
                // один файл

                if ((int)fFiles[0].MaxErrorLevel() >= (int)aMinErrorLevel)
                    fFiles[0].Errors.WriteToReportWithMinErrorLevel(X, aMinErrorLevel);
            }
            else
            {
                // выводим для каждого файла список ошибок, если они соответствуют заданному условию, при этом файлы без ошибок не упоминаем
                foreach (var file in fFiles)
                {
                    if ((int)file.MaxErrorLevel() >= (int)aMinErrorLevel)
                    {
                        X.WriteImportedFileSubBanner(file.GetFileTypeName(), file.FileName, file.GetHtmlAnchor());
                        file.Errors.WriteToReportWithMinErrorLevel(X, aMinErrorLevel);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the epilogue to common errors and then to each file's list; calling it again
        /// repeats it on every list.
        /// </summary>
        internal void AddErrorsEpilogue()
        {
            CommonErrors.AddEpilogue();
            foreach (var file in fFiles)
                file.AddErrorsEpilogue();
        }

        /// <summary>
        /// Uses the same "file" prefix as ImportedFile anchors; both come from separate Guids, so
        /// they do not collide.
        /// </summary>
        public string GetHtmlAnchor()
        {
            return "file" + ItemID.ToString("N");
        }
    }
}
