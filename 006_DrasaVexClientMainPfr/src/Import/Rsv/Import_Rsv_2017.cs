/*
 * Imports a quarterly RSV insurance-contributions XML file into a document. It checks the file
 * header and format version, reads the taxpayer and reporting period, and collects the persons
 * listed in the section-3 blocks. It then stores sections 1 and 2 into the KPR cell storage and
 * saves one RsvData2017 sub-document per section-3 block. PrepareImport must run before any data
 * loading, because it sets the reporting month and the cell storage that later steps read. Persons
 * are first registered by XML bookmark in LoadPersonsFromCurrentFile; LoadSection3 later finds
 * them again by the same bookmark.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.UserInterface;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Domain.Util;
using DrasaVex.Client.Main.Common;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017;
using System.Runtime.InteropServices;
using DrasaVex.Client.Main.Export;

namespace DrasaVex.Client.Main.Pfr.Import.Rsv
{
    /// <summary>
    /// Implements the RSV importer on top of PfrDomImportBase by overriding its header, taxpayer,
    /// person and data loading steps. Within one import run it keeps state in its own fields: the
    /// reporting period, the set of person IDs already imported and whether sections 1 and 2 have
    /// been stored.
    /// </summary>
    internal class Import_Rsv_2017 : PfrDomImportBase
    {
        /// <summary>
        /// Returned by FormName as the form's display name.
        /// </summary>
        protected const string cFormName = "РСВ";
        /// <summary>
        /// Written as MainTemplateNum only when LoadAndCheckTaxpayer fills in the period of a
        /// document that has none yet.
        /// </summary>
        protected const int
            cTemplateNum = 638;

        /// <summary>
        /// Sub-document type given to every RootRec built by ParseRsvPBlockNode_2017.
        /// </summary>
        protected const PfrSubDocType cSubDocType = PfrSubDocType.RsvData2017;

        /// <summary>
        /// fRepYear and fRepMonth are copied from the target document in PrepareImport, not from
        /// the file. ParseSection3FeesNode uses fRepMonth to turn absolute month numbers into
        /// positions within the quarter.
        /// </summary>
        protected int fRepYear;
        protected B2WMonth fRepMonth;
        protected DateTime fRepDate = DateTime.MinValue; // Синоним fDoc.Period.BeginDate
        /// <summary>
        /// Set from the ПоМесту attribute in LoadAndCheckTaxpayer, after it has been checked
        /// against the allowed list.
        /// </summary>
        protected string fPlaceCode;

        /// <summary>
        /// Candidate2 IDs of persons whose section-3 block has been saved. It is created anew in
        /// PrepareImport, so duplicates are detected across every file of one import run.
        /// </summary>
        protected HashSet<Guid> fImportedPersons;
        /// <summary>
        /// Becomes true after the first file's sections 1 and 2 are stored. Later files in the same
        /// run then skip that part and contribute only section 3.
        /// </summary>
        protected bool fIsKprPartLoaded;
        /// <summary>
        /// Assigned from fKprCells in PrepareImport. All section 1/2 helpers except ParseKprHeaders
        /// write their cells through it.
        /// </summary>
        protected IKprCellsStorage c;

        // Учтенные версии формата файла
        protected enum EnFormatVersion
        {
            /// <summary>
            /// Value of fFormatVersion until CheckHeader or LoadDataFromCurrentFile recognises the
            /// ВерсФорм attribute.
            /// </summary>
            None = 0, // Default
            f501 = 501,
        }

        /// <summary>
        /// Holds the version of the file currently being read. LoadFormatVersion throws on an
        /// unknown version, so this field never holds None after a successful check.
        /// </summary>
        protected EnFormatVersion fFormatVersion;

        protected override string FormName()
        {
            return cFormName;
        }

        /// <summary>
        /// Persons from the file are matched to the persons dictionary by SNILS.
        /// </summary>
        protected override EnPersonLinkingSpecifics GetPersonLinkingSpecifics()
        {
            return EnPersonLinkingSpecifics.Snils;
        }

        /// <summary>
        /// Перегруз для запуска из Импорта из файла (справа списка документов)
        /// </summary>
        protected override IReadOnlyList<string> AskFilesForImportToDocument(DocSlot aDoc, IWin32Window aOwner)
        {
            // Returns null when the user cancels the file selection, which aborts the import.
            IReadOnlyList<string> fileNames = CommonAskFileNames(aDoc, aOwner);
            if (fileNames == null) return null;

            // Linking is always required, and appending to existing data is not offered in the
            // options dialog.
            var x = new PfrImportOptionsForm.Data
                    { RequireLinking = true, AllowAppendingImport = false };
            // Cancelling the options dialog also returns null, even after files were chosen.
            if (!PfrImportOptionsForm.Execute(x)) return null;

            // The user's linking choice is stored for LoadSection3, and appending is forced off
            // regardless of the dialog.
            fUseLinking = x.UsePersonsDict;
            fIsAppendingImport = false;

            return fileNames;
        }

        /// <summary>
        /// Must run before CheckHeader's data steps and before section 3 is parsed. The fee parser
        /// relies on fRepMonth, and c is only valid after the cells have been ensured here.
        /// </summary>
        protected override void PrepareImport()
        {
            fRepYear = fDoc.Period.Year;
            fRepMonth = fDoc.Period.Month;
            fRepDate = fDoc.Period.BeginDate.Denull();

            fImportedPersons = new HashSet<Guid>();
            // The cells must exist before c is taken from fKprCells on the next line.
            EnsureKprCellsCreated();

            c = fKprCells;
        }

        /// <summary>
        /// Rejects the file with a critical error unless the root element is Файл, ИдФайл starts
        /// with NO_RASCHSV_ and ВерсФорм is a supported version.
        /// </summary>
        protected override void CheckHeader()
        {
            HeaderCheck_RootNameRequired("Файл");

            // Корневые элементы
            XElement rootNode = fXml.Root;

            string idFail = HeaderCheck_AttributeNotEmptyRequired(rootNode, "ИдФайл");
            // The comparison is ordinal, so it is case-sensitive. For example, an ИдФайл starting
            // with no_raschsv_ is rejected.
            if (!idFail.StartsWith("NO_RASCHSV_", StringComparison.Ordinal))
            {
                throw CriticalError(PossiblyFormatMismatchMessage(
                    "Неверное значение атрибута ИдФайл (" + idFail + ")."));
            }

            // The version is read only after the identifier check, so a file of another form fails
            // on ИдФайл first.
            fFormatVersion = LoadFormatVersion();
        }

        /// <summary>
        /// Reads ВерсФорм from the root element and accepts only the exact string "5.01". Any other
        /// value, such as "5.1" or "5.01 " with a trailing space, raises a critical error that
        /// mentions a possible format mismatch.
        /// </summary>
        private EnFormatVersion LoadFormatVersion()
        {
            XElement file = fXml.Root;
            string formatVer = HeaderCheck_AttributeNotEmptyRequired(file, "ВерсФорм");
            switch (formatVer)
            {
                case "5.01":
                    return EnFormatVersion.f501;
                default:
                    throw CriticalError(PossiblyFormatMismatchMessage(
                        "Неизвестная или не поддерживаемая версия формата файла (ВерсФорм=\"" +
                        formatVer + "\")."));
            }
        }

        /// <summary>
        /// Reads the Документ node: КНД must equal the expected value, ОтчетГод and Период give the
        /// reporting year and quarter, and ПоМесту must be one of the listed codes. The taxpayer's
        /// INN and KPP come from whichever of НПЮЛ, НПИП or НПФЛ is present. If the import unit's
        /// document has no taxpayer INN or no year yet, these values are written into it.
        /// </summary>
        protected override void LoadAndCheckTaxpayer()
        {
            string inn = null;
            string kpp = null;
            int code = 0;
            string knd = null;
            string err;

            XElement docNode = HeaderCheck_NodeByXPathRequired(fXml.Root, "Документ");
            knd = HeaderCheck_AttributeValueRequired(docNode, "КНД", "1151111");

            // The year is converted with StableToInt, using 0 as the default argument.
            code = HeaderCheck_AttributeNotEmptyRequired(docNode, "ОтчетГод").StableToInt(0);

            string reportPeriodCode = HeaderCheck_AttributeNotEmptyRequired(docNode, "Период");
            B2WMonth reportMonth;
            // An unknown period code is fatal, unlike a period that merely differs from the
            // document's, which only asks the user.
            if (!ParsePeriodCode(reportPeriodCode, out reportMonth))
            {
                err = "Неправильный или нераспознаваемый код отчетного периода в файле (" +
                      reportPeriodCode + ").";
                throw CriticalError(err);
            }

            // Сравним год и месяц в файле и в документе
            if (fDoc.Period.Year != code || fDoc.Period.Month != reportMonth)
            {
                // A mismatch of either year or quarter leads here. AskBreakingWarning lets the
                // user decide whether to go on, so a file for another quarter can still be loaded
                // into this document.
                err = "Отчетный период загружаемого файла (" +
                      Period.YearAndMonthToString(code, reportMonth, YearAndMonthToStringOptions.None) +
                      ") отличается от отчетного периода документа, в который идет загрузка (" +
                      fDoc.Period.Year + ").";
                AskBreakingWarning(err, cContunieImportStrongQuestion);
            }

            // Only the listed codes are accepted for ПоМесту. The value is kept in fPlaceCode and
            // is also written into the header cells later by ParseKprHeaders.
            fPlaceCode = HeaderCheck_AttributeValueRequired(docNode, "ПоМесту",
                new[] { "112", "120", "121", "122", "124", "214", "217", "222", "335", "350", "240" }, false);

            XElement personNode;
            // The three taxpayer variants are tried in this order: НПЮЛ (legal entity), then НПИП,
            // then НПФЛ. The first one found wins, and none found is a critical error.
            XElement subjectNaltoRf = docNode.XPathSelectElement("СвНП/НПЮЛ");
            PersonNature nature = 0;

            if (subjectNaltoRf != null)
            {
                nature = PersonNature.LegalPerson;
                inn = HeaderCheck_AttributeNotEmptyRequired(subjectNaltoRf, "ИННЮЛ");
                // Only a legal entity gets a KPP, read with an empty default. For both
                // private-person variants kpp stays null.
                kpp = subjectNaltoRf.StringAttribute("КПП", "");
            }
            else
            {
                personNode = docNode.XPathSelectElement("СвНП/НПИП");

                if (personNode != null)
                {
                    nature = PersonNature.PrivatePerson;
                    inn = HeaderCheck_AttributeNotEmptyRequired(personNode, "ИННФЛ");
                }
                else
                {
                    personNode = docNode.XPathSelectElement("СвНП/НПФЛ");

                    if (personNode != null)
                    {
                        nature = PersonNature.PrivatePerson;
                        // For НПФЛ the INN is read as a child element that may be missing and give
                        // an empty string, whereas НПИП requires a non-empty attribute.
                        inn = personNode.StringElement("ИННФЛ", "");
                    }
                    else
                    {
                        throw CriticalError(PossiblyFormatMismatchMessage(
                            "Ожидается узел Файл/Документ/СвНП/НПЮЛ, НПИП или НПФЛ."));
                    }
                }
            }

            // Taxpayer and period are copied only into a fresh or still empty import document.
            // Values already present, for example from an earlier file of the same run, are kept.
            if (fImUnit.Doc == null) fImUnit.CreateDocWithSubjects();

            if (fImUnit.Doc.Subjects.Tp.Inn.IsNullOrEmpty())
            {
                fImUnit.Doc.Subjects.Tp.Nature = nature;
                fImUnit.Doc.Subjects.Tp.Inn = inn;
                fImUnit.Doc.Subjects.Tp.Kpp = kpp;
            }

            // A year of 0 means the period has not been set yet. In that case the file's year and
            // quarter, the template number and the КНД value are stored together.
            if (fImUnit.Doc.Subjects.Doc.Period.Year == 0)
            {
                fImUnit.Doc.Subjects.Doc.Period.Year = code;
                fImUnit.Doc.Subjects.Doc.Period.Month = reportMonth;
                fImUnit.Doc.Subjects.Doc.MainTemplateNum = cTemplateNum;
                fImUnit.Doc.Subjects.Doc.Knd = knd;
            }
        }

        /// <summary>
        /// Maps the file's two-digit period code to a quarter. Several codes share a quarter: 21,
        /// 51 and 83 all give Quartal1, while 34, 90 and 86 give Quartal4. Any other code,
        /// including an empty one, sets rMonth to 0 and returns false.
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
                    rMonth = 0;
                    return false;
            }
            return true;
        }

        /// <summary>
        /// First pass over the file. Each ПерсСвСтрахЛиц block with a ДанФЛПолуч child becomes a
        /// candidate person, registered under the bookmark of its block. Files without Документ or
        /// РасчетСВ contribute no persons and raise no error here.
        /// </summary>
        protected override void LoadPersonsFromCurrentFile(IProgressBlock aProgress)
        {
            XElement rootNode = fXml.Root;
            XElement fileNode = rootNode.Element("Документ");
            if (fileNode == null) return;

            XElement rootSvNode = fileNode.Element("РасчетСВ");
            if (rootSvNode == null) return;

            foreach (XElement personNode in ProgressManager.IterateWithProgress(
                rootSvNode.Elements("ПерсСвСтрахЛиц"), aProgress))
            {
                // LoadSection3 computes this bookmark the same way for the same node. It is the
                // key that lets FindAndSaveImportedPerson find the person registered here.
                string nodeBookmark = PfrDomImportBase.GetXmlNodeBookmark(personNode);

                XElement zlEl = personNode.Element("ДанФЛПолуч");
                if (zlEl != null)
                {
                    // With aFinalPass false, blocks that have no INN, SNILS or surname give null
                    // and are not registered.
                    ImPfrPerson person = LoadPersonFromRsvPersonNode_2017(zlEl, false);
                    if (person != null) RegisterImportedPerson(person, nodeBookmark);
                }
            }
        }

        /// <summary>
        /// Builds a person from a ДанФЛПолуч node for matching against the persons dictionary. When
        /// aFinalPass is true the person is always returned. Otherwise it is returned only if at
        /// least one of INN, SNILS or surname is non-empty. For example, a node with only a first
        /// name and a birth date gives null.
        /// </summary>
        protected ImPfrPerson LoadPersonFromRsvPersonNode_2017(XElement aNode, bool aFinalPass)
        {
            ImPfrPerson res = new ImPfrPerson();
            res.Inn = aNode.StringAttribute("ИННФЛ", "").XTrim();
            string snils = aNode.StringAttribute("СНИЛС", "");
            // The SNILS is normalised before it is stored, because persons are linked by SNILS.
            res.Snils = B2Validators.NormalizeSnils(snils);

            XElement fio = aNode.Element("ФИО");
            if (fio != null)
            {
                res.Surname = fio.StringAttribute("Фамилия", "");
                res.Name = fio.StringAttribute("Имя", "");
                res.Patronymic = fio.StringAttribute("Отчество", "");
            }
            res.BirthDate = aNode.DateAttribute("ДатаРожд");

            // A missing Гражд attribute reads as 0. The citizenship is set only when
            // RecognizeCountry finds a country for the formatted code.
            CountryDictItem country = CountriesDict.RecognizeCountry(aNode.IntAttribute("Гражд", 0).ToNumCode(3));
            if (country != null) res.CitizenshipCountryId = country.Id;

            // Only "1" and "2" set a gender; any other value leaves Gender at its default.
            switch (aNode.StringAttribute("Пол", ""))
            {
                case "1":
                    res.Gender = BioGender.Male;
                    break;
                case "2":
                    res.Gender = BioGender.Female;
                    break;
            }

            // Документ, удостоверяющий личность
            int docType = aNode.IntAttribute("КодВидДок", 0);
            string docText = aNode.StringAttribute("СерНомДок", "").XTrim();
            // Identity-document data is filled in when either a document type or a
            // series-and-number text is present. A type code that is not in the dictionary falls
            // back to the "other documents" type.
            if (docType != 0 || docText.NotNullOrEmpty())
            {
                CertificateTypeInfo row = PassportTypesDict.GetByCode(docType.ToNumCode(2));
                res.Passport.DocType = row != null ? row.Id : PassportTypesDict.OtherDocsPassportTypeId;

                string s, n;

                // When SplitTwoTokens reports success on a space, the two parts become series and
                // number. Otherwise the whole text becomes the number and the series is empty.
                if (docText.SplitTwoTokens(' ', out s, out n, true))
                {
                    res.Passport.Series = s.XTrim();
                    res.Passport.Number = n.XTrim();
                }
                else
                {
                    res.Passport.Series = "";
                    res.Passport.Number = docText;
                }
            }

            // The final pass skips the emptiness check below, so a bare record is still returned.
            if (aFinalPass) return res;

            if (res.Inn.NotNullOrEmpty() || res.Snils.NotNullOrEmpty() || res.Surname.NotNullOrEmpty())
                return res;

            return null;
        }

        /// <summary>
        /// Runs once per file. Sections 1 and 2 are loaded and saved only for the first file of the
        /// run, while section 3 is loaded for every file.
        /// </summary>
        protected override void LoadDataFromCurrentFile(IProgressBlock aProgress)
        {
            // The version is read again so that it reflects the current file, since one import can
            // include several files.
            fFormatVersion = LoadFormatVersion();

            // Разделы 1 и 2 относятся к КПР; не привязаны к персонам
            if (!fIsKprPartLoaded)
            {
                // The flag is set before SaveKprCells, so a later file does not reload these
                // sections even though the same storage is saved again.
                LoadKprPart();
                fIsKprPartLoaded = true;
                SaveKprCells();
            }

            LoadSection3(aProgress);
        }

        /// <summary>
        /// Second pass over the ПерсСвСтрахЛиц blocks. For each block it looks up the person
        /// registered in the first pass, decides from fUseLinking whether to load the block, then
        /// builds and saves a sub-document. It also warns when the same dictionary person appears
        /// twice.
        /// </summary>
        private void LoadSection3(IProgressBlock aProgress)
        {
            string nodeBookmark;
            ImPfrPerson person = null;
            bool linkTry, linkOk;

            XElement sectionNode = fXml.Root.XPathSelectElement("Документ/РасчетСВ");

            if (sectionNode != null)
            {
                foreach (XElement inode in ProgressManager.IterateWithProgress(
                    sectionNode.Elements("ПерсСвСтрахЛиц"), aProgress))
                {
                    nodeBookmark = PfrDomImportBase.GetXmlNodeBookmark(inode);
                    linkOk = false;

                    // The lookup is skipped entirely when no linking is wanted.
                    if (fUseLinking != ImUsePersonDict.DontLinkAll)
                        linkTry = FindAndSaveImportedPerson(nodeBookmark, out person);
                    else
                        linkTry = false;

                    // LinkAll and DontLoadNonLinked both load a block only if the lookup
                    // succeeded. DontLinkNonLinked loads every block and keeps whatever person the
                    // lookup returned. DontLinkAll loads every block without a person.
                    switch (fUseLinking)
                    {
                        case ImUsePersonDict.LinkAll:
                            linkOk = linkTry;
                            break;
                        case ImUsePersonDict.DontLoadNonLinked:
                            linkOk = linkTry;
                            break;
                        case ImUsePersonDict.DontLinkNonLinked:
                            linkOk = true;
                            break;
                        case ImUsePersonDict.DontLinkAll:
                            linkTry = false;
                            person = null;
                            linkOk = true;
                            break;
                    }

                    if (linkOk)
                    {
                        RootRec rep = ParseRsvPBlockNode_2017(inode, person);
                        if (rep != null)
                        {
                            // The sub-document is saved before the duplicate check. A person found
                            // twice therefore gets two saved sub-documents plus a warning.
                            SaveImportedSubdoc(PfrSubDocType.RsvData2017, rep, person, fMainVolumeID);
                            // HashSet.Add returns false when the ID is already present. For
                            // example, a second block linked to the same dictionary person
                            // triggers the warning naming that person.
                            if (person != null && person.Candidate2 != null &&
                                !fImportedPersons.Add(person.Candidate2.ID))
                            {
                                AddError(ErrorLevel.Warning, GetPlace(person),
                                    "Сведения по сотруднику встречаются более одного раза.");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one RootRec from a ПерсСвСтрахЛиц block: identity data from ДанФЛПолуч, the sheet
        /// and correction numbers from the block's attributes, and monthly fees from СвВыплСВОПС. A
        /// null aLinkedPerson or one without Candidate2 leaves PfrPersonID unset.
        /// </summary>
        private RootRec ParseRsvPBlockNode_2017(XElement aPBlockNode, ImPfrPerson aLinkedPerson)
        {
            RootRec rep = new RootRec();
            // Property-changed events stay suspended while the fields are filled and are resumed
            // once at the end.
            rep.SuspendPropertyChangedEvents();
            rep.Doc = fDoc;
            rep.SubDocType = cSubDocType;
            rep.SubDocID = 0L; // Автоприсвоение
            if (aLinkedPerson != null && aLinkedPerson.Candidate2 != null)
                rep.PfrPersonID = aLinkedPerson.Candidate2.ID;
            
            XElement pfrNode = aPBlockNode.Element("ДанФЛПолуч");
            if (pfrNode != null)
            {
                rep.Inn = pfrNode.StringAttribute("ИННФЛ", "").XTrim();
                rep.Snils = B2Validators.NormalizeSnils(pfrNode.StringAttribute("СНИЛС", ""));

                // ФИО
                XElement pfrFio = pfrNode.Element("ФИО");
                if (pfrFio != null)
                {
                    rep.Surname = pfrFio.StringAttribute("Фамилия", "");
                    rep.Name = pfrFio.StringAttribute("Имя", "");
                    rep.Patronymic = pfrFio.StringAttribute("Отчество", "");
                }

                rep.BirthDate = pfrNode.DateAttribute("ДатаРожд");

                CountryDictItem citizenship = CountriesDict.RecognizeCountry(
                    pfrNode.IntAttribute("Гражд", 0).ToNumCode(3));
                if (citizenship != null) rep.CitizenshipID = citizenship.Id;

                switch (pfrNode.StringAttribute("Пол",""))
                {
                    case "1":
                        rep.Gender = BioGender.Male;
                        break;
                    case "2":
                        rep.Gender = BioGender.Female;
                        break;
                }

                // A missing document-type code leaves CertType unset. An unknown code falls back
                // to the "other documents" type.
                int curEl = pfrNode.IntAttribute("КодВидДок", 0);
                if (curEl != 0)
                {
                    CertificateTypeInfo row = PassportTypesDict.GetByCode(curEl.ToNumCode(2));
                    rep.CertType = (row != null ? row.Id : PassportTypesDict.OtherDocsPassportTypeId);
                }

                // Unlike LoadPersonFromRsvPersonNode_2017, series and number are kept together as
                // one trimmed string.
                rep.SeriesNumber = pfrNode.StringAttribute("СерНомДок", "").XTrim();
                // Each insurance flag is true only when its attribute is exactly "1"; a missing
                // attribute or any other value gives false.
                rep.ActiveOPS = pfrNode.StringAttribute("ПризОПС", "") == "1";
                rep.ActiveOMS = pfrNode.StringAttribute("ПризОМС", "") == "1";
                rep.ActiveOSS = pfrNode.StringAttribute("ПризОСС", "") == "1";
            }

            // Missing Номер or НомКорр attributes read as 0.
            rep.SheetNum = aPBlockNode.IntAttribute("Номер", 0);

            rep.CorrNum = aPBlockNode.IntAttribute("НомКорр", 0);

            rep.AutoCalc = false;

            // Blocks without СвВыплСВОПС produce a record with identity data but no fees.
            XElement fee = aPBlockNode.Element("СвВыплСВОПС");
            if (fee != null) ParseSection3FeesNode(fee, rep);

            rep.ResumePropertyChangedEvents(true);

            return rep;
        }

        /// <summary>
        /// Spreads the monthly payments of one person into per-rate records, with month positions 1
        /// to 3 inside the reporting quarter. Each СвВыплМК or ВыплСВДопМТ entry is checked in
        /// order: the month is present, it falls in the quarter, a rate code is given and the code
        /// is known. The first failed check adds one warning naming the person and skips the entry.
        /// </summary>
        private void ParseSection3FeesNode(XElement aFeesNode, RootRec r)
        {
            int deltaMonth = 0; // Смещение: квартал 1 => 0 месяцев, 2 => 3 и т.д.
            // The offset comes from the document's quarter in fRepMonth, not from the file. A
            // month that is not one of the four quarters leaves the offset at 0.
            switch (fRepMonth)
            {
                case B2WMonth.Quartal1:
                    deltaMonth = 0;
                    break;
                case B2WMonth.Quartal2:
                    deltaMonth = 3;
                    break;
                case B2WMonth.Quartal3:
                    deltaMonth = 6;
                    break;
                case B2WMonth.Quartal4:
                    deltaMonth = 9;
                    break;
            }

            // Выплаты по основному тарифу
            XElement mainNode = aFeesNode.Element("СвВыпл");
            if (mainNode != null)
            {
                int mon, idx;
                string rateType;
                MainRec main;

                foreach (XElement n in mainNode.Elements("СвВыплМК"))
                {
                    mon = n.IntAttribute("Месяц", 0); // Абсолютный номер месяца
                    idx = mon - deltaMonth; // Индекс в пределах квартала

                    rateType = n.StringAttribute("КодКатЛиц", "");
                    // The order of these checks decides which single warning is shown. For
                    // example, in Q4 (offset 9) a Месяц of 11 gives idx 2 and is accepted, while a
                    // Месяц of 5 gives idx -4 and is reported as outside the period.
                    if (mon == 0)
                        AddError(ErrorLevel.WarningRed, GetPlace(r), "Не указан месяц выплат по основному тарифу.");
                    else if (idx < 1 || idx > 3)
                        AddError(ErrorLevel.WarningRed, GetPlace(r),
                            "Месяц выплат по основному тарифу (" + mon +
                            ") не соответствует отчетному периоду.");
                    else if (rateType.IsNullOrEmpty())
                        AddError(ErrorLevel.WarningRed, GetPlace(r),
                            "Не указан код тарифа выплат по основному тарифу.");
                    else if (!PfrRatesDicts.IsMainRateExistsInAnyYear(rateType))
                        AddError(ErrorLevel.WarningRed, GetPlace(r),
                            "Неизвестный код тарифа выплат по основному тарифу (" + rateType + ").");
                    else
                    {
                        // Gets the main-rate record for this code (the second argument is true).
                        // Each accepted entry then writes four amounts into month slot idx, with
                        // missing attributes read as 0. A second entry with the same code and
                        // month writes into the same slot again.
                        main = r.FindMainRec(rateType, true);
                        
                        main.SetFees(idx, n.MoneyAttribute("СумВыпл", 0));
                        main.SetBase(idx, n.MoneyAttribute("ВыплОПС", 0));
                        main.SetCivilBase(idx, n.MoneyAttribute("ВыплОПСДог", 0));
                        main.SetTax(idx, n.MoneyAttribute("НачислСВ", 0));
                    }
                }
            }

            // Выплаты по дополнительному тарифу
            XElement addNode = aFeesNode.Element("ВыплСВДоп");
            if (addNode != null)
            {
                int mon, idx;
                string rateType;
                AddRec add;

                // Additional-rate entries go through the same validation, but the rate code comes
                // from Тариф and is checked against the additional-rate dictionary.
                foreach (XElement n in addNode.Elements("ВыплСВДопМТ"))
                {
                    mon = n.IntAttribute("Месяц", 0); // Абсолютный номер месяца
                    idx = mon - deltaMonth; // Индекс в пределах квартала

                    rateType = n.StringAttribute("Тариф", "");
                    if (mon == 0)
                        AddError(ErrorLevel.WarningRed, GetPlace(r),
                            "Не указан месяц выплат по дополнительному тарифу.");
                    else if (idx < 1 || idx > 3)
                        AddError(ErrorLevel.WarningRed, GetPlace(r),
                            "Месяц выплат по дополнительному тарифу (" + mon +
                            ") не соответствует отчетному периоду.");
                    else if (rateType.IsNullOrEmpty())
                        AddError(ErrorLevel.WarningRed, GetPlace(r),
                            "Не указан код тарифа выплат по дополнительному тарифу.");
                    else if (!PfrRatesDicts.IsAddRateExistsInAnyYear(rateType))
                        AddError(ErrorLevel.WarningRed, GetPlace(r),
                            "Неизвестный код тарифа выплат по дополнительному тарифу (" + rateType + ").");
                    else
                    {
                        // Only payments and accrued contributions are stored for additional rates.
                        add = r.FindAddRec(rateType, true);
                        add.SetFees(idx, n.MoneyAttribute("ВыплСВ", 0));
                        add.SetTax(idx, n.MoneyAttribute("НачислСВ", 0));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the full-name label used as the place of a warning, or null when there is no
        /// record.
        /// </summary>
        private static string GetPlace(RootRec r)
        {
            if (r != null)
                return Stuff.Fio(r.Surname, r.Name, r.Patronymic);
            return null;
        }

        private static string GetPlace(ImPfrPerson r)
        {
            if (r != null)
                return Stuff.Fio(r.Surname, r.Name, r.Patronymic);
            return null;
        }

        //Загружает 1 и 2 разделы формы
        private void LoadKprPart()
        {
            // Fills the KPR cells from three optional parts of the file: the Документ header, the
            // regular payer sections under ОбязПлатСВ and the farm-household sections under
            // ОбязПлатСВ_КФХ. A part that is absent simply leaves its cells untouched.
            EnsureKprCellsCreated();

            XElement htmlNode = fXml.Root.Element("Документ");
            if (htmlNode != null)
                ParseKprHeaders(htmlNode);

            htmlNode = fXml.Root.XPathSelectElement("Документ/РасчетСВ/ОбязПлатСВ");
            if (htmlNode != null)
                ParseSections12(htmlNode);

            htmlNode = fXml.Root.XPathSelectElement("Документ/РасчетСВ/ОбязПлатСВ_КФХ");
            if (htmlNode != null)
                ParseSections12_Farmers(htmlNode);
        }

        //Получает данные заголовка формы
        private void ParseKprHeaders(XElement aNode)
        {
            // Код НО (где на учете)
            fKprCells.SetValue("600061000002", aNode.StringAttribute("ПоМесту", ""), 0, 0);

            // Признак реорганизации
            XElement reorgNode = aNode.XPathSelectElement("СвНП/НПЮЛ/СвРеоргЮЛ");
            // The reorganisation cells are written only when the taxpayer is a legal entity with a
            // СвРеоргЮЛ node. The flag cell then gets "1" and the other three cells get the form,
            // INN and KPP of the reorganised entity.
            if (reorgNode != null)
            {
                fKprCells.SetValue("600000500002", "1", 0, 0);
                fKprCells.SetValue("600000700002", reorgNode.StringAttribute("ФормРеорг", ""), 0, 0);
                fKprCells.SetValue("600000800002", reorgNode.StringAttribute("ИННЮЛ", ""), 0, 0);
                fKprCells.SetValue("600001000002", reorgNode.StringAttribute("КПП", ""), 0, 0);
            }
        }

        //Разделы 1 и 2 формы
        private void ParseSections12(XElement aNode)
        {
            // Maps ОбязПлатСВ into the cell storage. Fixed nodes go to index 0, and repeated nodes
            // get running indices. Cells are addressed either by string code or, in the helper
            // methods, by sheet, row and column numbers.
            c.SetValue("700000100003", aNode.StringAttribute("ОКТМО", ""), 0, 0);

            // i2, i3 and i4 are set once here and are not reset per category. Rows of 428.1-2,
            // 428.3 and ДСО therefore get one continuous numbering across all РасчСВ_ОПС_ОМС
            // categories.
            int i1, i2 = -1, i3 = -1, i4 = -1;

            // 1.1 УплПерОПС
            
            ParseSect10Block(aNode.Element("УплПерОПС"), 70, 6, 0, 0);
            // Single-occurrence payment nodes go to index 0 of their rows, while the repeatable
            // nodes below get one index each in the order they appear in the file.
            ParseSect10Block(aNode.Element("УплПерОМС"), 70, 11, 0, 0);

            i1 = -1;
            foreach (XElement el in aNode.Elements("УплПерОПСДоп"))
            {
                i1++;
                ParseSect10Block(el, 70, 16, 0, i1);
            }
            
            i1 = -1;
            foreach (XElement el in aNode.Elements("УплПерДСО"))
            {
                i1++;
                ParseSect10Block(el, 70, 21, 0, i1);
            }

            // The КБК and the two sum blocks of this node are written by string cell code rather
            // than through ParseSect10Block.
            XElement somethingNode = aNode.Element("УплПревОСС");
            if (somethingNode != null)
            {
                c.SetValue("700002300003", somethingNode.StringAttribute("КБК", ""), 0, 0);
                
                XElement ucheNode = somethingNode.Element("УплПерОСС");
                if (ucheNode != null)
                {
                    c.SetValue("700002800002", ucheNode.NuMoneyAttribute("СумСВУплПер"), 0, 0);
                    c.SetValue("700002800003", ucheNode.NuMoneyAttribute("СумСВУпл1М"), 0, 0);
                    c.SetValue("700002800004", ucheNode.NuMoneyAttribute("СумСВУпл2М"), 0, 0);
                    c.SetValue("700002800005", ucheNode.NuMoneyAttribute("СумСВУпл3М"), 0, 0);
                }
                ucheNode = somethingNode.Element("ПревРасхОСС");
                if (ucheNode != null)
                {
                    c.SetValue("700003300002", ucheNode.NuMoneyAttribute("ПревРасхСВПер"), 0, 0);
                    c.SetValue("700003300003", ucheNode.NuMoneyAttribute("ПревРасхСВ1М"), 0, 0);
                    c.SetValue("700003300004", ucheNode.NuMoneyAttribute("ПревРасхСВ2М"), 0, 0);
                    c.SetValue("700003300005", ucheNode.NuMoneyAttribute("ПревРасхСВ3М"), 0, 0);
                }
            }

            // One storage index per category node: the first category gets 0, the second 1, and so
            // on.
            i1 = -1;
            foreach (XElement oneKategNode in aNode.Elements("РасчСВ_ОПС_ОМС"))
            {
                i1++;
                string tarif = oneKategNode.StringAttribute("ТарифПлат", "");
                // The category's tariff code is kept because it is copied into every 428 and ДСО
                // row produced for this category.
                c.SetValue("01nn00100002", tarif, i1, 0);

                XElement tmpNode = oneKategNode.Element("РасчСВ_ОПС");
                if (tmpNode != null)
                {
                    ParseSect11CountBlock(tmpNode.Element("КолСтрахЛицВс"), 1, 6, i1, 0);
                    ParseSect11CountBlock(tmpNode.Element("КолЛицНачСВВс"), 1, 7, i1, 0);
                    ParseSect11CountBlock(tmpNode.Element("ПревБазОПС"), 1, 8, i1, 0);
                    ParseSect11SumBlock(tmpNode.Element("ВыплНачислФЛ"), 1, 9, i1, 0);
                    ParseSect11SumBlock(tmpNode.Element("НеОбложенСВ"), 1, 10, i1, 0);
                    ParseSect11SumBlock(tmpNode.Element("БазНачислСВ"), 1, 11, i1, 0);
                    ParseSect11SumBlock(tmpNode.Element("БазПревышОПС"), 1, 13, i1, 0);
                    ParseSect11SumBlock(tmpNode.Element("НачислСВ"), 1, 14, i1, 0);

                    ParseSect11SumBlock(tmpNode.Element("НачислСВНеПрев"), 1, 16, i1, 0);
                    ParseSect11SumBlock(tmpNode.Element("НачислСВПрев"), 1, 17, i1, 0);
                }

                tmpNode = oneKategNode.Element("РасчСВ_ОМС");
                if (tmpNode != null)
                {
                    ParseSect11CountBlock(tmpNode.Element("КолСтрахЛицВс"), 1, 22, i1, 0);
                    ParseSect11CountBlock(tmpNode.Element("КолЛицНачСВВс"), 1, 23, i1, 0);
                    ParseSect11SumBlock(tmpNode.Element("ВыплНачислФЛ"), 1, 24, i1, 0);
                    ParseSect11SumBlock(tmpNode.Element("НеОбложенСВ"), 1, 25, i1, 0);
                    ParseSect11SumBlock(tmpNode.Element("БазНачислСВ"), 1, 26, i1, 0);
                    ParseSect11SumBlock(tmpNode.Element("НачислСВ"), 1, 27, i1, 0);
                }


                tmpNode = oneKategNode.Element("РасчСВ_ОПС428");
                if (tmpNode != null)
                {
                    // For example, a first category with two 428.1-2 nodes fills i2 indices 0 and
                    // 1, and a second category with one such node fills index 2. Each row stores
                    // the tariff of the category it came from.
                    foreach (XElement oneTmpNode in tmpNode.Elements("РасчСВ_428.1-2"))
                    {
                        i2++;
                        c.SetValue("02nn01700002", tarif, i2, 0);

                        c.SetValue("02nn00200002", oneTmpNode.StringAttribute("ПрОснСВДоп", ""), i2, 0);

                        ParseSect11CountBlock(oneTmpNode.Element("КолЛицНачСВ"), 2, 6, i2, 0);
                        ParseSect11SumBlock(oneTmpNode.Element("ВыплНачислФЛ"), 2, 7, i2, 0);
                        ParseSect11SumBlock(oneTmpNode.Element("НеОбложенСВ"), 2, 8, i2, 0);
                        ParseSect11SumBlock(oneTmpNode.Element("БазНачислСВДоп"), 2, 9, i2, 0);
                        ParseSect11SumBlock(oneTmpNode.Element("НачислСВДоп"), 2, 10, i2, 0);
                    }

                    // Same continuous numbering for 428.3 rows through i3. Each row also stores
                    // the three basis and working-conditions attributes.
                    foreach (XElement oneTmpNode in tmpNode.Elements("РасчСВ_428.3"))
                    {
                        i3++;
                        c.SetValue("04nn01700002", tarif, i3, 0);

                        c.SetValue("04nn01400002", oneTmpNode.StringAttribute("КодОснов", ""), i3, 0);
                        c.SetValue("04nn01500002", oneTmpNode.StringAttribute("ОсновЗап", ""), i3, 0);
                        c.SetValue("04nn01600002", oneTmpNode.StringAttribute("КласУслТруд", ""), i3, 0);

                        ParseSect11CountBlock(oneTmpNode.Element("КолЛицНачСВ"), 4, 6, i3, 0);
                        ParseSect11SumBlock(oneTmpNode.Element("ВыплНачислФЛ"), 4, 7, i3, 0);
                        ParseSect11SumBlock(oneTmpNode.Element("НеОбложенСВ"), 4, 8, i3, 0);
                        ParseSect11SumBlock(oneTmpNode.Element("БазНачислСВДоп"), 4, 9, i3, 0);
                        ParseSect11SumBlock(oneTmpNode.Element("НачислСВДоп"), 4, 11, i3, 0);
                    }
                }

                // ДСО rows hang directly under the category node, not under РасчСВ_ОПС428, and are
                // numbered through i4.
                foreach (XElement tmpNode2 in oneKategNode.Elements("РасчСВ_ДСО"))
                {
                    
                    i4++;
                    c.SetValue("05nn01700002", tarif, i4, 0);


                    c.SetValue("05nn01400002", tmpNode2.StringAttribute("ПрРасчСум", ""), i4, 0);

                    ParseSect11CountBlock(tmpNode2.Element("КолЛицНачСВ"), 5, 6, i4, 0);
                    ParseSect11SumBlock(tmpNode2.Element("ВыплНачислФЛ"), 5, 7, i4, 0);
                    ParseSect11SumBlock(tmpNode2.Element("НеОбложенСВ"), 5, 8, i4, 0);
                    ParseSect11SumBlock(tmpNode2.Element("БазНачислСВДСО"), 5, 9, i4, 0);
                    ParseSect11SumBlock(tmpNode2.Element("НачислСВДСО"), 5, 11, i4, 0);
                }
            }

            // ОСС-ВНМ
            XElement vnmNode = aNode.Element("РасчСВ_ОСС.ВНМ");
            // A single, non-repeating block written to sheet 6 at index 0.
            if (vnmNode != null)
            {
                c.SetValue("060000200002", vnmNode.StringAttribute("ПризВыпл", ""), 0, 0);

                ParseSect11CountBlock(vnmNode.Element("КолСтрахЛицВс"), 6, 6, 0, 0);
                ParseSect11SumBlock(vnmNode.Element("ВыплНачислФЛ"), 6, 7, 0, 0);
                ParseSect11SumBlock(vnmNode.Element("НеОбложенСВ"), 6, 8, 0, 0);
                ParseSect11SumBlock(vnmNode.Element("БазПревышСВ"), 6, 9, 0, 0);
                ParseSect11SumBlock(vnmNode.Element("БазНачислСВ"), 6, 10, 0, 0);
                ParseSect11SumBlock(vnmNode.Element("БазНачСВФарм"), 6, 12, 0, 0);
                ParseSect11SumBlock(vnmNode.Element("БазНачСВЧлЭС"), 6, 13, 0, 0);
                ParseSect11SumBlock(vnmNode.Element("БазНачСВПат"), 6, 14, 0, 0);
                ParseSect11SumBlock(vnmNode.Element("БазНачСВИнЛиц"), 6, 15, 0, 0);
                ParseSect11SumBlock(vnmNode.Element("НачислСВ"), 6, 22, 0, 0);
                ParseSect11SumBlock(vnmNode.Element("ПроизвРасхСО"), 6, 23, 0, 0);
                ParseSect11SumBlock(vnmNode.Element("ВозмРасхСО"), 6, 24, 0, 0);

                // Each of the five payment sub-nodes contributes a sign and an amount to its own
                // pair of cells. Sub-nodes that are absent leave their cells unset.
                XElement ucheNode = vnmNode.Element("УплСВПрев");
                if (ucheNode != null)
                {
                    XElement tmpNode = ucheNode.Element("УплВсегоПер"); // Всего за отчетный период
                    if (tmpNode != null)
                    {
                        c.SetValue("060003000003", tmpNode.StringAttribute("Признак", ""), 0, 0);
                        c.SetValue("060002800003", tmpNode.NuMoneyAttribute("Сумма"), 0, 0);
                    }

                    tmpNode = ucheNode.Element("УплВсегоПосл3М"); // Всего за последние 3 месяца
                    if (tmpNode != null)
                    {
                        c.SetValue("060003000004", tmpNode.StringAttribute("Признак", ""), 0, 0);
                        c.SetValue("060002800004", tmpNode.NuMoneyAttribute("Сумма"), 0, 0);
                    }

                    tmpNode = ucheNode.Element("Упл1Посл3М");
                    if (tmpNode != null)
                    {
                        c.SetValue("060003000005", tmpNode.StringAttribute("Признак", ""), 0, 0);
                        c.SetValue("060002800005", tmpNode.NuMoneyAttribute("Сумма"), 0, 0);
                    }

                    tmpNode = ucheNode.Element("Упл2Посл3М");
                    if (tmpNode != null)
                    {
                        c.SetValue("060003000006", tmpNode.StringAttribute("Признак", ""), 0, 0);
                        c.SetValue("060002800006", tmpNode.NuMoneyAttribute("Сумма"), 0, 0);
                    }

                    tmpNode = ucheNode.Element("Упл3Посл3М");
                    if (tmpNode != null)
                    {
                        c.SetValue("060003000007", tmpNode.StringAttribute("Признак", ""), 0, 0);
                        c.SetValue("060002800007", tmpNode.NuMoneyAttribute("Сумма"), 0, 0);
                    }
                }
            }

            // The four boolean flags choose which of columns 3 to 6 are written for each row. For
            // example, ЕдПосРанБерем passes false, true, true, false, so only the payment count
            // and total expense are stored.
            XElement ossNode = aNode.Element("РасхОССЗак");
            if (ossNode != null)
            {
                ParseApp3Block(ossNode.Element("ПосВрНетр"), 7, 1, 0, 0, true, true, true, true);
                ParseApp3Block(ossNode.Element("ПосВрНетрСов"), 7, 2, 0, 0, true, true, true, true);
                ParseApp3Block(ossNode.Element("ПосВрНетрИн"), 7, 3, 0, 0, true, true, true, false);
                ParseApp3Block(ossNode.Element("ПосВрНетрИнСов"), 7, 4, 0, 0, true, true, true, false);

                ParseApp3Block(ossNode.Element("БеремРод"), 7, 5, 0, 0, true, true, true, true);
                ParseApp3Block(ossNode.Element("БеремРодСов"), 7, 6, 0, 0, true, true, true, true);

                ParseApp3Block(ossNode.Element("ЕдПосРанБерем"), 7, 7, 0, 0, false, true, true, false);
                ParseApp3Block(ossNode.Element("ЕдПосРожд"), 7, 8, 0, 0, false, true, true, false);
                ParseApp3Block(ossNode.Element("ЕжПосУходРеб"), 7, 9, 0, 0, true, true, true, true);
                ParseApp3Block(ossNode.Element("ЕжПосУходРеб1"), 7, 11, 0, 0, true, true, true, true);
                ParseApp3Block(ossNode.Element("ЕжПосУходРеб2"), 7, 12, 0, 0, true, true, true, true);

                ParseApp3Block(ossNode.Element("ОплДопВыхИнв"), 7, 13, 0, 0, false, true, true, true);
                ParseApp3Block(ossNode.Element("СВДопУходИнв"), 7, 14, 0, 0, false, false, true, true);

                ParseApp3Block(ossNode.Element("СоцПосПогреб"), 7, 15, 0, 0, true, true, true, false);

                // The totals rows store only the two expense columns.
                ParseApp3Block(ossNode.Element("Итого"), 7, 16, 0, 0, false, false, true, true);
                ParseApp3Block(ossNode.Element("НачНевыплПос"), 7, 17, 0, 0, false, false, true, true);
            }

            // For each group, Всего fills a row without column 4 (the payment count), and the
            // benefit rows below it fill all three columns.
            XElement fssNode = aNode.Element("ВыплФинФБ");
            if (fssNode != null)
            {
                #region Чернобыль

                XElement someNode = fssNode.Element("ЧернобАЭС");
                if (someNode != null)
                {
                    ParseApp4Block(someNode.Element("Всего"), 8, 2, 0, 0, true, false, true);
                    ParseApp4Block(someNode.Element("ПосВрНетр"), 8, 3, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ПосБеремРод"), 8, 4, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ЕжПосУходРеб"), 8, 5, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ЕжПосУходРеб1"), 8, 6, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ЕжПосУходРеб2"), 8, 7, 0, 0, true, true, true);
                }

                #endregion
                #region Маяк

                someNode = fssNode.Element("ПОМаяк");
                if (someNode != null)
                {
                    ParseApp4Block(someNode.Element("Всего"), 8, 9, 0, 0, true, false, true);
                    ParseApp4Block(someNode.Element("ПосВрНетр"), 8, 10, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ПосБеремРод"), 8, 11, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ЕжПосУходРеб"), 8, 12, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ЕжПосУходРеб1"), 8, 13, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ЕжПосУходРеб2"), 8, 14, 0, 0, true, true, true);
                }

                #endregion
                #region Семипалатинский полигон

                someNode = fssNode.Element("СемипалатПолигон");
                if (someNode != null)
                {
                    ParseApp4Block(someNode.Element("Всего"), 8, 16, 0, 0, true, false, true);
                    ParseApp4Block(someNode.Element("ПосВрНетр"), 8, 17, 0, 0, true, true, true);
                }

                #endregion
                #region Подразделения особого риска

                someNode = fssNode.Element("ПодрОсобРиск");
                if (someNode != null)
                {
                    ParseApp4Block(someNode.Element("Всего"), 8, 19, 0, 0, true, false, true);
                    ParseApp4Block(someNode.Element("ПосВрНетр"), 8, 20, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ПосБеремРод"), 8, 21, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ЕжПосУходРеб"), 8, 22, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ЕжПосУходРеб1"), 8, 23, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ЕжПосУходРеб2"), 8, 24, 0, 0, true, true, true);
                }

                #endregion
                #region Иное

                someNode = fssNode.Element("ДопФЗ255");
                if (someNode != null)
                {
                    ParseApp4Block(someNode.Element("Всего"), 8, 26, 0, 0, true, false, true);
                    ParseApp4Block(someNode.Element("ПосВрНетр"), 8, 27, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ПосБеремРод"), 8, 28, 0, 0, true, true, true);
                }

                #endregion
                #region Всего

                // Первая ячейка - денежная
                someNode = fssNode.Element("Всего");
                if (someNode != null)
                {
                    // Unlike the neighbouring cells, this amount is read with MoneyAttribute and a
                    // default of 0.
                    c.SetValue("080003700005", someNode.MoneyAttribute("СВВнФУходИнв", 0), 0, 0);

                    ParseApp4Block(someNode.Element("Всего"), 8, 30, 0, 0, true, false, true);
                    ParseApp4Block(someNode.Element("ПосВрНетр"), 8, 31, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ПосБеремРод"), 8, 32, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ЕжПосУходРеб"), 8, 33, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ЕжПосУходРеб1"), 8, 34, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ЕжПосУходРеб2"), 8, 35, 0, 0, true, true, true);
                    ParseApp4Block(someNode.Element("ОплДопВыхИнв"), 8, 36, 0, 0, false, true, true);
                }

                #endregion
            }

            // Eligibility data for reduced tariffs goes into sheets 9, 10 and 11, each at index 0.
            XElement tNode = aNode.Element("ПравТариф3.1.427");
            if (tNode != null)
            {
                c.SetValue("090000100003", tNode.NuIntAttribute("СрЧисл_9МПр"), 0, 0);
                c.SetValue("090000100004", tNode.NuIntAttribute("СрЧисл_Пер"), 0, 0);
                c.SetValue("090000200003", tNode.NuMoneyAttribute("Дох248_9МПр"), 0, 0);
                c.SetValue("090000200004", tNode.NuMoneyAttribute("Дох248_Пер"), 0, 0);
                c.SetValue("090000300003", tNode.NuMoneyAttribute("ДохКр5.427_9МПр"), 0, 0);
                c.SetValue("090000300004", tNode.NuMoneyAttribute("ДохКр5.427_Пер"), 0, 0);
                c.SetValue("090000400003", tNode.NuMoneyAttribute("ДолДох5.427_9МПр"), 0, 0);
                c.SetValue("090000400004", tNode.NuMoneyAttribute("ДолДох5.427_Пер"), 0, 0);

                XElement someNode = tNode.Element("СвРеестрАкОрг");
                if (someNode != null)
                {
                    // The accreditation-registry date and number are stored only when
                    // СвРеестрАкОрг is present.
                    c.SetValue("090000700003", someNode.DateAttribute("ДатаЗапАкОрг"), 0, 0);
                    c.SetValue("090000700004", someNode.StringAttribute("НомЗапАкОрг", ""), 0, 0);
                }
            }

            tNode = aNode.Element("ПравТариф5.1.427");
            if (tNode != null)
            {
                c.SetValue("100000100003", tNode.NuMoneyAttribute("Дох346.15Вс"), 0, 0);
                c.SetValue("100000300003", tNode.NuMoneyAttribute("Дох6.427"), 0, 0);
                c.SetValue("100000400003", tNode.NuMoneyAttribute("ДолДох6.427"), 0, 0);
            }


            tNode = aNode.Element("ПравТариф7.1.427");
            if (tNode != null)
            {
                c.SetValue("110000100003", tNode.NuMoneyAttribute("ДохВсПред"), 0, 0);
                c.SetValue("110000100004", tNode.NuMoneyAttribute("ДохВсПер"), 0, 0);
                c.SetValue("110000300003", tNode.NuMoneyAttribute("ДохЦелПостПред"), 0, 0);
                c.SetValue("110000300004", tNode.NuMoneyAttribute("ДохЦелПостПер"), 0, 0);
                c.SetValue("110000400003", tNode.NuMoneyAttribute("ДохГрантПред"), 0, 0);
                c.SetValue("110000400004", tNode.NuMoneyAttribute("ДохГрантПер"), 0, 0);
                c.SetValue("110000500003", tNode.NuMoneyAttribute("ДохЭкДеятПред"), 0, 0);
                c.SetValue("110000500004", tNode.NuMoneyAttribute("ДохЭкДеятПер"), 0, 0);
                c.SetValue("110000600003", tNode.NuMoneyAttribute("ДолДохПред"), 0, 0);
                c.SetValue("110000600004", tNode.NuMoneyAttribute("ДолДохПер"), 0, 0);
            }


            tNode = aNode.Element("СвПримТариф9.1.427");
            if (tNode != null)
            {
                // The totals block goes to row 2 at index 0, and each patent fills row 1 at its
                // own running index i1. Both start at column 5, so columns 5 to 9 receive the five
                // sums.
                ParseApp8SumBlock(tNode.Element("ВыплатИт"), 12, 2, 5, 0, 0);
                i1 = -1;
                foreach (XElement n in tNode.Elements("СведПатент"))
                {
                    i1++;
                    // In these repeatable tables the running index is passed as the last argument
                    // of SetValue, whereas the category tables above pass it as the first index.
                    c.SetValue("1200001xxx01", n.StringAttribute("НомПатент", ""), 0, i1);
                    c.SetValue("1200001xxx02", n.StringAttribute("ВидДеятПатент", ""), 0, i1);
                    c.SetValue("1200001xxx03", n.DateAttribute("ДатаНачДейст"), 0, i1);
                    c.SetValue("1200001xxx04", n.DateAttribute("ДатаКонДейст"), 0, i1);

                    ParseApp8SumBlock(n.Element("СумВыплат"), 12, 1, 5, 0, i1);
                }
            }

            tNode = aNode.Element("СвПримТариф2.2.425");
            if (tNode != null)
            {
                ParseApp8SumBlock(tNode.Element("ВыплатИт"), 13, 2, 7, 0, 0);
                i1 = -1;

                // One row per foreign citizen. The sums start at column 7 here, compared with
                // column 5 for patents and column 9 for students.
                foreach (XElement n in tNode.Elements("СвИноГражд"))
                {
                    i1++;

                    c.SetValue("1300001xxx04", n.StringAttribute("ИННФЛ", ""), 0, i1);
                    c.SetValue("1300001xxx05", n.StringAttribute("СНИЛС", ""), 0, i1);
                    c.SetValue("1300001xxx06", n.StringAttribute("Гражд", ""), 0, i1);

                    XElement fio = n.Element("ФИО");
                    if (fio != null)
                    {
                        c.SetValue("1300001xxx01", fio.StringAttribute("Фамилия", ""), 0, i1);
                        c.SetValue("1300001xxx02", fio.StringAttribute("Имя", ""), 0, i1);
                        c.SetValue("1300001xxx03", fio.StringAttribute("Отчество", ""), 0, i1);
                    }

                    ParseApp8SumBlock(n.Element("СумВыплат"), 13, 1, 7, 0, i1);

                }
            }

            tNode = aNode.Element("СвПримТариф1.3.422");
            if (tNode != null)
            {
                ParseApp8SumBlock(tNode.Element("ВыплатИт"), 14, 2, 9, 0, 0);
                i1 = -1;
                // i5 numbers the registry entries across all students. Each entry stores the
                // student's УникНомер so it can be tied back to that student's row.
                int i5 = -1;

                foreach (XElement n in tNode.Elements("СведОбуч"))
                {
                    i1++;

                    string uniqNum = n.StringAttribute("УникНомер", "");
                    c.SetValue("1400001xxx01", uniqNum, 0, i1);

                    XElement fio = n.Element("ФИО");
                    if (fio != null)
                    {
                        c.SetValue("1400001xxx02", fio.StringAttribute("Фамилия", ""), 0, i1);
                        c.SetValue("1400001xxx03", fio.StringAttribute("Имя", ""), 0, i1);
                        c.SetValue("1400001xxx04", fio.StringAttribute("Отчество", ""), 0, i1);
                    }

                    fio = n.Element("СправСтудОтряд");
                    if (fio != null)
                    {
                        c.SetValue("1400001xxx05", fio.StringAttribute("Номер", ""), 0, i1);
                        c.SetValue("1400001xxx06", fio.DateAttribute("Дата"), 0, i1);
                    }

                    fio = n.Element("СправФормОбуч");
                    if (fio != null)
                    {
                        c.SetValue("1400001xxx07", fio.StringAttribute("Номер", ""), 0, i1);
                        c.SetValue("1400001xxx08", fio.DateAttribute("Дата"), 0, i1);
                    }

                    ParseApp8SumBlock(n.Element("СумВыплат"), 14, 1, 9, 0, i1);

                    // For example, two registry entries under the first student and one under the
                    // second take i5 indices 0, 1 and 2.
                    foreach (XElement fio2 in n.Elements("СвРеестрМДО"))
                    {
                        i5++;

                        c.SetValue("1400007xxx01", uniqNum, 0, i5);
                        c.SetValue("1400007xxx02", fio2.StringAttribute("НаимМДО", ""), 0, i5);
                        c.SetValue("1400007xxx03", fio2.DateAttribute("ДатаЗапис"), 0, i5);
                        c.SetValue("1400007xxx04", fio2.StringAttribute("НомерЗапис", ""), 0, i5);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one payment block into columns 1 to 5 of the given row: the КБК, then the period
        /// total and the three monthly sums. A null node writes nothing.
        /// </summary>
        private void ParseSect10Block(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex)
        {
            if (aNode != null)
            {
                c.SetValue(aSheet, aRow, 1, aNode.StringAttribute("КБК", ""), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 2, aNode.NuMoneyAttribute("СумСВУплПер"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 3, aNode.NuMoneyAttribute("СумСВУпл1М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 4, aNode.NuMoneyAttribute("СумСВУпл2М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 5, aNode.NuMoneyAttribute("СумСВУпл3М"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Writes the five counts of one block (period total, last three months total, then each of
        /// those months) into columns 3 to 7. A null node writes nothing.
        /// </summary>
        private void ParseSect11CountBlock(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex)
        {
            if (aNode != null)
            {
                c.SetValue(aSheet, aRow, 3, aNode.NuIntAttribute("КолВсегоПер"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 4, aNode.NuIntAttribute("КолВсегоПосл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 5, aNode.NuIntAttribute("Кол1Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 6, aNode.NuIntAttribute("Кол2Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 7, aNode.NuIntAttribute("Кол3Посл3М"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Money counterpart of ParseSect11CountBlock, filling the same columns 3 to 7 from the sum
        /// attributes.
        /// </summary>
        private void ParseSect11SumBlock(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex)
        {
            if (aNode != null)
            {
                c.SetValue(aSheet, aRow, 3, aNode.NuMoneyAttribute("СумВсегоПер"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 4, aNode.NuMoneyAttribute("СумВсегоПосл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 5, aNode.NuMoneyAttribute("Сум1Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 6, aNode.NuMoneyAttribute("Сум2Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 7, aNode.NuMoneyAttribute("Сум3Посл3М"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Writes up to four values of a benefit-expense row into columns 3 to 6. Each flag enables
        /// one column, and a null node writes nothing.
        /// </summary>
        private void ParseApp3Block(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex, bool aIsCol1, bool aIsCol2, bool aIsCol3, bool aIsCol4)
        {
            if (aNode != null)
            {
                if (aIsCol1)
                    c.SetValue(aSheet, aRow, 3, aNode.NuIntAttribute("ЧислСлуч"), aSheetIndex, aRowIndex);
                if (aIsCol2)
                    c.SetValue(aSheet, aRow, 4, aNode.NuIntAttribute("КолВыпл"), aSheetIndex, aRowIndex);
                if (aIsCol3)
                    c.SetValue(aSheet, aRow, 5, aNode.NuMoneyAttribute("РасхВсего"), aSheetIndex, aRowIndex);
                if (aIsCol4)
                    c.SetValue(aSheet, aRow, 6, aNode.NuMoneyAttribute("РасхФинФБ"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Like ParseApp3Block, but writes three columns (3 to 5) with recipient count, payment
        /// count and expense.
        /// </summary>
        private void ParseApp4Block(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex, bool aIsCol1, bool aIsCol2, bool aIsCol3)
        {
            if (aNode != null)
            {
                if (aIsCol1)
                    c.SetValue(aSheet, aRow, 3, aNode.NuIntAttribute("ЧислПолуч"), aSheetIndex, aRowIndex);
                if (aIsCol2)
                    c.SetValue(aSheet, aRow, 4, aNode.NuIntAttribute("КолВыпл"), aSheetIndex, aRowIndex);
                if (aIsCol3)
                    c.SetValue(aSheet, aRow, 5, aNode.NuMoneyAttribute("Расход"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Writes five consecutive sum columns starting at aFirstCol. For example, aFirstCol 7
        /// fills columns 7 to 11.
        /// </summary>
        private void ParseApp8SumBlock(XElement aNode, int aSheet, int aRow, int aFirstCol, int aSheetIndex, int aRowIndex)
        {
            if (aNode != null)
            {
                c.SetValue(aSheet, aRow, aFirstCol, aNode.NuMoneyAttribute("СумВсегоПер"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, aFirstCol + 1, aNode.NuMoneyAttribute("СумВсегоПосл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, aFirstCol + 2, aNode.NuMoneyAttribute("Сум1Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, aFirstCol + 3, aNode.NuMoneyAttribute("Сум2Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, aFirstCol + 4, aNode.NuMoneyAttribute("Сум3Посл3М"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Maps ОбязПлатСВ_КФХ: the ОКТМО code, the pension and medical payment КБК and period
        /// sums, and one row per farm-household member.
        /// </summary>
        private void ParseSections12_Farmers(XElement aNode)
        {
            // Each part below is optional, and an absent part leaves its cells unset.
            c.SetValue("150000100003", aNode.StringAttribute("ОКТМО", ""), 0, 0);

            XElement ucheNode = aNode.Element("УплПерОПС");
            if (ucheNode != null)
            {
                c.SetValue("150000300003", ucheNode.StringAttribute("КБК", ""), 0, 0);
                c.SetValue("150000400003", ucheNode.NuMoneyAttribute("СумСВУплПер"), 0, 0);
            }

            ucheNode = aNode.Element("УплПерОМС");
            if (ucheNode != null)
            {
                c.SetValue("150000600003", ucheNode.StringAttribute("КБК", ""), 0, 0);
                c.SetValue("150000700003", ucheNode.NuMoneyAttribute("СумСВУплПер"), 0, 0);
            }

            XElement tmpNode = aNode.Element("РасчСВ_КФХ");
            if (tmpNode != null)
            {
                // Members are numbered from 0 in file order. The name cells are written only when
                // the member has an ФИО child.
                int i = -1;
                foreach (XElement n in tmpNode.Elements("СведЧлКФХ"))
                {
                    i++;

                    c.SetValue("1600001xxx04", n.StringAttribute("ИННФЛ", ""), 0, i);
                    c.SetValue("1600001xxx05", n.StringAttribute("СНИЛС", ""), 0, i);
                    c.SetValue("1600001xxx06", n.NuIntAttribute("ГодРожд"), 0, i);
                    c.SetValue("1600001xxx07", n.DateAttribute("ДатаНачЧлКФХ"), 0, i);
                    c.SetValue("1600001xxx08", n.DateAttribute("ДатаКонЧлКФХ"), 0, i);
                    c.SetValue("1600001xxx09", n.NuMoneyAttribute("НачислСВОПС"), 0, i);
                    c.SetValue("1600001xxx10", n.NuMoneyAttribute("НачислСВОМС"), 0, i);

                    XElement fio = n.Element("ФИО");
                    if (fio != null)
                    {
                        c.SetValue("1600001xxx01", fio.StringAttribute("Фамилия", ""), 0, i);
                        c.SetValue("1600001xxx02", fio.StringAttribute("Имя", ""), 0, i);
                        c.SetValue("1600001xxx03", fio.StringAttribute("Отчество", ""), 0, i);
                    }
                }
            }
        }
    }
}
