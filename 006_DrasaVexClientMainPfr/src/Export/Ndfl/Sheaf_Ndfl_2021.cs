/*
 * Produces the 6-NDFL report as one Windows-1251 XML file. DoStartSheaf runs first: it caches the
 * master and its cell storage, derives the liquidation flag, place code and period code, and opens
 * the file named by the generated file ID. It then writes the Файл/Документ header with taxpayer
 * and signer, opens НДФЛ6.2 and writes sections 1 and 2 from cells. Each later ExportSheet call
 * appends one СправДох for a person record inside that still-open node. DoEndOfSheetAdding closes
 * НДФЛ6.2, Документ and Файл, so the three must run in that order and share fXml and the cached
 * fields.
 */
using System;


using System.IO;

using System.Linq;

using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021;
using DocSign = DrasaVex.Client.Main.Export.ExchangeSubjects.DocSign;

namespace DrasaVex.Client.Main.Pfr.Export.Ndfl
{
    /// <summary>
    /// Обработчик выгрузки расчета 6-НДФЛ в формате xml
    /// </summary>
    internal class Sheaf_Ndfl_2021 : PfrExportSheafBase
    {
        /// <summary>
        /// Written as ВерсФорм in the Файл header.
        /// </summary>
        protected const string cFormVersion = "5.01";
        /// <summary>
        /// Written as КНД in the Документ node.
        /// </summary>
        protected const string cKnd = "1151100";

        /// <summary>
        /// Generated once in DoStartSheaf and used both for the output file name (with .xml added)
        /// and as ИдФайл, so the two always match.
        /// </summary>
        protected string fFileID;
        /// <summary>
        /// Set in DoStartSheaf, like the fields below it; the header writers read them, so none of
        /// them holds a value before DoStartSheaf has run.
        /// </summary>
        protected Master_Ndfl_2021 fMyMaster;
        protected IKprCellsStorage fKprCells;
        /// <summary>
        /// True when cell (60, 10, 3) holds any text; it switches GetPeriodCode to its liquidation
        /// branch and makes Write_Taxpayer add СвРеоргЮЛ for a legal person.
        /// </summary>
        protected bool fIsLiquidation;
        /// <summary>
        /// Raw text of cell (60, 610, 3), written unchanged as ПоМесту.
        /// </summary>
        protected string fPlaceCode;
        protected int fPeriodYear;
        /// <summary>
        /// Result of GetPeriodCode, written as Период in the header.
        /// </summary>
        protected string fPeriodCode;
        protected bool fIsCorrection;

        #region Подготовка к формированию

        /// <summary>
        /// Adds this form's schema name to what the base class fills and asks for a classic XSD
        /// check of the result.
        /// </summary>
        protected override void FillSchemaInfo()
        {
            base.FillSchemaInfo();

            Result.Schema = "NO_NDFL6.2_1_231_00_05_01_01.xsd";
            Result.SchemaCheckMethod = SchemaCheckMethod.ClassicXsd;
        }


        // Формирование заголовка пачки
        protected override void DoStartSheaf(object aAddInfo)
        {
            // Master must be a Master_Ndfl_2021: the cast uses as, so any other master type gives
            // null here and the next line cannot read KprCells.
            fMyMaster = Master as Master_Ndfl_2021;
            fKprCells = fMyMaster.KprCells;

            // Any non-empty value in this cell counts as liquidation; Write_Taxpayer reads the
            // same cell again.
            fIsLiquidation = fKprCells.GetString(60, 10, 3, 0, 0).NotNullOrEmpty();
            fPlaceCode = fKprCells.GetString(60, 610, 3, 0, 0);
            // Used only by GetPeriodCode in the liquidation case, where a non-empty value takes
            // the place of the quarter-based code.
            string lLiqPeriodCode = fKprCells.GetString(60, 620, 3, 0, 0);

            fPeriodYear = Master.Doc.Period.Year;
            // The period code has to be known before WriteHeader runs, because the header writes
            // fPeriodCode.
            fPeriodCode = GetPeriodCode(Master.Doc.Period, fIsLiquidation, Master.Subjects.Tp.Nature, lLiqPeriodCode);
            fIsCorrection = Master.Doc.IsCorrection();

            // The file ID must exist before the path is built and before WriteHeader writes it as
            // ИдФайл.
            fFileID = GenerateFileIDForImns("NO_NDFL6.2_");
            string lMyPath = System.IO.Path.Combine(Master.Folder, fFileID + ".xml");
            OpenXml(lMyPath, Stuff.Windows1251);

            fXml.StartXml();

            // WriteHeader leaves Файл and Документ open; they are closed only in
            // DoEndOfSheetAdding.
            WriteHeader();

            // НДФЛ6.2 stays open after this method returns, so sections 1 and 2 come first and
            // each ExportSheet call then adds its СправДох after them inside the same node.
            fXml.OpenNode(@"НДФЛ6.2");
            WriteSection1();
            WriteSection2();
        }

        // Выполняется перед закрытием документа
        protected override void DoEndOfSheetAdding()
        {
            // Closes the nodes in reverse of the order DoStartSheaf opened them: НДФЛ6.2 first,
            // then Документ and Файл left open by WriteHeader.
            fXml.CloseNode(@"НДФЛ6.2");

            // Закрываем узлы Документ/Файл
            fXml.CloseNode(@"Документ");
            fXml.CloseNode(@"Файл");

            fXml.EndXml();
        }

        #endregion

        // Сборка данных из листа
        public override void ExportSheet(ISDRootRecord aRecord, long aSubDocID,
            PfrSubDocType aSubDocType, Guid aPersonID, object aAddInfo)
        {
            // The record is cast with as, so it must be a RootRec. The range opened below ties the
            // XML written here to the subdocument ID under the name "main".
            RootRec lRecord = aRecord as RootRec;
            FileRangesMap<AffectedArea>.RangeKeeper rng = OpenSubdocRange(aSubDocID, "main");
            try
            {

                fXml.OpenNode(@"СправДох");

                fXml.AddAttribute(@"НомСпр", lRecord.SheetNum.StableToString());

                // Source writes 00 and Cancelling writes 99. Correcting writes the record's own
                // correction number through NumToCode(2). Any other CorrType writes no НомКорр at
                // all.
                switch (lRecord.CorrType)
                {
                    case PfrCorrType.Source:
                        fXml.AddAttribute(@"НомКорр", "00");
                        break;
                    case PfrCorrType.Correcting:
                        // Тип корректировки CorrNum
                        // Указан порядковый номер корректировки
                        fXml.AddAttribute(@"НомКорр", lRecord.CorrNum.NumToCode(2));
                        break;
                    case PfrCorrType.Cancelling:
                        // Тип корректировки "Отмена", код 99
                        fXml.AddAttribute(@"НомКорр", "99");
                        break;

                }
                // The receiver block is written for every record, cancelling ones included.
                WriteSheet_IncomeReceiver(lRecord);

                // Сведения о доходах выгружаются только если не отмена
                if (lRecord.CorrType != PfrCorrType.Cancelling)
                {

                    // Обрабатываем каждый лист справки
                    foreach (SheetRec lSheet in lRecord.Sheets)
                    {
                        // Each sheet is recalculated before its values are read, so
                        // WriteSheet_IncomesInfo sees current sums; one СведДох is written per
                        // sheet, in list order.
                        lSheet.RecalcAutoCalc();
                        WriteSheet_IncomesInfo(lRecord, lSheet);
                    }
                }
                fXml.CloseNode(); // Close /СправДох
            }
            finally
            {
                // Disposing the range in finally ends it even when writing throws part way
                // through.
                if (null != (rng)) { rng.Dispose(); };
            }
        }

        /// <summary>
        /// Writes ПолучДох with the INN, status code, birth date, citizenship code, the name and,
        /// when present, the identity document.
        /// </summary>
        private void WriteSheet_IncomeReceiver(RootRec aRecord)
        {
            fXml.OpenNode(@"ПолучДох");
            fXml.AddAttributeN(@"ИННФЛ", aRecord.Inn);
            fXml.AddAttributeN(@"Статус", FormUtils.ResidentStatusToNuNum(aRecord.ResidentStatus).StableToString());
            fXml.AddAttribute(@"ДатаРожд", aRecord.BirthDate.StableToString());
            fXml.AddAttribute(@"Гражд", CountriesDict.GetCodeByID(aRecord.CitizenshipID));

            // Фамилия, имя и отчество получателя дохода на русском языке.
            WriteFioForImns(aRecord.Surname, aRecord.Name, aRecord.Patronymic, EnWriteFio.wfRRN);

            // Документ, удостоверяющий личность физического лица
            if (aRecord.PassportCertType.NotNullOrEmpty() ||
                aRecord.PassportSeries.NotNullOrEmpty() ||
                aRecord.PassportNumber.NotNullOrEmpty())
            {
                // The document node is written when at least one of type, series or number is
                // filled; series and number are joined through Stuff.Combine with a space between
                // them.
                fXml.OpenNode(@"УдЛичнФЛ");
                fXml.AddAttribute(@"КодУдЛичн", PassportTypesDict.GetCodeByID(aRecord.PassportCertType));
                fXml.AddAttribute(@"СерНомДок", Stuff.Combine(aRecord.PassportSeries, " ", aRecord.PassportNumber));
                fXml.CloseNode();
            }

            fXml.CloseNode(); // Close /ПолучДох
        }



        /// <summary>
        /// Writes one СведДох for a sheet: totals for its rate, optional annual deductions with
        /// notices, optional untaken amounts, then every income with its own deductions.
        /// </summary>
        private void WriteSheet_IncomesInfo(RootRec aRecord, SheetRec aSheet)
        {
            fXml.OpenNode(@"СведДох");
            fXml.AddAttribute(@"Ставка", aSheet.Rate.StableToString());

            fXml.OpenNode(@"СумИтНалПер");
            // Income and base sums are written with 2 decimals; the tax amounts that follow use 0.
            fXml.AddAttribute(@"СумДохОбщ", aSheet.TotalIncomesSum.StableToString(2, true));
            fXml.AddAttribute(@"НалБаза", aSheet.TaxingIncome.StableToString(2, true));
            fXml.AddAttribute(@"НалИсчисл", aSheet.CalculTax.StableToString(0, true));
            fXml.AddAttribute(@"НалУдерж", aSheet.TakenTax.StableToString(0, true));

            // The fixed advance comes from the sheet only for patent status; for every other
            // status, and for a null one through Denull, zero is written, so the attribute is
            // always present.
            if (aRecord.ResidentStatus.Denull() == PfrResidentStatus.Patent)
            {
                fXml.AddAttribute(@"АвансПлатФикс", aSheet.AdvancePayment.StableToString(0, true));
            }
            else
            {
                fXml.AddAttribute(@"АвансПлатФикс", (0m).StableToString(0, true));
            }

            fXml.AddAttribute(@"НалПеречисл", aSheet.TransferredTax.StableToString(0, true));
            fXml.AddAttribute(@"НалУдержЛиш", aSheet.OvertakenTax.StableToString(0, true));

            fXml.CloseNode();

            // НалВычССИ даем выводить только если есть какие-либо данные.
            if (NdflDicts.IsAnyYearDeductAllowed(aSheet.Rate) && aSheet.YDeducts.Count > 0)
            {
                // The block needs both a rate that allows annual deductions and at least one
                // annual deduction; notices are written only inside it, so a sheet that has
                // notices but no annual deductions exports none of them.
                fXml.OpenNode(@"НалВычССИ");
                foreach (YDeductRec lDeductInfo in aSheet.YDeducts)
                {
                    fXml.OpenNode(@"ПредВычССИ");
                    fXml.AddAttribute(@"КодВычет", NdflDicts.DeductIDToCode(lDeductInfo.DeductID));
                    fXml.AddAttribute(@"СумВычет", lDeductInfo.Sum.StableToString(2, true));
                    fXml.CloseNode();
                }
                foreach (NotifRec lDeductNotif in aSheet.Notifs)
                    WriteDeductNotif(lDeductNotif, @"УведВыч");
                fXml.CloseNode();
            }

            // The untaken block appears when either amount is non-zero; for example untaken income
            // 1000 with untaken tax 0 still writes it.
            if (aSheet.NonTakenIncome != 0 || aSheet.NonTakenTax != 0)
            {
                fXml.OpenNode(@"СумДохНеУд");
                fXml.AddAttribute(@"СумДохНеУдерж", aSheet.NonTakenIncome);
                fXml.AddAttribute(@"СумНеУдНал", aSheet.NonTakenTax);
                fXml.CloseNode();
            }

            StructuredIncomes lIncomes = aSheet.StructuredIncomes;

            // ДохВыч is always opened, so a sheet without incomes still gets an empty ДохВыч.
            fXml.OpenNode(@"ДохВыч");
            foreach (StructuredIncomes.TIncome lIncome in lIncomes.AllIncomes())
            {
                fXml.OpenNode(@"СвСумДох");
                // The month comes from the income's parent group, not from the income itself.
                fXml.AddAttribute(@"Месяц", lIncome.Parent.MonthNum.ToNumCode(2));
                fXml.AddAttribute(@"КодДоход", NdflDicts.IncomeIDToCode(lIncome.ID));
                fXml.AddAttribute(@"СумДоход", lIncome.Sum.StableToString(2, true));

                foreach (StructuredIncomes.TDeduct lDeduct in lIncome.Deducts)
                {
                    fXml.OpenNode(@"СвСумВыч");
                    fXml.AddAttribute(@"КодВычет", NdflDicts.DeductIDToCode(lDeduct.ID));
                    fXml.AddAttribute(@"СумВычет", lDeduct.Sum.StableToString(2, true));
                    fXml.CloseNode();
                }
                fXml.CloseNode();
            }
            fXml.CloseNode();

            // Closes СведДох.
            fXml.CloseNode();
        }

        /// <summary>
        /// Writes one notice under the given node name. The kind code is 1, 2 or 3 by DocType; any
        /// other DocType leaves lKind null when it is passed to AddAttribute.
        /// </summary>
        private void WriteDeductNotif(NotifRec aNotif, string aNodeName)
        {
            fXml.OpenNode(aNodeName);

            // Код вида уведомления (определяется по DocType записи)
            string lKind = null;
            switch (aNotif.DocType)
            {
                case EnNdflNotifType.PropertyNotif:
                    lKind = "1"; break;
                case EnNdflNotifType.SocialNotif:
                    lKind = "2"; break;
                case EnNdflNotifType.AdvancesNotif:
                    lKind = "3"; break;
            }

            fXml.AddAttribute("КодВидУвед", lKind);
            fXml.AddAttribute("НомерУвед", aNotif.Number);
            fXml.AddAttribute("ДатаУвед", aNotif.IssueDate.StableToString());
            fXml.AddAttribute("НОУвед", aNotif.ImnsNum);
            fXml.CloseNode();
        }

        /// <summary>
        /// Opens Файл and Документ and leaves both open; the braces only group the lines and close
        /// nothing.
        /// </summary>
        private void WriteHeader()
        {
            fXml.OpenNode(@"Файл");
            {
                fXml.AddAttribute(@"ВерсФорм", cFormVersion);
                fXml.AddAttribute(@"ВерсПрог", Exporter.GetVersionStringForExport());
                fXml.AddAttribute(@"ИдФайл", fFileID);

                fXml.OpenNode(@"Документ");
                fXml.AddAttribute(@"КНД", cKnd);
                // The document date comes from DateDoc and the report year from the document
                // period.
                fXml.AddAttribute(@"ДатаДок", DateDoc().StableToString());
                fXml.AddAttribute(@"ОтчетГод", Master.Doc.Period.Year.StableToString());
                fXml.AddAttribute(@"Период", fPeriodCode);
                fXml.AddAttribute(@"КодНО", Master.Subjects.Receiver.ToImns);
                fXml.AddAttribute(@"НомКорр", Master.Doc.CorrectionNumber.StableToString());
                fXml.AddAttribute(@"ПоМесту", fPlaceCode);

                // Taxpayer, then signer, both as children of Документ.
                Write_Taxpayer();
                WriteSigner();
            }
        }

        /// <summary>
        /// Picks the code from the quarter in aPeriod. Outside liquidation, Quartal2 gives 31. In
        /// liquidation, a non-empty aLiquidationPeriodCode is returned as is; otherwise the quarter
        /// decides, so liquidation with an empty cell in Quartal4 gives 90. A month outside the
        /// four quarters reaches the final return in either branch and gives 00.
        /// </summary>
        private string GetPeriodCode(Period aPeriod, bool aIsLiquidation, PersonNature aNature, string aLiquidationPeriodCode = null)
        {
            if (!aIsLiquidation)
                switch (aPeriod.Month)
                {
                    case B2WMonth.Quartal1: return "21";
                    case B2WMonth.Quartal2: return "31";
                    case B2WMonth.Quartal3: return "33";
                    case B2WMonth.Quartal4: return "34";
                }
            else
            {
                // Если значение не получено из ячейки, то задается исходя из месяца.
                if (aLiquidationPeriodCode.NotNullOrEmpty())
                    return aLiquidationPeriodCode;

                switch (aPeriod.Month)
                {
                    case B2WMonth.Quartal1: return "51";
                    case B2WMonth.Quartal2: return "52";
                    case B2WMonth.Quartal3: return "53";
                    case B2WMonth.Quartal4: return "90";
                }
            }

            return "00";
        }

        /// <summary>
        /// Writes СвНП. ОКТМО comes from cell (60, 15, 3) when cell (60, 10, 3) equals "9",
        /// otherwise from the taxpayer record.
        /// </summary>
        private void Write_Taxpayer()
        {
            fXml.OpenNode(@"СвНП");
            if (fKprCells.GetString(60, 10, 3, 0, 0) == "9")
            {
                fXml.AddAttribute(@"ОКТМО", fKprCells.GetString(60, 15, 3, 0, 0));
            }
            else
            {
                fXml.AddAttribute(@"ОКТМО", Master.Subjects.Tp.OKTMO);
            }

            fXml.AddAttributeN(@"Тлф", Master.Subjects.Tp.Phone);
            // Only LegalPerson and PrivatePerson write a child node; any other nature leaves СвНП
            // with only ОКТМО and phone.
            switch (Master.Subjects.Tp.Nature)
            {
                case PersonNature.LegalPerson:
                    {
                        fXml.OpenNode(@"НПЮЛ");
                        fXml.AddAttribute(@"НаимОрг", Master.Subjects.Tp.Name);
                        fXml.AddAttribute(@"ИННЮЛ", Master.Subjects.Tp.Inn);
                        fXml.AddAttribute(@"КПП", Master.Subjects.Tp.Kpp);

                        // The value of cell (60, 10, 3) that set fIsLiquidation is written here as
                        // ФормРеорг, with INN and KPP taken from cells 12 and 14 of the same
                        // block.
                        if (fIsLiquidation)
                        {
                            fXml.OpenNode(@"СвРеоргЮЛ");
                            fXml.AddAttribute(@"ФормРеорг", fKprCells.GetString(60, 10, 3, 0, 0));
                            fXml.AddAttributeN(@"ИННЮЛ", fKprCells.GetString(60, 12, 3, 0, 0));
                            fXml.AddAttributeN(@"КПП", fKprCells.GetString(60, 14, 3, 0, 0));
                            fXml.CloseNode(); // СвРеоргЮЛ
                        }
                        fXml.CloseNode(); // НПЮЛ
                        break;
                    }
                case PersonNature.PrivatePerson:
                    {
                        fXml.OpenNode(@"НПФЛ");
                        fXml.AddAttribute(@"ИННФЛ", Master.Subjects.Tp.Inn);

                        // ФИО в новом формате запишется из этого значения
                        WriteFioForImns(Master.Subjects.Tp.Fio, EnWriteFio.wfRRN);
                        fXml.CloseNode();
                        break;
                    }
            }
            fXml.CloseNode(); // СвНП
        }

        /// <summary>
        /// Writes Подписант from the first signer only. A Boss signer gives ПрПодп 1 and the name.
        /// Any other signer type gives 2, the name and an СвПред node with the document and
        /// organisation name. With no signers, only a warning is recorded and an empty Подписант is
        /// still written.
        /// </summary>
        private void WriteSigner()
        {
            fXml.OpenNode(@"Подписант");

            DocSign lSignInfo = Master.Subjects.Signers.FirstOrDefault();
            if (lSignInfo != null)
            {
                if (lSignInfo.SignerType == KprSignType.Boss)
                {
                    fXml.AddAttribute(@"ПрПодп", "1");
                    // ФИО в новом формате запишется из этого значения
                    WriteFioForImns(lSignInfo.Fio, EnWriteFio.wfRRN);
                }
                else
                {
                    fXml.AddAttribute(@"ПрПодп", "2");
                    // ФИО в новом формате запишется из этого значения
                    WriteFioForImns(lSignInfo.Fio, EnWriteFio.wfRRN);
                    fXml.OpenNode(@"СвПред");
                    fXml.AddAttribute(@"НаимДок", lSignInfo.PresentDoc);
                    fXml.AddAttributeN(@"НаимОрг", lSignInfo.PresentOrgName);
                    fXml.CloseNode(); // СвПред
                }
            }
            else
                AddError(ErrorLevel.Warning, "В документе отсутствуют подписи.");

            fXml.CloseNode(); // Подписант
        }

        private void WriteSection1()
        {
            // Writes one ОбязНА per section 1 sheet: the KBK and the two totals, then the
            // non-empty rows of the tables read at 6 and 11 as СведСумНалУд and СведСумНалВоз.
            int lSheetsCount = fKprCells.GetSheetsCount(1);
            for (int lSheetIx = 0; lSheetIx < lSheetsCount; lSheetIx++)
            {
                fXml.OpenNode(@"ОбязНА");
                fXml.AddAttribute(@"КБК", fKprCells.GetString(1, 2, 4, lSheetIx, 0));
                fXml.AddAttribute(@"СумНалУд", fKprCells.GetMoney(1, 3, 4, lSheetIx, 0, 0));
                fXml.AddAttribute(@"СумНалВоз", fKprCells.GetMoney(1, 8, 4, lSheetIx, 0, 0));

                int lRowsCount = fKprCells.GetRowsCount(1, lSheetIx, 6);
                for (int lRowIx = 0; lRowIx < lRowsCount; lRowIx++)
                {
                    // Empty rows are skipped; for example three rows with one empty write two
                    // entries.
                    if (!fKprCells.IsRowEmpty(1, lSheetIx, 6, lRowIx))
                    {
                        fXml.OpenNode(@"СведСумНалУд");
                        // Dates are written in Russian format.
                        fXml.AddAttribute(@"СрокНал", fKprCells.GetDate(1, 6, 2, lSheetIx, lRowIx), XmlDateFormat.Russian);
                        fXml.AddAttribute(@"СумНал", fKprCells.GetMoney(1, 6, 4, lSheetIx, lRowIx, 0));
                        fXml.CloseNode(); // СведСумНалУд
                    }
                }

                lRowsCount = fKprCells.GetRowsCount(1, lSheetIx, 11);
                for (int lRowIx = 0; lRowIx < lRowsCount; lRowIx++)
                {
                    if (!fKprCells.IsRowEmpty(1, lSheetIx, 11, lRowIx))
                    {
                        fXml.OpenNode(@"СведСумНалВоз");
                        fXml.AddAttribute(@"ДатаВозвр", fKprCells.GetDate(1, 11, 2, lSheetIx, lRowIx), XmlDateFormat.Russian);
                        fXml.AddAttribute(@"СумНал", fKprCells.GetMoney(1, 11, 4, lSheetIx, lRowIx, 0));
                        fXml.CloseNode(); // СведСумНалВоз
                    }
                }

                fXml.CloseNode(); // ОбязНА
            }
        }

        /// <summary>
        /// Writes one РасчСумНал per section 2 sheet, but only when the sheet holds some data.
        /// </summary>
        private void WriteSection2()
        {
            int lSheetsCount = fKprCells.GetSheetsCount(2);
            for (int lSheetIx = 0; lSheetIx < lSheetsCount; lSheetIx++)
            {
                // lWrite turns true as soon as any listed cell is non-empty or non-zero. For
                // example, a sheet where only КолФЛ is 5 is written with all other sums as zero,
                // while a sheet whose cells are all blank or zero is skipped.
                bool lWrite = false;
                // Быстрая проверка наличия каких-либо данных на листе.
                lWrite |= fKprCells.GetString(2, 1, 3, lSheetIx, 0).NotNullOrEmpty(); // Ставка
                lWrite |= fKprCells.GetString(2, 2, 3, lSheetIx, 0).NotNullOrEmpty(); // КБК
                lWrite |= fKprCells.GetMoney(2, 5, 3, lSheetIx, 0, 0) != 0; // СумНачислНач
                lWrite |= fKprCells.GetMoney(2, 7, 3, lSheetIx, 0, 0) != 0; // СумНачислДив
                lWrite |= fKprCells.GetMoney(2, 8, 3, lSheetIx, 0, 0) != 0; // СумНачислДог
                lWrite |= fKprCells.GetMoney(2, 9, 3, lSheetIx, 0, 0) != 0; // СумНачислРаб
                lWrite |= fKprCells.GetInt(2, 10, 3, lSheetIx, 0, 0) != 0; // КолФЛ
                lWrite |= fKprCells.GetMoney(2, 11, 3, lSheetIx, 0, 0) != 0; // СумВыч
                lWrite |= fKprCells.GetMoney(2, 12, 3, lSheetIx, 0, 0) != 0; // СумНалИсч
                lWrite |= fKprCells.GetMoney(2, 13, 3, lSheetIx, 0, 0) != 0; // СумНалИсчДив
                lWrite |= fKprCells.GetMoney(2, 14, 3, lSheetIx, 0, 0) != 0; // СумФикс
                lWrite |= fKprCells.GetMoney(2, 15, 3, lSheetIx, 0, 0) != 0; // СумНалУдерж
                lWrite |= fKprCells.GetMoney(2, 16, 3, lSheetIx, 0, 0) != 0; // СумНалНеУдерж
                lWrite |= fKprCells.GetMoney(2, 17, 3, lSheetIx, 0, 0) != 0; // СумНалИзлУдерж
                lWrite |= fKprCells.GetMoney(2, 18, 3, lSheetIx, 0, 0) != 0; // СумНалВозвр

                if (lWrite)
                {
                    // Writes the same cells that were checked above, each read a second time.
                    fXml.OpenNode(@"РасчСумНал");
                    fXml.AddAttribute(@"Ставка", fKprCells.GetString(2, 1, 3, lSheetIx, 0));
                    fXml.AddAttribute(@"КБК", fKprCells.GetString(2, 2, 3, lSheetIx, 0));
                    fXml.AddAttribute(@"СумНачислНач", fKprCells.GetMoney(2, 5, 3, lSheetIx, 0, 0));
                    fXml.AddAttribute(@"СумНачислДив", fKprCells.GetMoney(2, 7, 3, lSheetIx, 0, 0));
                    fXml.AddAttribute(@"СумНачислДог", fKprCells.GetMoney(2, 8, 3, lSheetIx, 0, 0));
                    fXml.AddAttribute(@"СумНачислРаб", fKprCells.GetMoney(2, 9, 3, lSheetIx, 0, 0));
                    fXml.AddAttribute(@"КолФЛ", fKprCells.GetInt(2, 10, 3, lSheetIx, 0, 0));
                    fXml.AddAttribute(@"СумВыч", fKprCells.GetMoney(2, 11, 3, lSheetIx, 0, 0));
                    fXml.AddAttribute(@"СумНалИсч", fKprCells.GetMoney(2, 12, 3, lSheetIx, 0, 0));
                    fXml.AddAttribute(@"СумНалИсчДив", fKprCells.GetMoney(2, 13, 3, lSheetIx, 0, 0));
                    fXml.AddAttribute(@"СумФикс", fKprCells.GetMoney(2, 14, 3, lSheetIx, 0, 0));
                    fXml.AddAttribute(@"СумНалУдерж", fKprCells.GetMoney(2, 15, 3, lSheetIx, 0, 0));
                    fXml.AddAttribute(@"СумНалНеУдерж", fKprCells.GetMoney(2, 16, 3, lSheetIx, 0, 0));
                    fXml.AddAttribute(@"СумНалИзлУдерж", fKprCells.GetMoney(2, 17, 3, lSheetIx, 0, 0));
                    fXml.AddAttribute(@"СумНалВозвр", fKprCells.GetMoney(2, 18, 3, lSheetIx, 0, 0));
                    fXml.CloseNode(); // РасчСумНал
                }
            }
        }
    }
}
