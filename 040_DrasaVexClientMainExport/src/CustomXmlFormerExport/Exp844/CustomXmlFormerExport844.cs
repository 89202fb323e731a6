/*
 * Writes one XML file for the tax-agent report on payments to foreign organizations. CreateXml
 * loads the report into the document manager under a fresh GUID report id and fetches the stream,
 * taxpayer, tax office, period and person records through Csla's DataPortal. It then writes in a
 * fixed order: OpenFile names and registers the file, writes the Файл/Документ header, taxpayer
 * and signer, and leaves ДохИнОрг open. Export_70_01 and Export_07_02_03___08_04_05 then write
 * their sections inside it, and CloseFile closes the outer nodes and the big-data exporter. All of
 * these methods share the writer in form, the report id and the fetched records, so CreateXml must
 * set them before any of them runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NLog;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.Util;
using DrasaVex.Client.Desktop.Module.Interface;
using Csla;
using CommonServiceLocator;
using Unity;

namespace DrasaVex.Client.Main.Export.CustomXmlFormerExport.Exp844
{
    /// <summary>
    /// Документ "Расчет налога, уплачиваемого налоговым агентом при выплате иностранной организации доходов, источником которых в Российской Федерации является эта организация"
    /// Контора: ФНС
    /// </summary>
    public class CustomXmlFormerExport844
    {
        IB2KeyBindingContainer fBk;
        IB2DynamicContainer fDk;
        ReportStreamInfo fRs;
        TaxPayerInfo fTp;
        StateAgencyOfficeInfo fStateAgencyOffice;
        ReportPeriodInfo fPeriod;
        LegalPersonInfo fLegal;
        PrivatePersonInfo fPrivate;

        int fAccCount;
        IProgressBlock fProgress;
        XmlFormer form;

        List<string> fFileNames;
        /// <summary>
        /// Set in CreateXml from CorrectionNumber &gt; 0; it switches every sheet key in
        /// Export_07_02_03___08_04_05 from the "07…" to the "08…" form and the exporter code from
        /// "3" to "4".
        /// </summary>
        private bool isUtoch;
        private IUnityContainer unityContainer;
        private IB2DocumentManager docMan;
        private string fPath;
        private DocSlot fDoc;
        private string fReportId;
        private ICrsOthers fCrsOthers;
        private IB2DictionaryContainer fDictContainer;
        private ExportedDocument eDoc;
        private ExportedFile eFile;
        private string fxsd;
        private ExportingParams fAParams;
        private string messageRefId;
        private IB2ExportBigData exporter;

        /// <summary>
        /// Resolves the document manager and dictionary container through the service locator's
        /// Unity container, so that container must be registered before this class is created.
        /// </summary>
        public CustomXmlFormerExport844()
        {
            unityContainer = ServiceLocator.Current.GetInstance<IUnityContainer>();
            docMan = unityContainer.Resolve<IB2DocumentManager>();
            fDictContainer = unityContainer.Resolve<IB2DictionaryContainer>();
        }
        /// <summary>
        /// Returns null when skip is true; otherwise it opens a range on eFile.Map, so it needs
        /// OpenFile to have set eFile first.
        /// </summary>
        FileRangesMap<AffectedArea>.RangeKeeper OpenCrsSheet(int sheetId, List<string> cells, bool skip = false)
        {
            return skip ? null : eFile.Map.OpenBalanced(AffectedArea.NewOneCrsSheetArea(sheetId, cells), null);
        }

        /// <summary>
        /// Returns the full paths of the files written; OpenFile adds one path per call and is
        /// called once here. On failure the exception is logged and rethrown after cleanup.
        /// </summary>
        public List<string> CreateXml(DocSlot doc, string path, ExportedDocument eDoc, string xsd, ExportingParams aParams, IProgressBlock ib = null)
        {
            try
            {
                this.eDoc = eDoc;
                fxsd = xsd;
                fAParams = aParams;

                // A new GUID per call keeps this export's loaded copy of the report separate; the
                // same id is later used for the key-binding container and ClearReport.
                fReportId = Guid.NewGuid().ToString();
                docMan.LoadReport(doc.ID.ToString(), fReportId);

                fDictContainer.Registers(doc.DocForm.FormNum.ToString(), fReportId);

                fPath = path;
                fDoc = doc;

                fFileNames = new List<string>();

                // Progress reporting is optional here; when a block is given it starts at 0.01 and
                // the finally block sets it to 1 on success or failure.
                if (ib != null)
                {
                    fProgress = ib;
                    fProgress.SetAppearance(true, 1, 1);
                    fProgress.Caption = "Формирование XML-файла по расчёту налогов с выплат иностранным организациям";
                    fProgress.StopEnabled = false;
                    fProgress.Position = 0.01;
                }

                fBk = docMan.GetKeyBindingContainer(fReportId);
                fDk = docMan.GetDynamicContainer();

                fRs = DataPortal.Fetch<ReportStreamInfo>(doc.Stream.ID);
                fTp = DataPortal.Fetch<TaxPayerInfo>(doc.Stream.Sender.TaxpayerID);
                fStateAgencyOffice = DataPortal.Fetch<StateAgencyOfficeInfo>(fRs.ReceiverId);

                fPeriod = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(doc.Period.ID));

                // Only one of fLegal and fPrivate is fetched and the other stays null; OpenFile
                // chooses between them with the same SubjectType test, so the two checks must stay
                // in step.
                if (fTp.SubjectType == DrasaVex.Domain.Enums.SubjectType.LegalPerson)
                    fLegal = DataPortal.Fetch<LegalPersonInfo>(fTp.Id);
                else
                    fPrivate = DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonByTaxPayerIdCriteria(fTp.Id));



                isUtoch = doc.CorrectionNumber > 0;
                exporter = ExternalRefs.Unity.Resolve<IB2ExportBigData>();
                // The same "4"/"3" code is passed again to ExportToXmlFormer for each row, and
                // CloseFile ends the export with CloseExport.
                exporter.InitExport(fDoc.ID, isUtoch ? "4" : "3");

                // Order matters: OpenFile creates form and leaves ДохИнОрг open, so both sections
                // land inside that node.
                OpenFile();

                Export_70_01();
                Export_07_02_03___08_04_05();


            }
            catch (Exception exc)
            {
                LogManager.GetCurrentClassLogger().Error(exc);
                // If the failure happened before OpenFile created the writer, form is null here.
                // In that case Terminate is skipped and the original exception is kept.
                form?.Terminate();
                docMan.ClearReport(fReportId);
                form = null;
                throw exc;
            }
            finally
            {
                // Runs on success and failure alike; ClearReport here releases the report loaded
                // under fReportId.
                if (ib != null)
                    fProgress.Position = 1;

                docMan.ClearReport(fReportId);

                // After a failure the catch block has already set form to null, so CloseFile and
                // EndXml run only on the success path.
                if (form != null)
                {
                    CloseFile();

                    form.EndXml();
                }

                form = null;


            }
            return fFileNames;
        }

        /// <summary>
        /// Writes СумНалПУ with one СумНалПУКод per dynamic row, then НалВыплДох with one
        /// НалВыплДохКод per row. When GetElement2 returns null the loop still runs once with index
        /// 0, so each group always gets one child.
        /// </summary>
        private void Export_70_01()
        {
            form.OpenNode("СумНалПУ");
            string tag = fBk.GetValue2("700000200002", 0, 0, "", false);
            // An all-zero value becomes empty, e.g. "00000000" → ""; an empty value also passes
            // All and stays "".
            if(tag.All(c=>c=='0'))
            {
                tag = "";
            }
            form.AddAttribute("ОКТМО", tag);

            IB2Dynamic elem = fDk.GetElement2(fReportId, "700000500000", "700000500000", "0");
            foreach (var i in elem != null ? elem.GetDynamicsList() : new List<int>() { 0 })
            {
                form.OpenNode("СумНалПУКод");
                form.AddAttribute("КБК", fBk.GetValue2("700000500002", 0, i, "", false));

                string s = fBk.GetValue2("700000500003", 0, i, "", false);

                // СрокУпл is written only when the value is non-blank and not exactly "0";
                // otherwise the attribute is left out.
                if(!string.IsNullOrWhiteSpace(s) && s != "0")
                    form.AddAttributeN("СрокУпл", s);

                form.AddAttribute("НалПУ", fBk.GetValue2("700000500004", 0, i, "0", false));

                form.CloseNode("СумНалПУКод");
            }

            form.CloseNode("СумНалПУ");

            form.OpenNode("НалВыплДох");
            elem = fDk.GetElement2(fReportId, "010000200000", "010000200000", "0");
            foreach (var i in elem != null ? elem.GetDynamicsList() : new List<int>() { 0 })
            {
                form.OpenNode("НалВыплДохКод");

                form.AddAttribute("КодДох", fBk.GetValue2("010000200001", 0, i, "", false));
                form.AddAttribute("СумНачПер", fBk.GetValue2("010000200002", 0, i, "0", true));
                form.AddAttributeN("СумУплПред", fBk.GetValue2("010000200003", 0, i, "", false));
                form.AddAttribute("СумУплКв", fBk.GetValue2("010000200004", 0, i, "0", true));
                form.AddAttributeN("СумУплНеПер", fBk.GetValue2("010000200005", 0, i, "", false));

                form.CloseNode("НалВыплДохКод");
            }

            form.CloseNode("НалВыплДох");
        }

        /// <summary>
        /// Writes one РасчВыплДох per dynamic row of the "08" sheet for a correction or the "07"
        /// sheet otherwise, each followed by that row's big-data sections.
        /// </summary>
        private void Export_07_02_03___08_04_05()
        {
            var dyn = fDk.GetElement2(fReportId, isUtoch ? "080000000000" : "070000000000", null, "0");

            // Nothing is written when the group is missing, or when it has a single row that
            // IsEmptySheet reports as empty.
            if (dyn == null || (dyn.GetDynamicsList().Count() == 1 && fBk.IsEmptySheet(isUtoch ? "080000000000" : "070000000000", dyn.GetDynamicsList().ToList()[0])))
                return;

            int p = 0;
            // dyn is non-null past the early return, so all is the row count used for progress.
            int all = dyn != null ? dyn.GetDynamicsList().Count() : 1;

            foreach (var i in dyn != null ? dyn.GetDynamicsList() : new List<int>() { 0 })
            {
                form.OpenNode("РасчВыплДох");

                // The same НомерУник value is passed to ExportToXmlFormer below, which ties the
                // big-data sections to this row.
                string uniq = fBk.GetValue2(isUtoch ? "080000400003" : "070000400003", i, 0, "", false);

                form.AddAttribute("НомерУник", uniq);

                form.OpenNode("СвИОПолучДох");
                form.AddAttribute("ПрПолучДох", fBk.GetValue2(isUtoch ? "080000600003" : "070000600003", i, 0, "", false));
                form.AddAttribute("НаимРус", fBk.GetValue2(isUtoch ? "080000700003" : "070000700003", i, 0, "", false));
                form.AddAttributeN("НаимЛат", fBk.GetValue2(isUtoch ? "080001600003" : "070001600003", i, 0, "", false));
                form.AddAttribute("СтрРег", fBk.GetValue2(isUtoch ? "080000900003" : "070000900003", i, 0, "", false));
                form.AddAttributeN("АдрИнОрг", fBk.GetValue2(isUtoch ? "080000800003" : "070000800003", i, 0, "", false));
                form.AddAttribute("КодНПРег", fBk.GetValue2(isUtoch ? "080001000003" : "070001000003", i, 0, "", false));


                string tag07 = fBk.GetValue2(isUtoch ? "080001300003" : "070001300003", i, 0, "", false);
                string tag08 = fBk.GetValue2(isUtoch ? "080001400003" : "070001400003", i, 0, "", false);
                string tag09 = fBk.GetValue2(isUtoch ? "080001200003" : "070001200003", i, 0, "", false);
                // ДокПдтвМН appears only if at least one of the three values is non-blank; when it
                // appears all three attributes are written, even the blank ones.
                if(!string.IsNullOrWhiteSpace(tag07) || !string.IsNullOrWhiteSpace(tag08)|| !string.IsNullOrWhiteSpace(tag09))
                {
                    form.OpenNode("ДокПдтвМН");
                    form.AddAttribute("ДатаДок", tag07);
                    form.AddAttribute("НомДок", tag08);
                    form.AddAttribute("ОКСМ", tag09);
                    form.CloseNode("ДокПдтвМН");
                }

                form.CloseNode("СвИОПолучДох");

                // The big-data sections are written into the open РасчВыплДох before it is closed,
                // as a sub-action of the progress block.
                fProgress.ExecuteSubAction(x => exporter.ExportToXmlFormer(fDoc.ID, form, isUtoch ? "4" : "3", x, uniq), "Экспорт разделов \"больших данных\" ...");

                form.CloseNode("РасчВыплДох");

                // The stop check comes after CloseNode, so breaking never leaves a РасчВыплДох
                // open.
                if (fProgress.IsStopPressed(true)) break;
                if (fProgress != null)
                {
                    // Position is the fraction of rows done, e.g. with 4 rows the first pass (p =
                    // 0) sets 0.25; DoEvents lets the window repaint during the loop.
                    fProgress.Position = (p + 1) / (double)all;
                    Application.DoEvents();
                }

                p++;
            }
        }

        /// <summary>
        /// Closes the three nodes left open by OpenFile, innermost first, then ends the writer and
        /// the big-data export.
        /// </summary>
        private void CloseFile()
        {
            form.CloseNode("ДохИнОрг");
            form.CloseNode("Документ");
            form.CloseNode("Файл");

            form.EndXml();
            exporter.CloseExport();
        }

        /// <summary>
        /// Builds the name from the prefix, the office code twice, the INN followed by the KPP
        /// (empty when null), today's date as yyyyMMdd and a new GUID. The name without ".xml"
        /// becomes ИдФайл.
        /// </summary>
        private void OpenFile()
        {
            string fileName = "NO_DOHINORG_"
                + fStateAgencyOffice.Code + "_"
                + fStateAgencyOffice.Code + "_"
                + fRs.TaxPayerInn + $"{fRs.DeliveryKpp ?? ""}"
                + "_" + DateTime.Now.ToString("yyyyMMdd")
                + "_" + Guid.NewGuid();
            string fname = fileName + ".xml";

            var fileNameTotal = Path.Combine(fPath, fname);

            fFileNames.Add(fileNameTotal);

            // Registers the file as the document's main file, checked by Schematron against the
            // xsd passed to CreateXml.
            eFile = eDoc.AddFile(FileType.MainFile, fileNameTotal);
            eFile.IsCompleted = true;
            eFile.SchemaCheckMethod = SchemaCheckMethod.Schematron;
            eFile.Schema = fxsd;

            // The file is written in Windows-1251, and the writer becomes eFile.Map's PosProvider
            // before any node is written.
            form = XmlFormer.CreateForFileWriting(fileNameTotal, Stuff.Windows1251);
            eFile.Map.PosProvider = form;

            form.StartXml();

            form.OpenNode("Файл");
            form.AddAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            form.AddAttribute("ИдФайл", fileName);
            form.AddAttribute("ВерсПрог", "Баланс-2Н " + Application.ProductVersion);
            form.AddAttribute("ВерсФорм", "5.02");

            form.OpenNode("Документ");
            form.AddAttribute("КНД", "1151056");
            // Uses the sign date when it is set and today's date otherwise, both as dd.MM.yyyy.
            form.AddAttribute("ДатаДок", fDoc.SignDate.HasValue ? fDoc.SignDate.Value.ToString("dd.MM.yyyy") : DateTime.Now.ToString("dd.MM.yyyy"));
            // The period code depends on the period's dates, on whether the "600000600002" value
            // is non-blank, and on the report level. BeginDate and EndDate must have values, or
            // .Value throws.
            form.AddAttribute("Период", B2NConvert.ConvertPeriodB2NB2W(fPeriod.BeginDate.Value, fPeriod.EndDate.Value, !string.IsNullOrWhiteSpace(fBk.GetValue2("600000600002", 0, 0, "", false)), fPeriod.ReportLevelTypeStr));
            form.AddAttribute("ОтчетГод", fPeriod.BeginDate.Value.ToString("yyyy"));
            form.AddAttribute("КодНО", fStateAgencyOffice.Code);
            form.AddAttribute("НомКорр", fDoc.CorrectionNumber);
            form.AddAttribute("ПоМесту", fBk.GetValue2("600061000002", 0, 0, "", false));

            form.OpenNode("СвНП");
            // A legal person's phone comes from fLegal; a private person's uses WorkPhone, falling
            // back to HomePhone when it is null.
            form.AddAttributeN("Тлф", fTp.SubjectType == DrasaVex.Domain.Enums.SubjectType.LegalPerson?fLegal.Phone:(fPrivate.WorkPhone ?? fPrivate.HomePhone));

            if (fTp.SubjectType == DrasaVex.Domain.Enums.SubjectType.LegalPerson)
            {
                form.OpenNode("НПЮЛ");
                form.AddAttribute("НаимОрг", fTp.TaxPayerFullName ?? fTp.TaxPayerShortName);
                form.AddAttribute("ИННЮЛ", fTp.Inn);
                form.AddAttribute("КПП", fRs.DeliveryKpp);

                string tag = fBk.GetValue2("600000700002", 0, 0, "", false);

                if (!string.IsNullOrWhiteSpace(tag))
                {
                    form.OpenNode("СвРеоргЮЛ");
                    // Keeps the text before the first '-', trimmed, e.g. "5 - …" → "5".
                    form.AddAttribute("ФормРеорг", (!string.IsNullOrWhiteSpace(tag) ? tag.Split('-')[0].Trim() : ""));
                    form.AddAttributeN("ИННЮЛ", fBk.GetValue2("600000800002", 0, 0, "", false));
                    form.AddAttributeN("КПП", fBk.GetValue2("600000900002", 0, 0, "", false));
                    form.CloseNode("СвРеоргЮЛ");
                }

                form.CloseNode("НПЮЛ");
            }
            else
            {
                form.OpenNode("НПФЛ");
                form.AddAttribute("ИННФЛ", fTp.Inn);
                form.OpenNode("ФИО");
                form.AddAttribute("Фамилия", fPrivate.LastName);
                form.AddAttribute("Имя", fPrivate.FirstName);
                form.AddAttributeN("Отчество", fPrivate.PatrName);
                form.CloseNode("ФИО");
                form.CloseNode("НПФЛ");
            }

            form.CloseNode("СвНП");

            var senderProps = fAParams.Sender;
            if (senderProps == null)
                senderProps = new SenderProperties();
            var exchSubj = ExchangeSubjects.CreateFromDocSlot(fDoc, senderProps, fAParams.ImitateSignaturesIfAbsent);

            form.OpenNode("Подписант");
            // Only the first signer is written; with none, Подписант is written with no
            // attributes.
            var signer = exchSubj.Signers.FirstOrDefault();
            if (signer != null)
            {
                // A Boss signer gets ПрПодп "1" and only ФИО; any other signer gets "2" plus an
                // СвПред node with the document and organization names.
                if (signer.SignerType == KprSignType.Boss)
                {
                    form.AddAttribute("ПрПодп", "1");
                    WriteFioForImns(signer.Fio, "ФИО");
                }
                else
                {
                    form.AddAttribute("ПрПодп", "2");
                    WriteFioForImns(signer.Fio, "ФИО");
                    form.OpenNode("СвПред");
                    form.AddAttribute("НаимДок", signer.PresentDoc);
                    form.AddAttributeN("НаимОрг", signer.PresentOrgName);
                    form.CloseNode();
                }
            }
            form.CloseNode("Подписант");

            // Left open for the section writers; CloseFile closes it.
            form.OpenNode("ДохИнОрг");
        }

        /// <summary>
        /// Writes one node holding the surname, name and optional patronymic, closed with the
        /// unnamed CloseNode overload.
        /// </summary>
        void WriteFioForImns(string aSurname, string aName, string aPatronymic, string aNodeName)
        {
            form.OpenNode(aNodeName);
            form.AddAttribute("Фамилия", aSurname);
            form.AddAttribute("Имя", aName);
            form.AddAttributeN("Отчество", aPatronymic);
            form.CloseNode();
        }
        void WriteFioForImns(ExchangeSubjects.FIO aFio, string aNodeName)
        {
            WriteFioForImns(aFio.Surname, aFio.Name, aFio.Patronymic, aNodeName);
        }
    }
}
