/*
 * Writes an RSV calculation as one Windows-1251 XML file, built from the document's KPR cells, its
 * taxpayer and signer data and its RsvData2026 subdocuments. DoExport first fills the period,
 * liquidation, place and correction fields. It then opens the writer into fXml, which every Write
 * method shares while the using block lasts. WriteHeader opens Файл and Документ and leaves them
 * open. РасчетСВ then receives KPR-engine sections, one ПерсСвСтрахЛиц per subdocument and further
 * KPR-engine sections, after which DoExport closes the nodes in reverse order. The fields must be
 * set before WriteHeader runs, because it reads them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;
// ReSharper disable InconsistentNaming
// ReSharper disable UseObjectOrCollectionInitializer

namespace DrasaVex.Client.Main.Pfr.Export.Rsv
{
    class Exporter_Rsv_2026 : PfrExportBase
    {
        /// <summary>
        /// Filled by LoadSubDocsList with the RsvData2026 subdocuments of the "main" section;
        /// WriteSubDocs walks it.
        /// </summary>
        public IReadOnlyCollection<SubDocBaseItem> MainSubDocs { get; protected set; }
        public RootRec OptionsRec { get; protected set; }

        /// <summary>
        /// Written into the ВерсФорм attribute of Файл.
        /// </summary>
        protected const string cFormVersion508 = "5.08";
        /// <summary>
        /// Written into the КНД attribute of Документ.
        /// </summary>
        protected const string cKnd = "1151111";

        private const PfrSubDocType cMainSubDocType = PfrSubDocType.RsvData2026;
        private const PfrSubDocType cOptionsSubDocType = PfrSubDocType.RsvOptions2026;

        protected int fPeriodYear;
        protected string fPeriodCode;
        protected bool fIsUnleashed;
        /// <summary>
        /// True for correction documents; only then can a cancelling record be marked with
        /// ПрАннулир.
        /// </summary>
        protected bool fIsCorrection;
        /// <summary>
        /// Generated once per export; it names the XML file and is written as ИдФайл, so it must be
        /// set before WriteHeader.
        /// </summary>
        protected string fFileID;
        /// <summary>
        /// Set when KPR cell (60, 5) holds any non-empty text. It switches the period code table
        /// and adds the reorganisation block for legal persons.
        /// </summary>
        protected bool fIsLiquidation;
        /// <summary>
        /// Raw text of KPR cell (60, 610), written unchanged as ПоМесту.
        /// </summary>
        protected string fPlaceCode;
        /// <summary>
        /// When true, any main or additional row counts as present; when false, a row counts only
        /// if at least one of its three months is enabled.
        /// </summary>
        protected bool fExportAllMonths;
        protected EnVer fVer;

        protected enum EnVer
        {
            None = 0,
            v508 = 508
        }

        protected override void DoExport()
        {
            // Lets the user press stop; the request is checked only after the subdocument loop in
            // WriteSubDocs.
            fProgressBlock.StopEnabled = true;

            fPeriodYear = Doc.Period.Year;
            fIsUnleashed = Doc.Status == EnDocStatus.InWorking;

            // Must run before WriteSubDocs, which iterates MainSubDocs.
            LoadSubDocsList();

            // The KPR cell reads below depend on fKprCells being loaded here.
            EnsureKprCellsLoaded();
            fIsLiquidation = KprCellsStorageEx.GetString(fKprCells, 60, 5, 2, 0, 0).NotNullOrEmpty();
            fPlaceCode = KprCellsStorageEx.GetString(fKprCells, 60, 610, 2, 0, 0);
            // Uses fIsLiquidation from two lines above, so these assignments cannot be reordered.
            fPeriodCode = GetPeriodCode(Doc.Period, fIsLiquidation, Subjects.Tp.Nature);
            fIsCorrection = Doc.IsCorrection();
            fVer = EnVer.v508;
            fExportAllMonths = true;

            var tmp = OptionsRec;

            StartFileResult("Файл сведений РСВ");

            // Both the file name and the ИдФайл attribute use this ID.
            fFileID = GenerateFileIDForImns("NO_RASCHSV_");
            string xmlFileName = Path.Combine(Folder, fFileID + ".xml");

            using (XmlFormer xml = OpenXml(xmlFileName, Stuff.Windows1251))
            {
                // Stored in the field so all Write helpers append to the same writer; it is
                // cleared again before the writer is disposed.
                fXml = xml;
                fXml.StartXml();
                // Leaves Файл and Документ open; they are closed after РасчетСВ below.
                WriteHeader();
                fXml.OpenNode("РасчетСВ");
                // The order of these three calls fixes the order of the child nodes of РасчетСВ in
                // the file.
                WriteKprSections1();
                WriteSubDocs();
                WriteKprSections2();
                fXml.CloseNode("РасчетСВ");
                fXml.CloseNode("Документ");
                fXml.CloseNode("Файл");
                fXml.EndXml();
                fXml = null;
            }
            // Called after the using block, so the XML writer has already been disposed.
            EndFile(true);
        }

        private void LoadSubDocsList()
        {
            var aSubDocs = DocContext.QuerySubdocs("main", new List<PfrSubDocType> { cMainSubDocType }, true);
            MainSubDocs = aSubDocs;
            OptionsRec = DocContext.GetSpecialSubdoc("static", cOptionsSubDocType) as RootRec;
        }

        /// <summary>
        /// Adds the XSD name for this form version and requests a Schematron check of the produced
        /// file.
        /// </summary>
        protected override void FillSchemaInfo()
        {
            base.FillSchemaInfo();
            FileResult.Schema = "NO_RASCHSV_1_162_00_05_08_02.xsd";
            FileResult.SchemaCheckMethod = SchemaCheckMethod.Schematron;
        }

        /// <summary>
        /// Reads each RsvData2026 subdocument that the solver allows and writes its person block,
        /// advancing progress over the 0.1 to 0.9 part of the bar. A subdocument that does not read
        /// back as a RootRec is skipped without a message. A stop request is checked once the loop
        /// ends and then aborts the export through BreakExport.
        /// </summary>
        private void WriteSubDocs()
        {
            RootRec record = null;
            var items = MainSubDocs.IterateWithProgressInRange(fProgressBlock, 0.1, 0.9).WhereAllowedBySolver(this, Doc);
            foreach (var item in items)
            {
                switch (item.SubDocType)
                {
                    case cMainSubDocType:
                        record = DocContext.ReadSubDoc(item.ID) as RootRec;
                        if (record != null)
                        {
                            ExportMainRecord(record, item.ID);
                        }
                        break;
                }
            }

            if (fProgressBlock.IsStopPressed())
            {
                BreakExport();
            }
        }

        /// <summary>
        /// Writes one ПерсСвСтрахЛиц node for a person. In a correction document, a record flagged
        /// IsCancelling gets ПрАннулир=1 and keeps only its personal data, with no payments;
        /// outside corrections the flag is ignored. Example: fIsCorrection true and IsCancelling
        /// true give the annul flag and no СвВыплСВОПС.
        /// </summary>
        private void ExportMainRecord(RootRec aRecord, long aSubDocID)
        {
            RootRec r = aRecord;
            bool xAnnul = false;
            if (fIsCorrection && r.IsCancelling)
            {
                xAnnul = true;
            }

            // The disposable range is bound to this subdocument ID and spans every node written
            // for the person.
            using (OpenSubdocRange(aSubDocID, "main"))
            {
                // ПерсСвСтрахЛиц
                fXml.OpenNode("ПерсСвСтрахЛиц");
                if (xAnnul)
                {
                    fXml.AddAttribute("ПрАннулир", "1");
                }

                // ДанФЛПолуч
                fXml.OpenNode("ДанФЛПолуч");
                   
                fXml.AddAttributeN("ИННФЛ", r.Inn);
                fXml.AddAttribute("СНИЛС", r.Snils);
                fXml.AddAttribute("ДатаРожд", r.BirthDate.StableToString());
                fXml.AddAttribute("Гражд", CountriesDict.GetCodeByID(r.CitizenshipID));
                fXml.AddAttribute("Пол", GenderToCode(r.Gender));
                fXml.AddAttribute("КодВидДок", PassportTypesDict.GetCodeByID(r.CertType));
                fXml.AddAttribute("СерНомДок", r.SeriesNumber);
                // The name parts are added inside ДанФЛПолуч, so this call must stay before that
                // node is closed.
                WriteFioForImns(r.Surname, r.Name, r.Patronymic, EnWriteFio.wfNNN);

                fXml.CloseNode(); // ДанФЛПолуч

                if (!xAnnul)
                {
                    WritePayments(r);
                }
                fXml.CloseNode(); // ПерсСвСтрахЛиц
            }
        }

        /// <summary>
        /// Male maps to 1 and Female to 2; any other value yields an empty string rather than an
        /// error.
        /// </summary>
        private static string GenderToCode(BioGender aValue)
        {
            switch (aValue)
            {
                case BioGender.Male:
                    return "1";
                case BioGender.Female:
                    return "2";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps the quarter to the period code. Without liquidation: Q1 21, Q2 31, Q3 33, Q4 34.
        /// With liquidation the table depends on the taxpayer's nature: 51, 52, 53, 90 for a legal
        /// person and 83 to 86 for a private person. Example: a legal person in liquidation
        /// reporting Quartal4 gets 90. A month that is not a quarter, or any other nature, falls
        /// through to 00.
        /// </summary>
        private string GetPeriodCode(Period aPeriod, bool aIsLiquidation, PersonNature aNature)
        {
            if (!aIsLiquidation)
            {
                switch (aPeriod.Month)
                {
                    case B2WMonth.Quartal1: return "21";
                    case B2WMonth.Quartal2: return "31";
                    case B2WMonth.Quartal3: return "33";
                    case B2WMonth.Quartal4: return "34";
                }
            }
            else
            {
                switch (aNature)
                {
                    case PersonNature.LegalPerson:
                        switch (aPeriod.Month)
                        {
                            case B2WMonth.Quartal1: return "51";
                            case B2WMonth.Quartal2: return "52";
                            case B2WMonth.Quartal3: return "53";
                            case B2WMonth.Quartal4: return "90";
                        }
                        break;
                    case PersonNature.PrivatePerson:
                        switch (aPeriod.Month)
                        {
                            case B2WMonth.Quartal1: return "83";
                            case B2WMonth.Quartal2: return "84";
                            case B2WMonth.Quartal3: return "85";
                            case B2WMonth.Quartal4: return "86";
                        }
                        break;
                }
            }
            return "00";
        }

        /// <summary>
        /// Opens Файл and Документ with their attributes and writes the taxpayer and signer nodes.
        /// It returns with both nodes still open, for DoExport to fill and close.
        /// </summary>
        private void WriteHeader()
        {
            fXml.OpenNode("Файл");
            fXml.AddAttribute("ВерсФорм", cFormVersion508);
            fXml.AddAttribute("ВерсПрог", Exporter.GetVersionStringForExport());
            fXml.AddAttribute("ИдФайл", fFileID);
            fXml.OpenNode("Документ");
            fXml.AddAttribute("КНД", cKnd);
            fXml.AddAttribute("ДатаДок", DateDoc().StableToString());
            fXml.AddAttribute("НомКорр", Doc.CorrectionNumber.StableToString());
            fXml.AddAttribute("ОтчетГод", fPeriodYear.StableToString());
            fXml.AddAttribute("Период", fPeriodCode);
            fXml.AddAttribute("КодНО", Subjects.Receiver.ToImns);
            fXml.AddAttribute("ПоМесту", fPlaceCode);
            Write_Taxpayer();
            WriteSigner();
        }

        private void Write_Taxpayer()
        {
            fXml.OpenNode("СвНП");
            // The СрЧисл value comes from KPR cell (60, 21).
            fXml.AddAttributeN("СрЧисл", KprCellsStorageEx.GetNuInt(fKprCells, 60, 21, 2, 0, 0));
            fXml.AddAttributeN("Тлф", Subjects.Tp.Phone);
            // A nature other than legal or private person writes only the СрЧисл and Тлф
            // attributes.
            switch (Subjects.Tp.Nature)
            {
                case PersonNature.LegalPerson:
                    Write_Taxpayer_Legal();
                    break;
                case PersonNature.PrivatePerson:
                    Write_Taxpayer_PrivatePerson();
                    break;
            }
            fXml.CloseNode(); // СвНП
        }

        private void Write_Taxpayer_Legal()
        {
            fXml.OpenNode("НПЮЛ");
            fXml.AddAttribute("НаимОрг", Subjects.Tp.Name);
            fXml.AddAttribute("ИННЮЛ", Subjects.Tp.Inn);
            fXml.AddAttribute("КПП", Subjects.Tp.Kpp);
            // The reorganisation block is written only for liquidation. Its ФормРеорг, ИННЮЛ and
            // КПП come from KPR cells (60, 7), (60, 8) and (60, 10).
            if (fIsLiquidation)
            {
                fXml.OpenNode("СвРеоргЮЛ");
                fXml.AddAttribute("ФормРеорг", KprCellsStorageEx.GetString(fKprCells, 60, 7, 2, 0, 0));
                fXml.AddAttributeN("ИННЮЛ", KprCellsStorageEx.GetString(fKprCells, 60, 8, 2, 0, 0));
                fXml.AddAttributeN("КПП", KprCellsStorageEx.GetString(fKprCells, 60, 10, 2, 0, 0));
                fXml.CloseNode(); // СвРеоргЮЛ
            }
            fXml.CloseNode();
        }

        private void Write_Taxpayer_PrivatePerson()
        {
            fXml.OpenNode("НПФЛ");
            fXml.AddAttribute("ИННФЛ", Subjects.Tp.Inn);
            WriteFioForImns(Subjects.Tp.Fio, "ФИО", EnWriteFio.wfNNN);
            fXml.CloseNode();
        }

        private void WriteSigner()
        {
            fXml.OpenNode("Подписант");
            // Only the first signer is used.
            ExchangeSubjects.DocSign sign = Subjects.Signers.FirstOrDefault();
            if (sign == null)
            {
                // A missing signer is a warning, not an error; the Подписант node is still
                // written, just without attributes.
                AddError(ErrorLevel.Warning, "В документе отсутствуют подписи.");
            }
            else
            {
                // A Boss signs with ПрПодп=1 and a name. Any other signer type gets ПрПодп=2, a
                // name only if one is filled, and a СвПред node with the document and organisation
                // names.
                if (sign.SignerType == KprSignType.Boss)
                {
                    fXml.AddAttribute("ПрПодп", "1");
                    WriteFioForImns(sign.Fio, EnWriteFio.wfNNN);
                }
                else
                {
                    fXml.AddAttribute("ПрПодп", "2");
                    if (!sign.Fio.IsEmpty())
                    {
                        WriteFioForImns(sign.Fio, EnWriteFio.wfNNN);
                    }
                    fXml.OpenNode("СвПред");
                    fXml.AddAttribute("НаимДок", sign.PresentDoc);
                    fXml.AddAttributeN("НаимОрг", sign.PresentOrgName);
                    fXml.CloseNode(); // СвПред
                }
            }
            fXml.CloseNode(); // Подписант
        }

        /// <summary>
        /// Writes one person's payments under СвВыплСВОПС, or nothing at all when neither main nor
        /// additional rows qualify. Main rows go to СвВыпл, one СвВыплМК per row and enabled month
        /// 1 to 3. Additional rows go to ВыплСВДоп, after СвВыпл is closed.
        /// </summary>
        private void WritePayments(RootRec aRecord)
        {
            bool doMainRecs, doAddRecs;
            if (fExportAllMonths)
            {
                doMainRecs = aRecord.MainRecs.Count > 0;
                doAddRecs = aRecord.AddRecs.Count > 0;
            }
            else
            {
                // Used only when fExportAllMonths is false: a row qualifies if at least one of its
                // three month flags is not disabled.
                doMainRecs = aRecord.MainRecs.Any(x => !x.IsDisabled1 || !x.IsDisabled2 || !x.IsDisabled3);
                doAddRecs = aRecord.AddRecs.Any(x => !x.IsDisabled1 || !x.IsDisabled2 || !x.IsDisabled3);
            }
            if (!doMainRecs && !doAddRecs)
            {
                return;
            }

            // <СвВыплСВОПС>
            fXml.OpenNode("СвВыплСВОПС");

            // <СвВыпл>
            fXml.OpenNode("СвВыпл");

            // Example: one main row with month 2 disabled produces two СвВыплМК nodes, for months
            // 1 and 3.
            if (doMainRecs)
            {
                foreach (var mainRec in aRecord.MainRecs)
                {
                    for (int month = 1; month <= 3; month++)
                    {
                        if (mainRec.GetIsDisabled(month))
                        {
                            continue;
                        }

                        fXml.OpenNode("СвВыплМК");
                        fXml.AddAttribute("Месяц", month.StableToString());
                        fXml.AddAttribute("КодКатЛиц", mainRec.Code);
                        // СумВыпл is always written, even when it is zero; the four amounts below
                        // appear only when non-zero.
                        fXml.AddAttribute("СумВыпл", mainRec.GetFees(month).StableToString(2, true));
                        if (mainRec.GetCivilFees(month) != 0)
                        {
                            fXml.AddAttribute("СумВыплДог", mainRec.GetCivilFees(month).StableToString(2, true));
                        }
                        if (mainRec.GetBase(month) != 0)
                        {
                            fXml.AddAttribute("ВыплОПС", mainRec.GetBase(month).StableToString(2, true));
                        }
                        if (mainRec.GetCivilBase(month) != 0)
                        {
                            fXml.AddAttribute("ВыплОПСДог", mainRec.GetCivilBase(month).StableToString(2, true));
                        }
                        if (mainRec.GetTax(month) != 0)
                        {
                            fXml.AddAttribute("НачислСВ", mainRec.GetTax(month).StableToString(2, true));
                        }
                        fXml.CloseNode(); // СвВыплМК
                    }
                }
            }
            else
            {
                // Reached only when additional rows exist but main rows do not. СвВыпл is still
                // written, holding three СвВыплМК placeholders for months 1 to 3 with an empty
                // category and sum.
                for (int month = 1; month <= 3; month++)
                {
                    fXml.OpenNode("СвВыплМК");
                    fXml.AddAttribute("Месяц", month.StableToString());
                    fXml.AddAttribute("КодКатЛиц", "");
                    fXml.AddAttribute("СумВыпл", "");
                    fXml.CloseNode(); // СвВыплМК
                }
            }

            fXml.CloseNode(); // СвВыпл

            // Unlike the optional main amounts, ВыплСВ and НачислСВ of additional rows are written
            // even when they are zero.
            if (doAddRecs)
            {
                fXml.OpenNode("ВыплСВДоп");
                foreach (var addRec in aRecord.AddRecs)
                {
                    for (int month = 1; month <= 3; month++)
                    {
                        if (addRec.GetIsDisabled(month))
                        {
                            continue;
                        }

                        fXml.OpenNode("ВыплСВДопМТ");
                        fXml.AddAttribute("Месяц", month.StableToString());
                        fXml.AddAttribute("КодСтрахЛиц", addRec.Code);
                        fXml.AddAttribute("ВыплСВ", addRec.GetFees(month).StableToString(2, true));
                        fXml.AddAttribute("НачислСВ", addRec.GetTax(month).StableToString(2, true));
                        fXml.CloseNode();
                    }
                }
                fXml.CloseNode(); // ВыплСВДоп
            }

            fXml.CloseNode(); // СвВыплСВОПС
        }

        /// <summary>
        /// Exports the ОбязПлатСВ and ОбязПлатСВ_КФХ subtrees through the KPR engine with 1090;
        /// DoExport calls it before the person blocks.
        /// </summary>
        private void WriteKprSections1()
        {
            ExportSubTagsByKprEngine(1090
                , "/Файл/Документ/РасчетСВ/ОбязПлатСВ"
                , "/Файл/Документ/РасчетСВ/ОбязПлатСВ_КФХ"
                );
        }

        /// <summary>
        /// Exports the ОбязПлатСВ_6.1.431 subtree the same way, after all person blocks.
        /// </summary>
        private void WriteKprSections2()
        {
            ExportSubTagsByKprEngine(1090
                , "/Файл/Документ/РасчетСВ/ОбязПлатСВ_6.1.431"
                );
        }
    }
}
