/*
 * Imports a contribution-calculation XML file (root "Файл", form version "5.08", КНД 1151111) into
 * a document. The header fills the document's period and taxpayer, each "ПерсСвСтрахЛиц" becomes a
 * person sub-document, and the employer-level sections write values into the KPR cell storage.
 * LoadDataFromFile builds a node model with BuildModel and lets XglRunner stream the file, calling
 * the Node_* handlers as matching elements are met. The field c is assigned only in PrepareImport,
 * so every handler that writes through it depends on that call having happened before the file is
 * read. Section handlers write cells only when fActionForKpr is Load, while person records are
 * passed to SaveImportedSubdoc whatever that setting is.
 */
using System;
using System.IO;
using System.Xml.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using DrasaVex.Domain.CertificateType;
using DrasaVex.Domain.CertificateType.Info;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.Main.Pfr.PfrPersons;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026;

namespace DrasaVex.Client.Main.Pfr.Import.Rsv
{
    /// <summary>
    /// Handles one form (FormName returns cFormName) and one sub-document type. The protected
    /// fields are shared state: PrepareImport and the header handlers fill them, and later handlers
    /// in the same import read them.
    /// </summary>
    internal class Import_Rsv_2026 : PfrImportBase2
    {
        protected const string cFormName = "РСВ";
        protected const string cKnd = "1151111";

        /// <summary>
        /// fTemplateNum and cKnd are stamped onto a newly created document in LoadDataFromFile. An
        /// existing target document keeps its own values.
        /// </summary>
        protected int fTemplateNum = 1090;
        protected string fFileVerStr;
        /// <summary>
        /// CanFillFilePerson and Node_SubDoc both key on this type, so the records saved here are
        /// the ones later offered back for person matching.
        /// </summary>
        protected PfrSubDocType fSubDocType = PfrSubDocType.RsvData2026;

        /// <summary>
        /// Set in PrepareImport from the target document's period, not from the file. The file's
        /// own period is only compared against the document in Node_FileDoc.
        /// </summary>
        protected DateTime fRepDate = new DateTime();
        protected int fRepYear;
        protected B2WMonth fRepMonth = B2WMonth.None;

        /// <summary>
        /// Assigned from fKprCells in PrepareImport. Node_Section12, Node_Section12_Farmers,
        /// Node_Section12_4 and the Parse*Block helpers write only through this field, while
        /// Node_FileDoc and Node_Taxpayer use fKprCells directly.
        /// </summary>
        protected IKprCellsStorage c;

        /// <summary>
        /// Read in Node_SubDoc: a "ПрАннулир"=1 flag on person data is honoured only when this is
        /// true.
        /// </summary>
        protected bool fIsCorrection;

        /// <summary>
        /// Node_File maps "ВерсФорм"="5.08" to f508 and rejects every other value. Accepting
        /// another version therefore needs both a member here and a case in that switch.
        /// </summary>
        protected enum EnFormatVersion
        {
            None = 0,

            f508 = 508,
        }

        protected EnFormatVersion fFormatVersion = EnFormatVersion.None;

        protected override string FormName()
        {
            return cFormName;
        }

        /// <summary>
        /// Reports that this form carries a KPR part. The section handlers then consult
        /// fActionForKpr to decide whether to write it.
        /// </summary>
        protected override bool HasKprPartImport()
        {
            return true;
        }

        /// <summary>
        /// Copies period data and the correction flag from the target document, then makes sure the
        /// KPR cell storage exists before aliasing it as c. The ensure call comes first so that c
        /// refers to the storage it sets up.
        /// </summary>
        protected override void PrepareImport()
        {
            fRepYear = fDoc.Period.Year;
            fRepMonth = fDoc.Period.Month;
            fRepDate = fDoc.Period.BeginDate.Denull();

            fIsCorrection = fDoc.IsCorrection();

            EnsureKprCellsCreated();

            c = fKprCells;
        }

        /// <summary>
        /// Only records of fSubDocType are claimed here. FillFilePerson still checks the runtime
        /// type before using a record.
        /// </summary>
        protected override bool CanFillFilePerson(ISDRootRecord aRecord)
        {
            if (aRecord.SubDocType == fSubDocType)
                return true;
            return false;
        }

        /// <summary>
        /// Copies identity fields from a RootRec into the person-matching object. Any other record
        /// type leaves aFilePerson unchanged.
        /// </summary>
        protected override void FillFilePerson(ISDRootRecord aRecord, ImpFilePerson aFilePerson)
        {
            var r = aRecord as RootRec;

            if (r == null)
                return;

            aFilePerson.Surname = r.Surname;
            aFilePerson.Name = r.Name;
            aFilePerson.Patronymic = r.Patronymic;
            aFilePerson.Snils = r.Snils;
            aFilePerson.Inn = r.Inn;
            aFilePerson.BirthDate = r.BirthDate;
            aFilePerson.CizizenshipID = r.CitizenshipID;
            aFilePerson.Gender = r.Gender;
            aFilePerson.PassportType = r.CertType.Denull();
            aFilePerson.SerNum = r.SeriesNumber;
            // The file carries series and number in the single "СерНомДок" attribute, stored whole
            // in SeriesNumber, so the two are never flagged as separated.
            aFilePerson.IsPassportSeparated = false;
        }

        //Основной процесс загрузки
        //========================================
        protected override void LoadDataFromFile(string aFileName)
        {
            //Новый документ
            if (fImUnit.Doc == null)
            {
                // When the import has no target document yet, one is created with its subjects and
                // stamped with this form's template number and KND. Node_FileDoc later fills its
                // still-empty period from the file.
                fImUnit.CreateDocWithSubjects();
                fImUnit.Doc.Subjects.Doc.MainTemplateNum = fTemplateNum;
                fImUnit.Doc.Subjects.Doc.Knd = cKnd;
            }

            // The model is built before the file is opened. The using block disposes the scanner
            // even when a handler throws a critical error partway through the file.
            var model = BuildModel();

            using (var sr = XmlScanner.Create(aFileName, null))
            {
                var xgl = new XglRunner();
                xgl.Run(sr, model);
            }
        }

        /// <summary>
        /// Maps elements to handlers. Nodes flagged LoadAsDom are handed over as a loaded subtree,
        /// so their handlers read children through Element and Elements. "Файл" and "Документ" have
        /// no such flag and their handlers read only attributes. "РасчетСВ" has no handler and only
        /// groups its children. The method is virtual, so a derived import can supply a different
        /// tree.
        /// </summary>
        protected virtual XglModel BuildModel()
        {
            var result = new XglModel();

            result.Root = new XglModelNode("Файл", Node_File, null, null).Add(
                            new XglModelNode("Документ", Node_FileDoc, null, null).Add(
                                new XglModelNode("СвНП", XglNodeFlags.LoadAsDom, Node_Taxpayer, null, null),
                                new XglModelNode("Подписант", XglNodeFlags.LoadAsDom, Node_Signer, null, null),
                                new XglModelNode("РасчетСВ", null, null, null).Add(
                                    new XglModelNode("ОбязПлатСВ", XglNodeFlags.LoadAsDom, Node_Section12, null, null),
                                    new XglModelNode("ОбязПлатСВ_КФХ", XglNodeFlags.LoadAsDom, Node_Section12_Farmers, null, null),
                                    new XglModelNode("ПерсСвСтрахЛиц", XglNodeFlags.LoadAsDom, Node_SubDoc, null, null),
                                    new XglModelNode("ОбязПлатСВ_6.1.431", XglNodeFlags.LoadAsDom, Node_Section12_4, null, null))));

            return result;

        }


        /// <summary>
        /// Root handler. It marks the root as found, checks the file identifier against the prefix
        /// "NO_RASCHSV_", and requires a non-empty "ВерсФорм" before choosing the format version.
        /// </summary>
        protected void Node_File(XglModelContext aContext)
        {

            fIsRootFound = true;

            HeaderCheck_IdFileAttributeWithPrefixRequired(aContext, "NO_RASCHSV_");
            fFileVerStr = HeaderCheck_AttributeNotEmptyRequired(aContext, "ВерсФорм");

            // Denull keeps a null version string out of the switch. Any value other than "5.08",
            // for example "5.07", ends the import through CriticalError.
            switch (fFileVerStr.Denull())
            {
                case "5.08":
                    fFormatVersion = EnFormatVersion.f508;
                    break;
                default:
                    throw CriticalError(PossiblyVersFormMismatchMessage(fFileVerStr));
            }

        }

        /// <summary>
        /// Validates the document element: "КНД" must equal cKnd, and "ОтчетГод" and "Период" must
        /// both be present and decodable.
        /// </summary>
        protected void Node_FileDoc(XglModelContext aContext)
        {
            fIsDocumentNodeFound = true;

            HeaderCheck_AttributeValueRequired(aContext, "КНД", cKnd);

            // StableToInt(0) turns a non-numeric year into 0, which the check below treats as
            // undecodable. It does the same for a period code that PeriodCodeToMonthID returns
            // None for.
            var repYear = HeaderCheck_AttributeNotEmptyRequired(aContext, "ОтчетГод").StableToInt(0);
            var repPeriodCode = HeaderCheck_AttributeNotEmptyRequired(aContext, "Период");
            var repPeriodID = PeriodCodeToMonthID(repPeriodCode);

            if ((repYear <= 0) || (repPeriodID == B2WMonth.None))
                throw CriticalError(PossiblyFormatMismatchMessage("Не удалось определить отчетный период сведений, находящихся в файле."));

            // A file for a different period than the target document is not rejected outright. The
            // mismatch text goes to AskBreakingWarning with cContunieImportStrongQuestion.
            if ((fDoc.Period.Year != repYear) || (fDoc.Period.Month != repPeriodID))
            {
                var msg = "Отчетный период загружаемого файла (" + fDoc.Period.Caption() + ") отличается от отчетного периода документа, в который идет загрузка (" + Period.YearAndMonthToString(repYear, repPeriodID) + ").";
                AskBreakingWarning(msg, cContunieImportStrongQuestion);
            }

            // The KPR header cells are written only for Load. The correction number is zero-padded
            // to three characters, so "НомКорр"="2" is stored as "002", while a missing or zero
            // value leaves that cell untouched.
            if (fActionForKpr == EnKprPartImportAction.Load)
            {
                fKprCells.SetValue("600061000002", aContext.StringAttribute("ПоМесту", ""));

                var corrNum = aContext.IntAttribute("НомКорр", 0);

                if (corrNum > 0)
                    fKprCells.SetValue("600001600002", corrNum.StableToString().PadLeft(3, '0'));

            }

            // A document whose period year is still 0, such as one just created in
            // LoadDataFromFile, takes the file's period. A document that already has a period
            // keeps it.
            if (fImUnit.Doc.Subjects.Doc.Period.Year == 0)
            {
                fImUnit.Doc.Subjects.Doc.Period.Year = repYear;
                fImUnit.Doc.Subjects.Doc.Period.Month = repPeriodID;
            }

        }

        /// <summary>
        /// Maps the file's period code to a B2WMonth quarter value. Three families of codes are
        /// recognised, each mapping in order to quarters 1–4: 21/31/33/34, 51/52/53/90 and
        /// 83/84/85/86, so "52" gives Quartal2. Null, empty or unknown codes give None, which
        /// Node_FileDoc treats as fatal.
        /// </summary>
        private B2WMonth PeriodCodeToMonthID(string aCode)
        {
            if (aCode.IsNullOrEmpty())
                return B2WMonth.None;

            switch (aCode)
            {
                case "21": //1 квартал
                    return B2WMonth.Quartal1;
                case "31": //Полугодие
                    return B2WMonth.Quartal2;
                case "33": //9 месяцев
                    return B2WMonth.Quartal3;
                case "34": //Год
                    return B2WMonth.Quartal4;
                case "51":
                    return B2WMonth.Quartal1;
                case "52":
                    return B2WMonth.Quartal2;
                case "53":
                    return B2WMonth.Quartal3;
                case "90":
                    return B2WMonth.Quartal4;
                case "83":
                    return B2WMonth.Quartal1;
                case "84":
                    return B2WMonth.Quartal2;
                case "85":
                    return B2WMonth.Quartal3;
                case "86":
                    return B2WMonth.Quartal4;

                default:
                    return B2WMonth.None;
            }
        }

        /// <summary>
        /// Reads the taxpayer block. One of "НПЮЛ" (INN required, KPP optional) or "НПФЛ" (INN
        /// required, OGRNIP optional) must be present, and "НПЮЛ" is checked first. With neither
        /// element the import stops with CriticalError.
        /// </summary>
        protected void Node_Taxpayer(XglModelContext aContext)
        {
            string tInn = null;
            string tKpp = null;
            PersonNature tNature = PersonNature.None;
            string tOGRN = null;

            // The phone and "СрЧисл" go to KPR cells only for Load. A missing "СрЧисл" is written
            // as 0 rather than skipped.
            if (fActionForKpr == EnKprPartImportAction.Load)
            {
                fKprCells.SetValue("600092100003", aContext.StringAttribute("Тлф", ""));
                fKprCells.SetValue("600002100002", aContext.DecimalAttribute("СрЧисл", 0));
            }

            var uel = aContext.Element("НПЮЛ");
            if (uel != null)
            {
                tNature = PersonNature.LegalPerson;
                tInn = HeaderCheck_AttributeNotEmptyRequired(uel, "ИННЮЛ");
                tKpp = uel.StringAttribute("КПП", null);

                // Reorganisation details are copied only for Load, and only when "СвРеоргЮЛ"
                // exists. The form code, INN and KPP are written alongside the flag cell described
                // in the inline comment.
                if (fActionForKpr == EnKprPartImportAction.Load)
                {
                    var rorg = uel.Element("СвРеоргЮЛ");
                    if (rorg != null)
                    {
                        var s = rorg.StringAttribute("ФормРеорг", null);
                        fKprCells.SetValue("600000500002", "1"); //Организация - получатель. Иначе даты подставятся в коэфф. рег.
                        fKprCells.SetValue("600000700002", rorg.StringAttribute("ФормРеорг", null));
                        fKprCells.SetValue("600000800002", rorg.StringAttribute("ИННЮЛ", null));
                        fKprCells.SetValue("600001000002", rorg.StringAttribute("КПП", null));
                    }

                }
            }
            else
            {
                uel = aContext.Element("НПФЛ");
                if (uel != null)
                {
                    tNature = PersonNature.PrivatePerson;
                    tInn = HeaderCheck_AttributeNotEmptyRequired(uel, "ИННФЛ");
                    tOGRN = uel.StringAttribute("ОГРНИП", null);
                }
                else
                {
                    throw CriticalError(PossiblyFormatMismatchMessage("Ожидается узел Файл/Документ/СвНП/НПЮЛ или Файл/Документ/СвНП/НПФЛ."));
                }
            }

            // Taxpayer subjects are filled only while the INN is still empty, so importing into a
            // document that already has a taxpayer does not overwrite it. All four fields are set
            // together, which leaves KPP null for a private person and OGRN null for a legal one.
            if (fImUnit.Doc.Subjects.Tp.Inn.IsNullOrEmpty())
            {
                fImUnit.Doc.Subjects.Tp.Nature = tNature;
                fImUnit.Doc.Subjects.Tp.Inn = tInn;
                fImUnit.Doc.Subjects.Tp.Kpp = tKpp;
                fImUnit.Doc.Subjects.Tp.OGRN = tOGRN;
            }
        }

        protected void Node_Signer(XglModelContext aContext)
        {


        }

        /// <summary>
        /// Builds one person record from a "ПерсСвСтрахЛиц" subtree and saves it under fSubDocType.
        /// Identity data comes from "ДанФЛПолуч" when present, and payments come from
        /// "СвВыплСВОПС".
        /// </summary>
        protected void Node_SubDoc(XglModelContext aContext)
        {
            var subDocNode = aContext.DomNode;

            // Without a DOM node nothing was loaded for this element, so no record is created or
            // saved.
            if (subDocNode == null)
                return;

            var rootRec = new RootRec();
            // Notifications stay suspended until ResumePropertyChangedEvents(true) just before
            // saving, so every field below is set with events off.
            rootRec.SuspendPropertyChangedEvents();

            var incc = aContext.Element("ДанФЛПолуч");
            if (incc != null)
                ParseIncomerNode(incc, rootRec);

            // "ПрАннулир"=1 marks cancelling data. In a correction document the record is saved as
            // cancelling and its payments are not read. In any other document a warning is logged,
            // the flag is dropped and the payments are imported as usual.
            bool isCancelling = false;
            if (aContext.IntAttribute("ПрАннулир", 0) == 1)
            {
                if (fIsCorrection)
                    isCancelling = true;
                else
                    AddError(ErrorLevel.Warning, GetPlace(rootRec) + ": Загружаемые сведения являются аннулирующими. Аннулирующие сведения допускаются только в уточняющем документе. Признак аннулирования проигнорирован. Если сведения об аннулировании являюся критичными, произведите импорт в уточняющий документ.");
            }

            rootRec.IsCancelling = isCancelling;
            rootRec.AutoCalc = false;

            if (!isCancelling)
            {
                var feesNode = aContext.Element("СвВыплСВОПС");
                if (feesNode != null)
                {
                    ParseSection3FeesNode(feesNode, rootRec);
                }
            }

            rootRec.ResumePropertyChangedEvents(true);

            // Reached for every subtree with a DOM node, whether or not identity or payment data
            // was found, and regardless of fActionForKpr.
            SaveImportedSubdoc(fSubDocType, rootRec, fMainVolumeID, true);
        }

        /// <summary>
        /// Copies identity attributes onto the record. INN and series/number are trimmed with
        /// XTrim, SNILS goes through NormalizeSnils, and the name comes from ParseImnsFioNode.
        /// </summary>
        private void ParseIncomerNode(XglNode aNode, RootRec r)
        {
            r.Inn = aNode.StringAttribute("ИННФЛ", null).XTrim();
            r.Snils = aNode.StringAttribute("СНИЛС", null).NormalizeSnils();

            ParseImnsFioNode(aNode.Element("ФИО"), r);

            r.BirthDate = aNode.DateAttribute("ДатаРожд");

            // "Гражд" is read as an integer, formatted with ToNumCode(3) and looked up in
            // CountriesDict. If no country is recognised, CitizenshipID keeps its previous value.
            var c = CountriesDict.RecognizeCountry(aNode.IntAttribute("Гражд", 0).ToNumCode(3));
            if (c != null)
                r.CitizenshipID = c.Id;

            // Only "1" and "2" set Gender. Any other or missing value leaves it as it was.
            switch (aNode.StringAttribute("Пол", null))
            {
                case "1": r.Gender = BioGender.Male; break;
                case "2": r.Gender = BioGender.Female; break;
            }

            // A missing or zero "КодВидДок" leaves CertType unset. A code absent from
            // PassportTypesDict falls back to OtherDocsPassportTypeId rather than being dropped.
            var docType = aNode.IntAttribute("КодВидДок", 0);
            if (docType != 0)
            {
                var info = PassportTypesDict.GetByCode(docType.ToNumCode(2));
                r.CertType = info != null ? info.Id : PassportTypesDict.OtherDocsPassportTypeId;
            }

            r.SeriesNumber = aNode.StringAttribute("СерНомДок", null).XTrim();
        }

        /// <summary>
        /// Reads per-month payments into tariff sub-records of the person. Each main-tariff row
        /// ("СвВыплМК", keyed by "КодКатЛиц") and each additional-tariff row ("ВыплСВДопМТ", keyed
        /// by "КодСтрахЛиц") must pass four checks in order: month present, month between 1 and 3,
        /// code present, and code known in some year. A row that fails any check is skipped with a
        /// warning, and the remaining rows are still read.
        /// </summary>
        private void ParseSection3FeesNode(XglNode aFeesNode, RootRec r)
        {
            //Выплаты
            var payments = aFeesNode.Element("СвВыпл");

            if (payments != null)
            {
                foreach (var monthPayment in payments.Elements("СвВыплМК"))
                {
                    // m and monthNum hold the same value. A missing "Месяц" reads as 0 and gets
                    // the "not specified" warning, while values such as "4" or "-1" fail the range
                    // check. The accepted month number is the slot index used by the setters
                    // below.
                    var m = monthPayment.IntAttribute("Месяц", 0);
                    var monthNum = m;
                    var kkl = monthPayment.StringAttribute("КодКатЛиц", null);

                    if (m == 0)
                    {
                        AddError(ErrorLevel.Warning, GetPlace(r) + ": Не указан месяц выплат по основному тарифу.");
                        continue;
                    }

                    if ((monthNum < 1) || (monthNum > 3))
                    {
                        AddError(ErrorLevel.Warning, GetPlace(r) + ": Месяц выплат по основному тарифу (" + m.ToString() + ") выходит за допустимые рамки (от 1 до 3).");
                        continue;
                    }

                    if (kkl.IsNullOrEmpty())
                    {
                        AddError(ErrorLevel.Warning, GetPlace(r) + ": Не указан код тарифа выплат по основному тарифу.");
                        continue;
                    }

                    if (!PfrRatesDicts.IsMainRateExistsInAnyYear(kkl))
                    {
                        AddError(ErrorLevel.Warning, GetPlace(r) + ": Неизвестный код тарифа выплат по основному тарифу (" + kkl + ").");
                        continue;
                    }

                    // FindOrCreateMainRec is given a callback that marks all three months
                    // disabled, and the current month is then re-enabled. Repeated rows with the
                    // same code therefore fill one record. If the callback runs only for a new
                    // record, rows for months 1 and 3 of one code leave month 2 disabled.
                    var xrec = r.FindOrCreateMainRec(kkl, x =>
                        {
                            x.IsDisabled1 = true;
                            x.IsDisabled2 = true;
                            x.IsDisabled3 = true;
                        });
                    
                    xrec.SetIsDisabled(monthNum, false);
                    // Each setter writes one month slot. Missing money attributes are written as
                    // 0, not skipped.
                    xrec.SetFees(monthNum, monthPayment.MoneyAttribute("СумВыпл", 0));
                    xrec.SetCivilFees(monthNum, monthPayment.MoneyAttribute("СумВыплДог", 0));
                    xrec.SetBase(monthNum, monthPayment.MoneyAttribute("ВыплОПС", 0));
                    xrec.SetCivilBase(monthNum, monthPayment.MoneyAttribute("ВыплОПСДог", 0));
                    xrec.SetTax(monthNum, monthPayment.MoneyAttribute("НачислСВ", 0));
                }
            }

            // The same checks and record pattern are applied to the additional tariff, reusing the
            // payments variable. This variant uses the three-argument AddError overload and writes
            // only fees and charged amounts.
            payments = aFeesNode.Element("ВыплСВДоп");

            if (payments != null)
            {
                foreach (var monthPayment in payments.Elements("ВыплСВДопМТ"))
                {
                    var m = monthPayment.IntAttribute("Месяц", 0);
                    var monthNum = m;
                    var aat = monthPayment.StringAttribute("КодСтрахЛиц", null);

                    if (m == 0)
                    {
                        AddError(ErrorLevel.Warning, GetPlace(r), "Не указан месяц выплат по дополнительному тарифу.");
                        continue;
                    }

                    if ((monthNum < 1) || (monthNum > 3))
                    {
                        AddError(ErrorLevel.Warning, GetPlace(r), "Месяц выплат по дополнительному тарифу (" + m.ToString() + ") выходит за допустимые рамки (от 1 до 3).");
                        continue;
                    }

                    if (aat.IsNullOrEmpty())
                    {
                        AddError(ErrorLevel.Warning, GetPlace(r), "Не указан код тарифа выплат по дополнительному тарифу.");
                        continue;
                    }

                    if (!PfrRatesDicts.IsAddRateExistsInAnyYear(aat))
                    {
                        AddError(ErrorLevel.Warning, GetPlace(r), "Неизвестный код тарифа выплат по дополнительному тарифу (" + aat + ").");
                        continue;
                    }

                    var xrec = r.FindOrCreateAddRec(aat, x =>
                        {
                            x.IsDisabled1 = true;
                            x.IsDisabled2 = true;
                            x.IsDisabled3 = true;
                        });
                    
                    xrec.SetIsDisabled(monthNum, false);
                    xrec.SetFees(monthNum, monthPayment.MoneyAttribute("ВыплСВ", 0));
                    xrec.SetTax(monthNum, monthPayment.MoneyAttribute("НачислСВ", 0));
                }
            }
        }

        /// <summary>
        /// Builds the person's full name used as the place in warning messages. A null record gives
        /// null.
        /// </summary>
        private static string GetPlace(RootRec r)
        {
            return r != null ? Stuff.Fio(r.Surname, r.Name, r.Patronymic) : null;
        }


        /// <summary>
        /// Writes the employer section "ОбязПлатСВ" into KPR cells, doing nothing unless
        /// fActionForKpr is Load. Each repeating element gets a counter that starts at -1 and is
        /// incremented before use, so the first element gets index 0. That counter is passed as the
        /// sheet or row index to c.SetValue or to the Parse*Block helpers.
        /// </summary>
        protected void Node_Section12(XglModelContext aNode)
        {

            if (fActionForKpr != EnKprPartImportAction.Load)
                return;

            // Only the values "1" and "2" are stored. Anything else, including an empty value,
            // leaves the cell untouched.
            var typePlat = aNode.StringAttribute("ТипПлат", "");
            switch (typePlat.Denull())
            {
                case "1":
                case "2":
                    c.SetValue("700003400003", typePlat);
                    break;
            }

            c.SetValue("700000100003", aNode.StringAttribute("ОКТМО", ""));

            int n1501_0;
            int n1501_1;
            int n1501_2;
            int n1502_1;
            string srCode;
            XglNode rChild;
            string exchr;

            int n3101_0;

            XglNode ttmple;

            XglNode ttmp;


            var n1605_0 = -1;
            var n1605_2 = -1;

            // The single "УплПерОПС" fills row 6 at index 0, while each repeated "УплПерОПСДоп"
            // and "УплПерДСО" element gets its own row index on rows 16 and 21. Resetting n1605_0
            // before each loop makes each group number from 0.
            ParseSect10Block(aNode.Element("УплПерОПС"), 70, 6, 0, 0);

            n1605_0 = -1;
            foreach (var c3 in aNode.Elements("УплПерОПСДоп"))
            {
                n1605_0++;
                ParseSect10Block(c3, 70, 16, 0, n1605_0);
            }

            n1605_0 = -1;
            foreach (var c3 in aNode.Elements("УплПерДСО"))
            {
                n1605_0++;
                ParseSect10Block(c3, 70, 21, 0, n1605_0);
            }


            // These three single blocks go to rows 39, 44 and 49 of sheet 70. A missing element
            // writes nothing.
            ParseSect10Block(aNode.Element("УплОПС6.2.431"), 70, 39, 0, 0);
            ParseSect10Block(aNode.Element("УплОСС6.2.431"), 70, 44, 0, 0);
            ParseSect10Block(aNode.Element("УплОМС6.2.431"), 70, 49, 0, 0);

            // Each "РасчСВ_ОПС_ОМС" element gets one sheet index. Its "ТарифПлат" goes into the
            // indexed code cell, and the nested "РасчСВ_ОПСОМС" counts and sums go to sheet 1 at
            // that same index. An element without the nested node still has its tariff stored.
            n1501_0 = -1;
            foreach (var c3 in aNode.Elements("РасчСВ_ОПС_ОМС"))
            {
                n1501_0++;
                exchr = c3.StringAttribute("ТарифПлат", null);
                c.SetValue("01nn00100002", exchr, n1501_0);

                ttmp = c3.Element("РасчСВ_ОПСОМС");
                if (ttmp != null)
                {
                    ParseSect11CountBlock(ttmp.Element("КолСтрахЛицВс"), 1, 6, n1501_0, 0);
                    ParseSect11CountBlock(ttmp.Element("КолЛицНачСВВс"), 1, 7, n1501_0, 0);
                    ParseSect11CountBlock(ttmp.Element("НеПревБазОПС"), 1, 30, n1501_0, 0);
                    ParseSect11CountBlock(ttmp.Element("ПревБазОПС"), 1, 8, n1501_0, 0);

                    ParseSect11SumBlock(ttmp.Element("ВыплНачислФЛ"), 1, 9, n1501_0, 0);
                    ParseSect11SumBlock(ttmp.Element("НеОбложенСВ"), 1, 10, n1501_0, 0);
                    ParseSect11SumBlock(ttmp.Element("РасхПринВыч"), 1, 28, n1501_0, 0);
                    ParseSect11SumBlock(ttmp.Element("БазНачислСВ"), 1, 11, n1501_0, 0);
                    ParseSect11SumBlock(ttmp.Element("БазНеПревышОПС"), 1, 31, n1501_0, 0);
                    ParseSect11SumBlock(ttmp.Element("БазПревышОПС"), 1, 13, n1501_0, 0);
                    ParseSect11SumBlock(ttmp.Element("НачислСВ"), 1, 14, n1501_0, 0);
                    ParseSect11SumBlock(ttmp.Element("НачислСВНеПрев"), 1, 16, n1501_0, 0);
                    ParseSect11SumBlock(ttmp.Element("НачислСВПрев"), 1, 17, n1501_0, 0);

                }
            }

            // "РасчСВ_ОПС428" and "РасчСВ_ДСО" follow the same scheme on sheets 4 and 5. Each has
            // its own counter, so both start at index 0.
            n1501_1 = -1;
            foreach (var c3 in aNode.Elements("РасчСВ_ОПС428"))
            {
                n1501_1++;
                c.SetValue("04nn01400002", c3.StringAttribute("КодОснов", null), n1501_1);
                c.SetValue("04nn01600002", c3.StringAttribute("КласУслТруд", null), n1501_1);
                ParseSect11CountBlock(c3.Element("КолЛицНачСВ"), 4, 6, n1501_1, 0);
                ParseSect11SumBlock(c3.Element("ВыплНачислФЛ"), 4, 7, n1501_1, 0);
                ParseSect11SumBlock(c3.Element("НеОбложенСВ"), 4, 8, n1501_1, 0);
                ParseSect11SumBlock(c3.Element("БазНачислСВДоп"), 4, 9, n1501_1, 0);
                ParseSect11SumBlock(c3.Element("НачислСВДоп"), 4, 11, n1501_1, 0);
            }

            n1501_2 = -1;
            foreach (var c3 in aNode.Elements("РасчСВ_ДСО"))
            {
                n1501_2++;
                c.SetValue("05nn01400002", c3.StringAttribute("ПрРасчСум", null), n1501_2);
                ParseSect11CountBlock(c3.Element("КолЛицНачСВ"), 5, 6, n1501_2, 0);
                ParseSect11SumBlock(c3.Element("ВыплНачислФЛ"), 5, 7, n1501_2, 0);
                ParseSect11SumBlock(c3.Element("НеОбложенСВ"), 5, 8, n1501_2, 0);
                ParseSect11SumBlock(c3.Element("БазНачислСВДСО"), 5, 9, n1501_2, 0);
                ParseSect11SumBlock(c3.Element("НачислСВДСО"), 5, 11, n1501_2, 0);
            }

            // Slots here are flattened across two levels: n1502_1 advances for each inner
            // "РасчСВ6.2.431", not for each outer element, and every inner slot repeats the outer
            // "ТарифПлат". For example, outer A with two inner elements and outer B with one give
            // indexes 0 and 1 (code A) and 2 (code B). An outer element with no inner ones
            // produces no slot.
            n1502_1 = -1;
            foreach (var c3 in aNode.Elements("РасчСВ_6.2.431"))
            {
                srCode = c3.StringAttribute("ТарифПлат", null);

                foreach (var c3c in c3.Elements("РасчСВ6.2.431"))
                {
                    n1502_1++;
                    c.SetValue("31nn00100002", srCode, n1502_1);
                    c.SetValue("31nn00300002", c3c.StringAttribute("ПрОПС", null), n1502_1);
                    c.SetValue("31nn00400002", c3c.StringAttribute("ПрОСС", null), n1502_1);
                    c.SetValue("31nn00500002", c3c.StringAttribute("ПрОМС", null), n1502_1);

                    ParseSect11CountBlock(c3c.Element("КолСтрахЛицВс"), 31, 9, n1502_1, 0);
                    ParseSect11CountBlock(c3c.Element("КолЛицНачСВВс"), 31, 10, n1502_1, 0);
                    ParseSect11CountBlock(c3c.Element("НеПревБаз"), 31, 11, n1502_1, 0);
                    ParseSect11CountBlock(c3c.Element("ПревБаз"), 31, 12, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("ВыплНачислФЛ"), 31, 13, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("НеОбложенСВ"), 31, 14, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("РасхПринВыч"), 31, 15, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("БазНачислСВ"), 31, 16, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("БазНеПревыш"), 31, 17, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("БазПревыш"), 31, 18, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("ИсчОПС"), 31, 19, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("ИсчОПСНеПрев"), 31, 20, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("ИсчОПСПрев"), 31, 21, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("ИсчОСС"), 31, 22, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("ИсчОССНеПрев"), 31, 23, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("ИсчОССПрев"), 31, 24, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("ИсчОМС"), 31, 25, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("ИсчОМСНеПрев"), 31, 26, n1502_1, 0);
                    ParseSect11SumBlock(c3c.Element("ИсчОМСПрев"), 31, 27, n1502_1, 0);
                }

            }


            var n0901_0 = -1;

            n0901_0 = -1;
            // One indexed slot per "ПравТариф3_18.1.427": the payer code, two money values and a
            // decimal share. Date/number pairs are added from "СвРеестрОрг" and "СвСвидУдРег" only
            // when those sub-nodes are present.
            foreach (var c3 in aNode.Elements("ПравТариф3_18.1.427"))
            {
                n0901_0++;
                c.SetValue("27nn01400003", c3.StringAttribute("КодПлат", null), n0901_0);
                c.SetValue("27nn00200003", c3.NuMoneyAttribute("Дох427_Пер"), n0901_0);
                c.SetValue("27nn00300003", c3.NuMoneyAttribute("ДохКр5.427_Пер"), n0901_0);
                c.SetValue("27nn00400003", c3.NuDecimalAttribute("ДолДох5.427_Пер"), n0901_0);

                var registrationNode = c3.Element("СвРеестрОрг");
                if (registrationNode != null)
                {
                    c.SetValue("27nn00700003", registrationNode.DateAttribute("ДатаЗапОрг"), n0901_0);
                    c.SetValue("27nn00700004", registrationNode.StringAttribute("НомЗапОрг", null), n0901_0);
                }

                registrationNode = c3.Element("СвСвидУдРег");
                if (registrationNode != null)
                {
                    c.SetValue("27nn01200003", registrationNode.DateAttribute("ДатаРег"), n0901_0);
                    c.SetValue("27nn01200004", registrationNode.StringAttribute("РегНом", null), n0901_0);
                }

            }

            // The single-occurrence blocks "ПравТариф7.1.427" and "ПравТариф15.1.427" write fixed
            // cells in pairs, one cell for each of the two attributes of an item (the "Пред"/"Пер"
            // or "_9МПр"/"_Пер" suffixes).
            rChild = aNode.Element("ПравТариф7.1.427");
            if (rChild != null)
            {
                c.SetValue("110000100003", rChild.NuMoneyAttribute("ДохВсПред"));
                c.SetValue("110000100004", rChild.NuMoneyAttribute("ДохВсПер"));
                c.SetValue("110000300003", rChild.NuMoneyAttribute("ДохЦелПостПред"));
                c.SetValue("110000300004", rChild.NuMoneyAttribute("ДохЦелПостПер"));
                c.SetValue("110000400003", rChild.NuMoneyAttribute("ДохГрантПред"));
                c.SetValue("110000400004", rChild.NuMoneyAttribute("ДохГрантПер"));
                c.SetValue("110000500003", rChild.NuMoneyAttribute("ДохЭкДеятПред"));
                c.SetValue("110000500004", rChild.NuMoneyAttribute("ДохЭкДеятПер"));
                c.SetValue("110000700003", rChild.NuMoneyAttribute("ДохИнвПред"));
                c.SetValue("110000700004", rChild.NuMoneyAttribute("ДохИнвПер"));
                c.SetValue("110000600003", rChild.NuMoneyAttribute("ДолДохПред"));
                c.SetValue("110000600004", rChild.NuMoneyAttribute("ДолДохПер"));
            }

            rChild = aNode.Element("ПравТариф15.1.427");
            if (rChild != null)
            {
                c.SetValue("250000100003", rChild.NuIntAttribute("СрЧисл_9МПр"));
                c.SetValue("250000100004", rChild.NuIntAttribute("СрЧисл_Пер"));
                c.SetValue("250000200003", rChild.NuMoneyAttribute("Дох248_9МПр"));
                c.SetValue("250000200004", rChild.NuMoneyAttribute("Дох248_Пер"));
                c.SetValue("250000300003", rChild.NuMoneyAttribute("ДохКр12.427_9МПр"));
                c.SetValue("250000300004", rChild.NuMoneyAttribute("ДохКр12.427_Пер"));
                c.SetValue("250000400003", rChild.NuDecimalAttribute("ДолДох12.427_9МПр"));
                c.SetValue("250000400004", rChild.NuDecimalAttribute("ДолДох12.427_Пер"));
                var srn = rChild.Element("СвРеестрОрг");
                if (srn != null)
                {
                    c.SetValue("250000700003", srn.DateAttribute("ДатаЗапАкОрг"));
                    c.SetValue("250000700004", srn.StringAttribute("НомЗапАкОрг", null));
                }
            }

            n1605_2 = -1;
            // One indexed slot per "ПравТариф13.2.427". n1605_2 is reset here so the count starts
            // at 0.
            foreach (var c3 in aNode.Elements("ПравТариф13.2.427"))
            {
                n1605_2++;
                c.SetValue("33nn00500003", c3.StringAttribute("КодПлат", null), n1605_2);
                c.SetValue("33nn00100003", c3.NuMoneyAttribute("Дох26.2Пред"), n1605_2);
                c.SetValue("33nn00100004", c3.NuMoneyAttribute("Дох26.2Пер"), n1605_2);
                c.SetValue("33nn00300003", c3.NuMoneyAttribute("ДохОснПред"), n1605_2);
                c.SetValue("33nn00300004", c3.NuMoneyAttribute("ДохОснПер"), n1605_2);
                c.SetValue("33nn00400003", c3.NuDecimalAttribute("ДолДох13.2.427Пред"), n1605_2);
                c.SetValue("33nn00400004", c3.NuDecimalAttribute("ДолДох13.2.427Пер"), n1605_2);
            }

            // One row per "СведОбуч", written at sheet index 0 with row index n3101_0. The
            // sub-nodes "ФИО", "СведФормОбуч", "СведСтудОтряд" and "СвРеестрМДО" are each optional
            // and write only their own cells.
            rChild = aNode.Element("СвПримТариф20.1.427");
            if (rChild != null)
            {
                n3101_0 = -1;
                foreach (var c3 in rChild.Elements("СведОбуч"))
                {

                    n3101_0++;

                    exchr = c3.StringAttribute("УникНомер", null);

                    c.SetValue("1400001xxx01", exchr, 0, n3101_0);


                    ttmp = c3.Element("ФИО");

                    if (ttmp != null)
                    {
                        c.SetValue("1400001xxx02", ttmp.StringAttribute("Фамилия", null), 0, n3101_0);
                        c.SetValue("1400001xxx03", ttmp.StringAttribute("Имя", null), 0, n3101_0);
                        c.SetValue("1400001xxx04", ttmp.StringAttribute("Отчество", null), 0, n3101_0);
                    }

                    ttmp = c3.Element("СведФормОбуч");
                    if (ttmp != null)
                    {
                        c.SetValue("1400001xxx07", ttmp.StringAttribute("Номер", null), 0, n3101_0);
                        c.SetValue("1400001xxx08", ttmp.DateAttribute("Дата"), 0, n3101_0);
                    }

                    ttmp = c3.Element("СведСтудОтряд");
                    if (ttmp != null)
                    {
                        c.SetValue("1400001xxx05", ttmp.StringAttribute("Номер", null), 0, n3101_0);
                        c.SetValue("1400001xxx06", ttmp.DateAttribute("Дата"), 0, n3101_0);
                    }

                    ttmp = c3.Element("СвРеестрМДО");
                    if (ttmp != null)
                    {
                        c.SetValue("1400001xxx14", ttmp.StringAttribute("НаимМДО", null), 0, n3101_0);
                        c.SetValue("1400001xxx15", ttmp.DateAttribute("ДатаЗапис"), 0, n3101_0);
                        c.SetValue("1400001xxx16", ttmp.StringAttribute("НомерЗапис", null), 0, n3101_0);
                    }

                }
            }

            {
                // One row per "СвФЛВыпл6.2.431". Identity attributes are stored as the raw strings
                // from the file, with none of the SNILS normalisation or dictionary lookups that
                // ParseIncomerNode applies. The optional "ФИО", "СумВыплат" and "БазаИсч"
                // sub-nodes then fill their cells; the last two read the same four attribute names
                // and differ only in target cells.
                var xlvl1 = aNode.Element("СвФЛИсч6.2.431");
                if (xlvl1 != null)
                {
                    var xlvl2Index = -1;
                    foreach (var xlvl2 in xlvl1.Elements("СвФЛВыпл6.2.431"))
                    {
                        xlvl2Index++; ttmp = xlvl2;
                        c.SetValue("3200001xxx04", ttmp.StringAttribute("ИННФЛ", null), 0, xlvl2Index);
                        c.SetValue("3200001xxx05", ttmp.StringAttribute("СНИЛС", null), 0, xlvl2Index);
                        c.SetValue("3200001xxx08", ttmp.StringAttribute("Гражд", null), 0, xlvl2Index);
                        c.SetValue("3200001xxx12", ttmp.DateAttribute("ДатаРожд"), 0, xlvl2Index);
                        c.SetValue("3200001xxx13", ttmp.StringAttribute("Пол", null), 0, xlvl2Index);
                        c.SetValue("3200001xxx14", ttmp.StringAttribute("КодВидДок", null), 0, xlvl2Index);
                        c.SetValue("3200001xxx15", ttmp.StringAttribute("СерНомДок", null), 0, xlvl2Index);


                        ttmple = ttmp.Element("ФИО");
                        if (ttmple != null)
                        {
                            c.SetValue("3200001xxx01", ttmple.StringAttribute("Фамилия", null), 0, xlvl2Index);
                            c.SetValue("3200001xxx02", ttmple.StringAttribute("Имя", null), 0, xlvl2Index);
                            c.SetValue("3200001xxx03", ttmple.StringAttribute("Отчество", null), 0, xlvl2Index);
                        }

                        ttmple = ttmp.Element("СумВыплат");
                        if (ttmple != null)
                        {
                            c.SetValue("3200001xxx07", ttmple.NuMoneyAttribute("СумВсегоПер"), 0, xlvl2Index);
                            c.SetValue("3200001xxx09", ttmple.NuMoneyAttribute("Сум1Посл3М"), 0, xlvl2Index);
                            c.SetValue("3200001xxx10", ttmple.NuMoneyAttribute("Сум2Посл3М"), 0, xlvl2Index);
                            c.SetValue("3200001xxx11", ttmple.NuMoneyAttribute("Сум3Посл3М"), 0, xlvl2Index);
                        }

                        ttmple = ttmp.Element("БазаИсч");
                        if (ttmple != null)
                        {
                            c.SetValue("3200001xxx16", ttmple.NuMoneyAttribute("СумВсегоПер"), 0, xlvl2Index);
                            c.SetValue("3200001xxx17", ttmple.NuMoneyAttribute("Сум1Посл3М"), 0, xlvl2Index);
                            c.SetValue("3200001xxx18", ttmple.NuMoneyAttribute("Сум2Посл3М"), 0, xlvl2Index);
                            c.SetValue("3200001xxx19", ttmple.NuMoneyAttribute("Сум3Посл3М"), 0, xlvl2Index);
                        }

                    }
                }
            }





        }


        /// <summary>
        /// Writes the payment-block layout: "КБК" in column 1, then the period total and three
        /// monthly amounts in columns 2–5 of the given sheet and row. A null node writes nothing,
        /// so callers can pass Element results directly.
        /// </summary>
        private void ParseSect10Block(XglNode aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex)
        {

            if (aNode != null)
            {
                c.SetValue(aSheet, aRow, 1, aNode.StringAttribute("КБК", null), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 2, aNode.NuMoneyAttribute("СумСВУплПер"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 3, aNode.NuMoneyAttribute("СумСВУпл1М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 4, aNode.NuMoneyAttribute("СумСВУпл2М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 5, aNode.NuMoneyAttribute("СумСВУпл3М"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Writes the count-block layout: the period total to column 3 and the three monthly counts
        /// to columns 5–7, leaving column 4 unwritten. A null node writes nothing.
        /// </summary>
        private void ParseSect11CountBlock(XglNode aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex)
        {
            if (aNode != null)
            {
                c.SetValue(aSheet, aRow, 3, aNode.NuIntAttribute("КолВсегоПер"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 5, aNode.NuIntAttribute("Кол1Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 6, aNode.NuIntAttribute("Кол2Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 7, aNode.NuIntAttribute("Кол3Посл3М"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Uses the same column layout as ParseSect11CountBlock (3, 5, 6, 7), but reads the money
        /// attributes "СумВсегоПер" and "Сум1Посл3М" to "Сум3Посл3М".
        /// </summary>
        private void ParseSect11SumBlock(XglNode aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex)
        {
            if (aNode != null)
            {
                c.SetValue(aSheet, aRow, 3, aNode.NuMoneyAttribute("СумВсегоПер"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 5, aNode.NuMoneyAttribute("Сум1Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 6, aNode.NuMoneyAttribute("Сум2Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, 7, aNode.NuMoneyAttribute("Сум3Посл3М"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Writes up to four of columns 3–6 on one row. Each boolean controls whether its column is
        /// written, so a caller can fill only a subset.
        /// </summary>
        private void ParseApp3Block(XglNode aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex, bool aIsCol1, bool aIsCol2, bool aIsCol3, bool aIsCol4)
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
        /// Three-column variant covering columns 3–5, each written only when its flag is set.
        /// </summary>
        private void ParseApp4Block(XglNode aNode, int aSheet, int aRow, int aSheetIndex, int aRowIndex, bool aIsCol1, bool aIsCol2, bool aIsCol3)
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
        /// Like ParseSect11SumBlock, but starting at aFirstCol: the total goes to aFirstCol and the
        /// months to aFirstCol+2 through aFirstCol+4, leaving aFirstCol+1 unwritten. With aFirstCol
        /// 7, as Node_Section12_4 passes, the columns are 7, 9, 10 and 11.
        /// </summary>
        private void ParseApp8SumBlock(XglNode aNode, int aSheet, int aRow, int aFirstCol, int aSheetIndex, int aRowIndex)
        {
            if (aNode != null)
            {
                c.SetValue(aSheet, aRow, aFirstCol, aNode.NuMoneyAttribute("СумВсегоПер"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, aFirstCol + 2, aNode.NuMoneyAttribute("Сум1Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, aFirstCol + 3, aNode.NuMoneyAttribute("Сум2Посл3М"), aSheetIndex, aRowIndex);
                c.SetValue(aSheet, aRow, aFirstCol + 4, aNode.NuMoneyAttribute("Сум3Посл3М"), aSheetIndex, aRowIndex);
            }
        }

        /// <summary>
        /// Writes the farm section "ОбязПлатСВ_КФХ", for Load only. It stores the OKTMO, two single
        /// payment blocks, and one or more rows for each "СведЧлКФХ" member.
        /// </summary>
        protected void Node_Section12_Farmers(XglModelContext aNode)
        {

            if (fActionForKpr != EnKprPartImportAction.Load)
                return;

            c.SetValue("150000100003", aNode.StringAttribute("ОКТМО", ""));

            XglNode kfhParent, xfarmer;
            int n1603;

            var kfhNode = aNode.Element("УплПерОПСОМС");
            if (kfhNode != null)
            {
                // Each farm payment element is optional. Only "КБК" and the period total are read,
                // with no monthly amounts, unlike the ParseSect10Block layout.
                c.SetValue("150000300003", kfhNode.StringAttribute("КБК", null));
                c.SetValue("150000400003", kfhNode.NuMoneyAttribute("СумСВУплПер"));
            }

            kfhNode = aNode.Element("УплПерОМС");
            if (kfhNode != null)
            {
                c.SetValue("150000600003", kfhNode.StringAttribute("КБК", null));
                c.SetValue("150000700003", kfhNode.NuMoneyAttribute("СумСВУплПер"));
            }

            kfhParent = aNode.Element("РасчСВ_КФХ");
            if (kfhParent != null)
            {
                n1603 = -1;
                // n1603 is one row index shared by members and their periods. A member's own
                // fields go to its first row, and each "ПерКФХРасч" after the first moves to a new
                // row that receives only period fields. For example, member A with periods P1 and
                // P2 followed by member B with one period gives rows 0 (A, P1), 1 (P2) and 2 (B).
                // A member with no periods still takes one row, without dates.
                foreach (var xkfh in kfhParent.Elements("СведЧлКФХ"))
                {
                    n1603++;

                    c.SetValue("1600001xxx20", xkfh.StringAttribute("РасчСост", null), 0, n1603);
                    c.SetValue("1600001xxx21", xkfh.StringAttribute("ПрПрекр", null), 0, n1603);

                    c.SetValue("1600001xxx04", xkfh.StringAttribute("ИННФЛ", null), 0, n1603);
                    c.SetValue("1600001xxx05", xkfh.StringAttribute("СНИЛС", null), 0, n1603);
                    c.SetValue("1600001xxx06", xkfh.NuIntAttribute("ГодРожд"), 0, n1603);
                    c.SetValue("1600001xxx16", xkfh.StringAttribute("Пол", null), 0, n1603);
                    c.SetValue("1600001xxx17", xkfh.StringAttribute("КодВидДок", null), 0, n1603);
                    c.SetValue("1600001xxx18", xkfh.StringAttribute("СерНомДок", null), 0, n1603);

                    // "ИсчСВРасчПер" is a member-level amount kept on the member's first row,
                    // whereas "ИсчСВПер" below is written for each period row.
                    c.SetValue("1600001xxx09", xkfh.NuMoneyAttribute("ИсчСВРасчПер"), 0, n1603);

                    xfarmer = xkfh.Element("ФИО");
                    if (xfarmer != null)
                    {
                        c.SetValue("1600001xxx01", xfarmer.StringAttribute("Фамилия", null), 0, n1603);
                        c.SetValue("1600001xxx02", xfarmer.StringAttribute("Имя", null), 0, n1603);
                        c.SetValue("1600001xxx03", xfarmer.StringAttribute("Отчество", null), 0, n1603);
                    }

                    var bFirst = true;

                    foreach (var xfdates in xkfh.Elements("ПерКФХРасч"))
                    {
                        if (bFirst)
                        {
                            bFirst = false;
                        }
                        else 
                            n1603++;
                        
                        c.SetValue("1600001xxx07", xfdates.DateAttribute("ДатаНачЧлКФХ"), 0, n1603);
                        c.SetValue("1600001xxx08", xfdates.DateAttribute("ДатаКонЧлКФХ"), 0, n1603);
                        c.SetValue("1600001xxx10", xfdates.NuMoneyAttribute("ИсчСВПер"), 0, n1603);

                        // A period's "ПерОсв" items are folded into three parallel strings by
                        // Stuff.Combine with ";" as the separator, so codes, start dates and end
                        // dates keep the same element order. A period with no such items writes
                        // null to all three cells.
                        string kkl = null;
                        string kal = null;
                        string kacl = null;

                        foreach (var on in xfdates.Elements("ПерОсв"))
                        {
                            kkl = Stuff.Combine(kkl, ";", on.StringAttribute("КодОсв", null));
                            kal = Stuff.Combine(kal, ";", on.StringAttribute("ДатаНачОсв", null));
                            kacl = Stuff.Combine(kacl, ";", on.StringAttribute("ДатаКонОсв", null));
                        }

                        c.SetValue("1600001xxx22", kkl, 0, n1603);
                        c.SetValue("1600001xxx23", kal, 0, n1603);
                        c.SetValue("1600001xxx24", kacl, 0, n1603);
                    }
                }
            }
        }

        //6.1.431
        protected void Node_Section12_4(XglModelContext aNode)
        {

            // Writes the "ОбязПлатСВ_6.1.431" section, for Load only. Payments go to sheet 28
            // (rows 28 and 11), a single set of counts and sums to sheet 29 at index 0, and one
            // row per person under "СвПримТариф4.425" to sheet 30.
            if (fActionForKpr != EnKprPartImportAction.Load)
                return;

            c.SetValue("280000100003", aNode.StringAttribute("ОКТМО", ""));

            XglNode n3ttmp;

            ParseSect10Block(aNode.Element("УплПревОСС"), 28, 28, 0, 0);
            ParseSect10Block(aNode.Element("УплПерОМС"), 28, 11, 0, 0);

            var tChild = aNode.Element("РасчСВ_ОСС.ВНМ");
            if (tChild != null)
            {
                ParseSect11CountBlock(tChild.Element("КолСтрахЛицВс"), 29, 6, 0, 0);
                ParseSect11CountBlock(tChild.Element("КолЛицНачСВВс"), 29, 7, 0, 0);
                ParseSect11SumBlock(tChild.Element("ВыплНачислФЛ"), 29, 9, 0, 0);
                ParseSect11SumBlock(tChild.Element("НеОбложенСВ"), 29, 10, 0, 0);
                ParseSect11SumBlock(tChild.Element("БазПревышСВ"), 29, 13, 0, 0);
                ParseSect11SumBlock(tChild.Element("БазИсчислОСС"), 29, 11, 0, 0);
                ParseSect11SumBlock(tChild.Element("ИсчислОСС"), 29, 14, 0, 0);
                ParseSect11SumBlock(tChild.Element("БазИсчислОМС"), 29, 26, 0, 0);
                ParseSect11SumBlock(tChild.Element("ИсчислОМС"), 29, 27, 0, 0);
            }


            tChild = aNode.Element("СвПримТариф4.425");
            if (tChild != null)
            {
                var iy = -1;
                // Each person row follows the 6.2.431 person block, with two differences:
                // "СумВыплат" goes through ParseApp8SumBlock on sheet 30, row 1, starting at
                // column 7, and no citizenship cell is written.
                foreach (var px in tChild.Elements("СвФЛВыпл"))
                {

                    iy++;

                    c.SetValue("3000001xxx04", px.StringAttribute("ИННФЛ", null), 0, iy);
                    c.SetValue("3000001xxx05", px.StringAttribute("СНИЛС", null), 0, iy);
                    c.SetValue("3000001xxx12", px.DateAttribute("ДатаРожд"), 0, iy);
                    c.SetValue("3000001xxx13", px.StringAttribute("Пол", null), 0, iy);
                    c.SetValue("3000001xxx14", px.StringAttribute("КодВидДок", null), 0, iy);
                    c.SetValue("3000001xxx15", px.StringAttribute("СерНомДок", null), 0, iy);

                    n3ttmp = px.Element("ФИО");
                    if (n3ttmp != null)
                    {
                        c.SetValue("3000001xxx01", n3ttmp.StringAttribute("Фамилия", null), 0, iy);
                        c.SetValue("3000001xxx02", n3ttmp.StringAttribute("Имя", null), 0, iy);
                        c.SetValue("3000001xxx03", n3ttmp.StringAttribute("Отчество", null), 0, iy);
                    }

                    n3ttmp = px.Element("СумВыплат");
                    if (n3ttmp != null)
                        ParseApp8SumBlock(n3ttmp, 30, 1, 7, 0, iy);


                    n3ttmp = px.Element("БазаИсч");
                    if (n3ttmp != null)
                    {
                        c.SetValue("3000001xxx16", n3ttmp.NuMoneyAttribute("СумВсегоПер"), 0, iy);
                        c.SetValue("3000001xxx17", n3ttmp.NuMoneyAttribute("Сум1Посл3М"), 0, iy);
                        c.SetValue("3000001xxx18", n3ttmp.NuMoneyAttribute("Сум2Посл3М"), 0, iy);
                        c.SetValue("3000001xxx19", n3ttmp.NuMoneyAttribute("Сум3Посл3М"), 0, iy);
                    }

                }

            }
        }
    }
}
