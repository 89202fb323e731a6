/*
 * Imports a 2023-format РСВ XML report into the current document in several stages. CheckHeader
 * checks the root element, the file id prefix and the format version. LoadAndCheckTaxpayer reads
 * the taxpayer and the reporting period, and LoadPersonsFromCurrentFile registers people for
 * linking. LoadDataFromCurrentFile then runs for each file. It fills the summary (КПО) cell
 * storage once, from the first file loaded, and turns each ПерсСвСтрахЛиц node into a RootRec
 * subdocument. PrepareImport must run first, because it reads the target period and creates the
 * cell storage that every later write goes through, both as fKprCells and its alias c.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Pfr.Import.Rsv
{
    // Выполняет загрузку файла загрузки отчетности РСВ формата 2023
    internal class Import_Rsv_2023 : PfrDomImportBase
    {
        public Import_Rsv_2023() { }

        protected const string cFormName = "РСВ";

        /// <summary>
        /// Written into the document as MainTemplateNum, but only when the imported document has no
        /// period yet (see LoadAndCheckTaxpayer).
        /// </summary>
        protected const int cTemplateNum = 940;

        /// <summary>
        /// Subdocument type stamped on every RootRec built by ParseRsvPBlockNode_2023.
        /// </summary>
        protected const PfrSubDocType cSubDocType = PfrSubDocType.RsvData2023;

        // ОТЧЕТНЫЙ ПЕРИОД В ХО, В КОТОРЫЙ ПРОИСХОДИТ ЗАГРУЗКА

        protected int fRepYear = 0;

        protected B2WMonth fRepMonth = B2WMonth.None;

        protected DateTime fRepDate = default(DateTime);

        protected string fPlaceCode = null;

        protected HashSet<Guid> fImportedPersons = null;

        protected bool fIsCorrection = false;

        /// <summary>
        /// Makes sure the summary cells are read and saved only once per import, from the first
        /// file loaded. Later files contribute only personal records.
        /// </summary>
        protected bool fIsKprPartLoaded = false;

        /// <summary>
        /// Set in PrepareImport to the same object as fKprCells, so writes through c and through
        /// fKprCells land in one storage.
        /// </summary>
        protected IKprCellsStorage c = null;  // Алиас fKprCells

        /// <summary>
        /// Each member's value is the file's ВерсФорм with the dot removed: "5.05" becomes 505 and
        /// "5.06" becomes 506.
        /// </summary>
        protected enum EnFormatVersion
        {
            None,
            f505 = 505,
            f506 = 506
        }

        /// <summary>
        /// Set by CheckHeader and set again for every file in LoadDataFromCurrentFile, so it always
        /// matches the file being read.
        /// </summary>
        protected EnFormatVersion fFormatVersion = EnFormatVersion.None;

        protected override string FormName() => cFormName;

        /// <summary>
        /// People from the file are matched to the dictionary by SNILS.
        /// </summary>
        protected override EnPersonLinkingSpecifics GetPersonLinkingSpecifics()
            => EnPersonLinkingSpecifics.Snils;

        /// <summary>
        /// Returns null when the user cancels either the file dialog or the options form, which
        /// stops the import. Appending import is both disabled in the form and forced off here, so
        /// each import replaces rather than adds.
        /// </summary>
        protected override IReadOnlyList<string> AskFilesForImportToDocument
            (DocSlot aDoc, System.Windows.Forms.IWin32Window aOwner)
        {
            var lFileNames = CommonAskFileNames(aDoc, aOwner);
            if (lFileNames == null) return null;

            // Linking is required, so the options form always asks how to use the persons
            // dictionary. The choice is kept in fUseLinking and drives LoadSection3.
            var lData = new PfrImportOptionsForm.Data()
            {
                RequireLinking = true,
                AllowAppendingImport = false
            };
            if (!PfrImportOptionsForm.Execute(lData))
                return null;

            fUseLinking = lData.UsePersonsDict;
            fIsAppendingImport = false;

            return lFileNames;
        }

        protected override void PrepareImport()
        {
            // Отчетный период в ХО, в который идет загрузка

            fRepYear = fDoc.Period.Year;

            fRepMonth = fDoc.Period.Month;
            fRepDate = fDoc.Period.BeginDate.Denull();

            fIsCorrection = fDoc.IsCorrection();

            // Множество загружаемых страхователями для связывания

            fImportedPersons = new HashSet<Guid>();

            // Будем сразу загружать ячейки КПО для последующей записи в БД

            EnsureKprCellsCreated();
            // The alias is taken after EnsureKprCellsCreated, so it never points at a storage that
            // has not been created yet.
            c = fKprCells;
        }

        // Проверяет заголовок загружаемого файла
        protected override void CheckHeader()
        {
            // The root element must be named Файл, or the import aborts with a critical error.
            HeaderCheck_RootNameRequired("Файл");

            var xRoot = fXml.Root;

            var idFile = HeaderCheck_AttributeNotEmptyRequired(xRoot, "ИдФайл");
            // The ИдФайл prefix is compared ordinally, so case and culture do not loosen the
            // check. Any other prefix is reported as a probable format mismatch.
            if (!idFile.StartsWith("NO_RASCHSV_", StringComparison.Ordinal))
                throw CriticalError(PossiblyFormatMismatchMessage
                    ($"Неверное значение атрибута ИдФайл ({idFile})."));

            fFormatVersion = LoadFormatVersion();
        }

        // Загружает и проверяет номер версии формата
        private EnFormatVersion LoadFormatVersion()
        {
            var xRoot = fXml.Root;

            // A missing or empty ВерсФорм aborts inside HeaderCheck_AttributeNotEmptyRequired
            // before the switch runs.
            var verForm = HeaderCheck_AttributeNotEmptyRequired(xRoot, "ВерсФорм");

            switch (verForm)
            {
                // Versions 5.01 to 5.04 get their own message saying older files cannot be loaded
                // into this period. Unknown versions fall to the default branch with a generic
                // message. Only 5.05 and 5.06 return.
                case "5.01":
                case "5.02":
                case "5.03":
                case "5.04":
                    throw CriticalError(PossiblyFormatMismatchMessage
                        ("Загрузка файлов отчетной формы РСВ формата до 2023 года (ВерсФорм=5.01-5.04) не поддерживается в документы этого отчетного периода)."));
                case "5.05":
                    return EnFormatVersion.f505;
                case "5.06":
                    return EnFormatVersion.f506;
                default:
                    throw CriticalError(PossiblyFormatMismatchMessage
                        ($"Неизвестная или не поддерживаемая версия формата файла (ВерсФорм=\"{verForm}\")."));
            }
        }

        // Загружает и проверяет данные страхователя
        protected override void LoadAndCheckTaxpayer()
        {
            // Загружает регистрационные данные

            int fileRepYear = default;
            B2WMonth fileRepMonth = default;

            string first = null;
            string second = null;
            string third = null;
            var error = "";
            // The Документ node and a КНД equal to the expected constant are both required. Either
            // one missing stops the import.
            var xRep = HeaderCheck_NodeByXPathRequired(fXml.Root, "Документ");
            var knd = HeaderCheck_AttributeValueRequired(xRep, "КНД", "1151111");

            // StableToInt(0) turns an unparsable ОтчетГод into 0, which then differs from the
            // document year and triggers the warning below.
            fileRepYear = HeaderCheck_AttributeNotEmptyRequired(xRep, "ОтчетГод")
                .StableToInt(0);

            var svc = HeaderCheck_AttributeNotEmptyRequired(xRep, "Период");

            // An unknown period code is fatal. A known code for a different year or quarter only
            // asks the user, through AskBreakingWarning, whether to go on.
            if (!ParsePeriodCode(svc, out fileRepMonth))
            {
                error = $"Неправильный или нераспознаваемый код отчетного периода в файле ({svc}).";
                throw CriticalError(error);
            }
            else if (fDoc.Period.Year != fileRepYear || fDoc.Period.Month != fileRepMonth)
            {
                error = $"Отчетный период загружаемого файла ({Period.YearAndMonthToString(fileRepYear, fileRepMonth)}) отличается от отчетного периода документа, в который идет загрузка ({fDoc.Period.Year}).";
                AskBreakingWarning(error, cContunieImportStrongQuestion);
            }

            // ПоМесту must be one of the listed codes. The value is kept in fPlaceCode, and
            // ParseKprHeaders also copies it into a summary cell.
            fPlaceCode = HeaderCheck_AttributeValueRequired(xRep, "ПоМесту", new[] { "112", "120", "121", "122", "124", "214", "217", "222", "240", "335", "350" }, false);

            // A legal-entity block is tried first, then a private-person block. The INN is
            // required in either, while КПП and ОГРНИП default to empty. A file with neither block
            // aborts.
            var xSvNp = xRep.XPathSelectElement("СвНП/НПЮЛ");
            PersonNature nature = default;

            if (xSvNp != null)
            {
                nature = PersonNature.LegalPerson;

                first = HeaderCheck_AttributeNotEmptyRequired(xSvNp, "ИННЮЛ");
                second = xSvNp.StringAttribute("КПП", "");
            }
            else
            {
                xSvNp = xRep.XPathSelectElement("СвНП/НПФЛ");

                if (xSvNp != null)
                {
                    nature = PersonNature.PrivatePerson;

                    first = HeaderCheck_AttributeNotEmptyRequired(xSvNp, "ИННФЛ");
                    third = xSvNp.StringAttribute("ОГРНИП", "");
                }
                else
                    throw CriticalError(PossiblyFormatMismatchMessage($"Ожидается узел Файл/Документ/СвНП/НПЮЛ или НПФЛ."));
            }

            // The import unit's document is created on first use, so several files can share it.
            if (fImUnit.Doc == null)
                fImUnit.CreateDocWithSubjects();

            // The taxpayer is filled only while its INN is empty, so with several files the first
            // file's taxpayer is kept.
            if (String.IsNullOrEmpty(fImUnit.Doc.Subjects.Tp.Inn))
            {
                fImUnit.Doc.Subjects.Tp.Nature = nature;
                fImUnit.Doc.Subjects.Tp.Inn = first;
                fImUnit.Doc.Subjects.Tp.Kpp = second;
                fImUnit.Doc.Subjects.Tp.OGRN = third;
            }

            // Year 0 means no period has been set yet. The file's year and quarter, the template
            // number and the КНД are then written once, and later files do not override them.
            if (fImUnit.Doc.Subjects.Doc.Period.Year == 0)
            {
                fImUnit.Doc.Subjects.Doc.Period.Year = fileRepYear;
                fImUnit.Doc.Subjects.Doc.Period.Month = fileRepMonth;
                fImUnit.Doc.Subjects.Doc.MainTemplateNum = cTemplateNum;
                fImUnit.Doc.Subjects.Doc.Knd = knd;
            }
        }

        /// <summary>
        /// Maps a period code to a quarter. The switch accepts three groups of four codes, each
        /// group covering Quartal1 to Quartal4 in order: "21", "51" and "83" all give Quartal1, and
        /// "34", "90" and "86" all give Quartal4. Any other code sets None and returns false.
        /// </summary>
        private bool ParsePeriodCode(string aCode, out B2WMonth rMonth)
        {
            switch (aCode)
            {
                case "21":
                    rMonth = B2WMonth.Quartal1;
                    break;
                case "31":
                    rMonth = B2WMonth.Quartal2;
                    break;
                case "33":
                    rMonth = B2WMonth.Quartal3;
                    break;
                case "34":
                    rMonth = B2WMonth.Quartal4;
                    break;
                case "51":
                    rMonth = B2WMonth.Quartal1;
                    break;
                case "52":
                    rMonth = B2WMonth.Quartal2;
                    break;
                case "53":
                    rMonth = B2WMonth.Quartal3;
                    break;
                case "90":
                    rMonth = B2WMonth.Quartal4;
                    break;
                case "83":
                    rMonth = B2WMonth.Quartal1;
                    break;
                case "84":
                    rMonth = B2WMonth.Quartal2;
                    break;
                case "85":
                    rMonth = B2WMonth.Quartal3;
                    break;
                case "86":
                    rMonth = B2WMonth.Quartal4;
                    break;
                default:
                    rMonth = B2WMonth.None;
                    return false;
            }
            return true;
        }

        // Загружает страхователей, перечисленных в файле (вызывается только при загрузке в новый документ)
        protected override void LoadPersonsFromCurrentFile(UserInterface.IProgressBlock aProgress)
        {
            string xmlFileBookmark;

            var xRoot = fXml.Root;
            var xDoc = xRoot.Element("Документ");
            // A missing Документ or РасчетСВ simply yields no persons, and no error is raised.
            if (xDoc == null) return;

            var xCalc = xDoc.Element("РасчетСВ");
            if (xCalc == null) return;

            // Each person is registered with the XML bookmark of its ПерсСвСтрахЛиц node.
            // LoadSection3 looks people up by that same bookmark, so both passes must bookmark the
            // same node.
            foreach (XElement xSubj in ProgressManager.IterateWithProgress(xCalc.Elements("ПерсСвСтрахЛиц"), aProgress))
            {
                xmlFileBookmark = GetXmlNodeBookmark(xSubj);

                var xPerson = xSubj.Element("ДанФЛПолуч");
                if (xPerson != null)
                {
                    // On this first pass the loader returns null when the node has no INN, SNILS
                    // or surname, and such nodes are not registered.
                    var person2 = LoadPersonFromRsvPersonNode_2023(xPerson, false);
                    if (person2 != null)
                    {
                        RegisterImportedPerson(person2, xmlFileBookmark);
                    }
                }
            }
        }

        // Загружает сведения о физлице из узла Страхователь/ДанФЛПолуч,
        // Или пустая ссылка в случае отсутствия обязательных реквизитов (только для первого прохода)
        protected ImPfrPerson LoadPersonFromRsvPersonNode_2023(XElement aNode, bool aFinalPass)
        {
            // INN is trimmed and SNILS is normalized, so persons compare by their bare values
            // during linking.
            var p = new ImPfrPerson()
            {
                Inn = aNode.StringAttribute("ИННФЛ", "").XTrim(),
                Snils = aNode.StringAttribute("СНИЛС", "").NormalizeSnils()
            };

            var xFio = aNode.Element("ФИО");
            if (xFio != null)
            {
                p.Surname = xFio.StringAttribute("Фамилия", "");
                p.Name = xFio.StringAttribute("Имя", "");
                p.Patronymic = xFio.StringAttribute("Отчество", "");
            }

            p.BirthDate = aNode.DateAttribute("ДатаРожд");

            // Гражд is read as an integer (0 when absent) and formatted by ToNumCode(3) before the
            // lookup. An unrecognized code leaves the citizenship unset.
            var country = CountriesDict.RecognizeCountry(aNode.IntAttribute("Гражд", 0).ToNumCode(3));
            if (country != null)
                p.CitizenshipCountryId = country.Id;

            // Only "1" and "2" set a gender. Any other value, including an empty one, leaves the
            // default.
            switch (aNode.StringAttribute("Пол", ""))
            {
                case "1":
                    p.Gender = BioGender.Male;
                    break;
                case "2":
                    p.Gender = BioGender.Female;
                    break;
            }

            // ДУЛ

            var docCode = aNode.IntAttribute("КодВидДок", 0);
            var docSeriesNumber = aNode.StringAttribute("СерНомДок", "").XTrim();

            // Identity document data is filled when either the type code or the series and number
            // are present. An unknown type code falls back to the other-documents passport type.
            if (docCode != 0 || docSeriesNumber.NotNullOrEmpty())
            {
                var type = PassportTypesDict.GetByCode(docCode.ToNumCode(2));
                p.Passport.DocType = type != null ? type.Id : PassportTypesDict.OtherDocsPassportTypeId;

                // When SplitTwoTokens succeeds on a space, the first token becomes the series and
                // the second the number. Otherwise the series is empty and the whole string is
                // kept as the number.
                if (docSeriesNumber.SplitTwoTokens(' ', out var first, out var second, true))
                {
                    p.Passport.Series = first.XTrim();
                    p.Passport.Number = second.XTrim();
                }
                else
                {
                    p.Passport.Series = "";
                    p.Passport.Number = docSeriesNumber;
                }
            }

            // Проверка полноты данных только важна при первом проходе, потому что при втором есть ID и не важно, что
            // в заголовке не ФИО а ИНН, из-за которого детали недозагружены
            if (aFinalPass) return p;

            // At least one of INN, SNILS or surname is enough to keep the person. With all three
            // empty, the first pass gets null.
            if (p.Inn.NotNullOrEmpty() || p.Snils.NotNullOrEmpty() || p.Surname.NotNullOrEmpty())
                return p;

            return null;
        }

        // Загружает данные из очередного файла
        protected override void LoadDataFromCurrentFile(UserInterface.IProgressBlock aProgress)
        {
            // The version is read again here because this runs for each file, and the files may
            // differ in version.
            fFormatVersion = LoadFormatVersion();

            // The summary part is read from the first file only and saved right away. Later files
            // skip it because the flag stays true.
            if (!fIsKprPartLoaded)
            {
                LoadKprPart();
                fIsKprPartLoaded = true;
                SaveKprCells();
            }

            // Personal section 3 records are loaded from every file.
            LoadSection3(aProgress);
        }

        // Загружает данные по перс. учету = Раздел 3, форма ПРИЛОЖЕНИЕ 5
        private void LoadSection3(UserInterface.IProgressBlock aProgress)
        {
            // A file without Документ/РасчетСВ adds no personal records and raises no error.
            var xFormat = fXml.Root.XPathSelectElement("Документ/РасчетСВ");
            if (xFormat != null)
            {
                ImPfrPerson imPerson = null;
                bool found;
                bool createRecord;

                foreach (XElement x in ProgressManager.IterateWithProgress(xFormat.Elements("ПерсСвСтрахЛиц"), aProgress))
                {
                    var xmlFileBookmark = GetXmlNodeBookmark(x);
                    createRecord = false;
                    found = false;

                    // A lookup is done unless linking is fully off. FindAndSaveImportedPerson
                    // resolves the person registered under this node's bookmark and returns
                    // whether one was found.
                    if (fUseLinking != ImUsePersonDict.DontLinkAll)
                        found = FindAndSaveImportedPerson(xmlFileBookmark, out imPerson);

                    switch (fUseLinking)
                    {
                        // In LinkAll and DontLoadNonLinked, a person who was not found gets no
                        // record at all.
                        case ImUsePersonDict.LinkAll:
                            createRecord = found;
                            break;
                        case ImUsePersonDict.DontLoadNonLinked:
                            createRecord = found;
                            break;
                        case ImUsePersonDict.DontLinkNonLinked:
                            if (found)
                                createRecord = true;
                            else
                                createRecord = true;
                            break;
                        // With linking off, any found flag or person is discarded and every node
                        // produces an unlinked record.
                        case ImUsePersonDict.DontLinkAll:
                            found = false;
                            imPerson = null;
                            createRecord = true;
                            break;
                    }

                    // imPerson keeps its value from the previous iteration when no lookup is made.
                    // This matters only in DontLinkAll, which clears it first.
                    if (createRecord)
                    {
                        var person = ParseRsvPBlockNode_2023(x, imPerson);
                        if (person != null)
                            SaveImportedSubdoc(PfrSubDocType.RsvData2023, person, imPerson, fMainVolumeID);
                    }
                }
            }
        }

        // Загружает узел Страхователь (ПерсСвСтрахЛиц в XML-файле)
        private RootRec ParseRsvPBlockNode_2023(XElement aPBlockNode, ImPfrPerson aLinkedPerson)
        {
            // Builds one personal record from a ПерсСвСтрахЛиц node, attached to the current
            // document with SubDocID 0.
            var r = new RootRec();

            // Change notifications are held while the fields are filled.
            // ResumePropertyChangedEvents(true) at the end releases them in one go.
            r.SuspendPropertyChangedEvents();

            r.Doc = fDoc;
            r.SubDocType = cSubDocType;
            r.SubDocID = 0;

            // The record is tied to a dictionary person only when linking produced a Candidate2.
            // Otherwise PfrPersonID is left unset.
            if (aLinkedPerson != null && aLinkedPerson.Candidate2 != null)
            {
                r.PfrPersonID = aLinkedPerson.Candidate2.ID;
            }

            var xPersonData = aPBlockNode.Element("ДанФЛПолуч");
            if (xPersonData != null)
            {
                r.Inn = xPersonData.StringAttribute("ИННФЛ", "").XTrim();
                r.Snils = xPersonData.StringAttribute("СНИЛС", "").NormalizeSnils();

                XElement xn = xPersonData.Element("ФИО");
                if (xn != null)
                {
                    r.Surname = xn.StringAttribute("Фамилия", "");
                    r.Name = xn.StringAttribute("Имя", "");
                    r.Patronymic = xn.StringAttribute("Отчество", "");
                }

                r.BirthDate = xPersonData.DateAttribute("ДатаРожд");
                var country = CountriesDict.RecognizeCountry(xPersonData.IntAttribute("Гражд", 0).ToNumCode(3));
                if (country != null)
                {
                    r.CitizenshipID = country.Id;
                }

                switch (xPersonData.StringAttribute("Пол", ""))
                {
                    case "1":
                        r.Gender = BioGender.Male;
                        break;
                    case "2":
                        r.Gender = BioGender.Female;
                        break;
                }

                var certType = xPersonData.IntAttribute("КодВидДок", 0);
                if (certType != 0)
                {
                    var type = PassportTypesDict.GetByCode(certType.ToNumCode(2));
                    r.CertType = type != null ? type.Id : PassportTypesDict.OtherDocsPassportTypeId;
                }

                r.SeriesNumber = xPersonData.StringAttribute("СерНомДок", "").XTrim();
            }

            var annuled = false;
            // ПрАннулир=1 is honoured only when the target document is a correction. In a regular
            // document a warning is added, the flag is ignored and the fee data is loaded as
            // usual.
            if (aPBlockNode.IntAttribute("ПрАннулир", 0) == 1)
            {
                if (fIsCorrection)
                {
                    annuled = true;
                }
                else
                {
                    AddError(Enums.ErrorLevel.Warning, GetPlace(r) +
                        ": Загружаемые сведения являются аннулирующими. " +
                        "Аннулирующие сведения допускаются только в уточняющем документе. " +
                        "Признак аннулирования проигнорирован. Если сведения об аннулировании являюся критичными, произведите импорт в уточняющий документ.");
                }
            }
            r.IsCancelling = annuled;
            r.AutoCalc = false;

            // A cancelling record carries personal data only, and its fee lines are skipped.
            if (!annuled)
            {
                var xFees = aPBlockNode.Element("СвВыплСВОПС");
                if (xFees != null)
                {
                    ParseSection3FeesNode(xFees, r);
                }
            }

            // Events are resumed on every path that reaches here, including when no ДанФЛПолуч or
            // fee node exists.
            r.ResumePropertyChangedEvents(true);

            return r;
        }

        // Загружает секцию Размер выплат по основному тарифу в целом;
        private void ParseSection3FeesNode(XElement aFeesNode, RootRec r)
        {
            // Main-tariff lines are checked in order: month missing, month outside 1 to 3, rate
            // code empty, rate code unknown in any year. Only a line that passes all four is
            // stored, and each failure adds a warning and skips just that line.
            var xFees = aFeesNode.Element("СвВыпл");
            if (xFees != null)
            {
                foreach (var xf in xFees.Elements("СвВыплМК"))
                {
                    // Месяц is the month within the quarter. For example, Месяц=2 with a known
                    // КодКатЛиц writes fees, base, civil-contract base and tax into slot 2 of that
                    // rate's record, while Месяц=4 is reported and dropped.
                    var a = xf.IntAttribute("Месяц", 0);
                    var b = a;
                    var rateCode = xf.StringAttribute("КодКатЛиц", "");

                    if (a == 0)
                    {
                        AddError(Enums.ErrorLevel.Warning, GetPlace(r) +
                            ": Не указан месяц выплат по основному тарифу.");
                    }
                    else if (b < 1 || b > 3)
                    {
                        AddError(Enums.ErrorLevel.Warning, GetPlace(r) +
                            $": Месяц выплат по основному тарифу ({a}) выходит за допустимые рамки (от 1 до 3).");
                    }
                    else if (rateCode.IsNullOrEmpty())
                    {
                        AddError(Enums.ErrorLevel.Warning, GetPlace(r) +
                            ": Не указан код тарифа выплат по основному тарифу.");
                    }
                    else if (!PfrRatesDicts.IsMainRateExistsInAnyYear(rateCode))
                    {
                        AddError(Enums.ErrorLevel.Warning, GetPlace(r) +
                            $": Неизвестный код тарифа выплат по основному тарифу ({rateCode}).");
                    }
                    else
                    {
                        // The rate record is created on first use, so several lines with one rate
                        // code and different months fill one record.
                        var rec = r.FindMainRec(rateCode, aCreateIfNotExists: true);
                        rec.SetFees(b, xf.MoneyAttribute("СумВыпл"));
                        rec.SetBase(b, xf.MoneyAttribute("ВыплОПС"));
                        rec.SetCivilBase(b, xf.MoneyAttribute("ВыплОПСДог"));
                        rec.SetTax(b, xf.MoneyAttribute("НачислСВ"));
                    }
                }
            }

            // The additional-tariff block reuses xFees and follows the same checks, but takes the
            // rate from КодСтрахЛиц, checks it against the additional-rate list and stores only
            // fees and tax.
            xFees = aFeesNode.Element("ВыплСВДоп");
            if (xFees != null)
            {
                foreach (var xf in xFees.Elements("ВыплСВДопМТ"))
                {
                    var a = xf.IntAttribute("Месяц", 0);
                    var b = a;
                    var rateCode = xf.StringAttribute("КодСтрахЛиц", "");

                    if (a == 0)
                    {
                        AddError(Enums.ErrorLevel.Warning, GetPlace(r),
                            "Не указан месяц выплат по дополнительному тарифу.");
                    }
                    else if (b < 1 || b > 3)
                    {
                        AddError(Enums.ErrorLevel.Warning, GetPlace(r),
                            $"Месяц выплат по дополнительному тарифу ({a}) выходит за допустимые рамки (от 1 до 3).");
                    }
                    else if (rateCode.IsNullOrEmpty())
                    {
                        AddError(Enums.ErrorLevel.Warning, GetPlace(r),
                            "Не указан код тарифа выплат по дополнительному тарифу.");
                    }
                    else if (!PfrRatesDicts.IsAddRateExistsInAnyYear(rateCode))
                    {
                        AddError(Enums.ErrorLevel.Warning, GetPlace(r),
                            $"Неизвестный код тарифа выплат по дополнительному тарифу ({rateCode}).");
                    }
                    else
                    {
                        var rec = r.FindAddRec(rateCode, aCreateIfNotExists: true);
                        rec.SetFees(b, xf.MoneyAttribute("ВыплСВ"));
                        rec.SetTax(b, xf.MoneyAttribute("НачислСВ"));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the name used to prefix warnings from the record's surname, name and patronymic.
        /// It returns null for a null record.
        /// </summary>
        private static string GetPlace(RootRec r)
        {
            return r == null ? null : Stuff.Fio(r.Surname, r.Name, r.Patronymic);
        }

        private static string GetPlace(ImPfrPerson r)
        {
            return r == null ? null : Stuff.Fio(r.Surname, r.Name, r.Patronymic);
        }

        // ВЫЧИТЫВАЕТ ИЗ XML ДАННЫЕ ДЛЯ СПРАВОЧНОГО ПРИЛОЖЕНИЯ

        private void LoadKprPart()
        {
            // Each of the four summary blocks below is optional, and a missing node just leaves
            // its cells unwritten.
            EnsureKprCellsCreated();

            var xRep = fXml.Root.Element("Документ");
            if (xRep != null)
                ParseKprHeaders(xRep);

            xRep = fXml.Root.XPathSelectElement("Документ/РасчетСВ/ОбязПлатСВ");
            if (xRep != null)
                ParseSections12(xRep);

            xRep = fXml.Root.XPathSelectElement("Документ/РасчетСВ/ОбязПлатСВ_КФХ");
            if (xRep != null)
                ParseSections12_Farmers(xRep);

            xRep = fXml.Root.XPathSelectElement("Документ/РасчетСВ/ОбязПлатСВ_6.1.431");
            if (xRep != null)
                ParseSections12_4(xRep);
        }

        // Заголовки КПО Титул и Лист 02
        private void ParseKprHeaders(XElement aNode)
        {
            // Header cells are written through fKprCells at sheet and row index 0. Through the
            // alias c, this is the same storage used by the other summary parsers.
            KprCellsStorageEx.SetValue(fKprCells, "600061000002",
                aNode.StringAttribute("ПоМесту"), 0, 0);

            // A correction number is written only when it is above zero, left-padded to three
            // digits, so НомКорр=2 becomes "002".
            var correction = aNode.IntAttribute("НомКорр", 0);
            if (correction > 0)
                KprCellsStorageEx.SetValue(fKprCells, "600001600002",
                    correction.StableToString().PadLeft(3, '0'), 0, 0);

            // A reorganization block sets a fixed "1" marker cell plus the reorganization form,
            // INN and КПП of the reorganized entity.
            XElement xNode = aNode.XPathSelectElement("СвНП/НПЮЛ/СвРеоргЮЛ");
            if (xNode != null)
            {
                KprCellsStorageEx.SetValue(fKprCells, "600000500002",
                    "1", 0, 0);

                KprCellsStorageEx.SetValue(fKprCells, "600000700002",
                    xNode.StringAttribute("ФормРеорг"), 0, 0);

                KprCellsStorageEx.SetValue(fKprCells, "600000800002",
                    xNode.StringAttribute("ИННЮЛ"), 0, 0);

                KprCellsStorageEx.SetValue(fKprCells, "600001000002",
                    xNode.StringAttribute("КПП"), 0, 0);
            }

            // СрЧисл is read as a nullable integer, so an absent attribute is passed on as no
            // value rather than zero.
            xNode = aNode.XPathSelectElement("СвНП");
            if (xNode != null)
            {
                KprCellsStorageEx.SetValue(fKprCells, "600002100002",
                    xNode.NuIntAttribute("СрЧисл"), 0, 0);
            }
        }

        // Раздел 1,2 (титул + форма ПРИЛОЖЕНИЕ 3 в бумажном КПО)

        private void ParseSections12(XElement aNode)
        {
            // ТипПлат is written only when it is "1" or "2". Any other value leaves the cell
            // untouched.
            var planType = aNode.StringAttribute("ТипПлат", "");
            switch (planType.Denull())
            {
                case "1":
                case "2":
                    KprCellsStorageEx.SetValue(c, "700003400003", planType, 0, 0);
                    break;
            }

            KprCellsStorageEx.SetValue(c, "700000100003",
                    aNode.StringAttribute("ОКТМО"), 0, 0);

            // The row counters start at -1 and are incremented before use, so the first element of
            // each list lands at index 0.
            var xIntCodRow_100 = -1;
            var xIntCodRow_110 = -1;
            var xIntCodRow_120 = -1;

            // ParseSect10Block writes КБК to column 1 and the period total and three monthly sums
            // to columns 2 to 5 of the given sheet and row.
            ParseSect10Block(aNode.Element("УплПерОПС"), 70, 6, 0, 0);

            // Repeated payment blocks are numbered by the last argument, so the second
            // УплПерОПСДоп goes to row index 1 of sheet 70, row 16.
            var xIntCodRow_130 = -1;
            foreach (var x in aNode.Elements("УплПерОПСДоп"))
            {
                xIntCodRow_130++;
                ParseSect10Block(x, 70, 16, 0, xIntCodRow_130);
            }

            // The counter is reset so the УплПерДСО blocks number from 0 on their own.
            xIntCodRow_130 = -1;
            foreach (var x in aNode.Elements("УплПерДСО"))
            {
                xIntCodRow_130++;
                ParseSect10Block(x, 70, 21, 0, xIntCodRow_130);
            }

            ParseSect10Block(aNode.Element("УплОПС6.2.431"), 70, 39, 0, 0);
            ParseSect10Block(aNode.Element("УплОСС6.2.431"), 70, 44, 0, 0);
            ParseSect10Block(aNode.Element("УплОМС6.2.431"), 70, 49, 0, 0);

            // Cell codes containing nn receive the counter in the sheet-index argument, and codes
            // containing xxx receive it in the row-index argument. Each РасчСВ_ОПС_ОМС element
            // therefore fills its own copy of sheet 1.
            var xIntCodRow_200 = -1;
            foreach (var x in aNode.Elements("РасчСВ_ОПС_ОМС"))
            {
                xIntCodRow_200++;

                var xStrP1f0mxxx_210 = x.StringAttribute("ТарифПлат", "");
                // The tariff code goes into that element's copy of the sheet, and the inner
                // РасчСВ_ОПСОМС counts and sums fill numbered rows of the same copy.
                KprCellsStorageEx.SetValue(c, "01nn00100002", xStrP1f0mxxx_210, xIntCodRow_200, 0);

                var sub = x.Element("РасчСВ_ОПСОМС");
                if (sub != null)
                {
                    ParseSect11CountBlock(sub.Element("КолСтрахЛицВс"), 1, 6, xIntCodRow_200, 0);
                    ParseSect11CountBlock(sub.Element("КолЛицНачСВВс"), 1, 7, xIntCodRow_200, 0);
                    ParseSect11CountBlock(sub.Element("НеПревБазОПС"), 1, 30, xIntCodRow_200, 0);
                    ParseSect11CountBlock(sub.Element("ПревБазОПС"), 1, 8, xIntCodRow_200, 0);
                    ParseSect11SumBlock(sub.Element("ВыплНачислФЛ"), 1, 9, xIntCodRow_200, 0);
                    ParseSect11SumBlock(sub.Element("НеОбложенСВ"), 1, 10, xIntCodRow_200, 0);
                    ParseSect11SumBlock(sub.Element("РасхПринВыч"), 1, 28, xIntCodRow_200, 0);
                    ParseSect11SumBlock(sub.Element("БазНачислСВ"), 1, 11, xIntCodRow_200, 0);
                    ParseSect11SumBlock(sub.Element("БазНеПревышОПС"), 1, 31, xIntCodRow_200, 0);
                    ParseSect11SumBlock(sub.Element("БазПревышОПС"), 1, 13, xIntCodRow_200, 0);
                    ParseSect11SumBlock(sub.Element("НачислСВ"), 1, 14, xIntCodRow_200, 0);
                    ParseSect11SumBlock(sub.Element("НачислСВНеПрев"), 1, 16, xIntCodRow_200, 0);
                    ParseSect11SumBlock(sub.Element("НачислСВПрев"), 1, 17, xIntCodRow_200, 0);
                }
            }

            // Each РасчСВ_ОПС428 element fills the next copy of sheet 4, with its basis and
            // working-conditions codes plus one count row and four sum rows.
            foreach (var x in aNode.Elements("РасчСВ_ОПС428"))
            {
                xIntCodRow_100++;

                KprCellsStorageEx.SetValue(c, "04nn01400002",
                        x.StringAttribute("КодОснов"), xIntCodRow_100, 0);

                KprCellsStorageEx.SetValue(c, "04nn01600002",
                        x.StringAttribute("КласУслТруд"), xIntCodRow_100, 0);

                ParseSect11CountBlock(x.Element("КолЛицНачСВ"), 4, 6, xIntCodRow_100, 0);

                ParseSect11SumBlock(x.Element("ВыплНачислФЛ"), 4, 7, xIntCodRow_100, 0);
                ParseSect11SumBlock(x.Element("НеОбложенСВ"), 4, 8, xIntCodRow_100, 0);
                ParseSect11SumBlock(x.Element("БазНачислСВДоп"), 4, 9, xIntCodRow_100, 0);
                ParseSect11SumBlock(x.Element("НачислСВДоп"), 4, 11, xIntCodRow_100, 0);
            }

            // Each РасчСВ_ДСО element fills the next copy of sheet 5 in the same way, with a
            // calculation sign in place of the two codes.
            foreach (var x in aNode.Elements("РасчСВ_ДСО"))
            {
                xIntCodRow_110++;

                KprCellsStorageEx.SetValue(c, "05nn01400002",
                        x.StringAttribute("ПрРасчСум"), xIntCodRow_110, 0);

                ParseSect11CountBlock(x.Element("КолЛицНачСВ"), 5, 6, xIntCodRow_110, 0);

                ParseSect11SumBlock(x.Element("ВыплНачислФЛ"), 5, 7, xIntCodRow_110, 0);
                ParseSect11SumBlock(x.Element("НеОбложенСВ"), 5, 8, xIntCodRow_110, 0);
                ParseSect11SumBlock(x.Element("БазНачислСВДСО"), 5, 9, xIntCodRow_110, 0);
                ParseSect11SumBlock(x.Element("НачислСВДСО"), 5, 11, xIntCodRow_110, 0);
            }

            // The counter runs across both loops, so copies are numbered over all inner elements.
            // Two outer blocks with two and one inner elements give copies 0, 1 and 2, and the
            // first outer block's tariff is written into copies 0 and 1.
            xIntCodRow_120 = -1;
            string xStrP3f0mxxx_040;
            // The outer element carries the tariff code, which is repeated in every copy filled
            // from its inner elements.
            foreach (var xMjm in aNode.Elements("РасчСВ_6.2.431"))
            {
                xStrP3f0mxxx_040 = xMjm.StringAttribute("ТарифПлат", "");
                foreach (var x in xMjm.Elements("РасчСВ6.2.431"))
                {
                    xIntCodRow_120++;

                    KprCellsStorageEx.SetValue(c, "31nn00100002",
                        xStrP3f0mxxx_040, xIntCodRow_120, 0);

                    KprCellsStorageEx.SetValue(c, "31nn00300002",
                        x.StringAttribute("ПрОПС"), xIntCodRow_120, 0);

                    KprCellsStorageEx.SetValue(c, "31nn00400002",
                        x.StringAttribute("ПрОСС"), xIntCodRow_120, 0);

                    KprCellsStorageEx.SetValue(c, "31nn00500002",
                        x.StringAttribute("ПрОМС"), xIntCodRow_120, 0);

                    ParseSect11CountBlock(x.Element("КолСтрахЛицВс"), 31, 9, xIntCodRow_120, 0);
                    ParseSect11CountBlock(x.Element("КолЛицНачСВВс"), 31, 10, xIntCodRow_120, 0);
                    ParseSect11CountBlock(x.Element("НеПревБаз"), 31, 11, xIntCodRow_120, 0);
                    ParseSect11CountBlock(x.Element("ПревБаз"), 31, 12, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("ВыплНачислФЛ"), 31, 13, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("НеОбложенСВ"), 31, 14, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("РасхПринВыч"), 31, 15, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("БазНачислСВ"), 31, 16, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("БазНеПревыш"), 31, 17, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("БазПревыш"), 31, 18, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("ИсчОПС"), 31, 19, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("ИсчОПСНеПрев"), 31, 20, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("ИсчОПСПрев"), 31, 21, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("ИсчОСС"), 31, 22, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("ИсчОССНеПрев"), 31, 23, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("ИсчОССПрев"), 31, 24, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("ИсчОМС"), 31, 25, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("ИсчОМСНеПрев"), 31, 26, xIntCodRow_120, 0);
                    ParseSect11SumBlock(x.Element("ИсчОМСПрев"), 31, 27, xIntCodRow_120, 0);
                }
            }

            // Each ПравТариф3_18.1.427 element fills the next copy of sheet 27 with its income
            // figures, share and optional registry and certificate data.
            int xIntCodRow_300 = -1;
            foreach (var x in aNode.Elements("ПравТариф3_18.1.427"))
            {
                xIntCodRow_300 += 1;

                KprCellsStorageEx.SetValue(c, "27nn01400003",
                    x.StringAttribute("КодПлат"), xIntCodRow_300, 0);

                KprCellsStorageEx.SetValue(c, "27nn00200003",
                    x.NuMoneyAttribute("Дох427_Пер"), xIntCodRow_300, 0);

                KprCellsStorageEx.SetValue(c, "27nn00300003",
                    x.NuMoneyAttribute("ДохКр5.427_Пер"), xIntCodRow_300, 0);

                KprCellsStorageEx.SetValue(c, "27nn00400003",
                    x.NuDecimalAttribute("ДолДох5.427_Пер"), xIntCodRow_300, 0);

                XElement xNode = x.Element("СвРеестрОрг");
                if (xNode != null)
                {
                    KprCellsStorageEx.SetValue(c, "27nn00700003",
                        xNode.DateAttribute("ДатаЗапОрг"), xIntCodRow_300, 0);

                    KprCellsStorageEx.SetValue(c, "27nn00700004",
                        xNode.StringAttribute("НомЗапОрг"), xIntCodRow_300, 0);
                }

                xNode = x.Element("СвСвидУдРег");
                if (xNode != null)
                {
                    KprCellsStorageEx.SetValue(c, "27nn01200003",
                        xNode.DateAttribute("ДатаРег"), xIntCodRow_300, 0);

                    KprCellsStorageEx.SetValue(c, "27nn01200004",
                        xNode.StringAttribute("РегНом"), xIntCodRow_300, 0);
                }
            }

            // Nullable money attributes are used, so absent values are passed on as no value
            // rather than zero. Suffix 03 and 04 cells hold the paired attributes of each row.
            XElement xNode3 = aNode.Element("ПравТариф7.1.427");
            if (xNode3 != null)
            {
                KprCellsStorageEx.SetValue(c, "110000100003",
                    xNode3.NuMoneyAttribute("ДохВсПред"), 0, 0);

                KprCellsStorageEx.SetValue(c, "110000100004",
                    xNode3.NuMoneyAttribute("ДохВсПер"), 0, 0);

                KprCellsStorageEx.SetValue(c, "110000300003",
                    xNode3.NuMoneyAttribute("ДохЦелПостПред"), 0, 0);

                KprCellsStorageEx.SetValue(c, "110000300004",
                    xNode3.NuMoneyAttribute("ДохЦелПостПер"), 0, 0);

                KprCellsStorageEx.SetValue(c, "110000400003",
                    xNode3.NuMoneyAttribute("ДохГрантПред"), 0, 0);

                KprCellsStorageEx.SetValue(c, "110000400004",
                    xNode3.NuMoneyAttribute("ДохГрантПер"), 0, 0);

                KprCellsStorageEx.SetValue(c, "110000500003",
                    xNode3.NuMoneyAttribute("ДохЭкДеятПред"), 0, 0);

                KprCellsStorageEx.SetValue(c, "110000500004",
                    xNode3.NuMoneyAttribute("ДохЭкДеятПер"), 0, 0);

                KprCellsStorageEx.SetValue(c, "110000600003",
                    xNode3.NuMoneyAttribute("ДолДохПред"), 0, 0);

                KprCellsStorageEx.SetValue(c, "110000600004",
                    xNode3.NuMoneyAttribute("ДолДохПер"), 0, 0);
            }

            // Average headcount uses a nullable integer, while incomes and shares use nullable
            // money and decimal values, all on single-copy sheet 25.
            XElement xNode4 = aNode.Element("ПравТариф15.1.427");
            if (xNode4 != null)
            {
                KprCellsStorageEx.SetValue(c, "250000100003",
                    xNode4.NuIntAttribute("СрЧисл_9МПр"), 0, 0);

                KprCellsStorageEx.SetValue(c, "250000100004",
                    xNode4.NuIntAttribute("СрЧисл_Пер"), 0, 0);

                KprCellsStorageEx.SetValue(c, "250000200003",
                    xNode4.NuMoneyAttribute("Дох248_9МПр"), 0, 0);

                KprCellsStorageEx.SetValue(c, "250000200004",
                    xNode4.NuMoneyAttribute("Дох248_Пер"), 0, 0);

                KprCellsStorageEx.SetValue(c, "250000300003",
                    xNode4.NuMoneyAttribute("ДохКр12.427_9МПр"), 0, 0);

                KprCellsStorageEx.SetValue(c, "250000300004",
                    xNode4.NuMoneyAttribute("ДохКр12.427_Пер"), 0, 0);

                KprCellsStorageEx.SetValue(c, "250000400003",
                    xNode4.NuDecimalAttribute("ДолДох12.427_9МПр"), 0, 0);

                KprCellsStorageEx.SetValue(c, "250000400004",
                    xNode4.NuDecimalAttribute("ДолДох12.427_Пер"), 0, 0);

                XElement xNode = xNode4.Element("СвРеестрОрг");
                if (xNode != null)
                {
                    KprCellsStorageEx.SetValue(c, "250000700003",
                        xNode.DateAttribute("ДатаЗапАкОрг"), 0, 0);

                    KprCellsStorageEx.SetValue(c, "250000700004",
                        xNode.StringAttribute("НомЗапАкОрг"), 0, 0);
                }
            }

            // People listed in СведОбуч fill successive rows of one list on sheet 14. The xxx part
            // of each cell code selects the row through the row-index argument.
            var xSvsPrimTarif = aNode.Element("СвПримТариф20.1.427");
            if (xSvsPrimTarif != null)
            {
                // The student and training detail sub-nodes are each optional, and missing ones
                // leave their columns empty for that row.
                var xIntCodRow_1000 = -1;
                foreach (var x in xSvsPrimTarif.Elements("СведОбуч"))
                {
                    xIntCodRow_1000++;

                    var xStrYYxxx_002 = x.StringAttribute("УникНомер", "");
                    KprCellsStorageEx.SetValue(c, "1400001xxx01",
                        xStrYYxxx_002, 0, xIntCodRow_1000);

                    XElement xn = x.Element("ФИО");
                    if (xn != null)
                    {
                        KprCellsStorageEx.SetValue(c, "1400001xxx02",
                            xn.StringAttribute("Фамилия"), 0, xIntCodRow_1000);

                        KprCellsStorageEx.SetValue(c, "1400001xxx03",
                            xn.StringAttribute("Имя"), 0, xIntCodRow_1000);

                        KprCellsStorageEx.SetValue(c, "1400001xxx04",
                            xn.StringAttribute("Отчество"), 0, xIntCodRow_1000);
                    }

                    xn = x.Element("СведФормОбуч");
                    if (xn != null)
                    {
                        KprCellsStorageEx.SetValue(c, "1400001xxx07",
                            xn.StringAttribute("Номер"), 0, xIntCodRow_1000);

                        KprCellsStorageEx.SetValue(c, "1400001xxx08",
                            xn.DateAttribute("Дата"), 0, xIntCodRow_1000);
                    }

                    xn = x.Element("СведСтудОтряд");
                    if (xn != null)
                    {
                        KprCellsStorageEx.SetValue(c, "1400001xxx05",
                            xn.StringAttribute("Номер"), 0, xIntCodRow_1000);

                        KprCellsStorageEx.SetValue(c, "1400001xxx06",
                            xn.DateAttribute("Дата"), 0, xIntCodRow_1000);
                    }

                    xn = x.Element("СвРеестрМДО");
                    if (xn != null)
                    {
                        KprCellsStorageEx.SetValue(c, "1400001xxx14",
                            xn.StringAttribute("НаимМДО"), 0, xIntCodRow_1000);

                        KprCellsStorageEx.SetValue(c, "1400001xxx15",
                            xn.DateAttribute("ДатаЗапис"), 0, xIntCodRow_1000);

                        KprCellsStorageEx.SetValue(c, "1400001xxx16",
                            xn.StringAttribute("НомерЗапис"), 0, xIntCodRow_1000);
                    }
                }
            }

            // Each person in СвФЛИсч6.2.431 fills the next row of the list on sheet 32, with
            // identifiers, name and the period and monthly payment sums.
            var xSvFlIsc = aNode.Element("СвФЛИсч6.2.431");
            if (xSvFlIsc != null)
            {
                var xIntCodRow_2000 = -1;
                foreach (var x in xSvFlIsc.Elements("СвФЛВыпл6.2.431"))
                {
                    xIntCodRow_2000++;

                    KprCellsStorageEx.SetValue(c, "3200001xxx04",
                        x.StringAttribute("ИННФЛ", ""), 0, xIntCodRow_2000);

                    KprCellsStorageEx.SetValue(c, "3200001xxx05",
                        x.StringAttribute("СНИЛС", ""), 0, xIntCodRow_2000);

                    KprCellsStorageEx.SetValue(c, "3200001xxx08",
                        x.StringAttribute("Гражд"), 0, xIntCodRow_2000);

                    XElement xn = x.Element("ФИО");
                    if (xn != null)
                    {
                        KprCellsStorageEx.SetValue(c, "3200001xxx01",
                            xn.StringAttribute("Фамилия"), 0, xIntCodRow_2000);

                        KprCellsStorageEx.SetValue(c, "3200001xxx02",
                            xn.StringAttribute("Имя"), 0, xIntCodRow_2000);

                        KprCellsStorageEx.SetValue(c, "3200001xxx03",
                            xn.StringAttribute("Отчество"), 0, xIntCodRow_2000);
                    }

                    xn = x.Element("СумВыплат");
                    if (xn != null)
                    {
                        KprCellsStorageEx.SetValue(c, "3200001xxx07",
                            xn.NuMoneyAttribute("СумВсегоПер"), 0, xIntCodRow_2000);

                        KprCellsStorageEx.SetValue(c, "3200001xxx09",
                            xn.NuMoneyAttribute("Сум1Посл3М"), 0, xIntCodRow_2000);

                        KprCellsStorageEx.SetValue(c, "3200001xxx10",
                            xn.NuMoneyAttribute("Сум2Посл3М"), 0, xIntCodRow_2000);

                        KprCellsStorageEx.SetValue(c, "3200001xxx11",
                            xn.NuMoneyAttribute("Сум3Посл3М"), 0, xIntCodRow_2000);
                    }
                }
            }
        }

        // Раздел 1 для УплПерОПС, УплПерОПСДоп, УплПерДСО, УплОПС6.2.431, УплОСС6.2.431, УплОМС6.2.431
        private void ParseSect10Block(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex)
        {
            // A null node writes nothing, so callers can pass an Element() lookup straight in
            // without checking it.
            if (aNode != null)
            {
                KprCellsStorageEx.SetValue(c, aSheet, aRow, 1,
                    aNode.StringAttribute("КБК"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, 2,
                    aNode.NuMoneyAttribute("СумСВУплПер"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, 3,
                    aNode.NuMoneyAttribute("СумСВУпл1М"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, 4,
                    aNode.NuMoneyAttribute("СумСВУпл2М"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, 5,
                    aNode.NuMoneyAttribute("СумСВУпл3М"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Writes the period total to column 3 and the three monthly values to columns 5, 6 and 7.
        /// Column 4 is not touched. A null node writes nothing.
        /// </summary>
        private void ParseSect11CountBlock(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex)
        {
            if (aNode != null)
            {
                KprCellsStorageEx.SetValue(c, aSheet, aRow, 3,
                    aNode.NuIntAttribute("КолВсегоПер"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, 5,
                    aNode.NuIntAttribute("Кол1Посл3М"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, 6,
                    aNode.NuIntAttribute("Кол2Посл3М"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, 7,
                    aNode.NuIntAttribute("Кол3Посл3М"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Uses the same column layout as the count block, with money values instead of integers.
        /// </summary>
        private void ParseSect11SumBlock(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex)
        {
            if (aNode != null)
            {
                KprCellsStorageEx.SetValue(c, aSheet, aRow, 3,
                    aNode.NuMoneyAttribute("СумВсегоПер"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, 5,
                    aNode.NuMoneyAttribute("Сум1Посл3М"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, 6,
                    aNode.NuMoneyAttribute("Сум2Посл3М"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, 7,
                    aNode.NuMoneyAttribute("Сум3Посл3М"), aSheetIndex, aRowIndex);
            }
        }

        // ПРИЛОЖЕНИЕ 3 = Пост.ЦБ
        private void ParseApp3Block(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex,
            bool aIsCol1, bool aIsCol2, bool aIsCol3, bool aIsCol4)
        {
            if (aNode != null)
            {
                if (aIsCol1)
                    KprCellsStorageEx.SetValue(c, aSheet, aRow, 3,
                        aNode.NuIntAttribute("ЧислСлуч"), aSheetIndex, aRowIndex);

                if (aIsCol2)
                    KprCellsStorageEx.SetValue(c, aSheet, aRow, 4,
                        aNode.NuIntAttribute("КолВыпл"), aSheetIndex, aRowIndex);

                if (aIsCol3)
                    KprCellsStorageEx.SetValue(c, aSheet, aRow, 5,
                        aNode.NuMoneyAttribute("РасхВсего"), aSheetIndex, aRowIndex);

                if (aIsCol4)
                    KprCellsStorageEx.SetValue(c, aSheet, aRow, 6,
                        aNode.NuMoneyAttribute("РасхФинФБ"), aSheetIndex, aRowIndex);
            }
        }

        // ПРИЛОЖЕНИЕ 4 = Пособия
        private void ParseApp4Block(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex,
            bool aIsCol1, bool aIsCol2, bool aIsCol3)
        {
            if (aNode != null)
            {
                if (aIsCol1)
                    KprCellsStorageEx.SetValue(c, aSheet, aRow, 3,
                        aNode.NuIntAttribute("ЧислПолуч"), aSheetIndex, aRowIndex);

                if (aIsCol2)
                    KprCellsStorageEx.SetValue(c, aSheet, aRow, 4,
                        aNode.NuIntAttribute("КолВыпл"), aSheetIndex, aRowIndex);

                if (aIsCol3)
                    KprCellsStorageEx.SetValue(c, aSheet, aRow, 5,
                        aNode.NuMoneyAttribute("Расход"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Writes the period total at aFirstCol and the monthly sums at aFirstCol+2, +3 and +4,
        /// skipping one column. With aFirstCol=7 the columns are 7, 9, 10 and 11.
        /// </summary>
        private void ParseApp8SumBlock(XElement aNode, int aSheet, int aRow, int aFirstCol, int aSheetIndex, int aRowIndex)
        {
            if (aNode != null)
            {
                KprCellsStorageEx.SetValue(c, aSheet, aRow, aFirstCol,
                    aNode.NuMoneyAttribute("СумВсегоПер"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, aFirstCol + 2,
                    aNode.NuMoneyAttribute("Сум1Посл3М"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, aFirstCol + 3,
                    aNode.NuMoneyAttribute("Сум2Посл3М"), aSheetIndex, aRowIndex);

                KprCellsStorageEx.SetValue(c, aSheet, aRow, aFirstCol + 4,
                    aNode.NuMoneyAttribute("Сум3Посл3М"), aSheetIndex, aRowIndex);
            }
        }

        // Раздел 3 = Пост.КФХ
        private void ParseSections12_Farmers(XElement aNode)
        {
            // The farm block uses single-copy sheet 15 for the payment data and the list on sheet
            // 16 for the members.
            KprCellsStorageEx.SetValue(c, "150000100003",
                    aNode.StringAttribute("ОКТМО"), 0, 0);

            var x = aNode.Element("УплПерОПСОМС");
            if (x != null)
            {
                KprCellsStorageEx.SetValue(c, "150000300003",
                        x.StringAttribute("КБК"), 0, 0);

                KprCellsStorageEx.SetValue(c, "150000400003",
                        x.NuMoneyAttribute("СумСВУплПер"), 0, 0);
            }

            var xSvsCalc = aNode.Element("РасчСВ_КФХ");
            if (xSvsCalc != null)
            {
                // The row counter runs across members and their periods, so each member starts on
                // the row after the previous member's last period.
                var xIntCodRow_1000 = -1;
                foreach (var xK in xSvsCalc.Elements("СведЧлКФХ"))
                {
                    xIntCodRow_1000++;

                    KprCellsStorageEx.SetValue(c, "1600001xxx04",
                        xK.StringAttribute("ИННФЛ"), 0, xIntCodRow_1000);

                    KprCellsStorageEx.SetValue(c, "1600001xxx05",
                        xK.StringAttribute("СНИЛС"), 0, xIntCodRow_1000);

                    KprCellsStorageEx.SetValue(c, "1600001xxx06",
                        xK.NuIntAttribute("ГодРожд"), 0, xIntCodRow_1000);

                    KprCellsStorageEx.SetValue(c, "1600001xxx16",
                        xK.StringAttribute("Пол"), 0, xIntCodRow_1000);

                    KprCellsStorageEx.SetValue(c, "1600001xxx17",
                        xK.StringAttribute("КодВидДок"), 0, xIntCodRow_1000);

                    KprCellsStorageEx.SetValue(c, "1600001xxx18",
                        xK.StringAttribute("СерНомДок"), 0, xIntCodRow_1000);

                    KprCellsStorageEx.SetValue(c, "1600001xxx09",
                        xK.NuMoneyAttribute("ИсчСВРасчПер"), 0, xIntCodRow_1000);

                    XElement xn = xK.Element("ФИО");
                    if (xn != null)
                    {
                        KprCellsStorageEx.SetValue(c, "1600001xxx01",
                            xn.StringAttribute("Фамилия"), 0, xIntCodRow_1000);

                        KprCellsStorageEx.SetValue(c, "1600001xxx02",
                            xn.StringAttribute("Имя"), 0, xIntCodRow_1000);

                        KprCellsStorageEx.SetValue(c, "1600001xxx03",
                            xn.StringAttribute("Отчество"), 0, xIntCodRow_1000);
                    }

                    // A member's first ПерКФХРасч period shares the member's row, and each further
                    // period takes a new row. A member with two periods occupies rows 0 and 1, and
                    // the next member starts at row 2.
                    var xIsFirstPeriod = true;
                    foreach (var xPeriod in xK.Elements("ПерКФХРасч"))
                    {
                        if (xIsFirstPeriod)
                            xIsFirstPeriod = false;
                        else
                            xIntCodRow_1000++;

                        KprCellsStorageEx.SetValue(c, "1600001xxx07",
                            xPeriod.DateAttribute("ДатаНачЧлКФХ"), 0, xIntCodRow_1000);

                        KprCellsStorageEx.SetValue(c, "1600001xxx08",
                            xPeriod.DateAttribute("ДатаКонЧлКФХ"), 0, xIntCodRow_1000);

                        KprCellsStorageEx.SetValue(c, "1600001xxx10",
                            xPeriod.NuMoneyAttribute("ИсчСВПер"), 0, xIntCodRow_1000);
                    }
                }
            }
        }

        // Раздел 4
        private void ParseSections12_4(XElement aNode)
        {
            // Fills single-copy sheets 28 and 29 from the payment and calculation blocks, then the
            // people list on sheet 30.
            KprCellsStorageEx.SetValue(c, "280000100003",
                    aNode.StringAttribute("ОКТМО"), 0, 0);

            ParseSect10Block(aNode.Element("УплПревОСС"), 28, 28, 0, 0);
            ParseSect10Block(aNode.Element("УплПерОМС"), 28, 11, 0, 0);

            // All count and sum rows of this block go to copy 0 of sheet 29, in the column layout
            // of ParseSect11CountBlock and ParseSect11SumBlock.
            var sub = aNode.Element("РасчСВ_ОСС.ВНМ");
            if (sub != null)
            {
                ParseSect11CountBlock(sub.Element("КолСтрахЛицВс"), 29, 6, 0, 0);
                ParseSect11CountBlock(sub.Element("КолЛицНачСВВс"), 29, 7, 0, 0);
                ParseSect11SumBlock(sub.Element("ВыплНачислФЛ"), 29, 9, 0, 0);
                ParseSect11SumBlock(sub.Element("НеОбложенСВ"), 29, 10, 0, 0);
                ParseSect11SumBlock(sub.Element("БазПревышСВ"), 29, 13, 0, 0);
                ParseSect11SumBlock(sub.Element("БазИсчислОСС"), 29, 11, 0, 0);
                ParseSect11SumBlock(sub.Element("ИсчислОСС"), 29, 14, 0, 0);
                ParseSect11SumBlock(sub.Element("БазИсчислОМС"), 29, 26, 0, 0);
                ParseSect11SumBlock(sub.Element("ИсчислОМС"), 29, 27, 0, 0);
            }

            var xSvPrimTarif = aNode.Element("СвПримТариф4.425");
            if (xSvPrimTarif != null)
            {
                // Each СвФЛВыпл person takes the next row of sheet 30, and its payment sums go to
                // columns 7, 9, 10 and 11 of that row through ParseApp8SumBlock.
                var xIntCodRow_6000 = -1;
                foreach (var x in xSvPrimTarif.Elements("СвФЛВыпл"))
                {
                    xIntCodRow_6000 += 1;

                    KprCellsStorageEx.SetValue(c, "3000001xxx04",
                        x.StringAttribute("ИННФЛ"), 0, xIntCodRow_6000);

                    KprCellsStorageEx.SetValue(c, "3000001xxx05",
                        x.StringAttribute("СНИЛС"), 0, xIntCodRow_6000);

                    XElement xn = x.Element("ФИО");
                    if (xn != null)
                    {
                        KprCellsStorageEx.SetValue(c, "3000001xxx01",
                            xn.StringAttribute("Фамилия"), 0, xIntCodRow_6000);

                        KprCellsStorageEx.SetValue(c, "3000001xxx02",
                            xn.StringAttribute("Имя"), 0, xIntCodRow_6000);

                        KprCellsStorageEx.SetValue(c, "3000001xxx03",
                            xn.StringAttribute("Отчество"), 0, xIntCodRow_6000);
                    }

                    xn = x.Element("СумВыплат");
                    if (xn != null)
                    {
                        ParseApp8SumBlock(xn, 30, 1, 7, 0, xIntCodRow_6000);
                    }
                }
            }
        }
    }
}
