/*
 * Imports a 6-NDFL electronic form in XML format 5.01 into a document. The header checks validate
 * the root element, file identifier and format version, then read the taxpayer and reporting
 * period and fill in empty document subjects. The person pass registers each income certificate's
 * recipient under the bookmark of its СправДох node. The data pass finds the same recipient by the
 * same bookmark, decides by the chosen linking mode whether to load the certificate, and saves
 * each one as a subdocument built from a RootRec with its SheetRecs. Before the first data pass,
 * the summary sections and header attributes of the file are written once into the KPR cell
 * storage.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl
{
    /// <summary>
    /// Загрузчик ЭФ 6-НДФЛ в формате 5.01.
    /// </summary>
    internal class Import_Ndfl_2021 : PfrDomImportBase
    {
        /// <summary>
        /// Form name returned by FormName and used as the importer's display name.
        /// </summary>
        [SuppressMessage ("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate")]
        protected const string cFormName = "6-НДФЛ";
        /// <summary>
        /// Written into the document subjects as MainTemplateNum, but only when the document period
        /// is still empty (year 0).
        /// </summary>
        protected const int cTemplateNum = 825;
        /// <summary>
        /// Subdocument type given to every RootRec built here and used when saving it.
        /// </summary>
        protected const PfrSubDocType cSubDocType = PfrSubDocType.Ndfl6Data2021;

        /// <summary>
        /// Reporting year, month and start date are copied from the target document in
        /// PrepareImport.
        /// </summary>
        protected int fRepYear;
        protected B2WMonth fRepMonth;
        protected DateTime fRepDate = new DateTime ();

        /// <summary>
        /// Guards LoadDataFromCurrentFile so the KPR part is loaded and saved only once per
        /// importer, even when several files are imported.
        /// </summary>
        protected bool fIsKprPartLoaded;
        protected IKprCellsStorage c;
        /// <summary>
        /// Set by CheckHeader and read again at the start of LoadDataFromCurrentFile; it selects
        /// the per-version branch in each dispatching method.
        /// </summary>
        protected EnFormatVersion fFormatVersion;

        protected override string FormName ()
        {
            return cFormName;
        }

        /// <summary>
        /// Перечень специфических для данного вида документов проверок, которые должны быть выполнены при
        /// перепривязывании ранее загруженных данных к реестру, если используется альтернативный ключ.
        /// Поиск по альтернативному ключу может использоваться для Файлов реестра СЗВ-ТД и ЭФ 6-НДФЛ.
        /// </summary>
        protected override PfrImportBase.EnPersonLinkingSpecifics GetPersonLinkingSpecifics ()
        {
            // Tells the base class that this form uses the INN as its extra check when rebinding
            // persons.
            return PfrImportBase.EnPersonLinkingSpecifics.Inn;
        }

        /// <summary>
        /// Returns null when the user cancels either the file choice or the options form; in both
        /// cases the linking settings are left unchanged.
        /// </summary>
        protected override IReadOnlyList<string> AskFilesForImportToDocument (DocSlot aDoc, IWin32Window aOwner)
        {
            // Предлагаем выбрать файлы для импорта.
            var fns = CommonAskFileNames (aDoc, aOwner);
            if (fns == null)
            {
                return null;
            }

            // The options form is opened with linking required and appending allowed; its answers
            // are stored in fUseLinking and fIsAppendingImport only after the user confirms.
            var d = new PfrImportOptionsForm.Data
                    {
                        RequireLinking    = true,
                        AllowAppendingImport = true
                    };
            if (!PfrImportOptionsForm.Execute (d))
            {
                return null;
            }
            fUseLinking = d.UsePersonsDict;
            fIsAppendingImport = d.IsAppendingImport;

            return fns;
        }

        /// <summary>
        /// Подготовка к импорту.
        /// </summary>
        protected override void PrepareImport ()
        {
            // Reporting period fields come from the target document, not from the file; the file's
            // own period is compared to it later in LoadAndCheckTaxpayer_501.
            fRepYear = fDoc.Period.Year;
            fRepMonth = fDoc.Period.Month;
            fRepDate = fDoc.Period.BeginDate.Denull ();

            // The KPR cell storage must exist before fKprCells is read.
            EnsureKprCellsCreated ();
            c = fKprCells;
        }

        protected override void CheckHeader ()
        {
            // The root element must be named Файл.
            HeaderCheck_RootNameRequired ("Файл");

            XElement nRoot = fXml.Root;

            string fileName = HeaderCheck_AttributeNotEmptyRequired (nRoot, "ИдФайл");
            // ИдФайл must begin with the 11 characters "NO_NDFL6.2_"; any other prefix is treated
            // as a critical format mismatch.
            if (fileName.Left (11) != "NO_NDFL6.2_")
            {
                throw CriticalError (PossiblyFormatMismatchMessage ("Неверное значение атрибута ИдФайл (" + fileName + ")."));
            }

            // Атрибут "ВерсФорм" обязателен - читаем, проверяем его значение.
            fFormatVersion = LoadFormatVersion ();
        }

        /// <summary>
        /// Reads ВерсФорм from the root; only "5.01" is accepted and maps to f501, and any other
        /// value stops the import with a critical error.
        /// </summary>
        private EnFormatVersion LoadFormatVersion ()
        {
            XElement nRoot = fXml.Root;
            string formatVerStr = HeaderCheck_AttributeNotEmptyRequired (nRoot, "ВерсФорм");

            // Файл формата 5.01 должен иметь атрибут ВерсФорм = "5.01".
            switch (formatVerStr)
            {
                case "5.01":
                    return EnFormatVersion.f501;
                default:
                    throw CriticalError (PossiblyFormatMismatchMessage ("Неизвестная или не поддерживаемая версия формата файла (ВерсФорм=\"" + formatVerStr + "\")."));
            }
        }

        /// <summary>
        /// Загружает из файла реквизиты налогоплательщика и период, находит и обрабатывает соответствующий подраздел документа
        /// (если не обнаружится, создает новый при необходимости).
        /// </summary>
        protected override void LoadAndCheckTaxpayer ()
        {
            // Only f501 has a branch; any other value of fFormatVersion leaves this step doing
            // nothing.
            switch (fFormatVersion)
            {
                case EnFormatVersion.f501:
                    LoadAndCheckTaxpayer_501 ();
                    break;
            }
        }

        /// <summary>
        /// Reads the Документ node and checks the form code, the period and the taxpayer, then
        /// fills the document subjects only where they are still empty.
        /// </summary>
        private void LoadAndCheckTaxpayer_501 ()
        {
            int fileRepYear = 0;
            B2WMonth fileRepMonth = 0;
            string fileInn = null;
            string fileKpp = null;
            string message;

            string knd = null;

            PersonNature tpNature = PersonNature.None;

            XElement n = HeaderCheck_NodeByXPathRequired (fXml.Root, "Документ");

            // КНД must carry the expected value, and the value returned is kept for the document
            // subjects below.
            knd = HeaderCheck_AttributeValueRequired(n, "КНД", "1151100");

            // A missing or unparsable year becomes 0, and an unknown period code becomes None;
            // either one leads to the critical error below.
            fileRepYear = HeaderCheck_AttributeNotEmptyRequired (n, "ОтчетГод").StableToInt (0);
            string periodCode = HeaderCheck_AttributeNotEmptyRequired (n, "Период");
            fileRepMonth = PeriodCodeToMonthID (periodCode);
            if (fileRepYear <= 0 || fileRepMonth == B2WMonth.None)
            {
                throw CriticalError (PossiblyFormatMismatchMessage ("Не удалось определить отчетный период сведений, находящихся в файле."));
            }
            // A period mismatch is not fatal: the user is warned and may continue.
            if (fDoc.Period.Year != fileRepYear || fDoc.Period.Month != fileRepMonth)
            {
                message = "Отчетный период загружаемого файла (" + fDoc.Period.Caption () +
                    ") отличается от отчетного периода документа, в который идет загрузка (" + Period.YearAndMonthToString (fileRepYear, fileRepMonth) + ").";
                AskBreakingWarning (message, PfrImportBase.cContunieImportStrongQuestion);
            }
            // A legal-person taxpayer (НПЮЛ) is checked first and also gives the KPP, which is
            // empty when absent; a private person (НПФЛ) has no KPP, so fileKpp stays null; if
            // neither node exists the file is rejected.
            XElement nNP = n.XPathSelectElement ("СвНП/НПЮЛ");
            if (nNP != null)
            {
                tpNature = PersonNature.LegalPerson;
                fileInn = HeaderCheck_AttributeNotEmptyRequired (nNP, "ИННЮЛ");
                fileKpp = nNP.StringAttribute ("КПП", "");
            }
            else
            {
                nNP = n.XPathSelectElement ("СвНП/НПФЛ");
                if (nNP != null)
                {
                    tpNature = PersonNature.PrivatePerson;
                    fileInn = HeaderCheck_AttributeNotEmptyRequired (nNP, "ИННФЛ");
                }
                else
                {
                    throw CriticalError (PossiblyFormatMismatchMessage ("Ожидается узел Файл/Документ/СвНП/НПЮЛ или Файл/Документ/СвНП/НПФЛ."));
                }
            }

            // The НДФЛ6.2 section is required here, although the later passes simply return when
            // it is missing.
            HeaderCheck_NodeByXPathRequired (n, "НДФЛ6.2");

            if (fImUnit.Doc == null)
            {
                // Offline режим полной отмены, когда нет УЧД
                fImUnit.CreateDocWithSubjects ();
            }

            // Taxpayer data already in the document is kept; the file's nature, INN and KPP are
            // written only when the INN is still empty.
            if (fImUnit.Doc.Subjects.Tp.Inn.IsNullOrEmpty ())
            {
                fImUnit.Doc.Subjects.Tp.Nature = tpNature;
                fImUnit.Doc.Subjects.Tp.Inn = fileInn;
                fImUnit.Doc.Subjects.Tp.Kpp = fileKpp;
            }

            // A zero year marks an unset period; in that case the file's year and month are used,
            // together with the template number and the КНД read above.
            if (fImUnit.Doc.Subjects.Doc.Period.Year == 0)
            {
                fImUnit.Doc.Subjects.Doc.Period.Year = fileRepYear;
                fImUnit.Doc.Subjects.Doc.Period.Month = fileRepMonth;
                fImUnit.Doc.Subjects.Doc.MainTemplateNum = cTemplateNum;
                fImUnit.Doc.Subjects.Doc.Knd = knd;
            }
        }

        /// <summary>
        /// Maps the Период attribute to a month ID: "21" gives Quartal1, "31" gives Quartal2, "33"
        /// gives Quartal3, and "34", "51", "52", "53" and "90" give OtherInYear. Null, empty and
        /// any other code give None.
        /// </summary>
        private B2WMonth PeriodCodeToMonthID (string aCode)
        {
            if (aCode.IsNullOrEmpty ())
            {
                return B2WMonth.None;
            }
            switch (aCode)
            {
                case "21":
                    return B2WMonth.Quartal1;
                case "31":
                    return B2WMonth.Quartal2;
                case "33":
                    return B2WMonth.Quartal3;
                case "34":
                case "51":
                case "52":
                case "53":
                case "90":
                    return B2WMonth.OtherInYear;
                default:
                    return B2WMonth.None;
            }
        }

        /// <summary>
        /// Вычитывает из файла и регистрирует в реестре карточки.
        /// </summary>
        protected override void LoadPersonsFromCurrentFile (IProgressBlock aProgress)
        {
            // Only f501 has a branch; any other version value does nothing.
            switch (fFormatVersion)
            {
                case EnFormatVersion.f501:
                    LoadPersonsFromCurrentFile_501 (aProgress);
                    break;
            }
        }

        /// <summary>
        /// First pass over the file: registers one imported person per СправДох node that has a
        /// ПолучДох child, without building any document records.
        /// </summary>
        private void LoadPersonsFromCurrentFile_501 (IProgressBlock aProgress)
        {
            string fileBookmark;

            XElement xRoot = fXml.Root;
            XElement docNode = xRoot.Element ("Документ");
            // A missing Документ or НДФЛ6.2 node yields no persons and no error here.
            if (docNode == null)
            {
                return;
            }
            XElement ndflNode = docNode.Element ("НДФЛ6.2");
            if (ndflNode == null)
            {
                return;
            }

            foreach (XElement sdNode in ndflNode.Elements ("СправДох").IterateWithProgress (aProgress))
            {
                // Errors are reported in this pass (true) and suppressed in the data pass (false),
                // so a bad node is reported only once.
                if (!CheckNdflDocumentNodeForMinimalConsistency (sdNode, true))
                {
                    continue;
                }

                // The node bookmark is the key that LoadDataFromCurrentFile_501 later uses to find
                // this same person.
                fileBookmark = GetXmlNodeBookmark (sdNode);

                XElement personNode = sdNode.Element ("ПолучДох");
                if (personNode != null)
                {
                    ImPfrPerson person = LoadPersonFrom2NdflIncomerNode_2010 (personNode, false);
                    if (person != null)
                    {
                        RegisterImportedPerson (person, fileBookmark);
                    }
                }
            }
        }

        /// <summary>
        /// Вычитывает из файла и после всевозможных проверок загружает в документ.
        /// </summary>
        protected override void LoadDataFromCurrentFile (IProgressBlock aProgress)
        {
            // The version is read again from the current file's root, so the switch below does not
            // depend on CheckHeader having run for this file.
            fFormatVersion = LoadFormatVersion ();

            // The KPR part is loaded from the first file only and only when MassKprImporter is
            // null; the flag stops later files from overwriting the saved cells.
            if (MassKprImporter == null && !fIsKprPartLoaded)
            {
                LoadKprPart ();
                fIsKprPartLoaded = true;
                SaveKprCells ();
            }

            switch (fFormatVersion)
            {
                case EnFormatVersion.f501:
                    LoadDataFromCurrentFile_501 (aProgress);
                    break;
            }
        }

        /// <summary>
        /// Second pass over the same СправДох nodes: links each node to its registered person,
        /// decides whether to load it, and saves the parsed record as a subdocument.
        /// </summary>
        private void LoadDataFromCurrentFile_501 (IProgressBlock aProgress)
        {
            string fileBookmark;
            ImPfrPerson matchingPerson = null;
            bool personFound;
            bool load;

            // A missing НДФЛ6.2 section ends the pass without loading anything.
            XElement ndflNode = fXml.Root.XPathSelectElement ("Документ/НДФЛ6.2");
            if (ndflNode == null)
            {
                return;
            }
            foreach (XElement sdNode in ndflNode.Elements ("СправДох").IterateWithProgress (aProgress))
            {
                if (!CheckNdflDocumentNodeForMinimalConsistency (sdNode, false))
                {
                    continue;
                }

                // Both flags are reset for every node, so the decision for one certificate does
                // not carry over to the next.
                load = false;
                personFound = false;
                // Если требуется сопоставление, сначала определяем, к какому ФЛ относится этот вид справки по
                // данным 2-НДФЛ этой справки. 
                if (fUseLinking != ImUsePersonDict.DontLinkAll)
                {
                   // The bookmark is computed exactly as in the person pass, so the lookup finds
                   // the person registered for this node.
                   fileBookmark = GetXmlNodeBookmark (sdNode);
                   personFound = FindAndSaveImportedPerson (fileBookmark, out matchingPerson);
                }

                // Определяем, требуется ли загружать этот вид справки.
                switch (fUseLinking)
                {
                    // LinkAll, DontLoadNonLinked and CancelOnBadLinking load a certificate only
                    // when a person was found. DontLinkNonLinked loads every certificate and keeps
                    // the match when there is one. DontLinkAll skips the lookup and loads every
                    // certificate with no linked person. Any other value leaves load false.
                    case ImUsePersonDict.LinkAll:
                        load = personFound;
                        break;
                    case ImUsePersonDict.DontLoadNonLinked:
                        load = personFound;
                        break;
                    case ImUsePersonDict.DontLinkNonLinked:
                        load = true;
                        break;
                    case ImUsePersonDict.DontLinkAll:
                        personFound = false;
                        matchingPerson = null;
                        load = true;
                        break;
                    case ImUsePersonDict.CancelOnBadLinking: //	Ошибка сопоставления	
                        load = personFound;
                        break;
                }

                if (load)
                {
                    // Parsing a certificate does not return null on its own, so every loaded
                    // certificate is saved under the main volume.
                    RootRec rootRec = Parse2NdflDocumentNode_2021 (sdNode, matchingPerson);

                    // Фиксируем пришедший из файла подраздел документа за ФЛ.
                    if (rootRec != null)
                    {
                        SaveImportedSubdoc (cSubDocType, rootRec, matchingPerson, fMainVolumeID);
                    }
                }
            }
        }


        /// <summary>
        /// The only requirement checked is the presence of ПолучДох; without it the certificate is
        /// skipped in both passes.
        /// </summary>
        private bool CheckNdflDocumentNodeForMinimalConsistency (XElement aDocNode, bool aReportErrors)
        {
            // Проверяет минимальные требования, предъявляемые к разделу в тексте файла.
            // Вернет false, если раздел не может быть загружен.
            var personNode = aDocNode.Element ("ПолучДох");
            if (personNode == null)
            {
                if (aReportErrors)
                {
                    AddError (ErrorLevel.Error,
                              "Узел СправДох не содержит обязательного узла ПолучДох со сведениями о получателе доходов. Справка о доходах не может быть загружена и проигнорирована.",
                              aDocNode);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Преобразует одну справку о доходах в RootRec.
        /// </summary>
        private RootRec Parse2NdflDocumentNode_2021 (XElement aDocNode, ImPfrPerson aLinkedPerson)
        {
            ImPfrPerson person = null;
            RootRec rootRec = new RootRec ();
            // Change notifications are held until the record is fully filled and are resumed at
            // the end.
            rootRec.SuspendPropertyChangedEvents ();
            rootRec.Doc = fDoc;
            rootRec.SubDocType = cSubDocType;
            rootRec.SubDocID = 0;
            // The record is tied to a registered person only when the linked person has Candidate2
            // set; otherwise PfrPersonID keeps its default.
            if (aLinkedPerson != null && aLinkedPerson.Candidate2 != null)
            {
                rootRec.PfrPersonID = aLinkedPerson.Candidate2.ID;
            }
            var personNode = aDocNode.Element ("ПолучДох");
            if (personNode != null)
            {
                person = ParseIncomerNode (rootRec, personNode);
            }
            else
            {
                person = new ImPfrPerson ();
            }
            // A missing НомСпр gives sheet number 0.
            rootRec.SheetNum = aDocNode.IntAttribute ("НомСпр", 0);
            string corr = aDocNode.StringAttribute ("НомКорр", "").Denull ();
            // НомКорр of "", "0" or "00" makes a source certificate, and "99" makes a cancelling
            // one. Any other text makes a correcting certificate whose CorrNum is the integer
            // parse of that text, or 0 if it cannot be parsed; for example, "1" gives Correcting
            // with CorrNum 1.
            switch (corr)
            {
                case "":
                case "0":
                case "00":
                    rootRec.CorrType = PfrCorrType.Source;
                    break;
                case "99":
                    rootRec.CorrType = PfrCorrType.Cancelling;
                    break;
                default:
                    rootRec.CorrType = PfrCorrType.Correcting;
                    rootRec.CorrNum = corr.StableToInt (0);
                    break;
            }

            // A cancelling certificate carries no income sections, so its СведДох nodes are
            // ignored.
            if (rootRec.CorrType != PfrCorrType.Cancelling)
            {
                // Разбираем разделы Сведения о доходах.
                foreach (var sdNode in aDocNode.Elements ("СведДох"))
                {
                    SheetRec sheetRec = ParseSheetNode (sdNode, rootRec, person);
                    if (sheetRec != null)
                    {
                        rootRec.Sheets.Add (sheetRec);
                    }
                }
            }

            rootRec.ResumePropertyChangedEvents (true);

            return rootRec;
        }

        /// <summary>
        /// Loads the recipient from the ПолучДох node and copies the name, INN, birth date,
        /// citizenship, residency and passport fields into the root record; the returned person is
        /// used to attach errors found while parsing the sheets.
        /// </summary>
        private ImPfrPerson ParseIncomerNode (RootRec aRec, XElement aNode)
        {
            RootRec rootRec = aRec;
            ImPfrPerson result = LoadPersonFrom2NdflIncomerNode_2010 (aNode, true);
            rootRec.Surname = result.Surname;
            rootRec.Name = result.Name;
            rootRec.Patronymic = result.Patronymic;

            rootRec.Inn = result.Inn;
            rootRec.BirthDate = result.BirthDate;
            // An empty citizenship ID of 0 is stored as null, and a resident status equal to the
            // value cast from -1 is also stored as null.
            rootRec.CitizenshipID = result.CitizenshipCountryId.ZeroToNull (0);
            rootRec.ResidentStatus = result.ResidentStatus.ZeroToNull ((PfrResidentStatus) (-1));

            // Passport fields are copied only when the loaded person has a passport.
            if (result.Passport != null)
            {
                rootRec.PassportCertType = result.Passport.DocType.ZeroToNull (0);
                rootRec.PassportSeries = result.Passport.Series;
                rootRec.PassportNumber = result.Passport.Number;
            }

            return result;
        }

        /// <summary>
        /// Builds one SheetRec from a СведДох node: the tax rate, month-by-month incomes with their
        /// deductions, standard, social and property deductions with notices, totals, and tax not
        /// withheld.
        /// </summary>
        private SheetRec ParseSheetNode (XElement aSheetNode, RootRec aRootRec, ImPfrPerson aFilePerson)
        {
            SheetRec rec = new SheetRec ();
            rec.SuspendPropertyChangedEvents ();
            // The three automatic-link flags are turned off before any sum is set, so tax amounts
            // read from the file are stored as given.
            rec.AutoCalcTax = false;
            rec.TakenTaxSameAsCalc = false;
            rec.TransferredSameAsTaken = false;

            decimal rate = aSheetNode.DecimalAttribute ("Ставка", 0);
            rec.Rate = rate;

            // Structured incomes are filled between BeginUpdate and EndUpdate.
            rec.StructuredIncomes.BeginUpdate (); //структурированные доходы

            var incomesNode = aSheetNode.Element ("ДохВыч");
            if (incomesNode != null)
            {
                foreach (var incomeNode in incomesNode.Elements ("СвСумДох"))
                {
                    int month = incomeNode.IntAttribute ("Месяц", 0);
                    string incomeCode = incomeNode.StringAttribute ("КодДоход", "");
                    int incomeID = NdflDicts.IncomeCodeToID (incomeCode);
                    // Months outside 1..12, including a missing attribute that reads as 0, are
                    // reported against the person and the whole income is skipped together with
                    // its deductions; for example, Месяц="13" adds an error and loads nothing from
                    // that СвСумДох.
                    if (month < 1 || month > 12)
                    {
                        AddPersonalError (ErrorLevel.Error,
                                  "Месяц отсутствует или указан неверно: (" + incomeNode.StringAttribute ("Месяц", "") + ").",
                                  aFilePerson);
                        continue;
                    }
                    // Each valid СвСумДох adds its own income entry for its month, with any number
                    // of deductions under it.
                    var strIncomes = rec.StructuredIncomes.AddIncome (month);
                    strIncomes.ID = incomeID;
                    strIncomes.Sum = incomeNode.DecimalAttribute ("СумДоход", 0);
                    foreach (var dedNode in incomeNode.Elements ("СвСумВыч"))
                    {
                        var deduct = strIncomes.AddDeduct ();
                        deduct.ID = NdflDicts.DeductCodeToID (dedNode.StringAttribute ("КодВычет", ""));
                        deduct.Sum = dedNode.MoneyAttribute ("СумВычет", 0);
                    }
                }
            }

            rec.StructuredIncomes.EndUpdate ();//структурированные доходы

            // НалВычССИ is optional; when present, its ПредВычССИ and УведВыч children may each
            // repeat.
            XElement sNode = aSheetNode.Element ("НалВычССИ");
            if (sNode != null)
            {
                // Разбираем разделы ПредВычССИ, они могут повторяться.
                foreach (var deductNode in sNode.Elements ("ПредВычССИ"))
                {
                    rec.YDeducts.Add (new YDeductRec ()
                        {
                            DeductID = NdflDicts.DeductCodeToID (deductNode.StringAttribute ("КодВычет", "")),
                            Sum = deductNode.MoneyAttribute ("СумВычет", 0)
                        });
                }

                foreach (XElement notifNode in sNode.Elements ("УведВыч"))
                {
                    EnNdflNotifType notifType = EnNdflNotifType.None;
                    // Notice kind 1 maps to property, 2 to social and 3 to advances; any other or
                    // unparsable value leaves None, and the notice is still added.
                    switch (notifNode.StringAttribute ("КодВидУвед", "").StableToInt (0))
                    {
                        case 1:
                            notifType = EnNdflNotifType.PropertyNotif;
                            break;
                        case 2:
                            notifType = EnNdflNotifType.SocialNotif;
                            break;
                        case 3:
                            notifType = EnNdflNotifType.AdvancesNotif;
                            break;
                    }
                    rec.Notifs.Add (
                        new NotifRec
                            {
                                DocType = notifType,
                                Number = notifNode.StringAttribute ("НомерУвед", ""),
                                IssueDate = notifNode.DateAttribute ("ДатаУвед"),
                                ImnsNum = notifNode.StringAttribute ("НОУвед", "")
                            }
                        );
                }
            }

            // Блок СумИтНалПер
            var sumNode = aSheetNode.Element ("СумИтНалПер");
            // Totals are set only when СумИтНалПер is present; otherwise the sheet keeps its
            // default totals.
            if (sumNode != null)
            {
                rec.TotalIncomes = sumNode.MoneyAttribute ("СумДохОбщ", 0);
                rec.TaxingIncome = sumNode.MoneyAttribute ("НалБаза", 0);
                rec.CalculTax = sumNode.MoneyAttribute ("НалИсчисл", 0);
                rec.TakenTax = sumNode.MoneyAttribute ("НалУдерж", 0);
                rec.AdvancePayment = sumNode.MoneyAttribute ("АвансПлатФикс", 0);
                rec.TransferredTax = sumNode.MoneyAttribute ("НалПеречисл", 0);
                rec.OvertakenTax = sumNode.MoneyAttribute ("НалУдержЛиш", 0);
            }
            var nonTaking = aSheetNode.Element ("СумДохНеУд");
            if (nonTaking != null)
            {
                rec.NonTakenTax = nonTaking.MoneyAttribute ("СумНеУдНал", 0);
                rec.NonTakenIncome = nonTaking.MoneyAttribute ("СумДохНеУдерж", 0);
            }
            // Cached values are committed before notifications resume, so listeners see the
            // finished sheet.
            rec.CommitCaches ();
            rec.ResumePropertyChangedEvents (true);

            return rec;
        }

        /// <summary>
        /// Makes sure the KPR storage exists and then fills it from the current file.
        /// </summary>
        private void LoadKprPart ()
        {
            EnsureKprCellsCreated ();
            LoadKprPartTo (fKprCells);
        }

        /// <summary>
        /// Writes the file's header attributes and sections 1 and 2 into the given storage; a
        /// missing Документ or НДФЛ6.2 node simply skips that part.
        /// </summary>
        internal void LoadKprPartTo (IKprCellsStorage aCells)
        {
            XElement docNode;

            docNode = fXml.Root.Element ("Документ");
            if (docNode != null)
            {
                ParseKprHeaders (docNode, aCells);
            }

            docNode = fXml.Root.XPathSelectElement ("Документ/НДФЛ6.2");
            if (docNode != null)
            {
                ParseSection1 (docNode, aCells);
                ParseSection2 (docNode, aCells);
            }
        }

        /// <summary>
        /// Copies the ПоМесту code and, for some period codes, the period code itself into header
        /// cells; the reorganization data of a legal person is copied when present.
        /// </summary>
        private void ParseKprHeaders (XElement aNode, IKprCellsStorage aCells)
        {
            aCells.SetValue ("600061000003", aNode.StringAttribute ("ПоМесту", ""));

            string periodCode = aNode.StringAttribute ("Период", "");
            // Only codes "51", "52", "53" and "90" are stored; a quarterly code such as "21"
            // leaves that cell unset.
            switch (periodCode.Denull ())
            {
                case "51":
                case "52":
                case "53":
                case "90":
                    aCells.SetValue ("600062000003", periodCode);
                    break;
            }

            string formreorg = "";

            XElement npulNode = aNode.XPathSelectElement ("СвНП/НПЮЛ/СвРеоргЮЛ");
            if (npulNode != null)
            {
                formreorg = npulNode.StringAttribute ("ФормРеорг", "");
                aCells.SetValue ("600001000003", formreorg);
                aCells.SetValue ("600001200003", npulNode.StringAttribute ("ИННЮЛ", ""));
                aCells.SetValue ("600001400003", npulNode.StringAttribute ("КПП", ""));
            }
            // The ОКТМО of СвНП is stored only when ФормРеорг is "9"; with no reorganization node,
            // formreorg stays empty and this block is skipped.
            if (formreorg == "9")
            {
                XElement npNode = aNode.XPathSelectElement ("СвНП");
                if (npNode != null)
                {
                    aCells.SetValue ("600001500003", npNode.StringAttribute ("ОКТМО", ""));
                }
            }
        }

        /// <summary>
        /// Writes each ОбязНА block with a zero-based index i, and its repeating СведСумНалУд and
        /// СведСумНалВоз children with their own zero-based indexes j and k. Those two counters
        /// restart for each ОбязНА, so the first СведСумНалУд of the second ОбязНА is written with
        /// i=1, j=0.
        /// </summary>
        private void ParseSection1 (XElement aNode, IKprCellsStorage aCells)
        {
            int i = -1;
            foreach (XElement nannNode in aNode.Elements ("ОбязНА"))
            {
                ++i;
                aCells.SetValue ("01nn00200004", nannNode.StringAttribute ("КБК", ""), i);
                aCells.SetValue ("01nn00300004", nannNode.NuMoneyAttribute ("СумНалУд"), i);
                aCells.SetValue ("01nn00800004", nannNode.NuMoneyAttribute ("СумНалВоз"), i);
                // Блок СведСумНалУд может повторяться.
                int j = -1;
                foreach (XElement nalNode in nannNode.Elements ("СведСумНалУд"))
                {
                    ++j;
                    aCells.SetValue ("01nn006xxx02", nalNode.DateAttribute ("СрокНал"), i, j);
                    aCells.SetValue ("01nn006xxx04", nalNode.NuMoneyAttribute ("СумНал"), i, j);
                }
                // Блок СведСумНалВоз также может повторяться.
                int k = -1;
                foreach (XElement vozvNode in nannNode.Elements ("СведСумНалВоз"))
                {
                    ++k;
                    aCells.SetValue ("01nn011xxx02", vozvNode.DateAttribute ("ДатаВозвр"), i, k);
                    aCells.SetValue ("01nn011xxx04", vozvNode.NuMoneyAttribute ("СумНал"), i, k);
                }
            }
        }

        /// <summary>
        /// Writes each РасчСумНал block with a zero-based index i; the amounts, the count and the
        /// rate are read with the Nu* readers, which take no default value.
        /// </summary>
        private void ParseSection2 (XElement aNode, IKprCellsStorage aCells)
        {
            int i = -1;
            foreach (XElement rsnNode in aNode.Elements ("РасчСумНал"))
            {
                ++i;
                aCells.SetValue ("02nn00100003", rsnNode.NuDecimalAttribute ("Ставка"), i);
                aCells.SetValue ("02nn00200003", rsnNode.StringAttribute ("КБК", ""), i);
                aCells.SetValue ("02nn00500003", rsnNode.NuMoneyAttribute ("СумНачислНач"), i);
                aCells.SetValue ("02nn00700003", rsnNode.NuMoneyAttribute ("СумНачислДив"), i);
                aCells.SetValue ("02nn00800003", rsnNode.NuMoneyAttribute ("СумНачислДог"), i);
                aCells.SetValue ("02nn00900003", rsnNode.NuMoneyAttribute ("СумНачислРаб"), i);
                aCells.SetValue ("02nn01000003", rsnNode.NuIntAttribute ("КолФЛ"), i);
                aCells.SetValue ("02nn01100003", rsnNode.NuMoneyAttribute ("СумВыч"), i);
                aCells.SetValue ("02nn01200003", rsnNode.NuMoneyAttribute ("СумНалИсч"), i);
                aCells.SetValue ("02nn01300003", rsnNode.NuMoneyAttribute ("СумНалИсчДив"), i);
                aCells.SetValue ("02nn01400003", rsnNode.NuMoneyAttribute ("СумФикс"), i);
                aCells.SetValue ("02nn01500003", rsnNode.NuMoneyAttribute ("СумНалУдерж"), i);
                aCells.SetValue ("02nn01600003", rsnNode.NuMoneyAttribute ("СумНалНеУдерж"), i);
                aCells.SetValue ("02nn01700003", rsnNode.NuMoneyAttribute ("СумНалИзлУдерж"), i);
                aCells.SetValue ("02nn01800003", rsnNode.NuMoneyAttribute ("СумНалВозвр"), i);
            }
        }

        /// <summary>
        /// The number for f501 matches the ВерсФорм value "5.01" that LoadFormatVersion accepts;
        /// None is the value before any header has been read.
        /// </summary>
        protected enum EnFormatVersion
        {
            None = 0,
            f501 = 501
        }
    }
}
