/*
 * Writes an XML file for a tax authority, encoded in Windows-1251, with one "Файл" root that holds
 * one "Документ" element per exported record. DoStartSheaf runs first: it takes the typed master
 * and the payment indicator, makes the file ID, opens the file and writes the root header, the
 * "СвРекв" block and the signer. Each ExportSheet call then adds one document built from a
 * RootRec, its taxpayer block, income receiver block and per-sheet income blocks.
 * DoEndOfSheetAdding closes the root that WriteHeader left open. Every helper pairs its own
 * OpenNode and CloseNode calls, so the element nesting follows the call order.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.Export;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Export;
using DrasaVex.Enums;
using DocSign = DrasaVex.Client.Main.Export.ExchangeSubjects.DocSign;


namespace DrasaVex.Client.Main.Pfr.Export.Ndfl
{
    class Sheaf_Ndfl_2015 : PfrExportSheafBase
    {
        /// <summary>
        /// Written as the "ВерсФорм" attribute of the root element.
        /// </summary>
        protected const string cFormVersion = "5.05";
        /// <summary>
        /// Written as the "КНД" attribute of every "Документ" element.
        /// </summary>
        protected const string cKnd = "1151078";

        /// <summary>
        /// Typed view of Master, set in DoStartSheaf; the "as" cast leaves it null when Master is
        /// of another type, and the reorganisation checks read OptionsRec through it.
        /// </summary>
        protected Master_Ndfl_2015 fMyMaster;
        /// <summary>
        /// Set once per sheaf and written twice: as "ПризнакФ" in the header and as "Признак" in
        /// each document.
        /// </summary>
        protected EnPaymentIndicator fPaymentIndicator;
        /// <summary>
        /// Used both as the output file name and as the "ИдФайл" attribute, so the two always
        /// match.
        /// </summary>
        protected string fFileID;

        /// <summary>
        /// Calls the base first, so the schema name and check method set here are assigned after
        /// whatever the base fills in.
        /// </summary>
        protected override void FillSchemaInfo()
        {
            base.FillSchemaInfo();

            Result.Schema = @"NO_NDFL2_1_399_00_05_05_01.xsd";
            Result.SchemaCheckMethod = SchemaCheckMethod.ClassicXsd;
        }

        #region StartExporting/EndExporting
        protected override void DoStartSheaf(object aAddInfo)
        {
            fMyMaster = Master as Master_Ndfl_2015;
            // Unboxing cast: aAddInfo must be a boxed EnPaymentIndicator, or the cast throws
            // before any file is opened.
            fPaymentIndicator = (EnPaymentIndicator)aAddInfo;

            // The prefix passed here starts the generated ID, which also becomes the file name
            // below.
            fFileID = base.GenerateFileIDForImns("NO_NDFL2_");

            string st = System.IO.Path.Combine(Master.Folder, fFileID + ".xml");
            OpenXml(st, Stuff.Windows1251);
            fXml.StartXml();

            // Leaves the "Файл" element open so that documents added by ExportSheet nest inside
            // it.
            WriteHeader();
        }

        /// <summary>
        /// Closes the "Файл" root opened in WriteHeader, then finishes the document; it must run
        /// after the last ExportSheet call.
        /// </summary>
        protected override void DoEndOfSheetAdding()
        {
            fXml.CloseNode("Файл");

            fXml.EndXml();
        }
        #endregion

        #region ExportSheet
        public override void ExportSheet(DrasaVex.Client.Main.Pfr.SDCore.ISDRootRecord aRecord, long aSubDocID, PfrSubDocType aSubDocType,
           Guid aPersonID, object aAddInfo)
        {
            // A record of another type becomes null here and fails on the first member read below.
            RootRec xRecord = aRecord as RootRec;

            fXml.OpenNode("Документ");

                fXml.AddAttribute("КНД", cKnd);
                fXml.AddAttribute("ДатаДок", Stable.StableToString(DateDoc()));
                fXml.AddAttribute("НомСпр", Stable.StableToString(xRecord.SheetNum));
                fXml.AddAttribute("ОтчетГод", Stable.StableToString(Master.Doc.Period.Year));
                fXml.AddAttribute("Признак", Stable.StableToString(FormUtils.PaymentIndicatorToNum(fPaymentIndicator)));

                // Source writes "00", Correcting writes CorrNum through Stuff.NumToCode with width
                // 2, and None writes "99". Any other CorrType value writes no "НомКорр" attribute.
                switch (xRecord.CorrType)
                {
                    case PfrCorrType.Source:
                        fXml.AddAttribute("НомКорр", "00");
                        break;
                    case PfrCorrType.Correcting:
                        fXml.AddAttribute("НомКорр", Stuff.NumToCode(xRecord.CorrNum, 2));
                        break;
                    case PfrCorrType.None:
                        fXml.AddAttribute("НомКорр", "99");
                        break;
                }
                fXml.AddAttribute("КодНО", Master.Subjects.Receiver.ToImns);

                // Taxpayer data comes from the master, so every document in the file repeats the
                // same "СвНА" block.
                WriteSheet_Taxpayer();
                WriteSheet_IncomeReceiver(xRecord);

                // With CorrType None, the document carries only the taxpayer and receiver blocks
                // and has no income sections.
                if (xRecord.CorrType != PfrCorrType.None)
                {
                    foreach (SheetRec xSheet in xRecord.Sheets)
                    {
                        // Recalculates the sheet before it is written, so the totals in
                        // "СумИтНалПер" come from the sheet's current data.
                        xSheet.RecalcAutoCalc();

                        WriteSheet_IncomesInfo(xRecord, xSheet);
                    }
                }

            fXml.CloseNode();
        }

        /// <summary>
        /// Writes the tax-agent block with a child chosen by the taxpayer's nature; a nature other
        /// than LegalPerson or PrivatePerson gives a "СвНА" with only its own attributes.
        /// </summary>
        private void WriteSheet_Taxpayer()
        {
            fXml.OpenNode("СвНА");
                fXml.AddAttribute("ОКТМО", Master.Subjects.Tp.OKTMO);
                fXml.AddAttributeN("Тлф", Master.Subjects.Tp.Phone);
            
                switch (Master.Subjects.Tp.Nature)
                {
                    case PersonNature.LegalPerson:
                        fXml.OpenNode("СвНАЮЛ");
                            fXml.AddAttribute("НаимОрг", Master.Subjects.Tp.Name);
                            fXml.AddAttribute("ИННЮЛ", Master.Subjects.Tp.Inn);
                            fXml.AddAttribute("КПП", Master.Subjects.Tp.Kpp);
                            // The reorganisation node is written only when the master's options
                            // flag it, and the same logic appears in WriteTaxpayerInfo.
                            if (fMyMaster.OptionsRec.IsReorg)
                            {
                                fXml.OpenNode("СвРеоргЮЛ");
                                    fXml.AddAttribute("ФормРеорг", Stable.StableToString((int)fMyMaster.OptionsRec.ReorgType));
                                    fXml.AddAttributeN("ИННЮЛ", fMyMaster.OptionsRec.ReorgInn);
                                    fXml.AddAttributeN("КПП", fMyMaster.OptionsRec.ReorgKpp);
                                fXml.CloseNode();
                            }

                        fXml.CloseNode();
                        break;
                    case PersonNature.PrivatePerson:
                        fXml.OpenNode("СвФЛ");
                            fXml.AddAttribute("ИННФЛ", Master.Subjects.Tp.Inn);
                            WriteFioForImns(Master.Subjects.Tp.Fio, EnWriteFio.wfRRN);
                        fXml.CloseNode();

                        break;
                }
            fXml.CloseNode();
        }

        /// <summary>
        /// Writes the income receiver's identity from the record's own fields, independent of the
        /// master.
        /// </summary>
        private void WriteSheet_IncomeReceiver(RootRec aRecord)
        {
            fXml.OpenNode("ПолучДох");
                fXml.AddAttribute("ИННФЛ", aRecord.Inn);
                fXml.AddAttributeN("ИННИно", aRecord.ForeignInn);

                fXml.AddAttributeN("Статус", Stable.StableToString(FormUtils.ResidentStatusToNuNum(aRecord.ResidentStatus)));
                fXml.AddAttribute("ДатаРожд", Stable.StableToString(aRecord.BirthDate));
                fXml.AddAttribute("Гражд", CountriesDict.GetCodeByID(aRecord.CitizenshipID));

                WriteFioForImns(aRecord.Surname, aRecord.Name, aRecord.Patronymic, EnWriteFio.wfRRN);

                // The identity-document node is written if any one of the three passport fields is
                // filled. Series and number are joined with a space; for example, series "45 01"
                // and number "123456" give "45 01 123456".
                if (Stuff.NotNullOrEmpty(aRecord.PassportCertType) || Stuff.NotNullOrEmpty(aRecord.PassportSeries) || 
                    Stuff.NotNullOrEmpty(aRecord.PassportNumber))
                {
                    fXml.OpenNode("УдЛичнФЛ");
                        fXml.AddAttribute("КодУдЛичн", PassportTypesDict.GetCodeByID(aRecord.PassportCertType));
                        fXml.AddAttribute("СерНомДок", Stuff.Combine(aRecord.PassportSeries, " ", aRecord.PassportNumber));
                    fXml.CloseNode();
                }

            fXml.CloseNode();
        }

        /// <summary>
        /// Writes one "СведДох" block per sheet in this fixed order: the income list, the year
        /// deductions with their notifications, then the totals.
        /// </summary>
        private void WriteSheet_IncomesInfo(RootRec aRecord, SheetRec aSheet)
        {
            fXml.OpenNode("СведДох");
                fXml.AddAttribute("Ставка", Stable.StableToString(aSheet.Rate));
                StructuredIncomes xStruct = aSheet.StructuredIncomes;
                // The "ДохВыч" container is skipped entirely when the sheet has no incomes, rather
                // than written empty.
                if (xStruct.AllIncomesCount() > 0)
                {
                    fXml.OpenNode("ДохВыч");
                        foreach (var xIncome in xStruct.AllIncomes())
                        {
                            fXml.OpenNode("СвСумДох");
                                // The month comes from the parent of each income entry, formatted
                                // as a two-digit code, so month 3 becomes "03".
                                fXml.AddAttribute("Месяц", Stable.ToNumCode(xIncome.Parent.MonthNum, 2));
                                fXml.AddAttribute("КодДоход", NdflDicts.IncomeIDToCode(xIncome.ID));
                                fXml.AddAttribute("СумДоход", Stable.StableToString(xIncome.Sum, 2, true));

                                foreach (var xDeduct in xIncome.Deducts)
                                {
                                    fXml.OpenNode("СвСумВыч");
                                        fXml.AddAttribute("КодВычет", NdflDicts.DeductIDToCode(xDeduct.ID));
                                        fXml.AddAttribute("СумВычет", Stable.StableToString(xDeduct.Sum, 2, true));
                                    fXml.CloseNode();
                                }
                            fXml.CloseNode();
                        }
                    fXml.CloseNode();
                }

                // Year deductions are written only when the sheet's rate allows them and at least
                // one exists. Social and property notifications are written only inside this
                // block, so a sheet with such notifications but no year deductions exports none of
                // them.
                if (NdflDicts.IsAnyYearDeductAllowed(aSheet.Rate) && aSheet.YDeducts.Count > 0)
                {
                    fXml.OpenNode("НалВычССИ");

                        foreach (var xYDeduct in aSheet.YDeducts)
                        {
                            fXml.OpenNode("ПредВычССИ");
                                fXml.AddAttribute("КодВычет", NdflDicts.DeductIDToCode(xYDeduct.DeductID));
                                fXml.AddAttribute("СумВычет", Stable.StableToString(xYDeduct.Sum, 2, true));
                            fXml.CloseNode();
                        }

                        // All social notifications are written first, then all property
                        // notifications, whatever their order in Notifs.
                        foreach (NotifRec xNotif in aSheet.Notifs.Where(x => x.DocType == EnNdflNotifType.SocialNotif))
                        {
                            WriteDeductNotif(xNotif, "УведСоцВыч");
                        }

                        foreach (NotifRec xNotif in aSheet.Notifs.Where(x => x.DocType == EnNdflNotifType.PropertyNotif))
                        {
                            WriteDeductNotif(xNotif, "УведИмущВыч");
                        }

                    fXml.CloseNode();
                }

                // Money sums are written with 2 decimals, while tax figures use 0 decimals.
                fXml.OpenNode("СумИтНалПер");
                    fXml.AddAttribute("СумДохОбщ", Stable.StableToString(aSheet.TotalIncomesSum, 2, true));
                    fXml.AddAttribute("НалБаза", Stable.StableToString(aSheet.TaxingIncome, 2, true));
                    fXml.AddAttribute("НалИсчисл", Stable.StableToString(aSheet.CalculTax, 0, true));

                    // The advance attribute is always present: it holds the sheet's value only for
                    // Patent resident status, and 0 for every other status, including an unset
                    // one.
                    if (aRecord.ResidentStatus.Denull() == PfrResidentStatus.Patent)
                    {
                        fXml.AddAttribute("АвансПлатФикс", Stable.StableToString(aSheet.AdvancePayemnt, 0, true));
                    }
                    else
                    {
                        fXml.AddAttribute("АвансПлатФикс", Stable.StableToString(0M, 0, true));
                    }

                    fXml.AddAttribute("НалУдерж", Stable.StableToString(aSheet.TakenTax, 0, true));
                    fXml.AddAttribute("НалПеречисл", Stable.StableToString(aSheet.TransferredTax, 0, true));
                    fXml.AddAttribute("НалУдержЛиш", Stable.StableToString(aSheet.OvertakenTax, 0, true));
                    fXml.AddAttribute("НалНеУдерж", Stable.StableToString(aSheet.NonTakenTax, 0, true));

                    // Only the first advances notification is written, and it sits inside the
                    // totals node after all of its attributes.
                    NotifRec xAdvanceNotif = aSheet.Notifs.FirstOrDefault(x => x.DocType == EnNdflNotifType.AdvancesNotif);
                    if (xAdvanceNotif != null)
                    {
                        WriteDeductNotif(xAdvanceNotif, "УведФиксПлат");
                    }

                fXml.CloseNode();
            fXml.CloseNode();
        }

        /// <summary>
        /// Shared writer for social, property and advances notifications; the caller picks the
        /// element name.
        /// </summary>
        private void WriteDeductNotif(NotifRec aNotif, string aNodeName)
        {
            fXml.OpenNode(aNodeName);
                fXml.AddAttribute("НомерУвед", aNotif.Number);
                fXml.AddAttribute("ДатаУвед", Stable.StableToString(aNotif.IssueDate));
                fXml.AddAttribute("ИФНСУвед", aNotif.ImnsNum);
            fXml.CloseNode();
        }

        /// <summary>
        /// Opens the root and does not close it; DoEndOfSheetAdding closes it after all documents
        /// are added.
        /// </summary>
        private void WriteHeader()
        {
            fXml.OpenNode("Файл");
            fXml.AddAttribute("ВерсФорм", cFormVersion);
            fXml.AddAttribute("ВерсПрог", Exporter.GetVersionStringForExport());
            fXml.AddAttribute("ИдФайл", fFileID);

            WriteTaxpayerInfo();
        }

        /// <summary>
        /// Writes the header requisites block. The reporting year and indicator match what each
        /// document repeats, so the header and documents agree within one file.
        /// </summary>
        private void WriteTaxpayerInfo()
        {
            fXml.OpenNode("СвРекв");
            fXml.AddAttribute("ОКТМО", Master.Subjects.Tp.OKTMO);
            fXml.AddAttribute("ОтчетГод", Stable.StableToString(Master.Doc.Period.Year));
            fXml.AddAttribute("ПризнакФ", Stable.StableToString(FormUtils.PaymentIndicatorToNum(fPaymentIndicator)));
            switch (Master.Subjects.Tp.Nature)
            {
                case PersonNature.LegalPerson:
                    fXml.OpenNode("СвЮЛ");
                        fXml.AddAttribute("ИННЮЛ", Master.Subjects.Tp.Inn);
                        fXml.AddAttribute("КПП", Master.Subjects.Tp.Kpp);

                        if (fMyMaster.OptionsRec.IsReorg)
                        {
                            fXml.OpenNode("СвРеоргЮЛ");
                                fXml.AddAttribute("ФормРеорг", Stable.StableToString((int)fMyMaster.OptionsRec.ReorgType));
                                fXml.AddAttributeN("ИННЮЛ", fMyMaster.OptionsRec.ReorgInn);
                                fXml.AddAttributeN("КПП", fMyMaster.OptionsRec.ReorgKpp);
                            fXml.CloseNode();
                        }
                    fXml.CloseNode();

                    break;
                case PersonNature.PrivatePerson:
                    fXml.OpenNode("СвФЛ");
                        fXml.AddAttribute("ИННФЛ", Master.Subjects.Tp.Inn);
                        WriteFioForImns(Master.Subjects.Tp.Fio, EnWriteFio.wfRRN);
                    fXml.CloseNode();

                    break;
            }

            // The signer is written inside "СвРекв", after the taxpayer child.
            WriteSigner();

            fXml.CloseNode();
        }

        private void WriteSigner()
        {
            fXml.OpenNode("Подписант");

                // Only the first signer is used; any others are ignored.
                DocSign xSign = Master.Subjects.Signers.FirstOrDefault();
                if (xSign != null)
                {
                    // The Boss type writes "1" with the name only; every other signer type writes
                    // "2" with the name followed by an "СвПред" node giving the representative's
                    // document and organisation.
                    if (xSign.SignerType == KprSignType.Boss)
                    {
                        fXml.AddAttribute("ПрПодп", "1");

                        WriteFioForImns(xSign.Fio, EnWriteFio.wfRRN);
                    }
                    else
                    {
                        fXml.AddAttribute("ПрПодп", "2");

                        WriteFioForImns(xSign.Fio, EnWriteFio.wfRRN);
                        fXml.OpenNode("СвПред");
                        fXml.AddAttribute("НаимДок", xSign.PresentDoc);
                        fXml.AddAttributeN("НаимОрг", xSign.PresentOrgName);
                        fXml.CloseNode();
                    }
                }
                else
                {
                    // With no signer the export still goes on: an error is recorded and an empty
                    // "Подписант" element is still written and closed, so the nesting stays
                    // balanced.
                    AddError(ErrorLevel.Error, "В документе отсутствуют подписи.");
                }

            fXml.CloseNode();
        }
        #endregion
    }
}
