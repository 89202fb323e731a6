/*
 * Imports an XML calculation file, whose root is Файл and whose ВерсФорм is 5.02 or 5.03, into the
 * current document. Header checks cover the root, ИдФайл, format version, КНД, reporting period,
 * ПоМесту and taxpayer, and fill the document subjects only while they are still empty. A persons
 * pass reads each ПерсСвСтрахЛиц/ДанФЛПолуч and registers it under the node's bookmark. The data
 * pass loads the summary sections into KPR cells once, then turns each ПерсСвСтрахЛиц into an
 * Rsv_2020.RootRec saved as a subdocument, filtered by the linking mode chosen in the options
 * dialog. Fields carry the format version, correction flag, KPR-loaded flag and cell storage
 * between these steps.
 */
using System;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections.Generic;

using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.CoreLib.Collections;
using DrasaVex.Client.Main.Pfr.Import.Common;

using DrasaVex.Enums;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Domain.Util;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Dicts;

using Rsv_2020 = DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020;

namespace DrasaVex.Client.Main.Pfr.Import.Rsv
{
    /// <summary>
    /// Overrides the hooks of PfrDomImportBase. The fields below carry state between those hooks,
    /// so a value set in PrepareImport or CheckHeader is the one the later parsing methods read.
    /// </summary>
    class Import_Rsv_2020 : PfrDomImportBase
    {
        /// <summary>
        /// Form name reported to the base importer through FormName.
        /// </summary>
        protected const string cFormName = "РСВ";
        /// <summary>
        /// Written as MainTemplateNum, but only when LoadAndCheckTaxpayer finds the document's
        /// subject period still unset.
        /// </summary>
        protected const int cTemplateNum = 780;
        /// <summary>
        /// Subdocument type stamped on every RootRec and passed to SaveImportedSubdoc together with
        /// it.
        /// </summary>
        protected const PfrSubDocType cSubDocType = PfrSubDocType.RsvData2020;

        protected int                               fRepYear;
        protected B2WMonth                          fRepMonth;
        protected DateTime                          fRepDate = default(DateTime);
        /// <summary>
        /// Holds the ПоМесту value accepted by LoadAndCheckTaxpayer, which lets through only the
        /// codes in its fixed list.
        /// </summary>
        protected string                            fPlaceCode;
        /// <summary>
        /// Recreated empty on each PrepareImport call.
        /// </summary>
        protected HashSet <Guid>                    fImportedPersons;
        /// <summary>
        /// Taken from fDoc.IsCorrection(). A person block marked ПрАннулир=1 becomes a cancelling
        /// record only when this is true; otherwise the mark is dropped with a warning.
        /// </summary>
        protected bool                              fIsCorrection;
        /// <summary>
        /// False until the first LoadDataFromCurrentFile finishes LoadKprPart. Nothing shown resets
        /// it, so later files imported by the same instance add only per-person data, not summary
        /// cells.
        /// </summary>
        protected bool                              fIsKprPartLoaded;
        protected IKprCellsStorage                  c;

        /// <summary>
        /// Set by LoadFormatVersion in CheckHeader and again at the start of
        /// LoadDataFromCurrentFile. ParseKprHeaders and ParseSections12 branch on it to read the
        /// elements that exist only in 5.03, or the 5.02 placement of РасчСВ_ДСО.
        /// </summary>
        protected EnFormatVersion                   fFormatVersion;

        //---------------------------------------------------------------------

        protected enum EnFormatVersion
        {
            /// <summary>
            /// None is the default before any header is read. The other values match the ВерсФорм
            /// digits, so "5.02" maps to 502 and "5.03" to 503.
            /// </summary>
            None = 0,
            f502 = 502,
            f503 = 503,
        }

        //---------------------------------------------------------------------

        protected override string FormName()
        {
            return cFormName;
        }

        //---------------------------------------------------------------------

        protected override PfrImportBase.EnPersonLinkingSpecifics GetPersonLinkingSpecifics()
        {
            // Tells the base importer to link persons by SNILS.
            return EnPersonLinkingSpecifics.Snils;
        }

        //---------------------------------------------------------------------

        protected override IReadOnlyList <string> AskFilesForImportToDocument(DocSlot aDoc, IWin32Window aOwner)
        {
            // A null list means the file choice was cancelled, and null is passed on so no import
            // starts.
            IReadOnlyList <string> fileNames = CommonAskFileNames(aDoc, aOwner);
            if(fileNames == null)
                return null;

            // Linking is required and appending is not offered, so this import never runs in
            // appending mode.
            PfrImportOptionsForm.Data data = new PfrImportOptionsForm.Data()
            {
                RequireLinking      = true,
                AllowAppendingImport= false,
            };

            // Cancelling the options dialog also aborts by returning null, even though files were
            // already chosen.
            if(!PfrImportOptionsForm.Execute(data))
                return null;

            // The chosen linking mode later drives the switch in LoadSection3 that decides which
            // person blocks are loaded and with which person.
            fUseLinking         = data.UsePersonsDict;
            fIsAppendingImport  = false;

            return fileNames;
        }

        //---------------------------------------------------------------------

        protected override void PrepareImport()
        {
            // Takes a snapshot of the target document's period and correction state before any
            // file is read. The per-person parser consults fIsCorrection when it meets ПрАннулир.
            fRepYear            = fDoc.Period.Year;
            fRepMonth           = fDoc.Period.Month;
            fRepDate            = fDoc.Period.BeginDate.Denull();
            fIsCorrection       = fDoc.IsCorrection();
            fImportedPersons    = new HashSet <Guid>();
            
            // The storage must exist before c is captured: c is set right after, so it refers to
            // whatever fKprCells holds once EnsureKprCellsCreated returns.
            EnsureKprCellsCreated();
            c = fKprCells;
        }

        //---------------------------------------------------------------------

        protected override void CheckHeader()
        {
            // The root element must be named Файл before any attribute is inspected.
            HeaderCheck_RootNameRequired("Файл");

            // **** проверка корневого узла.
            XElement root = fXml.Root;

            // **** атрибут ИдФайл
            string s = HeaderCheck_AttributeNotEmptyRequired(root, "ИдФайл");
            // This is an ordinal, case-sensitive prefix test. Any ИдФайл starting with
            // "NO_RASCHSV_" passes, while a lower-case "no_raschsv_…" or any other prefix aborts
            // the import with a critical error.
            if(!s.StartsWith("NO_RASCHSV_", StringComparison.Ordinal))
                throw CriticalError(PossiblyFormatMismatchMessage($"Неверное значение атрибута ИдФайл ({s})."));

            // **** атрибут ВерсФорм
            fFormatVersion = LoadFormatVersion();
        }

        //---------------------------------------------------------------------
        private EnFormatVersion LoadFormatVersion()
        {
            // Maps ВерсФорм to the enum and either returns f502/f503 or throws. "5.01" gets its
            // own message saying older files are not supported for this period; any other value,
            // for example "5.04", falls to the generic unknown-version error.
            XElement root = fXml.Root;
            string versForm = HeaderCheck_AttributeNotEmptyRequired(root, "ВерсФорм");
            switch(versForm)
            {
            case "5.01":
                throw CriticalError(PossiblyFormatMismatchMessage(@"Загрузка файлов отчетной формы РСВ формата до 2019 года (ВерсФорм=""5.01"") не поддерживается в документы этого отчетного периода)."));
            case "5.02": return EnFormatVersion.f502;
            case "5.03": return EnFormatVersion.f503;
            default:
                throw CriticalError(PossiblyFormatMismatchMessage($@"Неизвестная или не поддерживаемая версия формата файла (ВерсФорм=""{versForm}"")."));
            }
        }

        //---------------------------------------------------------------------

        protected override void LoadAndCheckTaxpayer()
        {
            // Reads the Документ attributes in order: КНД, year, period code, ПоМесту, then the
            // taxpayer. Each failed required check throws, except a period mismatch, which asks
            // the user instead.
            int                             reportYear;
            B2WMonth                        reportMonth;
            string                          taxpayerInn   = null;
            string                          taxpayerKpp   = null;
            string                          str;
            string                          knd           = null;

            PersonNature                    taxpayerNature      = PersonNature.None;

            XElement doc = HeaderCheck_NodeByXPathRequired(fXml.Root, "Документ");

            // КНД is checked against the single allowed value, and the result is kept for the
            // subject record filled at the end.
            knd = HeaderCheck_AttributeValueRequired(doc, "КНД", "1151111");
            
            reportYear = HeaderCheck_AttributeNotEmptyRequired(doc, "ОтчетГод").StableToInt();
            string periodCode = HeaderCheck_AttributeNotEmptyRequired(doc, "Период");
            // ParsePeriodCode turns the code into a quarter. An unrecognised code such as "99"
            // returns false and stops the import with a critical error.
            if(!ParsePeriodCode(periodCode, out reportMonth))
            {
                str =  "Неправильный или нераспознаваемый код отчетного периода в файле (" + periodCode + ").";
                throw CriticalError(str);
            }

            // A period differing from the target document is not fatal; AskBreakingWarning lets
            // the user decide. For example, period code "53" (Quartal3) imported into a document
            // whose month is Quartal2 raises the question even when the years match.
            if(fDoc.Period.Year != reportYear || fDoc.Period.Month != reportMonth)
            {
                str =  "Отчетный период загружаемого файла (" +
                    Period.YearAndMonthToString(reportYear, reportMonth, YearAndMonthToStringOptions.None) +
                    ") отличается от отчетного периода документа, в который идет загрузка (" + fDoc.Period.Year + ").";
                AskBreakingWarning(str, cContunieImportStrongQuestion);
            }

            // ПоМесту must be one of the listed codes, and the accepted value is stored in
            // fPlaceCode.
            fPlaceCode = HeaderCheck_AttributeValueRequired(doc, "ПоМесту",
                    new string[]{"112", "120", "121", "122", "124", "214", "217", "222", "240", "335", "350"}, false);

            // **** узел СвНП
            XElement node2 = doc.XPathSelectElement("СвНП/НПЮЛ");
            // When both blocks exist, the legal-entity block wins. НПЮЛ is tried first and
            // supplies ИННЮЛ plus an optional КПП, which is empty when absent. НПФЛ is tried only
            // without it and has no КПП. A file with neither aborts.
            if(node2 != null)
            {
                taxpayerNature  = PersonNature.LegalPerson;
                taxpayerInn     = HeaderCheck_AttributeNotEmptyRequired(node2, "ИННЮЛ");
                taxpayerKpp     = node2.StringAttribute("КПП", "");
            }
            else
            {
                node2 = doc.XPathSelectElement("СвНП/НПФЛ");
                if(node2 != null)
                {
                    taxpayerNature  = PersonNature.PrivatePerson;
                    taxpayerInn     = HeaderCheck_AttributeNotEmptyRequired(node2, "ИННФЛ");
                }
                else throw CriticalError(PossiblyFormatMismatchMessage("Ожидается узел Файл/Документ/СвНП/НПЮЛ или НПФЛ."));
            }

            // **** Doc загружается ровно один раз, при загрузке первого пакета.
            if (fImUnit.Doc == null)
                fImUnit.CreateDocWithSubjects();
            
            // **** если ИНН плательщика в документе не заполнен, то используем данные из файла.
            if(fImUnit.Doc.Subjects.Tp.Inn.IsNullOrEmpty())
            {
                // File data is applied only while the document's INN is empty. An INN already
                // present, for instance from an earlier file, is kept, and a later file with a
                // different INN does not change it.
                fImUnit.Doc.Subjects.Tp.Nature   = taxpayerNature;
                fImUnit.Doc.Subjects.Tp.Inn      = taxpayerInn;
                fImUnit.Doc.Subjects.Tp.Kpp      = taxpayerKpp;
            }
            
            // A zero year marks an unset subject period. Only then are year, month, template
            // number and КНД copied from the file, so these come from the first file that reaches
            // this point.
            if(fImUnit.Doc.Subjects.Doc.Period.Year == 0)
            {
                fImUnit.Doc.Subjects.Doc.Period.Year  = reportYear;
                fImUnit.Doc.Subjects.Doc.Period.Month = reportMonth;
                fImUnit.Doc.Subjects.Doc.MainTemplateNum = cTemplateNum;
                fImUnit.Doc.Subjects.Doc.Knd          = knd;
            }
        }

        //-------------------------------------------------------------------------

        private bool ParsePeriodCode(string aCode, out B2WMonth rMonth)
        {
            // Three families of codes map onto the same four quarters: 21/31/33/34, 51/52/53/90
            // and 83/84/85/86. For example, both "33" and "85" yield Quartal3. Unknown codes give
            // None and false.
            switch(aCode)
            {
            case "21": rMonth = B2WMonth.Quartal1; break;
            case "31": rMonth = B2WMonth.Quartal2; break;
            case "33": rMonth = B2WMonth.Quartal3; break;
            case "34": rMonth = B2WMonth.Quartal4; break;

            case "51": rMonth = B2WMonth.Quartal1; break;
            case "52": rMonth = B2WMonth.Quartal2; break;
            case "53": rMonth = B2WMonth.Quartal3; break;
            case "90": rMonth = B2WMonth.Quartal4; break;

            case "83": rMonth = B2WMonth.Quartal1; break; 
            case "84": rMonth = B2WMonth.Quartal2; break;
            case "85": rMonth = B2WMonth.Quartal3; break;
            case "86": rMonth = B2WMonth.Quartal4; break;

            default:
                rMonth = B2WMonth.None;
                return false;
            }
            return true;
        }

        //-------------------------------------------------------------------------

        protected override void LoadPersonsFromCurrentFile(IProgressBlock aProgress)
        {
            // A missing Документ or РасчетСВ yields no persons from this file rather than an
            // error.
            string                      bookmark;
            XElement                    root = fXml.Root;

            XElement docElem = root.Element("Документ");
            if(docElem == null)
                return;

            XElement elem = docElem.Element("РасчетСВ");
            if(elem == null)
                return;

            // IterateWithProgress wraps the element sequence so the progress block advances with
            // each person block.
            foreach(XElement sec31node in ProgressManager.IterateWithProgress(
                elem.Elements("ПерсСвСтрахЛиц"), aProgress))
            {
                // The bookmark is taken from the ПерсСвСтрахЛиц node itself. LoadSection3 computes
                // it from the same nodes and passes it to FindAndSaveImportedPerson, so the
                // bookmark is the key that pairs a registered person with its data block.
                bookmark = GetXmlNodeBookmark(sec31node);
                XElement perNode = sec31node.Element("ДанФЛПолуч");
                // Blocks without ДанФЛПолуч, and persons rejected as empty, are skipped and not
                // registered.
                if(perNode == null)
                    continue;

                // aFinalPass is false here, so a person with no INN, SNILS or surname comes back
                // as null.
                ImPfrPerson person = LoadPersonFromRsvPersonNode_2020(perNode, false);
                if(person == null)
                    continue;

                RegisterImportedPerson(person, bookmark);
            }
        }

        //-------------------------------------------------------------------------

        protected ImPfrPerson LoadPersonFromRsvPersonNode_2020(XElement aNode, bool aFinalPass)
        {
            // Builds an ImPfrPerson from a ДанФЛПолуч node. Absent attributes become empty strings
            // or zero, so only the check at the end decides whether anything was found.
            ImPfrPerson person  = new ImPfrPerson();
            XElement    ch, fio;
            int         code;
            string      buf;
            
            person.Inn  = aNode.StringAttribute("ИННФЛ", "").XTrim();
            person.Snils = aNode.StringAttribute("СНИЛС", "").NormalizeSnils();

            ch = aNode.Element("ФИО");
            if(ch != null)
            {
                person.Surname      = ch.StringAttribute("Фамилия", "");
                person.Name         = ch.StringAttribute("Имя", "");
                person.Patronymic   = ch.StringAttribute("Отчество", "");
            }

            person.BirthDate = aNode.DateAttribute("ДатаРожд");

            // Гражд is read as an integer (0 if absent), formatted by ToNumCode(3) and looked up.
            // An unrecognised code leaves CitizenshipCountryId at its default.
            CountryDictItem country = CountriesDict.RecognizeCountry(aNode.IntAttribute("Гражд", 0).ToNumCode(3));
            if(country != null)
                person.CitizenshipCountryId = country.Id;

            // Only "1" and "2" set a gender; any other or missing value leaves the default.
            switch(aNode.StringAttribute("Пол", ""))
            {
            case "1": person.Gender = BioGender.Male; break;
            case "2": person.Gender = BioGender.Female; break;
            }

            code = aNode.IntAttribute("КодВидДок", 0);
            buf  = aNode.StringAttribute("СерНомДок", "").XTrim();
            // The document part is filled when either a type code or a series/number is present.
            // With code 0 but a non-empty СерНомДок the lookup is still made, and a failed lookup
            // falls back to OtherDocsPassportTypeId.
            if(code != 0 || buf.NotNullOrEmpty())
            {
                CertificateTypeInfo  certType = PassportTypesDict.GetByCode(code.ToNumCode(2));

                person.Passport.DocType = (certType == null) ? PassportTypesDict.OtherDocsPassportTypeId : certType.Id;
                
                // When SplitTwoTokens succeeds on the space-separated value, both parts are
                // trimmed into series and number. Otherwise the series is empty and the whole
                // trimmed string becomes the number.
                if(Stuff.SplitTwoTokens(buf, ' ', out string series, out string number, true))
                {
                    person.Passport.Series = series.XTrim();
                    person.Passport.Number = number.XTrim();
                }
                else
                {
                    person.Passport.Series = "";
                    person.Passport.Number = buf;
                }
            }

            // On a final pass the person is returned as built, even when INN, SNILS and surname
            // are all empty.
            if(aFinalPass)
                return person;

            // Any one of INN, SNILS or surname is enough to keep the person; a name, patronymic or
            // birth date alone is not.
            if(person.Inn.NotNullOrEmpty() || person.Snils.NotNullOrEmpty() || person.Surname.NotNullOrEmpty())
                return person; // ignore an empty person!

            return null;
        }

        //-------------------------------------------------------------------------

        protected override void LoadDataFromCurrentFile(IProgressBlock aProgress)
        {
            // The version is re-read from the file now being loaded, so the 5.02/5.03 branches in
            // LoadKprPart and ParseSections12 follow this file and not a value left by an earlier
            // CheckHeader.
            fFormatVersion = LoadFormatVersion();
            // The summary part is taken once. The first file to reach here fills the KPR cells and
            // they are saved through SaveKprCells; later files go straight to the person blocks.
            if(!fIsKprPartLoaded)
            {
                LoadKprPart();
                fIsKprPartLoaded = true;
                SaveKprCells();
            }
            // Per-person data is loaded from every file, including the first.
            LoadSection3(aProgress);
        }
        
        //-------------------------------------------------------------------------

        private void LoadSection3(IProgressBlock aProgress)
        {
            string                          bookmark;
            ImPfrPerson                     person = null;
            bool                            hasLinkedPerson, isSuitableToLoad;

            Rsv_2020.RootRec                     rec;

            // Without Документ/РасчетСВ nothing is loaded from this file.
            XElement rasch = fXml.Root.XPathSelectElement("Документ/РасчетСВ");
            if(rasch == null)
                return;

            foreach(XElement node in ProgressManager.IterateWithProgress(
                rasch.Elements("ПерсСвСтрахЛиц"), aProgress))
            {
                // This is the same bookmark LoadPersonsFromCurrentFile registered for this node,
                // and it is used to find that person again.
                bookmark = GetXmlNodeBookmark(node);

                // Both flags are reset for each block so a previous block's outcome cannot carry
                // over. person is reassigned by the out call whenever linking is used, and cleared
                // in the DontLinkAll branch.
                isSuitableToLoad = false;
                hasLinkedPerson  = false;

                if(fUseLinking != ImUsePersonDict.DontLinkAll)
                    hasLinkedPerson = FindAndSaveImportedPerson(bookmark, out person);

                // LinkAll and DontLoadNonLinked load only blocks with a linked person.
                // DontLinkNonLinked loads every block and passes whatever person the lookup
                // produced. DontLinkAll loads every block without a person. Any other mode value
                // leaves isSuitableToLoad false, so the block is skipped.
                switch(fUseLinking)
                {
                case ImUsePersonDict.LinkAll: isSuitableToLoad = hasLinkedPerson; break;
                case ImUsePersonDict.DontLoadNonLinked: isSuitableToLoad = hasLinkedPerson; break;
                case ImUsePersonDict.DontLinkNonLinked: isSuitableToLoad = true; break;

                case ImUsePersonDict.DontLinkAll:
                    hasLinkedPerson = false;
                    person = null;
                    isSuitableToLoad = true;
                    break;
                }

                if(isSuitableToLoad)
                {
                    // The record goes into the main volume with this form's subdocument type; the
                    // person passed along is the linked one or null.
                    rec = ParseRsvPBlockNode_2020(node, person);
                    if(rec != null)
                        SaveImportedSubdoc(cSubDocType, rec, person, fMainVolumeID);
                }
            }
        }
        
        //-------------------------------------------------------------------------

        private Rsv_2020.RootRec ParseRsvPBlockNode_2020(XElement aPBlockNode, ImPfrPerson aLinkedPerson)
        {
            // Property-changed events stay suspended while the fields are filled and are resumed
            // once at the end. No return statement lies between the two calls, so a normally
            // finished parse always resumes them.
            Rsv_2020.RootRec rec = new Rsv_2020.RootRec();
            rec.SuspendPropertyChangedEvents();
            
            rec.Doc                     = fDoc;
            rec.SubDocType              = cSubDocType;
            rec.SubDocID                = 0;

            // PfrPersonID is set only when the linked person carries a Candidate2; otherwise it
            // keeps its default.
            if(aLinkedPerson != null && aLinkedPerson.Candidate2 != null)
                rec.PfrPersonID = aLinkedPerson.Candidate2.ID;

            XElement                    ch, fio;
            int                         i;

            // Identity fields are read directly from ДанФЛПолуч, independently of
            // LoadPersonFromRsvPersonNode_2020, so the record reflects the file even when a linked
            // person exists.
            ch = aPBlockNode.Element("ДанФЛПолуч");
            if(ch != null)
            {
                rec.Inn  = ch.StringAttribute("ИННФЛ", "").XTrim();
                rec.Snils = ch.StringAttribute("СНИЛС", "").NormalizeSnils();

                fio = ch.Element("ФИО");
                if(fio != null)
                {
                    rec.Surname         = fio.StringAttribute("Фамилия", "");
                    rec.Name            = fio.StringAttribute("Имя", "");
                    rec.Patronymic      = fio.StringAttribute("Отчество", "");
                }

                rec.BirthDate           = ch.DateAttribute("ДатаРожд");

                CountryDictItem countryD = CountriesDict.RecognizeCountry(ch.IntAttribute("Гражд", 0).ToNumCode(3));
                if(countryD != null)
                    rec.CitizenshipID = countryD.Id;

                switch(ch.StringAttribute("Пол", ""))
                {
                case "1": rec.Gender = BioGender.Male; break;
                case "2": rec.Gender = BioGender.Female; break;
                }

                // Unlike the person parser, the document type is resolved only for a non-zero
                // КодВидДок. Series and number stay one trimmed string in SeriesNumber instead of
                // being split.
                i = ch.IntAttribute("КодВидДок", 0);
                if(i != 0)
                {
                    CertificateTypeInfo ctype = PassportTypesDict.GetByCode(i.ToNumCode(2));

                    rec.CertType = (ctype == null) ?
                        PassportTypesDict.OtherDocsPassportTypeId :
                        (int?)ctype.Id;
                }

                rec.SeriesNumber        = ch.StringAttribute("СерНомДок", "").XTrim();
            }

            bool isCancelling = false;
            // ПрАннулир=1 marks cancelling data. In a correction document the record becomes
            // cancelling and its payment data is skipped. In a primary document a red warning is
            // added, and the block is loaded as an ordinary one with its payments.
            if(aPBlockNode.IntAttribute("ПрАннулир", 0) == 1)
            {
                if(fIsCorrection)
                    isCancelling = true;
                else
                    AddError(ErrorLevel.WarningRed, GetPlace(rec) + ": Загружаемые сведения являются аннулирующими. " +
                        "Аннулирующие сведения допускаются только в уточняющем документе. " +
                        "Признак аннулирования проигнорирован. " +
                        "Если сведения об аннулировании являюся критичными, произведите импорт в уточняющий документ.");
            }
            rec.IsCancelling = isCancelling;
            rec.AutoCalc     = false;

            if(!isCancelling)
            {
                ch = aPBlockNode.Element("СвВыплСВОПС");
                if(ch != null)
                    ParseSection3FeesNode(ch, rec);
            }

            rec.ResumePropertyChangedEvents(true);
            return rec;
        }

        //-------------------------------------------------------------------------

        private void ParseSection3FeesNode(XElement aFeesNode, Rsv_2020.RootRec r)
        {
            // Each СвВыплМК row is tested in order: month present, month from 1 to 3, rate code
            // present, rate code known in any year. The first failed test adds a red warning
            // naming the person through GetPlace and drops that row only, so the other rows still
            // load.
            Rsv_2020.MainRec                 main;
            int                         month;
            int                         rawMonth;
            
            string                      rateCode;

            XElement                    mainNode = aFeesNode.Element("СвВыпл");
            if(mainNode != null)
            {
                foreach(XElement node2 in mainNode.Elements("СвВыплМК"))
                {
                    month = node2.IntAttribute("Месяц", 0);
                    rawMonth = month;
                    rateCode = node2.StringAttribute("КодКатЛиц", "");
                    
                    // For example, Месяц=4 with a КодКатЛиц gives the out-of-range warning and
                    // stores nothing for that row. An absent Месяц reads as 0 and gets the
                    // missing-month warning instead.
                    if(month == 0)
                        AddError(ErrorLevel.WarningRed, GetPlace(r) + ": Не указан месяц выплат по основному тарифу.");
                    else if(rawMonth < 1 || rawMonth > 3)
                        AddError(ErrorLevel.WarningRed, GetPlace(r) + ": Месяц выплат по основному тарифу (" + 
                            month.ToString() + ") выходит за допустимые рамки (от 1 до 3).");
                    else if(rateCode.IsNullOrEmpty())
                        AddError(ErrorLevel.WarningRed, GetPlace(r) + ": Не указан код тарифа выплат по основному тарифу.");
                    else if(!PfrRatesDicts.IsMainRateExistsInAnyYear(rateCode))
                        AddError(ErrorLevel.WarningRed, GetPlace(r) + ": Неизвестный код тарифа выплат по основному тарифу (" + 
                            rateCode + ").");
                    else
                    {
                        // The record for the rate code is fetched with FindMainRec(rateCode,
                        // true). The four amounts then go into month slot rawMonth (1 to 3), and a
                        // missing amount attribute is stored as 0 rather than skipped.
                        main = r.FindMainRec(rateCode, true);
                        main.SetFees(rawMonth, node2.MoneyAttribute("СумВыпл", 0));
                        main.SetBase(rawMonth, node2.MoneyAttribute("ВыплОПС", 0));
                        main.SetCivilBase(rawMonth, node2.MoneyAttribute("ВыплОПСДог", 0));
                        main.SetTax(rawMonth, node2.MoneyAttribute("НачислСВ", 0));
                    }
                }
            }

            Rsv_2020.AddRec                  add;

            // Additional-tariff rows follow the same validation chain. Here the rate code comes
            // from КодСтрахЛиц and is checked against the additional-rate dictionary, and only the
            // payment and the accrued contribution are stored.
            XElement addNode = aFeesNode.Element("ВыплСВДоп");
            if(addNode != null)
            {
                foreach(XElement node in addNode.Elements("ВыплСВДопМТ"))
                {
                    int monthInt = node.IntAttribute("Месяц", 0);
                    month = monthInt;
                    rateCode = node.StringAttribute("КодСтрахЛиц", "");
                    if(monthInt == 0)
                        AddError(ErrorLevel.WarningRed, GetPlace(r), "Не указан месяц выплат по дополнительному тарифу.");
                    else if(month < 1 || month > 3)
                        AddError(ErrorLevel.WarningRed, GetPlace(r), $"Месяц выплат по дополнительному тарифу ({monthInt}) выходит за допустимые рамки (от 1 до 3).");
                    else if(rateCode.IsNullOrEmpty())
                        AddError(ErrorLevel.WarningRed, GetPlace(r), "Не указан код тарифа выплат по дополнительному тарифу.");
                    else if(!PfrRatesDicts.IsAddRateExistsInAnyYear(rateCode))
                        AddError(ErrorLevel.WarningRed, GetPlace(r), $"Неизвестный код тарифа выплат по дополнительному тарифу ({rateCode}).");
                    else
                    {
                        // For example, a ВыплСВДопМТ with Месяц=2 and a known code sets month slot
                        // 2 of that code's AddRec from ВыплСВ and НачислСВ, each 0 when absent.
                        add = r.FindAddRec(rateCode, true);
                        add.SetFees(month, node.MoneyAttribute("ВыплСВ", 0));
                        add.SetTax(month, node.MoneyAttribute("НачислСВ", 0));
                    }
                }
            }
        }

        //-------------------------------------------------------------------------

        private static string GetPlace(Rsv_2020.RootRec r)
        {
            // Builds the person label used in warnings from surname, name and patronymic; a null
            // record gives null.
            if(r != null)
                return Stuff.Fio(r.Surname, r.Name, r.Patronymic);
            return null;
        }

        //-------------------------------------------------------------------------

        private static string GetPlace(ImPfrPerson r)
        {
            // Builds the same label from an ImPfrPerson, with null for a null person.
            if(r != null)
                return Stuff.Fio(r.Surname, r.Name, r.Patronymic);
            return null;
        }

        //-------------------------------------------------------------------------
        // Загрузка заголовов КПР и, если есть, заполняемых частей

        private void LoadKprPart()
        {
            // The title header, sections 1 and 2, and the farmer section are read independently.
            // Each is skipped when its element is absent, so a file with only some sections fills
            // only those cells.
            EnsureKprCellsCreated();

            // **** заголовок Титула
            XElement node = fXml.Root.Element("Документ");
            if(node != null)
                ParseKprHeaders(node);

            // **** разделы 1 и 2
            node = fXml.Root.XPathSelectElement("Документ/РасчетСВ/ОбязПлатСВ");
            if(node != null)
                ParseSections12(node);

            node = fXml.Root.XPathSelectElement("Документ/РасчетСВ/ОбязПлатСВ_КФХ");
            if(node != null)
                ParseSections12_Farmers(node);
        }

        //-------------------------------------------------------------------------

        private void ParseKprHeaders(XElement aNode)
        {
            // Writes through fKprCells directly, while the section parsers write through c.
            // ПоМесту goes into its cell as a string, empty when missing.
            IKprCellsStorage            storage = fKprCells;

            storage.SetValue("600061000002", aNode.StringAttribute("ПоМесту", ""));
            XElement node = aNode.XPathSelectElement("СвНП/НПЮЛ/СвРеоргЮЛ");

            // A reorganisation block sets a flag cell to "1" and copies the form, INN and КПП.
            // Without it, those cells are not touched.
            if(node != null)
            {
                storage.SetValue("600000500002", "1");
                storage.SetValue("600000700002", node.StringAttribute("ФормРеорг", ""));
                storage.SetValue("600000800002", node.StringAttribute("ИННЮЛ", ""));
                storage.SetValue("600001000002", node.StringAttribute("КПП", ""));
            }

            // СрЧисл on СвНП is read only for 5.03 files; for 5.02 that cell is left as it is.
            if(fFormatVersion == EnFormatVersion.f503)
            {
                node = aNode.XPathSelectElement("СвНП");
                if(node != null)
                    storage.SetValue("600002100002", node.NuIntAttribute("СрЧисл"));
            }
        }
        //-------------------------------------------------------------------------

        private void ParseSections12(XElement aNode)
        {
            // Fills the summary cells of sections 1 and 2 from ОбязПлатСВ. Counters for repeating
            // blocks start at -1 and are incremented before use, so the first block gets index 0.
            // Keys containing "nn" take the counter as the first index argument, and keys
            // containing "xxx" take it as the second, matching the sheet-index and row-index
            // positions in ParseSect10Block.
            int                         i, j;
            int                         r, s, x, y;
            string                      typeOf;
            string                      str;
            XElement                    node, el2;

            IKprCellsStorage            storage = c;

            // Only "1" and "2" are written; any other ТипПлат, including an empty one, leaves the
            // cell unset.
            typeOf = aNode.StringAttribute("ТипПлат", "");

            switch(typeOf)
            {
            case "1":
            case "2":
                storage.SetValue("700003400003", typeOf);
                break;
            }

            storage.SetValue("700000100003", aNode.StringAttribute("ОКТМО", ""));

            // j, r and s are not reset inside the РасчСВ_ОПС_ОМС loop, so their rows keep counting
            // across tariffs. For example, two tariffs holding two and one РасчСВ_428.1-2 blocks
            // give j = 0, 1, then 2.
            i = -1;
            j = -1;
            r = -1;
            s = -1;
            x = -1;

            // Sheet 70 receives the payment lines: ОПС at row 6, ОМС at row 11, each УплПерОПСДоп
            // at row 16 and each УплПерДСО at row 21. The repeating ones are indexed by y.
            const int cRasCellSheet = 70;

            ParseSect10Block(aNode.Element("УплПерОПС"),    cRasCellSheet, 6, 0, 0);
            ParseSect10Block(aNode.Element("УплПерОМС"),    cRasCellSheet, 11, 0, 0);

            // y is reset before each repeating group, so the first УплПерДСО gets index 0 however
            // many УплПерОПСДоп blocks came before.
            y = -1;
            foreach(XElement node1 in aNode.Elements("УплПерОПСДоп"))
            {
                ++y;
                ParseSect10Block(node1, cRasCellSheet, 16, 0, y);
            }

            y = -1;
            foreach(XElement node1 in aNode.Elements("УплПерДСО"))
            {
                ++y;
                ParseSect10Block(node1, cRasCellSheet, 21, 0, y);
            }

            // The social-insurance block writes its КБК and the four amounts of the paid and
            // excess-expense sub-blocks to fixed keys. Each sub-block is optional.
            node = aNode.Element("УплПревОСС");
            if(node != null)
            {
                storage.SetValue("700002300003", node.StringAttribute("КБК", ""));

                el2 = node.Element("УплПерОСС");
                if(el2 != null)
                {
                    storage.SetValue("700002800002", el2.NuMoneyAttribute("СумСВУплПер"));
                    storage.SetValue("700002800003", el2.NuMoneyAttribute("СумСВУпл1М"));
                    storage.SetValue("700002800004", el2.NuMoneyAttribute("СумСВУпл2М"));
                    storage.SetValue("700002800005", el2.NuMoneyAttribute("СумСВУпл3М"));
                }

                el2 = node.Element("ПревРасхОСС");
                if(el2 != null)
                {
                    storage.SetValue("700003300002", el2.NuMoneyAttribute("ПревРасхСВПер"));
                    storage.SetValue("700003300003", el2.NuMoneyAttribute("ПревРасхСВ1М"));
                    storage.SetValue("700003300004", el2.NuMoneyAttribute("ПревРасхСВ2М"));
                    storage.SetValue("700003300005", el2.NuMoneyAttribute("ПревРасхСВ3М"));
                }
            }

            i = -1;

            // These sheet numbers match the two-digit prefixes of the keyed cells written in the
            // same blocks: 1 with "01nn…", 2 with "02nn…", 4 with "04nn…", 5 with "05nn…" and 6
            // with "06nn…".
            const int cCol1Sheet    = 1;
            const int cCol2Sheet    = 2;
            const int cCol3Sheet    = 4;
            const int cCol4Sheet    = 5;
            const int cCol5Sheet    = 6; 

            foreach(XElement rsncv in aNode.Elements("РасчСВ_ОПС_ОМС"))
            {
                ++i;
                string rate = rsncv.StringAttribute("ТарифПлат", "");
                // The tariff's rate code is stored for row i. It is also copied into each 428 row
                // below and, for 5.02, each ДСО row, so those rows carry the tariff they came
                // from.
                storage.SetValue("01nn00100002", rate, i, 0);

                XElement ch1 = rsncv.Element("РасчСВ_ОПС");
                el2 = ch1;
                if(ch1 != null)
                {
                    // Counts and sums go to fixed rows of sheet 1 for tariff i. The row numbers
                    // are not consecutive: РасхПринВыч goes to row 28, after НачислСВПрев at 17.
                    // Keep each element paired with its row when editing this list.
                    ParseSect11CountBlock(el2.Element("КолСтрахЛицВс"),
                        cCol1Sheet, 6, i, 0);
                    ParseSect11CountBlock(el2.Element("КолЛицНачСВВс"),
                        cCol1Sheet, 7, i, 0);
                    ParseSect11CountBlock(el2.Element("ПревБазОПС"),
                        cCol1Sheet, 8, i, 0);

                    ParseSect11SumBlock(el2.Element("ВыплНачислФЛ"),
                        cCol1Sheet, 9, i, 0);
                    ParseSect11SumBlock(el2.Element("НеОбложенСВ"),
                        cCol1Sheet, 10, i, 0);
                    ParseSect11SumBlock(el2.Element("РасхПринВыч"),
                        cCol1Sheet, 28, i, 0);
                    ParseSect11SumBlock(el2.Element("БазНачислСВ"),
                        cCol1Sheet, 11, i, 0);
                    ParseSect11SumBlock(el2.Element("БазПревышОПС"),
                        cCol1Sheet, 13, i, 0);
                    ParseSect11SumBlock(el2.Element("НачислСВ"),
                        cCol1Sheet, 14, i, 0);
                    ParseSect11SumBlock(el2.Element("НачислСВНеПрев"),
                        cCol1Sheet, 16, i, 0);
                    ParseSect11SumBlock(el2.Element("НачислСВПрев"),
                        cCol1Sheet, 17, i, 0);
                }

                // The ОМС part of the same tariff goes to rows 22 to 27 and 29 of sheet 1, at the
                // same index i.
                ch1 = rsncv.Element("РасчСВ_ОМС");
                el2 = ch1;
                if(el2 != null)
                {
                    ParseSect11CountBlock(el2.Element("КолСтрахЛицВс"),
                        cCol1Sheet, 22, i, 0);
                    ParseSect11CountBlock(el2.Element("КолЛицНачСВВс"),
                        cCol1Sheet, 23, i, 0);

                    ParseSect11SumBlock(el2.Element("ВыплНачислФЛ"),
                        cCol1Sheet, 24, i, 0);
                    ParseSect11SumBlock(el2.Element("НеОбложенСВ"),
                        cCol1Sheet, 25, i, 0);
                    ParseSect11SumBlock(el2.Element("РасхПринВыч"),
                        cCol1Sheet, 29, i, 0);
                    ParseSect11SumBlock(el2.Element("БазНачислСВ"),
                        cCol1Sheet, 26, i, 0);
                    ParseSect11SumBlock(el2.Element("НачислСВ"),
                        cCol1Sheet, 27, i, 0);
                }

                ch1 = rsncv.Element("РасчСВ_ОПС428");
                el2 = ch1;
                if(el2 != null)
                {
                    // Each РасчСВ_428.1-2 adds row j on sheet 2, using rows 6 to 10. Each
                    // РасчСВ_428.3 adds row r on sheet 4, using rows 6 to 9 and 11.
                    foreach(XElement node1 in el2.Elements("РасчСВ_428.1-2"))
                    {
                        ++j;

                        storage.SetValue("02nn01700002", rate, j, 0);
                        storage.SetValue("02nn00200002", node1.StringAttribute("ПрОснСВДоп", ""), j, 0);

                        ParseSect11CountBlock(node1.Element("КолЛицНачСВ"),
                            cCol2Sheet, 6, j, 0);
                        ParseSect11SumBlock(node1.Element("ВыплНачислФЛ"),
                            cCol2Sheet, 7, j, 0);
                        ParseSect11SumBlock(node1.Element("НеОбложенСВ"),
                            cCol2Sheet, 8, j, 0);
                        ParseSect11SumBlock(node1.Element("БазНачислСВДоп"),
                            cCol2Sheet, 9, j, 0);
                        ParseSect11SumBlock(node1.Element("НачислСВДоп"),
                            cCol2Sheet, 10, j, 0);
                    }
                    
                    foreach(XElement node1 in el2.Elements("РасчСВ_428.3"))
                    {
                        ++r;

                        storage.SetValue("04nn01700002", rate, r, 0);
                        storage.SetValue("04nn01400002", node1.StringAttribute("КодОснов", ""), r, 0);
                        storage.SetValue("04nn01600002", node1.StringAttribute("КласУслТруд", ""), r, 0);

                        ParseSect11CountBlock(node1.Element("КолЛицНачСВ"),
                            cCol3Sheet, 6, r, 0);
                        ParseSect11SumBlock(node1.Element("ВыплНачислФЛ"),
                            cCol3Sheet, 7, r, 0);
                        ParseSect11SumBlock(node1.Element("НеОбложенСВ"),
                            cCol3Sheet, 8, r, 0);
                        ParseSect11SumBlock(node1.Element("БазНачислСВДоп"),
                            cCol3Sheet, 9, r, 0);

                        ParseSect11SumBlock(node1.Element("НачислСВДоп"),
                            cCol3Sheet, 11, r, 0);
                    }
                }

                // In 5.02 files РасчСВ_ДСО sits inside each tariff block and carries the tariff's
                // rate. In 5.03 it is read directly from ОбязПлатСВ below. Only one of the two
                // loops runs per file, so s starts from -1 in either case.
                if(fFormatVersion == EnFormatVersion.f502)
                {
                    foreach(XElement dso in rsncv.Elements("РасчСВ_ДСО"))
                    {
                        ++s;
                        storage.SetValue("05nn01700002", rate, s, 0);
                        storage.SetValue("05nn01400002", dso.StringAttribute("ПрРасчСум", ""), s, 0);

                        ParseSect11CountBlock(dso.Element("КолЛицНачСВ"),
                            cCol4Sheet, 6, s, 0);
                        ParseSect11SumBlock(dso.Element("ВыплНачислФЛ"),
                            cCol4Sheet, 7, s, 0);
                        ParseSect11SumBlock(dso.Element("НеОбложенСВ"),
                            cCol4Sheet, 8, s, 0);
                        ParseSect11SumBlock(dso.Element("БазНачислСВДСО"),
                            cCol4Sheet, 9, s, 0);

                        ParseSect11SumBlock(dso.Element("НачислСВДСО"),
                            cCol4Sheet, 11, s, 0);
                    }
                }
            }

            if(fFormatVersion == EnFormatVersion.f503)
            {
                foreach(XElement rsncv in aNode.Elements("РасчСВ_ДСО"))
                {
                    ++s;

                    // Same columns as the 5.02 loop, but no rate cell is written, since no
                    // enclosing tariff element exists here to take it from.
                    storage.SetValue("05nn01400002", rsncv.StringAttribute("ПрРасчСум", ""), s, 0);

                    ParseSect11CountBlock(rsncv.Element("КолЛицНачСВ"),
                        cCol4Sheet, 6, s, 0);
                    ParseSect11SumBlock(rsncv.Element("ВыплНачислФЛ"),
                        cCol4Sheet, 7, s, 0);
                    ParseSect11SumBlock(rsncv.Element("НеОбложенСВ"),
                        cCol4Sheet, 8, s, 0);
                    ParseSect11SumBlock(rsncv.Element("БазНачислСВДСО"),
                        cCol4Sheet, 9, s, 0);

                    ParseSect11SumBlock(rsncv.Element("НачислСВДСО"),
                        cCol4Sheet, 11, s, 0);
                }
            }

            // Rows on sheet 6 are indexed by x, one per РасчСВ_ОСС.ВНМКод.
            x = -1;

            XElement sect12Node = aNode.Element("РасчСВ_ОСС.ВНМ");
            if(sect12Node != null)
            {

                foreach(XElement rsncv in sect12Node.Elements("РасчСВ_ОСС.ВНМКод"))
                {

                    ++x;

                    storage.SetValue("06nn00100002", rsncv.StringAttribute("ТарифПлат", ""), x, 0);
                    storage.SetValue("06nn00200002", rsncv.StringAttribute("ПризВыпл", ""), x, 0);

                    ParseSect11CountBlock(rsncv.Element("КолСтрахЛицВс"),
                        cCol5Sheet, 6, x, 0);
                    // КолЛицНачСВВс goes to row 36, far from the sum rows 7 to 22, so the row
                    // numbers cannot be inferred from element order.
                    ParseSect11CountBlock(rsncv.Element("КолЛицНачСВВс"),
                        cCol5Sheet, 36, x, 0);

                    ParseSect11SumBlock(rsncv.Element("ВыплНачислФЛ"),
                        cCol5Sheet, 7, x, 0);
                    ParseSect11SumBlock(rsncv.Element("НеОбложенСВ"),
                        cCol5Sheet, 8, x, 0);
                    ParseSect11SumBlock(rsncv.Element("БазПревышСВ"),
                        cCol5Sheet, 9, x, 0);
                    ParseSect11SumBlock(rsncv.Element("БазНачислСВ"),
                        cCol5Sheet, 10, x, 0);
                    ParseSect11SumBlock(rsncv.Element("БазНачислСВИн"),
                        cCol5Sheet, 15, x, 0);
                    ParseSect11SumBlock(rsncv.Element("НачислСВ"),
                        cCol5Sheet, 22, x, 0);
                }

                // The expense rows 23 and 24 are written once at index 0, outside the per-code
                // loop.
                ParseSect11SumBlock(sect12Node.Element("ПроизвРасхСО"),
                    cCol5Sheet, 23, 0, 0);
                ParseSect11SumBlock(sect12Node.Element("ВозмРасхСО"),
                    cCol5Sheet, 24, 0, 0);

                // Each of the four УплСВПрев parts writes a Признак string and a Сумма amount into
                // a column pair: column 3 for the whole period, and 5, 6 and 7 for the three
                // months.
                XElement node2 = sect12Node.Element("УплСВПрев");
                if(node2 != null)
                {
                    el2 = node2.Element("УплВсегоПер");
                    if(el2 != null)
                    {
                        storage.SetValue("060003000003", el2.StringAttribute("Признак", ""));
                        storage.SetValue("060002800003", el2.NuMoneyAttribute("Сумма"));
                    }

                    el2 = node2.Element("Упл1Посл3М");
                    if(el2 != null)
                    {
                        storage.SetValue("060003000005", el2.StringAttribute("Признак", ""));
                        storage.SetValue("060002800005", el2.NuMoneyAttribute("Сумма"));
                    }

                    el2 = node2.Element("Упл2Посл3М");
                    if(el2 != null)
                    {
                        storage.SetValue("060003000006", el2.StringAttribute("Признак", ""));
                        storage.SetValue("060002800006", el2.NuMoneyAttribute("Сумма"));
                    }

                    el2 = node2.Element("Упл3Посл3М");
                    if(el2 != null)
                    {
                        storage.SetValue("060003000007", el2.StringAttribute("Признак", ""));
                        storage.SetValue("060002800007", el2.NuMoneyAttribute("Сумма"));
                    }
                }
            }

            // ParseApp3Block's four booleans choose which of columns 3 to 6 are written. For
            // example, ЕдПосРанБерем with false, true, true, false writes only КолВыпл to column 4
            // and РасхВсего to column 5; Итого with false, false, true, true writes columns 5 and
            // 6 only.
            node = aNode.Element("РасхОССЗак");
            if(node != null)
            {
                ParseApp3Block(node.Element("ПосВрНетр"), 7, 1, 0, 0, true, true, true, true);
                ParseApp3Block(node.Element("ПосВрНетрСов"), 7, 2, 0, 0, true, true, true, true);

                ParseApp3Block(node.Element("ПосВрНетрИн"), 7, 3, 0, 0, true, true, true, false);
                ParseApp3Block(node.Element("ПосВрНетрИнСов"), 7, 4, 0, 0, true, true, true, false);

                ParseApp3Block(node.Element("БеремРод"), 7, 5, 0, 0, true, true, true, true);
                ParseApp3Block(node.Element("БеремРодСов"), 7, 6, 0, 0, true, true, true, true);

                ParseApp3Block(node.Element("ЕдПосРанБерем"), 7, 7, 0, 0, false, true, true, false);
                ParseApp3Block(node.Element("ЕдПосРожд"), 7, 8, 0, 0, false, true, true, false);

                // Rows jump from 9 to 11 here, so each element must keep its explicit row number.
                ParseApp3Block(node.Element("ЕжПосУходРеб"), 7, 9, 0, 0, true, true, true, true);
                ParseApp3Block(node.Element("ЕжПосУходРеб1"), 7, 11, 0, 0, true, true, true, true);
                ParseApp3Block(node.Element("ЕжПосУходРеб2"), 7, 12, 0, 0, true, true, true, true);

                ParseApp3Block(node.Element("ОплДопВыхИнв"), 7, 13, 0, 0, false, true, true, true);
                ParseApp3Block(node.Element("СВДопУходИнв"), 7, 14, 0, 0, false, false, true, true);

                ParseApp3Block(node.Element("СоцПосПогреб"), 7, 15, 0, 0, true, true, true, false);
                ParseApp3Block(node.Element("Итого"), 7, 16, 0, 0, false, false, true, true);
                ParseApp3Block(node.Element("НачНевыплПос"), 7, 17, 0, 0, false, false, true, true);
            }

            // On sheet 8, each group has a Всего row that skips column 4 (КолВыпл), followed by
            // detail rows with all three columns. Groups start at rows 2, 9, 16, 19 and 26, and
            // the totals at row 30.
            node = aNode.Element("ВыплФинФБ");
            if(node != null)
            {
                el2 = node.Element("ЧернобАЭС");
                if(el2 != null)
                {
                    ParseApp4Block(el2.Element("Всего"), 8, 2, 0, 0, true, false, true);
                    ParseApp4Block(el2.Element("ПосВрНетр"), 8, 3, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ПосБеремРод"), 8, 4, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ЕжПосУходРеб"), 8, 5, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ЕжПосУходРеб1"), 8, 6, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ЕжПосУходРеб2"), 8, 7, 0, 0, true, true, true);
                }

                el2 = node.Element("ПОМаяк");
                if(el2 != null)
                {
                    ParseApp4Block(el2.Element("Всего"), 8, 9, 0, 0, true, false, true);
                    ParseApp4Block(el2.Element("ПосВрНетр"), 8, 10, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ПосБеремРод"), 8, 11, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ЕжПосУходРеб"), 8, 12, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ЕжПосУходРеб1"), 8, 13, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ЕжПосУходРеб2"), 8, 14, 0, 0, true, true, true);
                }

                el2 = node.Element("СемипалатПолигон");
                if(el2 != null)
                {
                    ParseApp4Block(el2.Element("Всего"), 8, 16, 0, 0, true, false, true);
                    ParseApp4Block(el2.Element("ПосВрНетр"), 8, 17, 0, 0, true, true, true);
                }

                el2 = node.Element("ПодрОсобРиск");
                if(el2 != null)
                {
                    ParseApp4Block(el2.Element("Всего"), 8, 19, 0, 0, true, false, true);
                    ParseApp4Block(el2.Element("ПосВрНетр"), 8, 20, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ПосБеремРод"), 8, 21, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ЕжПосУходРеб"), 8, 22, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ЕжПосУходРеб1"), 8, 23, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ЕжПосУходРеб2"), 8, 24, 0, 0, true, true, true);
                }

                el2 = node.Element("ДопФЗ255");
                if(el2 != null)
                {
                    ParseApp4Block(el2.Element("Всего"), 8, 26, 0, 0, true, false, true);
                    ParseApp4Block(el2.Element("ПосВрНетр"), 8, 27, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ПосБеремРод"), 8, 28, 0, 0, true, true, true);
                }

                el2 = node.Element("Итого");
                if(el2 != null)
                {
                    // Unlike the nullable readers used nearby, this amount is read with
                    // MoneyAttribute and a default of 0, so a missing attribute still writes 0
                    // into its cell.
                    storage.SetValue("080003700005", el2.MoneyAttribute("СВВнФУходИнв", 0));
                    ParseApp4Block(el2.Element("Всего"), 8, 30, 0, 0, true, false, true);
                    ParseApp4Block(el2.Element("ПосВрНетр"), 8, 31, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ПосБеремРод"), 8, 32, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ЕжПосУходРеб"), 8, 33, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ЕжПосУходРеб1"), 8, 34, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ЕжПосУходРеб2"), 8, 35, 0, 0, true, true, true);
                    ParseApp4Block(el2.Element("ОплДопВыхИнв"), 8, 36, 0, 0, true, true, true);
                }
            }

            // Sheet 9 cells are pairs: column 3 takes the _9МПр attribute and column 4 the _Пер
            // attribute of the same name.
            node = aNode.Element("ПравТариф3.1.427");
            if(node != null)
            {
                storage.SetValue("090000100003", node.NuIntAttribute("СрЧисл_9МПр"));
                storage.SetValue("090000100004", node.NuIntAttribute("СрЧисл_Пер"));
                storage.SetValue("090000200003", node.NuMoneyAttribute("Дох248_9МПр"));
                storage.SetValue("090000200004", node.NuMoneyAttribute("Дох248_Пер"));
                storage.SetValue("090000300003", node.NuMoneyAttribute("ДохКр5.427_9МПр"));
                storage.SetValue("090000300004", node.NuMoneyAttribute("ДохКр5.427_Пер"));
                storage.SetValue("090000400003", node.NuMoneyAttribute("ДолДох5.427_9МПр"));
                storage.SetValue("090000400004", node.NuMoneyAttribute("ДолДох5.427_Пер"));

                el2 = node.Element("СвРеестрОрг");
                if(el2 != null)
                {
                    storage.SetValue("090000700003", el2.DateAttribute("ДатаЗапАкОрг"));
                    storage.SetValue("090000700004", el2.StringAttribute("НомЗапАкОрг", ""));
                }

                el2 = node.Element("СвСвидУдРег");
                if(el2 != null)
                {
                    storage.SetValue("090001200003", el2.DateAttribute("ДатаРег"));
                    storage.SetValue("090001200004", el2.StringAttribute("РегНом", ""));
                }
            }

            // For 5.03 only, each ПравТариф3_18.1.427 becomes a row y of sheet 27 with the sheet 9
            // column pattern. Here the shares are read as decimals, and the registry date and
            // number come from ДатаЗапОрг and НомЗапОрг.
            if(fFormatVersion == EnFormatVersion.f503)
            {
                y = -1;
                foreach(XElement pt318 in aNode.Elements("ПравТариф3_18.1.427"))
                {
                    ++y;

                    storage.SetValue("27nn01400003", pt318.StringAttribute("КодПлат", ""), y, 0);
                    storage.SetValue("27nn00100003", pt318.NuIntAttribute("СрЧисл_9МПр"), y, 0);
                    storage.SetValue("27nn00100004", pt318.NuIntAttribute("СрЧисл_Пер"), y, 0);
                    storage.SetValue("27nn00200003", pt318.NuMoneyAttribute("Дох248_9МПр"), y, 0);
                    storage.SetValue("27nn00200004", pt318.NuMoneyAttribute("Дох248_Пер"), y, 0);
                    storage.SetValue("27nn00300003", pt318.NuMoneyAttribute("ДохКр5.427_9МПр"), y, 0);
                    storage.SetValue("27nn00300004", pt318.NuMoneyAttribute("ДохКр5.427_Пер"), y, 0);
                    storage.SetValue("27nn00400003", pt318.NuDecimalAttribute("ДолДох5.427_9МПр"), y, 0);
                    storage.SetValue("27nn00400004", pt318.NuDecimalAttribute("ДолДох5.427_Пер"), y, 0);

                    el2 = pt318.Element("СвРеестрОрг");
                    if(el2 != null)
                    {
                        storage.SetValue("27nn00700003", el2.DateAttribute("ДатаЗапОрг"), y, 0);
                        storage.SetValue("27nn00700004", el2.StringAttribute("НомЗапОрг", ""), y, 0);
                    }

                    el2 = pt318.Element("СвСвидУдРег");
                    if(el2 != null)
                    {
                        storage.SetValue("27nn01200003", el2.DateAttribute("ДатаРег"), y, 0);
                        storage.SetValue("27nn01200004", el2.StringAttribute("РегНом", ""), y, 0);
                    }
                }
            }

            // ПравТариф5.1.427 writes column 3 only. ПравТариф7.1.427 below writes column 3 for
            // each Пред attribute and column 4 for its Пер counterpart.
            node = aNode.Element("ПравТариф5.1.427");
            if(node != null)
            {
                storage.SetValue("100000100003", node.NuMoneyAttribute("Дох346.15Вс"));
                storage.SetValue("100000300003", node.NuMoneyAttribute("Дох6.427"));
                storage.SetValue("100000400003", node.NuMoneyAttribute("ДолДох6.427"));
            }

            node = aNode.Element("ПравТариф7.1.427");
            if(node != null)
            {
                storage.SetValue("110000100003", node.NuMoneyAttribute("ДохВсПред"));
                storage.SetValue("110000100004", node.NuMoneyAttribute("ДохВсПер"));
                storage.SetValue("110000300003", node.NuMoneyAttribute("ДохЦелПостПред"));
                storage.SetValue("110000300004", node.NuMoneyAttribute("ДохЦелПостПер"));
                storage.SetValue("110000400003", node.NuMoneyAttribute("ДохГрантПред"));
                storage.SetValue("110000400004", node.NuMoneyAttribute("ДохГрантПер"));
                storage.SetValue("110000500003", node.NuMoneyAttribute("ДохЭкДеятПред"));
                storage.SetValue("110000500004", node.NuMoneyAttribute("ДохЭкДеятПер"));
                storage.SetValue("110000600003", node.NuMoneyAttribute("ДолДохПред"));
                storage.SetValue("110000600004", node.NuMoneyAttribute("ДолДохПер"));
            }

            // Sheet 25 repeats the sheet 9 pattern for ПравТариф15.1.427, with decimal shares and
            // no СвСвидУдРег part.
            node = aNode.Element("ПравТариф15.1.427");
            if(node != null)
            {
                storage.SetValue("250000100003", node.NuIntAttribute("СрЧисл_9МПр"));
                storage.SetValue("250000100004", node.NuIntAttribute("СрЧисл_Пер"));
                storage.SetValue("250000200003", node.NuMoneyAttribute("Дох248_9МПр"));
                storage.SetValue("250000200004", node.NuMoneyAttribute("Дох248_Пер"));
                storage.SetValue("250000300003", node.NuMoneyAttribute("ДохКр12.427_9МПр"));
                storage.SetValue("250000300004", node.NuMoneyAttribute("ДохКр12.427_Пер"));
                storage.SetValue("250000400003", node.NuDecimalAttribute("ДолДох12.427_9МПр"));
                storage.SetValue("250000400004", node.NuDecimalAttribute("ДолДох12.427_Пер"));

                el2 = node.Element("СвРеестрОрг");
                if(el2 != null)
                {
                    storage.SetValue("250000700003", el2.DateAttribute("ДатаЗапАкОрг"));
                    storage.SetValue("250000700004", el2.StringAttribute("НомЗапАкОрг", ""));
                }
            }

            node = aNode.Element("СвПримТариф2.2.425");
            if(node != null)
            {
                // Totals go to row 2 at index 0, and each СвИноГражд gets row 1 with its own
                // second index i. With aFirstCol 7, the sums land in columns 7, 9, 10 and 11.
                ParseApp8SumBlock(node.Element("ВыплатИт"), 13, 2, 7, 0, 0);

                i = -1;
                foreach(XElement rsncv in node.Elements("СвИноГражд"))
                {
                    ++i;

                    storage.SetValue("1300001xxx04", rsncv.StringAttribute("ИННФЛ", ""), 0, i);
                    storage.SetValue("1300001xxx05", rsncv.StringAttribute("СНИЛС", ""), 0, i);
                    storage.SetValue("1300001xxx06", rsncv.StringAttribute("Гражд", ""), 0, i);

                    el2 = rsncv.Element("ФИО");
                    if(el2 != null)
                    {
                        storage.SetValue("1300001xxx01", el2.StringAttribute("Фамилия", ""), 0, i);
                        storage.SetValue("1300001xxx02", el2.StringAttribute("Имя", ""), 0, i);
                        storage.SetValue("1300001xxx03", el2.StringAttribute("Отчество", ""), 0, i);
                    }

                    ParseApp8SumBlock(rsncv.Element("СумВыплат"), 13, 1, 7, 0, i);
                }
            }

            node = aNode.Element("СвПримТариф1.3.422");
            if(node != null)
            {
                // Same shape on sheet 14 starting at column 9, so sums go to columns 9, 11, 12 and
                // 13. Each СведОбуч row also takes name, form-of-study, student team and МДО
                // registry fields when those elements exist.
                ParseApp8SumBlock(node.Element("ВыплатИт"), 14, 2, 9, 0, 0);

                i = -1;
                foreach(XElement rsncv in node.Elements("СведОбуч"))
                {
                    ++i;

                    str = rsncv.StringAttribute("УникНомер", "");
                    storage.SetValue("1400001xxx01", str, 0, i); // **** УНО

                    el2 = rsncv.Element("ФИО");
                    if(el2 != null)
                    {
                        storage.SetValue("1400001xxx02", el2.StringAttribute("Фамилия", ""), 0, i);
                        storage.SetValue("1400001xxx03", el2.StringAttribute("Имя", ""), 0, i);
                        storage.SetValue("1400001xxx04", el2.StringAttribute("Отчество", ""), 0, i);
                    }

                    el2 = rsncv.Element("СведФормОбуч");
                    if(el2 != null)
                    {
                        storage.SetValue("1400001xxx07", el2.StringAttribute("Номер", ""), 0, i);
                        storage.SetValue("1400001xxx08", el2.DateAttribute("Дата"), 0, i);
                    }

                    ParseApp8SumBlock(rsncv.Element("СумВыплат"), 14, 1, 9, 0, i);

                    el2 = rsncv.Element("СведСтудОтряд");
                    if(el2 != null)
                    {
                        storage.SetValue("1400001xxx05", el2.StringAttribute("Номер", ""), 0, i);
                        storage.SetValue("1400001xxx06", el2.DateAttribute("Дата"), 0, i);
                    }

                    el2 = rsncv.Element("СвРеестрМДО");

                    if(el2 != null)
                    {
                        storage.SetValue("1400001xxx14", el2.StringAttribute("НаимМДО", ""), 0, i);
                        storage.SetValue("1400001xxx15", el2.DateAttribute("ДатаЗапис"), 0, i);
                        storage.SetValue("1400001xxx16", el2.StringAttribute("НомерЗапис", ""), 0, i);
                    }
                }
            }
        }

        //-------------------------------------------------------------------------

        private void ParseSect10Block(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex)
        {
            // Writes one payment line: КБК in column 1, then the period total and three monthly
            // amounts in columns 2 to 5. A null element writes nothing, which lets callers pass
            // Element(...) results directly.
            if(aNode != null)
            {
                c.SetValue(aSheet, aRow, 1, aNode.StringAttribute("КБК", ""), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 2, aNode.NuMoneyAttribute("СумСВУплПер"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 3, aNode.NuMoneyAttribute("СумСВУпл1М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 4, aNode.NuMoneyAttribute("СумСВУпл2М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 5, aNode.NuMoneyAttribute("СумСВУпл3М"), aSheetIndex, aRowIndex);
            }
        }

        //-------------------------------------------------------------------------

        private void ParseSect11CountBlock(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex)
        {
            // Counts go to columns 3, 5, 6 and 7, and column 4 is not written by this helper. A
            // null element writes nothing.
            if(aNode != null)
            {
                c.SetValue(aSheet, aRow, 3, aNode.NuIntAttribute("КолВсегоПер"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 5, aNode.NuIntAttribute("Кол1Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 6, aNode.NuIntAttribute("Кол2Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 7, aNode.NuIntAttribute("Кол3Посл3М"), aSheetIndex, aRowIndex);
            }
        }
        
        //-------------------------------------------------------------------------

        private void ParseSect11SumBlock(XElement aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex)
        {
            // Same column layout as the count helper, but with money values: period total to
            // column 3, the three months to 5 through 7.
            if(aNode != null)
            {
                c.SetValue(aSheet, aRow, 3, aNode.NuMoneyAttribute("СумВсегоПер"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 5, aNode.NuMoneyAttribute("Сум1Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 6, aNode.NuMoneyAttribute("Сум2Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 7, aNode.NuMoneyAttribute("Сум3Посл3М"), aSheetIndex, aRowIndex);
            }
        }

        //-------------------------------------------------------------------------

        private void ParseApp3Block(XElement aNode, int aSheet, int aRow, 
            int aSheetIndex, int aRowIndex,
            bool aIsCol1, bool aIsCol2, bool aIsCol3, bool aIsCol4)
        {
            // A missing element writes nothing. Otherwise each enabled flag writes one column:
            // ЧислСлуч to 3, КолВыпл to 4, РасхВсего to 5 and РасхФинФБ to 6.
            if(aNode == null)
                return;

            if(aIsCol1)
                c.SetValue(aSheet, aRow, 3, aNode.NuIntAttribute("ЧислСлуч"), aSheetIndex, aRowIndex);

            if(aIsCol2)
                c.SetValue(aSheet, aRow, 4, aNode.NuIntAttribute("КолВыпл"), aSheetIndex, aRowIndex);

            if(aIsCol3)
                c.SetValue(aSheet, aRow, 5, aNode.NuMoneyAttribute("РасхВсего"), aSheetIndex, aRowIndex);
            
            if(aIsCol4)
                c.SetValue(aSheet, aRow, 6, aNode.NuMoneyAttribute("РасхФинФБ"), aSheetIndex, aRowIndex);
        }

        //-------------------------------------------------------------------------

        private void ParseApp4Block(XElement aNode, int aSheet, int aRow, 
            int aSheetIndex, int aRowIndex,
            bool aIsCol1, bool aIsCol2, bool aIsCol3)
        {
            // Three optional columns are written: ЧислПолуч to 3, КолВыпл to 4 and Расход to 5. A
            // missing element writes nothing.
            if(aNode == null)
                return;

            if(aIsCol1)
                c.SetValue(aSheet, aRow, 3, aNode.NuIntAttribute("ЧислПолуч"), aSheetIndex, aRowIndex);
            if(aIsCol2)
                c.SetValue(aSheet, aRow, 4, aNode.NuIntAttribute("КолВыпл"), aSheetIndex, aRowIndex);
            if(aIsCol3)
                c.SetValue(aSheet, aRow, 5, aNode.NuMoneyAttribute("Расход"), aSheetIndex, aRowIndex);
        }

        //-------------------------------------------------------------------------

        private void ParseApp8SumBlock(XElement aNode, int aSheet, int aRow, int aFirstCol, int aSheetIndex, int aRowIndex)
        {
            // Columns are relative to aFirstCol and aFirstCol+1 is left unwritten. With aFirstCol
            // 9, the values go to columns 9, 11, 12 and 13.
            if(aNode == null)
                return;

            c.SetValue(aSheet, aRow, aFirstCol,     aNode.NuMoneyAttribute("СумВсегоПер"), aSheetIndex, aRowIndex);
            c.SetValue(aSheet, aRow, aFirstCol+2,   aNode.NuMoneyAttribute("Сум1Посл3М"), aSheetIndex, aRowIndex);
            c.SetValue(aSheet, aRow, aFirstCol+3,   aNode.NuMoneyAttribute("Сум2Посл3М"), aSheetIndex, aRowIndex);
            c.SetValue(aSheet, aRow, aFirstCol+4,   aNode.NuMoneyAttribute("Сум3Посл3М"), aSheetIndex, aRowIndex);
        }

        //-------------------------------------------------------------------------

        private void ParseSections12_Farmers(XElement aNode)
        {
            // Reads ОбязПлатСВ_КФХ into sheet 15, which holds the ОКТМО and the ОПС/ОМС КБК and
            // amounts. Each СведЧлКФХ becomes a sheet 16 row, with the counter as the second index
            // argument.
            XElement node;

            IKprCellsStorage            storage = c;

            storage.SetValue("150000100003", aNode.StringAttribute("ОКТМО", ""));
            node = aNode.Element("УплПерОПС");
            if(node != null)
            {
                storage.SetValue("150000300003", node.StringAttribute("КБК", ""));
                storage.SetValue("150000400003", node.NuMoneyAttribute("СумСВУплПер"));
            }

            node = aNode.Element("УплПерОМС");
            if(node != null)
            {
                storage.SetValue("150000600003", node.StringAttribute("КБК", ""));
                storage.SetValue("150000700003", node.NuMoneyAttribute("СумСВУплПер"));
            }

            node = aNode.Element("РасчСВ_КФХ");
            if(node != null)
            {
                int i = -1;
                XElement el1;
                foreach(XElement node1 in node.Elements("СведЧлКФХ"))
                {
                    ++i;

                    storage.SetValue("1600001xxx04", node1.StringAttribute("ИННФЛ", ""), 0, i);
                    storage.SetValue("1600001xxx05", node1.StringAttribute("СНИЛС", ""), 0, i);
                    // ГодРожд is stored as a nullable int and КодВидДок as the raw string, unlike
                    // the per-person parser, which resolves document types through
                    // PassportTypesDict.
                    storage.SetValue("1600001xxx06", node1.NuIntAttribute("ГодРожд"), 0, i);

                    storage.SetValue("1600001xxx16", node1.StringAttribute("Пол", ""), 0, i);
                    storage.SetValue("1600001xxx17", node1.StringAttribute("КодВидДок", ""), 0, i);
                    storage.SetValue("1600001xxx18", node1.StringAttribute("СерНомДок", ""), 0, i);
                    storage.SetValue("1600001xxx07", node1.DateAttribute("ДатаНачЧлКФХ"), 0, i);
                    storage.SetValue("1600001xxx08", node1.DateAttribute("ДатаКонЧлКФХ"), 0, i);
                    storage.SetValue("1600001xxx09", node1.NuMoneyAttribute("НачислСВОПС"), 0, i);

                    storage.SetValue("1600001xxx10", node1.NuMoneyAttribute("НачислСВОМС"), 0, i);
                    el1 = node1.Element("ФИО");
                    if(el1 != null)
                    {
                        storage.SetValue("1600001xxx01", el1.StringAttribute("Фамилия", ""), 0, i);
                        storage.SetValue("1600001xxx02", el1.StringAttribute("Имя", ""), 0, i);
                        storage.SetValue("1600001xxx03", el1.StringAttribute("Отчество", ""), 0, i);
                    }
                }
            }
        }
    }
}
