/*
 * Writes one report document to an XML file in the Windows-1251 encoding, named by a generated ID
 * that starts with "NO_RASCHSV_", and sets the schema used to check it. DoExport fills the period,
 * liquidation, place and correction fields first, because the header and payment writers read them
 * later. It then writes the Файл/Документ header with the taxpayer and signer. Inside РасчетСВ it
 * writes the cell-engine sections, then one ПерсСвСтрахЛиц element per main subdoc, then the
 * remaining sections. All writers share fXml, which is set only while the file is open.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025;
using DrasaVex.Client.Main.Pfr.Export.Rsv;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Solver;

namespace DrasaVex.Client.Main.Pfr.Export.Rsv
{
    /// <summary>
    /// Export entry point is the DoExport override; FillSchemaInfo supplies the schema name for the
    /// same version held in fVer.
    /// </summary>
    internal class Exporter_Rsv_2025 : PfrExportBase
    {
        /// <summary>
        /// Written as the ВерсФорм attribute of Файл when fVer is v507.
        /// </summary>
        protected const string cFormVersion507 = "5.07";

        /// <summary>
        /// Written as the КНД attribute of Документ.
        /// </summary>
        protected const string cKnd = "1151111";

        /// <summary>
        /// Subdoc type holding the per-person records; LoadSubDocsList queries it and WriteSubDocs
        /// matches it in its switch.
        /// </summary>
        private const PfrSubDocType cMainSubDocType = (PfrSubDocType)70;

        /// <summary>
        /// Subdoc type of the single options record read into OptionsRec.
        /// </summary>
        private const PfrSubDocType cOptionsSubDocType = (PfrSubDocType)71;

        protected int fPeriodYear;

        protected string fPeriodCode;

        protected bool fIsUnleashed;

        protected bool fIsCorrection;

        protected string fFileID; //ИдФайл

        /// <summary>
        /// Overwritten in DoExport from a cell; it selects the liquidation branch of GetPeriodCode
        /// and the СвРеоргЮЛ block of a legal taxpayer.
        /// </summary>
        protected bool fIsLiquidation = false; //ПрРеоргЛикв

        protected string fPlaceCode; //ПоМесту

        /// <summary>
        /// When true, every month of every sub-record is written, zeros included; when false,
        /// months whose sums are all zero are skipped.
        /// </summary>
        protected bool fExportAllMonths;

        /// <summary>
        /// Each switch on fVer (header, schema, sections) acts only for v507, so None would leave
        /// those parts unwritten.
        /// </summary>
        protected enum EnVer
        {
            None = 0,
            v507 = 507
        }

        protected EnVer fVer;

        /// <summary>
        /// Filled by LoadSubDocsList and iterated by WriteSubDocs.
        /// </summary>
        public IReadOnlyCollection<SubDocBaseItem> MainSubDocs { get; protected set; }

        /// <summary>
        /// Null when the options subdoc is absent or is not a RootRec, in which case
        /// fExportAllMonths stays true.
        /// </summary>
        public RootRec OptionsRec { get; protected set; }

        protected override void DoExport()
        {
            // Enables the stop button; WriteSubDocs checks it after its loop.
            fProgressBlock.StopEnabled = true;

            fPeriodYear = Doc.Period.Year;

            fIsUnleashed = Doc.Status == EnDocStatus.InWorking;

            LoadSubDocsList();

            // The cell storage must be loaded before the GetString reads below and the cell reads
            // in the header and sections.
            EnsureKprCellsLoaded();

            // Any non-empty string in this cell turns the liquidation flag on; the value itself is
            // not used further.
            fIsLiquidation = KprCellsStorageEx.GetString(fKprCells, 60, 5, 2, 0, 0).NotNullOrEmpty();
            fPlaceCode = KprCellsStorageEx.GetString(fKprCells, 60, 610, 2, 0, 0);

            fPeriodCode = GetPeriodCode(Doc.Period, fIsLiquidation, Subjects.Tp.Nature);

            fIsCorrection = Doc.IsCorrection();

            fVer = EnVer.v507;

            fExportAllMonths = true;

            if (OptionsRec != null)
            {
                fExportAllMonths = OptionsRec.ExportAllMonths;
            }

            StartFileResult("Файл сведений РСВ");

            // The ID must exist before WriteHeader writes ИдФайл, and it also names the file:
            // Folder plus ID plus ".xml".
            fFileID = GenerateFileIDForImns("NO_RASCHSV_");
            var xmlPath = System.IO.Path.Combine(Folder, fFileID + ".xml");

            using (DrasaVex.CoreLib.Xml.XmlFormer xml = OpenXml(xmlPath, Stuff.Windows1251))
            {
                // The shared writer is valid only inside this using block and is cleared before
                // the XmlFormer is disposed.
                fXml = xml;
                fXml.StartXml();

                WriteHeader();

                fXml.OpenNode("РасчетСВ");

                // Element order inside РасчетСВ follows the call order: first sections, then
                // per-person records, then the rest.
                WriteKprSections1();

                WriteSubDocs();

                WriteKprSections2();

                fXml.CloseNode("РасчетСВ");

                fXml.CloseNode("Документ");

                fXml.CloseNode("Файл");

                fXml.EndXml();

                fXml = null;
            }

            EndFile(true);
        }

        private void LoadSubDocsList()
        {
            MainSubDocs = DocContext.QuerySubdocs("main", new List<PfrSubDocType>() { cMainSubDocType }, true);

            // The as-cast yields null for a record of another class rather than throwing.
            OptionsRec = DocContext.GetSpecialSubdoc("static", cOptionsSubDocType, false) as RootRec;
        }

        protected override void FillSchemaInfo()
        {
            base.FillSchemaInfo();

            // For v507 the named XSD replaces whatever the base set; any other version keeps the
            // base value.
            switch (fVer)
            {
                case EnVer.v507:
                    FileResult.Schema = "NO_RASCHSV_1_162_00_05_07_04.xsd";
                    break;
            }

            FileResult.SchemaCheckMethod = SchemaCheckMethod.Schematron;
        }

        private void WriteSubDocs()
        {
            RootRec mainRec = null;

            // Progress is reported in the 0.1–0.9 range, and items the solver rejects are skipped
            // before the switch.
            foreach (var subdocItem in MainSubDocs.IterateWithProgressInRange(fProgressBlock, 0.1, 0.9).WhereAllowedBySolver(this, Doc))
            {
                switch (subdocItem.SubDocType)
                {
                    // Only the main type is handled; any other subdoc type in the list is passed
                    // over without output.
                    case cMainSubDocType:
                        // A subdoc that cannot be read as a RootRec is skipped without an error.
                        mainRec = DocContext.ReadSubDoc(subdocItem.ID, false) as RootRec;
                        if (mainRec != null)
                        {
                            ExportMainRecord(mainRec, subdocItem.ID);
                        }
                        break;
                }
            }
            // In this method the stop request is examined once, after every allowed subdoc was
            // written.
            if (fProgressBlock.IsStopPressed(true))
            {
                BreakExport();
            }
        }

        private void ExportMainRecord(RootRec aRecord, long aSubDocID)
        {
            var self = aRecord;
            bool annulledPayment = false;
            // Cancellation is honoured only in a correction document; in a primary one a
            // cancelling record is exported with its payments.
            if (fIsCorrection && self.IsCancelling)
            {
                annulledPayment = true;
            }

            using (OpenSubdocRange(aSubDocID, "main"))
            {
                fXml.OpenNode("ПерсСвСтрахЛиц");

                if (annulledPayment)
                {
                    // An annulled record gets this flag plus the identification block, and no
                    // payment data.
                    fXml.AddAttribute("ПрАннулир", "1");
                }

                fXml.OpenNode("ДанФЛПолуч");
                fXml.AddAttributeN("ИННФЛ", self.Inn);
                fXml.AddAttribute("СНИЛС", self.Snils);
                fXml.AddAttribute("ДатаРожд", self.BirthDate.StableToString());
                fXml.AddAttribute("Гражд", CountriesDict.GetCodeByID(self.CitizenshipID));
                fXml.AddAttribute("Пол", GenderToCode(self.Gender));
                fXml.AddAttribute("КодВидДок", PassportTypesDict.GetCodeByID(self.CertType));
                fXml.AddAttribute("СерНомДок", self.SeriesNumber);
                WriteFioForImns(self.Surname, self.Name, self.Patronymic, EnWriteFio.wfNNN);//стр.443

                // Closes ДанФЛПолуч; ПерсСвСтрахЛиц stays open for the payments.
                fXml.CloseNode();

                if (!annulledPayment)//Если выплата не аннулирована
                {
                    WritePayments(self);
                }

                // Closes ПерсСвСтрахЛиц before the subdoc range object is disposed.
                fXml.CloseNode();
            }
        }

        /// <summary>
        /// Any value other than Male or Female yields an empty string rather than an error.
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
        /// Maps quarter, liquidation flag and taxpayer nature to a code; aNature is consulted only
        /// when liquidating. E.g. no liquidation and Quartal3 gives "33"; liquidation with a legal
        /// person and Quartal4 gives "90"; with a private person and Quartal1 gives "83". A month
        /// that is not a quarter, or another nature while liquidating, falls through to "00".
        /// </summary>
        private string GetPeriodCode(DrasaVex.Client.Main.Common.Records.Period aPeriod, bool aIsLiquidation, PersonNature aNature)
        {
            switch (aIsLiquidation)
            {
                case false:
                    switch (aPeriod.Month)
                    {
                        case B2WMonth.Quartal1:
                            return "21";
                        case B2WMonth.Quartal2:
                            return "31";
                        case B2WMonth.Quartal3:
                            return "33";
                        case B2WMonth.Quartal4:
                            return "34";
                    }
                    break;
                default: //300050_300060_300062_300069_300070_300071
                    switch (aNature)
                    {
                        case PersonNature.LegalPerson:
                            switch (aPeriod.Month)
                            {
                                case B2WMonth.Quartal1:
                                    return "51";
                                case B2WMonth.Quartal2:
                                    return "52";
                                case B2WMonth.Quartal3:
                                    return "53";
                                case B2WMonth.Quartal4:
                                    return "90";
                            }
                            break;
                        case PersonNature.PrivatePerson:
                            switch (aPeriod.Month)
                            {
                                case B2WMonth.Quartal1:
                                    return "83";
                                case B2WMonth.Quartal2:
                                    return "84";
                                case B2WMonth.Quartal3:
                                    return "85";
                                case B2WMonth.Quartal4:
                                    return "86";
                            }
                            break;
                    }
                    break;
            }
            return "00";
        }

        private void WriteHeader()
        {
            // Файл and Документ are opened here and intentionally left open for DoExport to close
            // after РасчетСВ.
            fXml.OpenNode("Файл");//300155_300156_310530
            switch (fVer)
            {
                case EnVer.v507:
                    fXml.AddAttribute("ВерсФорм", cFormVersion507);
                    break;
            }
            fXml.AddAttribute("ВерсПрог", Exporter.GetVersionStringForExport());//300270_300280
            fXml.AddAttribute("ИдФайл", fFileID);//300286_300287_300288_300289

            fXml.OpenNode("Документ");//300157_300158
            fXml.AddAttribute("КНД", cKnd);//300170_300180_300190
            fXml.AddAttribute("ДатаДок", DateDoc().StableToString());//300380
            fXml.AddAttribute("НомКорр", Doc.CorrectionNumber.StableToString());//300390
            fXml.AddAttribute("ОтчетГод", fPeriodYear.StableToString());//300400
            fXml.AddAttribute("Период", fPeriodCode);//300410_300411
            fXml.AddAttribute("КодНО", Subjects.Receiver.ToImns);//300420_300440
            fXml.AddAttribute("ПоМесту", fPlaceCode);//300450

            Write_Taxpayer();
            WriteSigner();
        }

        // стр. 410 формата
        private void Write_Taxpayer()
        {
            fXml.OpenNode("СвНП");
            fXml.AddAttributeN("СрЧисл", KprCellsStorageEx.GetNuInt(fKprCells, 60, 21, 2, 0, 0));
            fXml.AddAttributeN("Тлф", Subjects.Tp.Phone);
            // A nature other than legal or private leaves СвНП with no НПЮЛ or НПФЛ child.
            switch (Subjects.Tp.Nature)
            {
                case PersonNature.LegalPerson:
                    Write_Taxpayer_Legal();
                    break;
                case PersonNature.PrivatePerson:
                    Write_Taxpayer_PrivatePerson();
                    break;
            }
            fXml.CloseNode();
        }

        private void Write_Taxpayer_Legal()
        {
            fXml.OpenNode("НПЮЛ");
            fXml.AddAttribute("НаимОрг", Subjects.Tp.Name);//300470_300480_300490_300500_300550_300590_300580
            fXml.AddAttribute("ИННЮЛ", Subjects.Tp.Inn);//300440_300560_300210_300570
            fXml.AddAttribute("КПП", Subjects.Tp.Kpp);//300590_300450

            // The reorganisation block, read from three cells, is written only when the
            // liquidation flag from DoExport is set.
            if (fIsLiquidation)//300450
            {
                fXml.OpenNode("СвРеоргЮЛ");//300560_300570_300581_300520
                                       //стр. 5  формата
                fXml.AddAttribute("ФормРеорг", KprCellsStorageEx.GetString(fKprCells, 60, 7, 2, 0, 0));
                fXml.AddAttributeN("ИННЮЛ", KprCellsStorageEx.GetString(fKprCells, 60, 8, 2, 0, 0));
                fXml.AddAttributeN("КПП", KprCellsStorageEx.GetString(fKprCells, 60, 10, 2, 0, 0));
                fXml.CloseNode();
            }

            fXml.CloseNode();

        }

        private void Write_Taxpayer_PrivatePerson()
        {
            fXml.OpenNode("НПФЛ");
            fXml.AddAttribute("ИННФЛ", Subjects.Tp.Inn);//300610_300590_300610_300610_300210_300620_300620_300610_300570_300620_300610_300590
            WriteFioForImns(Subjects.Tp.Fio, "ФИО", EnWriteFio.wfNNN);
            fXml.CloseNode();
        }

        private void WriteSigner()
        {
            //400290_400290_400290_400300
            fXml.OpenNode("Подписант"); 
            // Only the first signer is used; any further signers are ignored.
            var signer = Subjects.Signers.FirstOrDefault();
            if (signer != null)
            {
                // A Boss signer always gets a full name; any other type gets its name only when it
                // is filled, plus a СвПред block.
                if (signer.SignerType == KprSignType.Boss)
                {
                    fXml.AddAttribute("ПрПодп", "1");//400230

                    WriteFioForImns(signer.Fio, EnWriteFio.wfNNN);
                }
                else //Представитель
                {
                    fXml.AddAttribute("ПрПодп", "2");//400230

                    if (!signer.Fio.IsEmpty())
                    {
                        WriteFioForImns(signer.Fio, EnWriteFio.wfNNN);
                    }

                    fXml.OpenNode("СвПред");
                    fXml.AddAttribute("НаимДок", signer.PresentDoc);//400250
                    fXml.AddAttributeN("НаимОрг", signer.PresentOrgName);//400260
                    fXml.CloseNode();
                }
            }
            else
            {
                // With no signer an empty Подписант node is still written, and the export
                // continues with a warning.
                AddError(ErrorLevel.Warning, "В документе отсутствуют подписи.");//400490
            }

            fXml.CloseNode();
        }

        /// <summary>
        /// Выгружаем Суммы выплат
        /// </summary>
        /// <param name="aRecord"></param>
        private void WritePayments(RootRec aRecord)
        {
            bool hasMain, hasAdds;

            // In all-months mode a list counts as present whenever it has any sub-record, even one
            // with only zero sums.
            if (fExportAllMonths)
            {
                hasMain = aRecord.MainRecs.Count > 0;
                hasAdds = aRecord.AddRecs.Count > 0;
            }
            else
            {
                // Otherwise a list counts only if some sub-record has a non-zero sum in month 1, 2
                // or 3.
                hasMain = aRecord.MainRecs.Any(x => !x.IsMonthContainsOnlyZeroSums(1) || !x.IsMonthContainsOnlyZeroSums(2) || !x.IsMonthContainsOnlyZeroSums(3));
                hasAdds = aRecord.AddRecs.Any(x => !x.IsMonthContainsOnlyZeroSums(1) || !x.IsMonthContainsOnlyZeroSums(2) || !x.IsMonthContainsOnlyZeroSums(3));
            }

            // With neither list present, no СвВыплСВОПС element is written for the person.
            if (!hasMain && !hasAdds)//выгрузка и основных и дополнительных сумм
                return;


            fXml.OpenNode("СвВыплСВОПС");
            fXml.OpenNode("СвВыпл");

            if (hasMain)//Выгрузка основных сумм
            {
                foreach (var subRec in aRecord.MainRecs)
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        // E.g. with fExportAllMonths false and a sub-record that has non-zero sums
                        // only in month 2, one СвВыплМК with Месяц "2" is written for it.
                        if (fExportAllMonths || !subRec.IsMonthContainsOnlyZeroSums(i))
                        {
                            fXml.OpenNode("СвВыплМК");
                            fXml.AddAttribute("Месяц", i.StableToString());
                            fXml.AddAttribute("КодКатЛиц", subRec.Code);

                            // СумВыпл is always written, even as zero; the four amounts below are
                            // omitted when they equal zero.
                            fXml.AddAttribute("СумВыпл", subRec.GetFees(i).StableToString(2, true));
                            if (subRec.GetCivilFees(i) != 0M)
                            {
                                fXml.AddAttribute("СумВыплДог", subRec.GetCivilFees(i).StableToString(2, true));
                            }
                            if (subRec.GetBase(i) != 0M)
                            {
                                fXml.AddAttribute("ВыплОПС", subRec.GetBase(i).StableToString(2, true));
                            }
                            if (subRec.GetCivilBase(i) != 0M)
                            {
                                fXml.AddAttribute("ВыплОПСДог", subRec.GetCivilBase(i).StableToString(2, true));
                            }
                            if (subRec.GetTax(i) != 0M)
                            {
                                fXml.AddAttribute("НачислСВ", subRec.GetTax(i).StableToString(2, true));
                            }
                            fXml.CloseNode();
                        }
                    }
                }
            }
            else
            {
                //выгружаем нулевые месяца
                for (int i = 1; i <= 3; i++)
                {
                    fXml.OpenNode("СвВыплМК");
                    fXml.AddAttribute("Месяц", i.StableToString());
                    fXml.AddAttribute("КодКатЛиц", "");

                    fXml.AddAttribute("СумВыпл", "");
                    fXml.CloseNode();
                }
            }

            // СвВыпл is closed first so that ВыплСВДоп becomes its sibling inside СвВыплСВОПС.
            fXml.CloseNode();//СвВыпл

            if (hasAdds)//Выгрузка дополнительных сумм
            {
                fXml.OpenNode("ВыплСВДоп");

                foreach (var subRec in aRecord.AddRecs)
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        if (fExportAllMonths || !subRec.IsMonthContainsOnlyZeroSums(i))
                        {
                            fXml.OpenNode("ВыплСВДопМТ");
                            fXml.AddAttribute("Месяц", i.StableToString());
                            fXml.AddAttribute("КодСтрахЛиц", subRec.Code);
                            // Unlike the main block, both amounts are always written here, zeros
                            // included.
                            fXml.AddAttribute("ВыплСВ", subRec.GetFees(i).StableToString(2, true));
                            fXml.AddAttribute("НачислСВ", subRec.GetTax(i).StableToString(2, true));
                            fXml.CloseNode();
                        }
                    }

                }
                fXml.CloseNode();
            }
            fXml.CloseNode();
        }

        /// <summary>
        /// Выгружаем посекционно данные, заполненные в секциях вкладки "Ввод данных". стр. 530-547
        /// </summary>
        private void WriteKprSections1()
        {
            switch (fVer)
            {
                case EnVer.v507:
                    // Both paths lie under /Файл/Документ/РасчетСВ, which matches the node
                    // DoExport has open when this runs, before any person records.
                    ExportSubTagsByKprEngine(1035, "/Файл/Документ/РасчетСВ/ОбязПлатСВ", "/Файл/Документ/РасчетСВ/ОбязПлатСВ_КФХ");
                    break;
            }
        }

        private void WriteKprSections2()
        {
            switch (fVer)                                                                                                                                                                                           
            {
                case EnVer.v507:
                    // This section is exported after every ПерсСвСтрахЛиц element, so it follows
                    // them in the file.
                    ExportSubTagsByKprEngine(1035, "/Файл/Документ/РасчетСВ/ОбязПлатСВ_6.1.431");
                    break;
            }
        }
    }
}
