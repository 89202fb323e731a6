using System.IO;
using System.Text.RegularExpressions;

using DrasaVex.CoreLib;
using DrasaVex.Enums;
using DrasaVex.Domain;
using DrasaVex.Client.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Dicts;
using DrasaVex.Client.Main.Export.Recognizing;
using DrasaVex.Client.Main.Export.KprImport;
using DrasaVex.Client.Main.Export.ExtraImpExp.Import;

namespace DrasaVex.Client.Main.Export.Import
{
    // Методы для импорта
    internal static class ImportCore
    {
        /// <summary>
        /// Проверить по расширению и по содержимому, является ли файл файлом экспорта с поддержкой исключительно при загрузке из левого нижнего окна ("Работа с файлам /Импорт")
        /// </summary>
        internal static bool IsDeniedForMultiFilesImport(string aFileName, out string rErrorMessage)
        {
            rErrorMessage = null;

            // Only the file name with its extension is matched, so the folders in the path never
            // affect the check.
            string fileName = Stuff.SplitFileName(aFileName, EnSplitFilePart.NameAndExt);
            // если файла нет - быстрый выход
            if (Stuff.IsNullOrEmpty(fileName))
                return false;

            // 2-НДФЛ
            foreach (var re in EnsureRegexesCompiled(ref fDeniedFileRegexes_Ndfl, cDeniedFilePatterns_Ndfl))
            {
                // Matching ignores case, so "no_ndfl2_x.XML" is turned away the same as the
                // upper-case form.
                if (re.IsMatch(fileName))
                {
                    rErrorMessage = "Файлы со сведениями 2-НДФЛ предполагают отдельно настраиваемую загрузку. " +
                                    "Их следует загружать либо из меню \"Инструменты\" / \"Загрузить данные из файлов 2-НДФЛ\", " +
                                    "либо из конкретного редактируемого документа (создать или открыть нужный документ на редактирование, далее меню \"Документ\" / \"Импортировать данные из XML-файла отчетности\").";
                    return true;
                }
            }

            // ПФР
            foreach (var re in EnsureRegexesCompiled(ref fDeniedFileRegexes_Pfr, cDeniedFilePatterns_Pfr))
            {
                if (re.IsMatch(fileName))
                {
                    rErrorMessage = "Файлы, содержащие сведения персонифицированного учета, следует загружать из редактируемого документа " +
                                    "(создать или открыть нужный документ на редактирование, далее меню \"Документ\" / \"Импортировать данные из XML-файла отчетности\").";
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Загрузить данные из одного файла в документ. Результат может отсутствовать даже без ошибки - если загрузка файла невозможна
        /// из-за лицензионных ограничений. Пустой результат для ситуации однофайлового импорта трактуется как
        /// безоговорочный отказ.
        /// </summary>
        public static ImportResult ImportToDocument(DocSlot aDoc, string aFileName, IProgressBlock aProgress)
        {
            // Null is returned only when the Kpr importer reports a licence limit; every other
            // path returns a result holding one unit and one file.
            ImportResult Rez = null;
            ImportedUnit curUnit = null;
            ImportedFile curFile = null;
            string errmsg;
            KprImporter KImport = null;
            RecognizedData Desc = null;
            bool isLicenseLimit = false;

            Rez = new ImportResult();
            Rez.TaskFilesCount = 1;
            curUnit = Rez.AddUnit();
            curFile = curUnit.AddFile(aFileName, EnImportedFileType.MainFile);

            // распознавание файла
            if (!RecognizeFile(aFileName, out Desc, out errmsg))
            {
                curFile.Errors.Add(ErrorLevel.Critical, errmsg, "", ErrorFlags.None, null, 0, 0);
            }
            else
            {
                if (Desc.IsSubFile)
                {
                    // Sub files are rejected here because they can only be loaded through their
                    // main file.
                    curFile.Errors.Add(ErrorLevel.Critical, "Данный файл является дочерним файлом многофайлового документа (документа, содержимое которого разбито на несколько файлов). Для загрузки этого документа найдите и укажите основной файл.", "", ErrorFlags.None, null, 0, 0);
                }
                else
                {
                    switch (Desc.ImportEngine)
                    {
                        case EnImportEngine.None:
                            curFile.Errors.Add(ErrorLevel.Critical, "Не удалось определить модуль, ответственный за загрузку этого файла.", "", ErrorFlags.None, null, 0, 0);
                            break;
                        case EnImportEngine.Kpr:
                            // загрузка файла
                            KImport = new KprImporter();
                            KImport.ImportFileToDocument(aDoc, curFile, Desc, aProgress, out isLicenseLimit);
                            if (isLicenseLimit)
                                Rez = null;
                            break;
                        case EnImportEngine.Form3:
                            // загрузчик формы 3 получает комплект, в который загружается файл, через Doc
                            curUnit.Doc = new ImportedDocument(curUnit) { Doc = aDoc };
                            ExtraImport.execExtraImport(curFile, Rez, Desc);
                            break;
                        default:
                            curFile.Errors.Add(ErrorLevel.Critical, "Неизвестный модуль, ответственный за загрузку этого файла (" + Desc.ImportEngine + ").", "", ErrorFlags.None, null, 0, 0);
                            break;
                    }

                    // The OKTMO check runs only after a successful import that produced Doc, so
                    // its notes are added on top of the import outcome.
                    if(Rez != null && curUnit != null && curUnit.IsImported && curUnit.Doc != null)
                        CheckForImportedDocMatchesDocSlot(aDoc, curUnit);
                }
            }
            
            // The epilogue is added once, after all import and OKTMO messages, so it comes after
            // them.
            if (Rez != null)
                Rez.AddErrorsEpilogue();

            return Rez;
        }

        /// <summary>
        /// Only warns and never changes the set: on export the set's OKTMO always wins over the
        /// file's.
        /// </summary>
        internal static void CheckForImportedDocMatchesDocSlot(DocSlot aDocSlot, ImportedUnit aImUnit)
        {
            if (aDocSlot != null && aImUnit != null && aImUnit.Doc != null && aImUnit.Doc.Subjects != null)
            {
                var ts = aImUnit.Doc.Subjects;
                if (Stuff.NotNullOrEmpty(ts.Tp.OKTMO))
                {
                    // в документе есть ОКТМО
                    if (Stuff.NotNullOrEmpty(aDocSlot.Stream.Oktmo))
                    {
                        // A mismatch is logged on the unit; an empty OKTMO in the set is logged on
                        // the whole result instead, so it appears once above all units.
                        if (aDocSlot.Stream.Oktmo != ts.Tp.OKTMO)
                        {
                            // ОКТМО не совпадают
                            aImUnit.CommonErrors.Add(ErrorLevel.Info,
                                "ОКТМО из загружаемого файла (" + ts.Tp.OKTMO + 
                                ") не совпадает с ОКТМО из комплекта отчетности, в который загружается документ (" + aDocSlot.Stream.Oktmo +
                                "). При выгрузке будет использован ОКТМО из комплекта отчетности.",
                                "", ErrorFlags.None, null, 0, 0);
                        }
                    }
                    else
                    {
                        // если ОКТМО пустой, то при выгрузке ОКТМО или автозаполнится или будут предложены нужные в диалоге выгрузки
                        // показываем предупреждение потому, что иначе при выгрузке возникает предупреждение и совсем уж неожиданно
                        aImUnit.Parent.CommonErrors.Add(ErrorLevel.Info,
                            "В комплекте отчетности, куда загружается файл, не указан ОКТМО. ОКТМО из загружаемого файла: " + ts.Tp.OKTMO + ". При выгрузке будет использован ОКТМО из комплекта отчетности (сейчас пустой).",
                            "", ErrorFlags.None, null, 0, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Проверить документ на возможность его обработки библиотекой распознавания, но не проверяя его по дисклеймеру
        /// </summary>
        public static bool RecognizeFile(string aFileName, out RecognizedData rData, out string rErrorMessage)
        {
            rData = null;
            rErrorMessage = "";

            // The recognizer's LastError is the only failure signal; a non-empty value stops the
            // check before license lookup.
            rData = Recognizer.RecognizeFile(aFileName);
            if (Stuff.NotNullOrEmpty(rData.LastError))
            {
                rErrorMessage = rData.LastError;
                return false;
            }

            // Runs before the template checks so BigDocMainTemplateNum is set even when the file
            // turns out to be a sub file.
            FindLicenseAlternatives(rData);

            // A Kpr file with no main template is accepted only when its exchange template is a
            // known sub file template; it is then flagged as a sub file rather than rejected.
            if (rData.ImportEngine == EnImportEngine.Kpr && rData.MainTemplateNum == 0)
            {
                if (rData.ExchangeTemplateNum == 0)
                {
                    rErrorMessage = "Не удалось определить тип отчетной формы загружаемого файла.";
                    return false;
                }
                if (ExchangeTemplatesDicts.IsSubFileTemplate(rData.ExchangeTemplateNum))
                    rData.IsSubFile = true;
                else
                {
                    rErrorMessage = "Не удалось определить тип отчетной формы загружаемого файла.";
                    return false;
                }
            }

            rErrorMessage = "";
            return true;
        }

        // при загрузке ограничения на кол-во разделов в выгружаемом файле подразумевают, что при НЕизменном комплекте существует несколько (2 или 3) файлов с одним и тем же номером стр. 020 и
        // разным номером стр. 010 - и все они загружены. При этом при загрузке НЕ учитывыается OKTMO_Sign, но по факту имеется не несколько лицензий на выгрузку одного комплекта, а
        // несколько рабочих комплектов на выгрузку, которые после выгрузки снятия ограничения по выгружаемым файлам не объединяются, и пользователь может, например, экспортить
        // отдельно файл для ИФНС, отдельно - для ПФР, для этого достаточно отличия в 1 символий в кодах ИФНС или ОКТМО.
        internal static void FindLicenseAlternatives(RecognizedData aRData)
        {
            // все в одну строчку (если что - в одну функцию)
            aRData.BigDocMainTemplateNum =
                aRData.MainTemplateNum == 566 ? 562 : (
                    aRData.MainTemplateNum == 655 ? 656 : (
                        aRData.MainTemplateNum == 751 ? 752 : 0));
        }

        #region Работа с регексами и собственные проверки попадания файла в черные списки

        /// <summary>
        /// Compiles the patterns once and caches them through the ref field. Two threads starting
        /// at the same time may both compile, and the last one's array is the one kept.
        /// </summary>
        private static Regex[] EnsureRegexesCompiled(ref Regex[] rRegexes, string[] aPatterns)
        {
            if (rRegexes == null)
            {
                rRegexes = new Regex[aPatterns.Length];
                for (var i = 0; i < aPatterns.Length; i++)
                    rRegexes[i] = new Regex(aPatterns[i], RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            }
            return rRegexes;
        }

        private static Regex[] fDeniedFileRegexes_Ndfl = null;

        private static string[] cDeniedFilePatterns_Ndfl = new[] {
            @"^NO_NDFL2_.+\.xml$",                       // файл со сведениями 2-НДФЛ
        };

        private static Regex[] fDeniedFileRegexes_Pfr = null;

        private static string[] cDeniedFilePatterns_Pfr = new[] {
            @"^NO_NDFL6\.2_.+\.xml$",
            @"^NO_RASCHSV_.+\.xml$",
            @"^ПФР_.+_СЗВ-СТАЖ_.+\.xml$",
            @"^ПФР_.+_СЗВ-КОРР_.+\.xml$",
            @"^PFR-700-Y-.+-ORG-.+-DCK-.+\.xml$",
        };
        #endregion

    }
}
