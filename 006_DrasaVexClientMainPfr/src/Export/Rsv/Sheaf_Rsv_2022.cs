/*
 * Writes the Rsv_2022 calculation as a Windows-1251 XML file and fills in the schema name and the
 * check method for it. DoStartSheaf reads flags and codes from the master's cell storage and
 * document into fields, opens the file, writes the header and the taxpayer and signer data, opens
 * РасчетСВ and writes the section tags. Each ExportSheet call then appends one ПерсСвСтрахЛиц
 * block for one person, and DoEndOfSheetAdding closes РасчетСВ, Документ and Файл. The fields set
 * in DoStartSheaf are read by every later call, so it must run before ExportSheet and
 * DoEndOfSheetAdding.
 */
using System;
using System.IO;
using System.Linq;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Export.Rsv
{
    /// <summary>
    /// структура файла выгрузки для формы Rsv_2022
    /// </summary>
    internal class Sheaf_Rsv_2022 : PfrExportSheafBase
    {
        #region Поля

        /// <summary>
        /// Only v504 has an explicit value, 504; None is 0 and is the field's default until
        /// BeforeStartSheaf sets it.
        /// </summary>
        protected enum EnVer { None, v504 = 504 }

        /// <summary>
        /// cFormVersion504 is written as ВерсФорм and cKnd as КНД in the header.
        /// </summary>
        protected const string
            cFormVersion502 = "5.02",
            cFormVersion503 = "5.03",
            cFormVersion504 = "5.04",
            cKnd = "1151111";

        protected Master_Rsv_2022 fMyMaster;
        /// <summary>
        /// Cell storage taken from the master; its cells are read as (60, n, 2) triples for the
        /// liquidation flag, place code, headcount and reorganization data.
        /// </summary>
        protected IKprCellsStorage fKprCells;
        /// <summary>
        /// Generated once in DoStartSheaf and used both as the output file name and as the ИдФайл
        /// attribute, so the two always match.
        /// </summary>
        protected string fFileID;
        /// <summary>
        /// True when cell (60, 5, 2) holds any non-empty string; it changes the period code and
        /// adds the СвРеоргЮЛ block for legal persons.
        /// </summary>
        protected bool fIsLiquidation;
        protected string fPlaceCode;
        protected int fPeriodYear;
        protected string fPeriodCode;
        /// <summary>
        /// When true, months whose sums are all zero are still written; it stays false when the
        /// master has no options record.
        /// </summary>
        protected bool fExportAllMonths;
        protected bool fIsCorrection;
        protected EnVer fVer;

        #endregion


        #region PfrExportSheafBase

        /// <summary>
        /// The base call runs first, then the version is fixed to v504, the only non-None value of
        /// EnVer.
        /// </summary>
        protected override void BeforeStartSheaf()
        {
            base.BeforeStartSheaf();

            //пока одна версия, заимплементим даже если одна
            fVer = EnVer.v504;
        }

        protected override void FillSchemaInfo()
        {
            base.FillSchemaInfo();

            EnVer ver = fVer;
            // The switch has only a default branch, so every value of fVer, None included, gets
            // the same schema; a new version needs its own case placed here.
            switch (ver)
            {
                //версия документа не определена - вернем дефолтное значение
                default:
                    Result.Schema = "NO_RASCHSV_1_162_00_05_04_06.xsd";
                    break;
            }

            // The output is checked with Schematron.
            Result.SchemaCheckMethod = SchemaCheckMethod.Schematron;
        }

        protected override void DoStartSheaf(object aAddInfo)
        {
            fMyMaster = Master as Master_Rsv_2022;
            fKprCells = fMyMaster.KprCells;

            // Any non-empty text in this cell counts as liquidation; its content is not read here.
            fIsLiquidation = fKprCells.GetString(60, 5, 2).NotNullOrEmpty();
            fPlaceCode = fKprCells.GetString(60, 610, 2);
            fPeriodYear = Master.Doc.Period.Year;
            // Depends on fIsLiquidation set just above and on the taxpayer nature, so this line
            // has to stay after that flag is read.
            fPeriodCode = GetPeriodCode(Master.Doc.Period, fIsLiquidation, Master.Subjects.Tp.Nature);

            fIsCorrection = Master.Doc.IsCorrection();

            fExportAllMonths = false;
            if (fMyMaster.OptionsRec != null)
            {
                fExportAllMonths = fMyMaster.OptionsRec.ExportAllMonths;
            }

            // The file goes into the master's folder as fFileID plus ".xml".
            fFileID = GenerateFileIDForImns("NO_RASCHSV_");
            string aPath = Path.Combine(Master.Folder, fFileID + ".xml");
            OpenXml(aPath, Stuff.Windows1251);
            fXml.StartXml();

            // WriteHeader leaves Файл and Документ open, and РасчетСВ opened here stays open too,
            // so section tags and every record from ExportSheet nest inside it until
            // DoEndOfSheetAdding closes all three in reverse order.
            WriteHeader();
            fXml.OpenNode("РасчетСВ");
            WriteSections12();
        }

        protected override void DoEndOfSheetAdding()
        {
            // Closing order mirrors the opening order in WriteHeader and DoStartSheaf: РасчетСВ,
            // then Документ, then Файл.
            fXml.CloseNode("РасчетСВ");

            fXml.CloseNode("Документ");
            fXml.CloseNode("Файл");
            fXml.EndXml();
        }

        public override void ExportSheet(ISDRootRecord aRecord, long aSubDocID, PfrSubDocType aSubDocType, Guid aPersonID, object aAddInfo)
        {
            //взвел данные, проверенные на корректность чтения
            RootRec rec = aRecord as RootRec;

            //проанализируем признак аннулирующей записи Rsv.RootRec.IsCancelling
            bool IsCancelling = false;
            // A record is treated as cancelling only in a correction document; in a primary
            // document its IsCancelling flag is ignored.
            if (fIsCorrection && rec.IsCancelling)
            {
                IsCancelling = true;
            }

            // The whole person block is written inside the sub-document range opened for aSubDocID
            // under "main".
            using (OpenSubdocRange(aSubDocID, "main"))
            {
                fXml.OpenNode("ПерсСвСтрахЛиц");
                if (IsCancelling)
                {
                    fXml.AddAttribute("ПрАннулир", "1");
                }

                fXml.OpenNode("ДанФЛПолуч");
                fXml.AddAttributeN("ИННФЛ", rec.Inn);
                fXml.AddAttribute("СНИЛС", rec.Snils);
                fXml.AddAttribute("ДатаРожд", rec.BirthDate.StableToString());
                fXml.AddAttribute("Гражд", Common.Dicts.CountriesDict.GetCodeByID(rec.CitizenshipID));
                fXml.AddAttribute("Пол", GenderToCode(rec.Gender));
                fXml.AddAttribute("КодВидДок", Common.Dicts.PassportTypesDict.GetCodeByID(rec.CertType));
                fXml.AddAttribute("СерНомДок", rec.SeriesNumber);
                WriteFioForImns(rec.Surname, rec.Name, rec.Patronymic, EnWriteFio.wfRRN);
                fXml.CloseNode();//ДанФЛПолуч

                // A cancelling record carries ПрАннулир="1" and the personal data but no payment
                // data.
                if (!IsCancelling)
                {
                    WritePayments(rec);
                }

                fXml.CloseNode();//ПерсСвСтрахЛиц
            }
        }

        private static string GenderToCode(BioGender aValue)
        {
            // Male gives "1", Female gives "2", and any other value gives an empty string.
            switch (aValue)
            {
                case BioGender.Male:
                    return "1";
                case BioGender.Female:
                    return "2";
            }

            return String.Empty;
        }

        private void WriteHeader()
        {
            fXml.OpenNode("Файл");

            // The form version is written as "5.04" whatever fVer holds.
            fXml.AddAttribute("ВерсФорм", cFormVersion504);

            fXml.AddAttribute("ВерсПрог", Exporter.GetVersionStringForExport());
            fXml.AddAttribute("ИдФайл", fFileID);

            fXml.OpenNode("Документ");
            fXml.AddAttribute("КНД", cKnd);
            fXml.AddAttribute("ДатаДок", DateDoc().StableToString());
            // НомКорр comes straight from the document's correction number, so a primary document
            // gets its own number as stored.
            fXml.AddAttribute("НомКорр", Master.Doc.CorrectionNumber.StableToString());
            fXml.AddAttribute("ОтчетГод", fPeriodYear.StableToString());
            fXml.AddAttribute("Период", fPeriodCode);
            fXml.AddAttribute("КодНО", Master.Subjects.Receiver.ToImns);
            fXml.AddAttribute("ПоМесту", fPlaceCode);
            Write_Taxpayer();
            WriteSigner();
        }

        private string GetPeriodCode(Common.Records.Period aPeriod, bool aIsLiquidation, PersonNature aNature)
        {
            #region поясняющий код

            // Outside liquidation a quarter maps to 21, 31, 33 or 34, for example Quartal3 gives
            // "33". A non-liquidation period that is not a quarter falls through to the nature
            // switch, which also matches only quarters, so it ends at "00".
            if (!aIsLiquidation)
            {
                //поясняющие коды
                //13 01.01-31.03
                //14 01.01-30.06
                //15 01.01-30.09
                //16 01.01-31.12
                switch (aPeriod.Month)
                {
                    case B2WMonth.Quartal1: return "21";
                    case B2WMonth.Quartal2: return "31";
                    case B2WMonth.Quartal3: return "33";
                    case B2WMonth.Quartal4: return "34";
                }
            }

            // Under liquidation the code depends on the taxpayer: a legal person with Quartal4
            // gives "90", a private person with Quartal2 gives "84". Any other nature gives "00".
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

            #endregion поясняющий код

            return "00";//календарный
        }

        private void Write_Taxpayer()
        {
            fXml.OpenNode("СвНП");
            // СрЧисл is read as a number from cell (60, 21, 2).
            fXml.AddAttributeN("СрЧисл", fKprCells.GetNuInt(60, 21, 2));
            fXml.AddAttributeN("Тлф", Master.Subjects.Tp.Phone);

            // Only legal and private persons get a branch; any other nature leaves СвНП with just
            // СрЧисл and Тлф.
            switch (Master.Subjects.Tp.Nature)
            {
                case PersonNature.LegalPerson:
                    Write_Taxpayer_Legal();
                    break;
                case PersonNature.PrivatePerson:
                    Write_Taxpayer_PrivatePerson();
                    break;
            }

            fXml.CloseNode(); //СвНП
        }

        private void Write_Taxpayer_Legal()
        {
            //ветка НПЮЛ
            fXml.OpenNode("НПЮЛ");
            fXml.AddAttribute("НаимОрг", Master.Subjects.Tp.Name);
            fXml.AddAttribute("ИННЮЛ", Master.Subjects.Tp.Inn);
            fXml.AddAttribute("КПП", Master.Subjects.Tp.Kpp);

            // The reorganization block is written only for liquidation, from cells (60, 7, 2),
            // (60, 8, 2) and (60, 10, 2).
            if (fIsLiquidation)
            {
                fXml.OpenNode("СвРеоргЮЛ");
                fXml.AddAttribute("ФормРеорг", fKprCells.GetString(60, 7, 2));//ФормРеорг
                fXml.AddAttributeN("ИННЮЛ", fKprCells.GetString(60, 8, 2));//ИННЮЛ
                fXml.AddAttributeN("КПП", fKprCells.GetString(60, 10, 2));//КППюл
                fXml.CloseNode();//СвРеоргЮЛ
            }
            fXml.CloseNode();//НПЮЛ
        }

        private void Write_Taxpayer_PrivatePerson()
        {
            //ветка НПФЛ
            fXml.OpenNode("НПФЛ");
            //ИННФЛ
            fXml.AddAttribute("ИННФЛ", Master.Subjects.Tp.Inn);
            //ФИО
            WriteFioForImns(Master.Subjects.Tp.Fio, "ФИО", EnWriteFio.wfRRN);

            fXml.CloseNode();//НПФЛ
        }

        private void WriteSigner()
        {
            fXml.OpenNode("Подписант");

            // Only the first signer in the list is used.
            var aSigner = Master.Subjects.Signers.FirstOrDefault();
            if (aSigner != null)
            {
                // A Boss signer is written with ПрПодп "1" and a name. Any other type gets "2", a
                // name only when its Fio is not empty, and a СвПред node with the document and
                // organization names.
                if (aSigner.SignerType == KprSignType.Boss)
                {
                    fXml.AddAttribute("ПрПодп", "1");
                    WriteFioForImns(aSigner.Fio, EnWriteFio.wfRRN);
                }
                else
                {
                    fXml.AddAttribute("ПрПодп", "2");//код лица на основании доверенности - представителя

                    if (!aSigner.Fio.IsEmpty())
                    {
                        WriteFioForImns(aSigner.Fio, EnWriteFio.wfRRN);
                    }

                    fXml.OpenNode("СвПред");
                    fXml.AddAttribute("НаимДок", aSigner.PresentDoc);

                    fXml.AddAttributeN("НаимОрг", aSigner.PresentOrgName);

                    fXml.CloseNode(); //СвПред
                }
            }
            else
            {
                // Missing signers raise an error, but the empty Подписант node is still written
                // and closed, so the XML stays well formed.
                AddError(ErrorLevel.Error, "В документе отсутствуют подписи.", ErrorFlags.None);
            }

            fXml.CloseNode(); //Подписант
        }

        /// <summary>
        /// Write_ВыплСВОПС
        /// </summary>
        private void WritePayments(RootRec aRecord)
        {
            //есть ли хоть что то к выгрузке
            //По ошибке нужно выгружать все месяцы, включая и нулевые.
            //Но согласно РТС документ не должен содержать нулевых сумм?
            bool aExportMainRecsAny;
            bool aExportAddRecsAny;
            // With fExportAllMonths a list counts when it has any record at all. Otherwise it
            // counts only when some record has a non-zero sum in month 1, 2 or 3 of the quarter.
            if (fExportAllMonths)
            {
                aExportMainRecsAny = aRecord.MainRecs.Count > 0;
                aExportAddRecsAny = aRecord.AddRecs.Count > 0;
            }
            else
            {
                aExportMainRecsAny = aRecord.MainRecs
                    .Any(x => !x.IsMonthContainsOnlyZeroSums(1) ||
                              !x.IsMonthContainsOnlyZeroSums(2) ||
                              !x.IsMonthContainsOnlyZeroSums(3));

                aExportAddRecsAny = aRecord.AddRecs
                    .Any(x => !x.IsMonthContainsOnlyZeroSums(1) ||
                              !x.IsMonthContainsOnlyZeroSums(2) ||
                              !x.IsMonthContainsOnlyZeroSums(3));
            }

            // With nothing to write, no СвВыплСВОПС node appears for this person.
            if (!aExportMainRecsAny && !aExportAddRecsAny)
            {
                return;
            }

            fXml.OpenNode("СвВыплСВОПС");

            // СвВыпл is opened whenever either list qualifies, so it can stay empty when only the
            // additional records have data.
            fXml.OpenNode("СвВыпл");
            foreach (MainRec mainRec in aRecord.MainRecs)
            {
                // Months are the quarter's positions 1 to 3, and each qualifying month becomes its
                // own СвВыплМК node.
                for (int month = 1; month <= 3; month++)
                {
                    if (fExportAllMonths || !mainRec.IsMonthContainsOnlyZeroSums(month))
                    {
                        fXml.OpenNode("СвВыплМК");
                        fXml.AddAttribute("Месяц", month.StableToString());
                        fXml.AddAttribute("КодКатЛиц", mainRec.Code);
                        // СумВыпл is always written with two decimals, while the three attributes
                        // below are added only when their value is non-zero.
                        fXml.AddAttribute("СумВыпл", mainRec.GetFees(month).StableToString(2, true));
                    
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

                        fXml.CloseNode();
                    }
                }
            }

            fXml.CloseNode();

            // ВыплСВДоп is skipped entirely unless the additional records qualify under the same
            // rule as above.
            if (aExportAddRecsAny)
            {
                fXml.OpenNode("ВыплСВДоп");
                foreach (AddRec addRec in aRecord.AddRecs)
                {
                    for (int month = 1; month <= 3; month++)
                    {
                        if (fExportAllMonths || !addRec.IsMonthContainsOnlyZeroSums(month))
                        {
                            fXml.OpenNode("ВыплСВДопМТ");
                            fXml.AddAttribute("Месяц", month.StableToString());
                            fXml.AddAttribute("КодСтрахЛиц", addRec.Code);
                            fXml.AddAttribute("ВыплСВ", addRec.GetFees(month).StableToString(2, true));
                            // Unlike the main records, both ВыплСВ and НачислСВ are written even
                            // when they are zero.
                            fXml.AddAttribute("НачислСВ", addRec.GetTax(month).StableToString(2, true));
                            fXml.CloseNode();
                        }
                    }
                }
                fXml.CloseNode(); //ВыплСВДоп
            }

            fXml.CloseNode();//СвВыплСВОПС
        }

        private void WriteSections12()
        {
            string[] paths;
            paths = new string[] { "/Файл/Документ/РасчетСВ/ОбязПлатСВ", "/Файл/Документ/РасчетСВ/ОбязПлатСВ_КФХ" };
            // Both paths sit under РасчетСВ, which DoStartSheaf opens just before calling this
            // method, so the tags produced here come ahead of all person blocks.
            ExportSubTagsByKprEngine(917, paths);
        }
        #endregion
    }
}
