using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using DrasaVex.CoreLib;
using DrasaVex.Enums;
using DrasaVex.Client.UserInterface;

using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Recognizing;
using DrasaVex.Client.Main.Export.KprImport;

namespace DrasaVex.Client.Main.Export.Import
{
    /// <summary>
    /// Top of the tree: result, then units, then files, each level with its own error list. Error
    /// queries always look at the common errors before walking the units.
    /// </summary>
    public class ImportResult
    {
        /// <summary>
        /// Загрузка была прервана
        /// </summary>
        public bool Aborted;

        public bool AbortedByUser;

        /// <summary>
        /// Кол-во файлов для загрузки на момент завершения загрузки
        /// </summary>
        public int TaskFilesCount;

        /// <summary>
        /// Загруженные файлы, логически объединенные в блоки
        /// </summary>
        public IReadOnlyList<ImportedUnit> Units { get { return fUnits; } }

        /// <summary>
        /// Ошибки, соответствующие документу в целом
        /// </summary>
        public readonly ExchangeErrorsList CommonErrors = new ExchangeErrorsList(400);

        /// <summary>
        /// Краткое сообщение о причине отказа для вывода конечному пользователю
        /// </summary>
        public string ResultMessage;

        private readonly List<ImportedUnit> fUnits = new List<ImportedUnit>();

        public ImportResult()
        {
        }

        /// <summary>Метод для полноценного добавления записи для импортируемого документа, набора связанных файлов (блока)</summary>
        public ImportedUnit AddUnit()
        {
            var u = new ImportedUnit(this);
            fUnits.Add(u);
            return u;
        }

        public void RemoveUnit(ImportedUnit aItem)
        {
            // Removal is by reference; removing a unit does not reset its Parent.
            fUnits.RemoveAll(x => ReferenceEquals(x, aItem));
        }

        public ErrorLevel MaxErrorLevel()
        {
            var res = (int)CommonErrors.MaxErrorLevel();
            foreach (var u in fUnits)
            {
                var l = (int)u.MaxErrorLevel();
                if (l > res)
                    res = l;
            }
            return (ErrorLevel)res;
        }

        /// <summary>Есть ли сведения для того, чтобы вывести сообщение об ошибка, при котором можно было бы обратиться по справку в службу ТП B2Next</summary>
        public bool HasErrorToShow()
        {
            // Fatal common errors always qualify, because they are not tied to any file.
            if (CommonErrors.HasFatalError())
                return true;

            // если критической ошибкой была загрузка файла 2-НДФЛ, то Units (загруженные файлы) будет пустым, так как в данном случае более никакой информации не собирается,
            // а список проверяемых файлов будет один
            if (fUnits.Count == 0 && CommonErrors.HasCriticalError())
                return true;

            // если при загрузке одного файла произошла критическая ошибка и комплект не изменен, выводим её
            if (TaskFilesCount == 1 && fUnits.Count == 1 && !fUnits[0].IsImported && fUnits[0].HasCriticalErrors())
                return true;

            return false;
        }

        /// <summary> Полный текст ошибки для показа из известных ошибок. Не сама ошибка для точки её возникновения. </summary>
        public string GetErrorToShow()
        {
            // Priority order matches HasErrorToShow, so when that returns true this returns the
            // message it was based on; otherwise the result is an empty string.
            ExchangeError err = null;
            // общая для всех файлов ошибка с фатальной критичностью (ошибка доступа по сети, ошибка при записи протокола и т.п.)
            err = CommonErrors.GetFirstFatalError();
            if (err != null)
                return err.Message;

            // общие ошибки, без файлов
            if (fUnits.Count == 0)
            {
                err = CommonErrors.GetFirstCriticalError();
                if (err != null)
                    return err.Message;
            }

            // загружен с ошибкой один файл и в комлекте ничего не было
            if (fUnits.Count == 1 && !fUnits[0].IsImported)
            {
                err = fUnits[0].GetFirstCriticalError();
                if (err != null)
                    return err.Message;
            }

            return "";
        }

        public bool HasCriticalErrors()
        {
            if ((int)CommonErrors.MaxErrorLevel() >= (int)ErrorLevel.Critical)
                return true;
            foreach (var u in fUnits)
                if ((int)u.MaxErrorLevel() >= (int)ErrorLevel.Critical)
                    return true;
            return false;
        }

        public ExchangeError GetFirstCriticalError()
        {
            var err = CommonErrors.GetFirstCriticalError();
            if (err != null)
                return err;
            foreach (var u in fUnits)
            {
                err = u.GetFirstCriticalError();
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
            foreach (var u in fUnits)
                if ((int)u.MaxErrorLevel() >= (int)ErrorLevel.Fatal)
                    return true;
            return false;
        }

        public ExchangeError GetFirstFatalError()
        {
            var err = CommonErrors.GetFirstFatalError();
            if (err != null)
                return err;
            foreach (var u in fUnits)
            {
                err = u.GetFirstFatalError();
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
            // Counts recorded files, which may differ from TaskFilesCount when files were rejected
            // before a unit was added.
            return fUnits.Sum(x => x.Files.Count);
        }

        /// <summary>
        /// Получить все имеющиеся в результатах загрузки комплекты
        /// </summary>
        public List<DocSlot> AllImportedDocs()
        {
            // A unit is included only if it was imported and carries a DocSlot, matching
            // ImportedDocsCount below.
            var rv = new List<DocSlot>();
            foreach (var u in fUnits)
            {
                if (u.IsImported && u.Doc != null && u.Doc.Doc != null)
                    rv.Add(u.Doc.Doc);
            }
            return rv;
        }

        public int ImportedDocsCount()
        {
            var rv = 0;
            foreach (var u in fUnits)
                if (u.IsImported && u.Doc != null && u.Doc.Doc != null)
                    rv++;
            return rv;
        }

        public int NeedReloadsCount()
        {
            var rv = 0;
            foreach (var u in fUnits)
                if (u.NeedReload)
                    rv++;
            return rv;
        }

        public string BuildLogReportText(ExchangeReportFormat aFormat, Encoding aEncoding = null)
        {
            ExchangeReportFormer X;

            // если вообще ничего не прочитано и ошибок нет, то в выводе отчета не упоминаем о файлах
            bool needsFileHeaders = false;
            // Adds epilogues before writing the report. Every call adds them again, so building
            // several reports from one result repeats them.
            AddErrorsEpilogue();
            // File headers are needed only when more than one file was requested, but
            // WriteToReport does not read this flag.
            needsFileHeaders = TaskFilesCount > 1;

            // A custom encoding is honoured only for HTML; other formats come from the factory
            // default.
            if (aFormat == ExchangeReportFormat.Html && aEncoding != null)
                X = new HtmlExchangeReportFormer(aEncoding);
            else
                X = ExchangeReportFormer.CreateReportFormer(aFormat);

            X.StartReport(ExchangeReportTheme.Import);

            if (CommonErrors.Count > 0)
            {
                CommonErrors.WriteToReport(X);
            }

            // With no units but some common errors, those errors already explain the outcome, so
            // no empty-list banner is written.
            if (fUnits.Count == 0)
            {
                if (CommonErrors.Count == 0)
                {
                    // Zero tasked files means nothing was selected; otherwise files were requested
                    // but nothing was recorded for them.
                    if (TaskFilesCount == 0)
                        X.WriteEmptyListBanner("Список файлов к загрузке пуст.", false);
                    else
                        X.WriteEmptyListBanner("Сведения о загруженных отсутствуют.", false); // не выводим подробного текста ошибки, так как перед этим был уже выведен общий список ошибок
                }
            }
            else
            {
                foreach (var u in fUnits)
                    u.WriteToReport(X, needsFileHeaders);
            }

            X.EndReport();

            return X.Text;
        }

        public string BuildLogReportForUnit(ExchangeReportFormat aFormat, ImportedUnit aUnit, Encoding aEncoding = null)
        {
            // Epilogues are added to the whole result and also to aUnit. If aUnit belongs to this
            // result, its lists get the epilogue twice.
            AddErrorsEpilogue();
            aUnit.AddErrorsEpilogue();

            ExchangeReportFormer X;
            if (aFormat == ExchangeReportFormat.Html && aEncoding != null)
                X = new HtmlExchangeReportFormer(aEncoding);
            else
                X = ExchangeReportFormer.CreateReportFormer(aFormat);

            X.StartReport(ExchangeReportTheme.Import);

            if (CommonErrors.Count > 0)
            {
                CommonErrors.WriteToReport(X);
            }

            // aUnit is not required to belong to Units; it is written with this result's common
            // errors above it.
            aUnit.WriteToReport(X, true);

            X.EndReport();

            return X.Text;
        }

        /// <summary>
        /// Построить log-отчет, содержащий только записи с заданным минимальным уровнем серьезности проблемы
        /// </summary>
        public string BuildErrorsOnlyLogReportText(ExchangeReportFormat aFormat, ErrorLevel aMinErrorLevel, Encoding aEncoding = null)
        {
            ExchangeReportFormer X;

            bool needsFileHeaders = false;
            AddErrorsEpilogue();
            // Always true in errors-only reports; WriteToReportWithMinErrorLevel does not read it.
            needsFileHeaders = true;

            if (aFormat == ExchangeReportFormat.Html && aEncoding != null)
                X = new HtmlExchangeReportFormer(aEncoding);
            else
                X = ExchangeReportFormer.CreateReportFormer(aFormat);

            X.StartReport(ExchangeReportTheme.Import);

            if (CommonErrors.Count > 0)
                CommonErrors.WriteToReportWithMinErrorLevel(X, aMinErrorLevel);

            foreach (var u in fUnits)
            {
                // Units whose worst level is below the threshold are skipped, so an errors-only
                // report may contain only the start and end of the report.
                if ((int)u.MaxErrorLevel() >= (int)aMinErrorLevel)
                    u.WriteToReportWithMinErrorLevel(X, needsFileHeaders, aMinErrorLevel);
            }

            X.EndReport();

            return X.Text;
        }

        public void AddErrorsEpilogue()
        {
            CommonErrors.AddEpilogue();
            foreach (var u in fUnits)
                u.AddErrorsEpilogue();
        }

        /// <summary> Для использования в случае необходимости вывода только одной ошибки, например при невозможности обработать файл файлового загрузчика </summary>
        public static ImportResult CreateImportResultWithOneCritialUnit(string aErrorMessage, string aConclusion = null, DocSlot aDoc = null, bool aAbortedByUser = false)
        {
            var rv = new ImportResult();
            rv.TaskFilesCount = 1;
            var unit = rv.AddUnit();
            // ForceOverThreshold is passed so this single message is kept even if the list has hit
            // its 400-entry limit.
            unit.CommonErrors.Add(ErrorLevel.Critical, aErrorMessage, "", ErrorFlags.ForceOverThreshold, null, 0, 0);
            unit.Conclusion = aConclusion;
            if (aDoc != null)
            {
                // Subjects are created empty; only the DocSlot is kept, so report banners show the
                // target set without taxpayer details.
                unit.CreateDocWithSubjects();
                unit.Doc.Doc = aDoc;
            }

            // A user abort sets both flags, so checks on Aborted alone also cover it.
            if (aAbortedByUser)
            {
                rv.Aborted = true;
                rv.AbortedByUser = true;
            }

            return rv;
        }
    }
}
