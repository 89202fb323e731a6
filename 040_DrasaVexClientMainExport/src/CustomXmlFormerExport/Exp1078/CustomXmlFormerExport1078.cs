/*
 * Builds one XML file in windows-1251 for a document slot and records it in the exported-document
 * list. CreateXml loads the report under a fresh GUID key and fetches the payer, period, stream
 * and office data. It then calls OpenFile, which writes the header and leaves the ДохИнОрг element
 * open. The section writers then append into that element, and CloseFile closes everything. All
 * steps share the instance fields, so the XmlFormer, the key-binding and dynamic containers and
 * the big-data exporter must be set before any section writer runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Csla;
using Unity;
using NLog;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Core;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.LegalPerson.Info;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Export.CustomXmlFormerExport.Exp1078
{
    public class CustomXmlFormerExport1078
    {
        #region Объявления переменных

        /// <summary>
        /// Reads single cell values by key, optionally with row and dynamic indexes, from the
        /// report loaded under _reportId.
        /// </summary>
        private IB2KeyBindingContainer _bk;
        /// <summary>
        /// Supplies the list of dynamic indexes for each repeating sheet or table; each section
        /// writer loops over that list.
        /// </summary>
        private IB2DynamicContainer _dk;
        private ReportStreamInfo _rs;
        private TaxPayerInfo _tp;
        private StateAgencyOfficeInfo _stateAgencyOffice;
        private ReportPeriodInfo _period;
        private LegalPersonInfo _legal;
        private PrivatePersonInfo _private;
        private int _accCount;
        private IProgressBlock _progress;
        /// <summary>
        /// The writer for the file being built; section writers add nodes at its current position,
        /// so they depend on OpenFile having run first.
        /// </summary>
        private XmlFormer _form;
        /// <summary>
        /// Collects the full paths produced by OpenFile; CreateXml returns this list.
        /// </summary>
        private List<string> _fileNames;
        private bool _isUtoch;

        #endregion

        #region

        private IUnityContainer _unityContainer;
        private IB2DocumentManager _docMan;
        private IB2DictionaryContainer _dictContainer;

        #endregion

        #region Объявления переменных

        private string _path;
        private DocSlot _docSlot;
        /// <summary>
        /// GUID string under which the report and its dictionaries are loaded; the same key is
        /// passed to ClearReport when the export ends.
        /// </summary>
        private string _reportId;

        private ICrsOthers _crsOthers;

        private ExportedDocument _eDoc;
        private ExportedFile _eFile;

        private string _xsd;
        private ExportingParams _aParams;

        private string messageRefId;
        /// <summary>
        /// Writes the repeating data blocks straight into _form for a given block code and unique
        /// number; it needs InitExport before each write and CloseExport at the end.
        /// </summary>
        private IB2ExportBigData _exporter;

        #endregion

        #region Конструктор

        public CustomXmlFormerExport1078()
        {
            // Dependencies come from the global service locator, so the container must be
            // configured before this class is constructed.
            _unityContainer = CommonServiceLocator.ServiceLocator.Current.GetInstance<IUnityContainer>();
            _docMan = _unityContainer.Resolve<IB2DocumentManager>();
            _dictContainer = _unityContainer.Resolve<IB2DictionaryContainer>();
        }

        #endregion

        #region Добавление строк разделов с динамическими разворотами

        /// <summary>
        ///     Формирование элементов СумНалПУ и НалВыплДох
        /// </summary>
        private void Export_70_01()
        {
            // Writes СумНалПУ and then НалВыплДох as siblings directly inside ДохИнОрг.
            _form.OpenNode("СумНалПУ");

            var oktmo = _bk.GetValue2("700000200002");
            if (!string.IsNullOrEmpty(oktmo))
            {
                // A code made only of zeros is written as an empty attribute, e.g. "00000000"
                // becomes "".
                if (oktmo.All(a => a == '0'))
                    oktmo = "";
            }

            _form.AddAttribute("ОКТМО", oktmo);

            // When the table has no dynamic element, the loop still runs once with index 0, so one
            // СумНалПУКод row is always written.
            foreach (var dynamic in _dk.GetElement2(_reportId, "700000500000", "700000500000", "0")?.GetDynamicsList() ?? new List<int> { 0 })
            {
                _form.OpenNode("СумНалПУКод");
                _form.AddAttribute("КБК", _bk.GetValue2("700000500002", 0, dynamic));
                _form.AddAttribute("НалПУ1Срок", _bk.GetValue2("700000500007", 0, dynamic, "0", true));
                _form.AddAttribute("НалПУ2Срок", _bk.GetValue2("700000500008", 0, dynamic, "0", true));
                _form.AddAttribute("НалПУ3Срок", _bk.GetValue2("700000500009", 0, dynamic, "0", true));
                _form.CloseNode("СумНалПУКод");
            }

            var kbk6 = _bk.GetValue2("700001100002");
            var amount6 = _bk.GetValue2("700001100007");
            // The 6.1 block is written only for a period ending on 31 December and only when both
            // the code and a non-zero amount are present.
            if (_period.EndDate.Value.ToString("dd.MM") == "31.12" && !string.IsNullOrWhiteSpace(kbk6) && !string.IsNullOrWhiteSpace(amount6) && amount6 != "0")
            {
                // Drops a trailing ".00", so "1500.00" is written as "1500"; any other fraction is
                // kept as is.
                if (amount6.EndsWith(".00"))
                    amount6 = amount6.Substring(0, amount6.Length - 3);

                _form.OpenNode("СумНалПУ6.1Код");
                _form.AddAttribute("КБК", kbk6);
                _form.AddAttribute("НалПУ6.1Срок", amount6);
                _form.CloseNode("СумНалПУ6.1Код");
            }

            _form.CloseNode("СумНалПУ");

            _form.OpenNode("НалВыплДох");

            // Same fallback as above: with no dynamic element, one НалВыплДохКод row is written
            // from index 0.
            foreach (var dynamic in _dk.GetElement2(_reportId, "010000200000", "010000200000", "0")?.GetDynamicsList() ?? new List<int> { 0 })
            {
                _form.OpenNode("НалВыплДохКод");
                _form.AddAttribute("КодДох", _bk.GetValue2("010000200001", 0, dynamic));
                _form.AddAttribute("СумНачПер", _bk.GetValue2("010000200002", 0, dynamic, "0", true));
                _form.AddAttribute("СумУплПред", _bk.GetValue2("010000200003", 0, dynamic, "0", true));
                _form.AddAttribute("СумУплКв", _bk.GetValue2("010000200004", 0, dynamic, "0", true));
                _form.CloseNode("НалВыплДохКод");
            }

            _form.OpenNode("НалНачПериод");
            _form.AddAttribute("СумНачПер", _bk.GetValue2("010000400002", 0, 0, "0", true));
            _form.AddAttribute("СумУплПред", _bk.GetValue2("010000400003", 0, 0, "0", true));
            _form.AddAttribute("СумУплКв", _bk.GetValue2("010000400004", 0, 0, "0", true));
            _form.CloseNode("НалНачПериод");

            _form.CloseNode("НалВыплДох");
        }

        /// <summary>
        ///     Заполняем разделы 7-9
        /// </summary>
        private void Export_07_02_03()
        {
            var dyn = _dk.GetElement2(_reportId, "070000000000");
            // Skips the section when it has no dynamic element, or when it has exactly one dynamic
            // and that sheet is empty.
            if (dyn == null || dyn.GetDynamicsList().Count() == 1 && _bk.IsEmptySheet("070000000000", dyn.GetDynamicsList().ToList()[0]))
                return;

            var iterationNum = 0;
            var totalIterationsCount = dyn?.GetDynamicsList().Count() ?? 1;

            foreach (var dynamic in dyn?.GetDynamicsList() ?? new List<int> { 0 })
            {
                _form.OpenNode("РасчВыплДох");
                // The unique number is both written as an attribute and passed to the exporter,
                // which uses it to select the block rows that belong inside this element.
                var uniq = _bk.GetValue2("070000400003", dynamic);
                _form.AddAttribute("НомерУник", uniq);

                _form.OpenNode("СвИОПолучДох");
                _form.AddAttribute("ПрПолучДох", _bk.GetValue2("070000600003", dynamic));
                _form.AddAttribute("НаимРус", _bk.GetValue2("070000700003", dynamic));
                _form.AddAttributeN("НаимЛат", _bk.GetValue2("070001600003", dynamic));
                _form.AddAttribute("СтрРег", _bk.GetValue2("070000900003", dynamic));
                _form.AddAttributeN("АдрИнОрг", _bk.GetValue2("070000800003", dynamic));
                _form.AddAttribute("КодНПРег", _bk.GetValue2("070001000003", dynamic));

                var date1 = _bk.GetValue2("070001300003", dynamic);
                var date2 = _bk.GetValue2("070001400003", dynamic);
                var code = _bk.GetValue2("070001200003", dynamic);

                if (!string.IsNullOrWhiteSpace(date1) || !string.IsNullOrWhiteSpace(date2) || !string.IsNullOrWhiteSpace(code))
                {
                    _form.OpenNode("ДокПдтвМН");
                    _form.AddAttribute("ДатаДок", date1);
                    _form.AddAttributeN("НомДок", date2);
                    _form.AddAttribute("ОКСМ", code);
                    _form.CloseNode("ДокПдтвМН");
                }

                _form.CloseNode("СвИОПолучДох");
                // The exporter is initialised for block "32" before each write, and its output
                // goes inside the current РасчВыплДох before that element is closed.
                _exporter.InitExport(_docSlot.ID, "32");
                _progress.ExecuteSubAction(x => { _exporter.ExportToXmlFormer(_docSlot.ID, _form, "32", x, uniq); }, "Экспорт разделов \"больших данных\" ...");
                _form.CloseNode("РасчВыплДох");
                // The check comes after CloseNode, so stopping leaves the written XML balanced.
                if (_progress.IsStopPressed(true))
                    break;

                if (_progress != null)
                {
                    // This loop fills the first half of the bar: with 4 dynamics the position goes
                    // 0.125, 0.25, 0.375 and 0.5.
                    _progress.Position = (double)(iterationNum + 1) / (totalIterationsCount * 2);
                    Application.DoEvents();
                }

                iterationNum++;
            }
        }

        /// <summary>
        ///     Заполнение разделов 9-11
        /// </summary>
        private void Export_09_11()
        {
            var div = _dk.GetElement2(_reportId, "090000000000");
            if (div == null || div.GetDynamicsList().Count() == 1 && _bk.IsEmptySheet("090000000000", div.GetDynamicsList().ToList()[0]))
                return;

            var iterationNum = 0;
            var totalIterationsCount = div?.GetDynamicsList().Count() ?? 1;
            // Keeps the position reached by the previous section so this loop adds its own half on
            // top of it.
            var tmpPos = _progress.Position;

            foreach (var dynamic in div?.GetDynamicsList() ?? new List<int> { 0 })
            {
                _form.OpenNode("ВыплДохОпер");
                var uniq = _bk.GetValue2("090000400003", dynamic);
                _form.AddAttribute("НомерУник", uniq);

                _form.OpenNode("СвИОПолучДох");
                _form.AddAttribute("НаимРус", _bk.GetValue2("090000700003", dynamic));
                _form.AddAttributeN("НаимЛат", _bk.GetValue2("090001600003", dynamic));
                _form.AddAttribute("СтрРег", _bk.GetValue2("090000900003", dynamic));
                _form.AddAttributeN("АдрИнОрг", _bk.GetValue2("090000800003", dynamic));
                _form.AddAttribute("КодНПРег", _bk.GetValue2("090001000003", dynamic));
                _form.CloseNode("СвИОПолучДох");

                // Same pattern as sections 7-9 but with block code "42"; each ВыплДохОпер gets the
                // rows matching its unique number.
                _exporter.InitExport(_docSlot.ID, "42");
                _progress.ExecuteSubAction(x => { _exporter.ExportToXmlFormer(_docSlot.ID, _form, "42", x, uniq); }, "Экспорт разделов \"больших данных\" ...");

                _form.CloseNode("ВыплДохОпер");

                if (_progress.IsStopPressed(true))
                    break;

                if (_progress != null)
                {
                    // Starting from 0.5 with 2 dynamics, the position becomes 0.75 and then 1.0.
                    _progress.Position = tmpPos + (double)(iterationNum + 1) / (totalIterationsCount * 2);
                    Application.DoEvents();
                }

                iterationNum++;
            }
        }

        /// <summary>
        ///     Экспорт раздела 13
        /// </summary>
        private void Export_13()
        {
            var code = _bk.GetValue2("130000200001");
            var total = _bk.GetValue2("130000200002");
            // The element is written when either value is non-empty; a missing one is still
            // written through AddAttribute.
            if (!string.IsNullOrEmpty(code) || !string.IsNullOrEmpty(total))
            {
                _form.OpenNode("ВыплДохПрод");
                _form.AddAttribute("КодДох", _bk.GetValue2("130000200001"));
                _form.AddAttribute("СумУплНеПер", _bk.GetValue2("130000200002"));
                _form.CloseNode("ВыплДохПрод");
            }
        }

        #endregion


        #region "Открытие и закрытие XmlFormer"

        /// <summary>
        ///     Закрытие файла
        /// </summary>
        private void CloseFile()
        {
            // Closes, in reverse order, the three elements that OpenFile leaves open, then ends
            // the document and releases the exporter.
            _form.CloseNode("ДохИнОрг");
            _form.CloseNode("Документ");
            _form.CloseNode("Файл");
            _form.EndXml();

            _exporter.CloseExport();
        }

        /// <summary>
        ///     Открытие файла для записи
        /// </summary>
        private void OpenFile()
        {
            // Index {0} is used twice, so the office code appears twice, and the KPP is joined to
            // the INN with no separator. For office "A", INN "B" and KPP "C" this gives
            // NO_DOHINORG_A_A_BC_<yyyyMMdd>_<guid>. The GUID keeps repeated runs from colliding.
            var name = string.Format(
                "NO_DOHINORG_{0}_{0}" + "_{1}" + "{2}" + "_{3}" + "_{4}", _stateAgencyOffice.Code, _aParams.Sender.IntSenderData.Inn,
                _aParams.Sender.IntSenderData.Kpp ?? "", DateTime.Now.ToString("yyyyMMdd"), Guid.NewGuid());
            var nameFormed = name + ".xml";
            var fullName = System.IO.Path.Combine(_path, nameFormed);
            _fileNames.Add(fullName);
            // The file is registered and marked completed before any content is written; it will
            // be checked with Schematron against the given schema.
            _eFile = _eDoc.AddFile(FileType.MainFile, fullName);
            _eFile.IsCompleted = true;

            _eFile.SchemaCheckMethod = SchemaCheckMethod.Schematron;
            _eFile.Schema = _xsd;
            _form = XmlFormer.CreateForFileWriting(fullName, Stuff.Windows1251);
            // The writer acts as the position source for the file's range map, so ranges opened
            // through OpenCrsSheet are measured in this file.
            _eFile.Map.PosProvider = _form;

            _form.StartXml();
            _form.OpenNode("Файл");
            _form.AddAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            _form.AddAttribute("ИдФайл", name);
            _form.AddAttribute("ВерсПрог", "Баланс-2Н " + (B2LocalContext.IsDebug ? "доп. лицензия" : "") + Application.ProductVersion);
            _form.AddAttribute("ВерсФорм", "5.04");
            _form.OpenNode("Документ");
            _form.AddAttribute("КНД", "1151056");
            // Falls back to today's date when the slot has no signing date.
            _form.AddAttribute("ДатаДок", _docSlot.SignDate?.ToString("dd.MM.yyyy") ?? DateTime.Now.ToString("dd.MM.yyyy"));
            // The period code is derived from the period's dates, the report level, and whether
            // the key "600000600002" holds a non-blank value.
            _form.AddAttribute("Период",
                B2NConvert.ConvertPeriodB2NB2W(_period.BeginDate.Value, _period.EndDate.Value, !string.IsNullOrWhiteSpace(_bk.GetValue2("600000600002", 0, 0)),
                    _period.ReportLevelTypeStr));
            _form.AddAttribute("ОтчетГод", _period.BeginDate.Value.ToString("yyyy"));

            _form.AddAttribute("КодНО", _stateAgencyOffice.Code);
            _form.AddAttribute("НомКорр", _docSlot.CorrectionNumber);

            _form.AddAttribute("ПоМесту", _bk.GetValue2("600061000002"));

            _form.OpenNode("СвНП");

            // The ?? binds before ?:, so a legal person gives its phone, and a private person
            // gives the work phone, or the home phone if that is null.
            _form.AddAttributeN("Тлф", _tp.SubjectType == SubjectType.LegalPerson ? _legal.Phone : _private.WorkPhone ?? _private.HomePhone);

            if (_tp.SubjectType == SubjectType.LegalPerson)
            {
                _form.OpenNode("НПЮЛ");
                _form.AddAttribute("НаимОрг", _tp.TaxPayerFullName ?? _tp.TaxPayerShortName);
                _form.AddAttribute("ИННЮЛ", _tp.Inn);
                _form.AddAttribute("КПП", _rs.DeliveryKpp);
                var reorg = _bk.GetValue2("600000700002");

                if (!string.IsNullOrWhiteSpace(reorg))
                {
                    _form.OpenNode("СвРеоргЮЛ");
                    // Only the part before the first '-' is kept and trimmed, e.g. "5 - text"
                    // becomes "5".
                    _form.AddAttribute("ФормРеорг", (!string.IsNullOrWhiteSpace(reorg) ? reorg.Split('-')[0] : "").Trim());
                    _form.AddAttributeN("ИННЮЛ", _bk.GetValue2("600000800002"));
                    _form.AddAttributeN("КПП", _bk.GetValue2("600000900002"));
                    _form.CloseNode("СвРеоргЮЛ");
                }

                _form.CloseNode("НПЮЛ");
            }
            else
            {
                _form.OpenNode("НПФЛ");
                _form.AddAttribute("ИННФЛ", _tp.Inn);
                _form.OpenNode("ФИО");
                _form.AddAttribute("Фамилия", _private.LastName);
                _form.AddAttribute("Имя", _private.FirstName);
                _form.AddAttributeN("Отчество", _private.PatrName);
                _form.CloseNode("ФИО");
                _form.CloseNode("НПФЛ");
            }

            _form.CloseNode("СвНП");

            var senderProperties = _aParams.Sender;
            if (senderProperties == null)
                senderProperties = new SenderProperties();
            // A missing sender is replaced by default properties so that the signers can still be
            // built from the slot.
            var subj = ExchangeSubjects.CreateFromDocSlot(_docSlot, senderProperties, _aParams.ImitateSignaturesIfAbsent);

            _form.OpenNode("Подписант");
            // Only the first signer is written; with none, Подписант stays empty. Type Boss gives
            // ПрПодп 1, and any other type gives 2 plus the representative's details.
            var sign = subj.Signers.FirstOrDefault();
            if (sign != null)
                if (sign.SignerType == KprSignType.Boss)
                {
                    _form.AddAttribute("ПрПодп", "1");
                    WriteFioForImns(sign.Fio, "ФИО");
                }
                else
                {
                    _form.AddAttribute("ПрПодп", "2");
                    WriteFioForImns(sign.Fio, "ФИО");
                    _form.OpenNode("СвПред");
                    _form.AddAttribute("НаимДок", sign.PresentDoc);
                    _form.AddAttributeN("НаимОрг", sign.PresentOrgName);
                    // The parameterless CloseNode closes the most recently opened node, here
                    // СвПред.
                    _form.CloseNode();
                }

            _form.CloseNode("Подписант");

            // Left open on purpose: the section writers append into ДохИнОрг, and CloseFile closes
            // it.
            _form.OpenNode("ДохИнОрг");
        }

        /// <summary>
        /// Writes one name element under the given node name; the patronymic goes through
        /// AddAttributeN while surname and first name use AddAttribute.
        /// </summary>
        private void WriteFioForImns(string aSurname, string aName, string aPatronymic, string aNodeName)
        {
            _form.OpenNode(aNodeName);
            _form.AddAttribute("Фамилия", aSurname);
            _form.AddAttribute("Имя", aName);
            _form.AddAttributeN("Отчество", aPatronymic);
            _form.CloseNode();
        }

        /// <summary>
        /// Unpacks a signer's name parts into the overload above.
        /// </summary>
        private void WriteFioForImns(ExchangeSubjects.FIO aFio, string aNodeName)
        {
            WriteFioForImns(aFio.Surname, aFio.Name, aFio.Patronymic, aNodeName);
        }

        #endregion

        #region "Доп методы"

        /// <summary>
        /// Opens a balanced range for one sheet and the given cells in the current file's map; with
        /// skip set it returns null and opens nothing, so the caller must handle null.
        /// </summary>
        private FileRangesMap<AffectedArea>.RangeKeeper OpenCrsSheet(int sheetId, List<string> cells, bool skip = false)
        {
            if (!skip)
                return _eFile.Map.OpenBalanced(AffectedArea.NewOneCrsSheetArea(sheetId, cells));
            return null;
        }

        #endregion

        public List<string> CreateXml(DocSlot doc, string path, ExportedDocument eDoc, string xsd, ExportingParams aParams, IProgressBlock ib = null)
        {
            try
            {
                _eDoc = eDoc;
                _xsd = xsd;
                _aParams = aParams;

                // A new GUID per call keeps this report's loaded data and dictionaries separate
                // from any other report loaded at the same time.
                _reportId = Guid.NewGuid().ToString();

                _docMan.LoadReport(doc.ID.ToString(), _reportId);
                _dictContainer.Registers(doc.DocForm.FormNum.ToString(), _reportId);

                _path = path;
                _docSlot = doc;

                _fileNames = new List<string>();

                if (ib != null)
                {
                    _progress = ib;
                    // Progress setup happens only when a block is passed in, and Position starts
                    // at 0.01.
                    _progress.SetAppearance(true, 1, 1);
                    _progress.Caption = "Формирование XML-файла по расчёту налогов с выплат иностранным организациям";
                    _progress.StopEnabled = false;
                    _progress.Position = 0.01;
                }

                // The containers must be taken after LoadReport and Registers, because they read
                // the data loaded under _reportId.
                _bk = _docMan.GetKeyBindingContainer(_reportId);
                _dk = _docMan.GetDynamicContainer();

                _rs = DataPortal.Fetch<ReportStreamInfo>(doc.Stream.ID);
                _tp = DataPortal.Fetch<TaxPayerInfo>(doc.Stream.Sender.TaxpayerID);
                _stateAgencyOffice = DataPortal.Fetch<StateAgencyOfficeInfo>(_rs.ReceiverId);
                _period = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(doc.Period.ID));
                if (_tp.SubjectType == DrasaVex.Domain.Enums.SubjectType.LegalPerson)
                    _legal = DataPortal.Fetch<LegalPersonInfo>(_tp.Id);
                else
                    _private = DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonByTaxPayerIdCriteria(_tp.Id));
                // A correction number above zero marks the report as a corrected one.
                _isUtoch = doc.CorrectionNumber > 0;

                _exporter = ExternalRefs.Unity.Resolve<IB2ExportBigData>();
                // OpenFile must come before the section writers, since it creates _form and opens
                // ДохИнОрг. The section calls then write in the order the XML needs.
                OpenFile();

                Export_70_01();
                Export_07_02_03();
                Export_09_11();
                Export_13();
            }
            catch (Exception e)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(e);
                // The partial file is discarded and _form is set to null, so finally does not try
                // to close a broken document; the exception is then rethrown to the caller.
                _form?.Terminate();
                _docMan.ClearReport(_reportId);
                _form = null;
                throw e;
            }
            finally
            {
                // Sets the bar to full on both success and failure, then unloads the report data.
                if (ib != null)
                    _progress.Position = 1;
                _docMan.ClearReport(_reportId);

                //проверка на NULL добавлена, т.к. в случае если пользователь отказался подписывать криптоподписью и формировать штамп, при отказе формирования отчета возникает ошибка NullReferenceException, но в логе ничего не видно (раньше такого не было) 
                if ((_form != null))
                {
                    CloseFile();
                    _form.EndXml();
                }

                _form = null;
            }

            // Holds the single path added by OpenFile, and is empty if the failure happened before
            // OpenFile ran.
            return _fileNames;
        }
    }
}
