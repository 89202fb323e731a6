    /*
     * Builds one XML file from a loaded report document and returns the full path of the written
     * file. The file gets a header with taxpayer, tax office, period and signer data, followed by
     * the report's sections. CreateXml loads the report under a fresh GUID id and fetches the
     * related domain records through DataPortal into fields. It then calls OpenFile, the four
     * section exporters and CloseFile. These share the XmlFormer in _form and the cell readers in
     * _bk and _dk, so they must run in that order: OpenFile creates the writer and leaves ДохИнОрг
     * open for the sections, and CloseFile closes what it opened.
     */
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using DrasaVex.Client.Main.Common.Records;
    using DrasaVex.Client.Main.Module.Interface;
    using DrasaVex.Client.UserInterface;
    using DrasaVex.CoreLib.Xml;
    using DrasaVex.Domain.ReportPeriod;
    using DrasaVex.Domain.ReportPeriod.Criteria;
    using DrasaVex.Domain.StateAgencyOffice;
    using DrasaVex.Domain.StateAgencyOffice.Info;
    using DrasaVex.Domain.TaxPayer;
    using DrasaVex.Domain.TaxPayer.Info;
    using Csla;
    using CommonServiceLocator;
    using global::Unity;
    using NLog;
    using Application = System.Windows.Forms.Application;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.LegalPerson;
    using DrasaVex.Domain.LegalPerson.Criteria;
    using DrasaVex.Domain.LegalPerson.Info;
    using DrasaVex.CoreLib;
    using DrasaVex.Domain.ReportPeriod.Info;
    using DrasaVex.Domain.PrivatePerson.Criteria;
    using DrasaVex.Domain.PrivatePerson.Info;
    using DrasaVex.Domain.ReportStream.Info;
    using DrasaVex.Domain.Util;
    // 990 !
    namespace DrasaVex.Client.Main.Export.CustomXmlFormerExport.Exp990
    {
        /// <summary>
        /// Per-run state lives in fields that CreateXml reassigns on each call, so the private
        /// methods read their inputs from here rather than from parameters.
        /// </summary>
        public class CustomXmlFormerExport990
        {
            /// <summary>
            /// Reads cell values of the loaded report by cell key and index; it is fetched for
            /// _reportId in CreateXml.
            /// </summary>
            IB2KeyBindingContainer _bk;

            /// <summary>
            /// Gives the repeating elements of reports; GetDynamicsList on an element supplies the
            /// indices that the loops pass to _bk.
            /// </summary>
            IB2DynamicContainer _dk;

            ReportStreamInfo _rs;

            TaxPayerInfo _tp;

            StateAgencyOfficeInfo _stateAgencyOffice;

            ReportPeriodInfo _period;

            LegalPersonInfo _legal;

            PrivatePersonInfo _private;

            private int _accCount;

            IProgressBlock _progress;
            XmlFormer _form;
            private List<string> _fileNames;
            private bool _isUtoch;
            IUnityContainer _unityContainer;
            private IB2DocumentManager _docMan;
            private string _path;
            private DocSlot _docSlot;
            /// <summary>
            /// A fresh GUID per CreateXml call; the document manager and dictionary container keep
            /// the loaded report under it until ClearReport.
            /// </summary>
            private string _reportId;
            private ICrsOthers _crsOthers;
            private IB2DictionaryContainer _dictContainer;
            private ExportedDocument _eDoc;
            private ExportedFile _eFile;
            private string _xsd;
            private ExportingParams _aParams;
            private string messageRefId;
            /// <summary>
            /// Writes the large repeating data of the two sheet sections into _form; it is
            /// initialised per sheet and closed in CloseFile.
            /// </summary>
            private IB2ExportBigData _exporter;

            /// <summary>
            /// Resolves the Unity container through the common service locator, then takes the
            /// document manager and dictionary container from it; the other services are fetched
            /// later in CreateXml.
            /// </summary>
            public CustomXmlFormerExport990()
            {
                _unityContainer = ServiceLocator.Current.GetInstance<IUnityContainer>();
                _docMan = _unityContainer.Resolve<IB2DocumentManager>();
                _dictContainer = _unityContainer.Resolve<IB2DictionaryContainer>();
            }

            /// <summary>
            /// Opens a balanced range in the current file's map for one sheet and its cells and
            /// returns its keeper, or returns null when skip is true; it needs _eFile, which
            /// OpenFile sets.
            /// </summary>
            private FileRangesMap<AffectedArea>.RangeKeeper OpenCrsSheet(int sheetId, List<string> cells, bool skip = false)
            {
                if (!skip)
                {
                    return _eFile.Map.OpenBalanced(AffectedArea.NewOneCrsSheetArea(sheetId, cells));
                }
                return null;
            }
            /// <summary>
            /// Формирование XML-файла
            /// </summary>
            /// <param name="doc"></param>
            /// <param name="path"></param>
            /// <returns></returns>
            public List<string> CreateXml(DocSlot doc, string path, ExportedDocument eDoc, string xsd, ExportingParams aParams, IProgressBlock ib = null)
            {
                // Everything from loading to the last section runs inside one try, so any failure
                // is logged, the partly written XML is terminated and the loaded report is cleared
                // before the exception is rethrown.
                try
                {
                    _eDoc = eDoc;
                    _xsd = xsd;
                    _aParams = aParams;
                    // A new id on every call keeps this run's loaded report and registered
                    // dictionaries apart from others held by the same managers.
                    _reportId = Guid.NewGuid().ToString();

                    // The report must be loaded first, because the key binding container below is
                    // looked up by this same id.
                    _docMan.LoadReport(doc.ID.ToString(), _reportId);
                    _dictContainer.Registers(doc.DocForm.FormNum.ToString(), _reportId);

                    _path = path;

                    _docSlot = doc;

                    // на выходе - список сформированных и проверенных файлов
                    _fileNames = new List<string>();

                    // если передан индикатор прогресса - инициализация
                    if (ib != null)
                    {
                        _progress = ib;
                        _progress.SetAppearance(true, 1, 1);
                        _progress.Caption = "Формирование XML-файла по расчёту налогов с выплат иностранным организациям";
                        _progress.StopEnabled = false;
                        // Position starts just above zero; the repeating sections later move it
                        // from 1/m up to 1.
                        _progress.Position = 0.01;
                    }

                    _bk = _docMan.GetKeyBindingContainer(_reportId);
                    // The dynamic container is manager-wide; the report id is passed on each
                    // GetElement2 call instead.
                    _dk = _docMan.GetDynamicContainer();

                    // получаем поток отчётности
                    _rs = DataPortal.Fetch<ReportStreamInfo>(doc.Stream.ID);

                    // получаем Налогоплательщика
                    _tp = DataPortal.Fetch<TaxPayerInfo>(doc.Stream.Sender.TaxpayerID);

                    // получаем НО
                    _stateAgencyOffice = DataPortal.Fetch<StateAgencyOfficeInfo>(_rs.ReceiverId);

                    // получаем период
                    _period = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(doc.Period.ID));

                    // получаем юрлицо или физлицо
                    if (_tp.SubjectType == SubjectType.LegalPerson)
                        _legal = DataPortal.Fetch<LegalPersonInfo>(_tp.Id);
                    else
                        _private = DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonByTaxPayerIdCriteria(_tp.Id));
                    // Any correction number above zero marks a correction, e.g. 0 gives false and
                    // 2 gives true.
                    _isUtoch = doc.CorrectionNumber > 0;

                    // The big-data exporter is resolved from ExternalRefs.Unity, not from the
                    // container taken in the constructor.
                    _exporter = ExternalRefs.Unity.Resolve<IB2ExportBigData>();
                    // создаём файл
                    OpenFile();

                    // The sections must follow OpenFile, which opens the ДохИнОрг node they write
                    // into, and they appear in the file in this call order because each appends to
                    // the same writer.
                    Export_70_01();
                    Export_07_02_03();
                    Export_09_11();
                    Export_13();

                }
                catch (Exception e)
                {
                    // Terminating the writer and setting _form to null here makes the finally
                    // block skip CloseFile, so a failed run does not close the nodes or the
                    // big-data export as if the file were finished.
                    LogManager.GetCurrentClassLogger().Error(e);
                    if (_form != null)
                        _form.Terminate();
                    _docMan.ClearReport(_reportId);
                    _form = null;
                    throw e;
                }
                finally
                {
                    // Runs on success and failure alike; after a failure _form is already null, so
                    // only a finished run closes the nodes, ends the XML and closes the big-data
                    // export.
                    if (ib != null)
                    {
                        // завершаем индикатор прогресса
                        _progress.Position = 1;
                    }
                    _docMan.ClearReport(_reportId);
                    if (_form != null)
                    {
                        CloseFile();
                        _form.EndXml();
                    }
                    _form = null;
                }

                // Holds the single path that OpenFile added.
                return _fileNames;

            }


            #region 990 Экспорт секции 01
            /// <summary>
            /// Writes two fixed blocks: СумНалПУ with an ОКТМО and one СумНалПУКод per table row,
            /// then НалВыплДох with one НалВыплДохКод per row and a single НалНачПериод totals
            /// node.
            /// </summary>
            private void Export_70_01()
            {
                _form.OpenNode("СумНалПУ");

                string s = _bk.GetValue2("700000200002", 0, 0);
                if (!string.IsNullOrEmpty(s))
                {
                    // ОКТМО из одних нулей не выгружаем
                    if (s.All(a => a == '0'))
                        s = "";
                }
                // e.g. "00000000" is written as an empty value, while "45000000" is written as
                // read.
                _form.AddAttribute("ОКТМО", s);

                IB2Dynamic dyn = _dk.GetElement2(_reportId, "700000500000", "700000500000", "0");

                // With no dynamic element the loop still runs once with index 0, so one code node
                // is always written.
                foreach (int ind_1 in dyn == null ? new List<int> { 0 } : dyn.GetDynamicsList())
                {
                    _form.OpenNode("СумНалПУКод");
                    _form.AddAttribute("КБК",
                        _bk.GetValue2("700000500002", 0, ind_1));
                    _form.AddAttribute("НалПУ1Срок",
                        _bk.GetValue2("700000500007", 0, ind_1, "0", true));
                    _form.AddAttribute("НалПУ2Срок",
                        _bk.GetValue2("700000500008", 0, ind_1, "0", true));
                    _form.AddAttribute("НалПУ3Срок",
                        _bk.GetValue2("700000500009", 0, ind_1, "0", true));
                    _form.CloseNode("СумНалПУКод");
                }
                _form.CloseNode("СумНалПУ");

                _form.OpenNode("НалВыплДох");
                dyn = _dk.GetElement2(_reportId, "010000200000", "010000200000", "0");

                foreach (int ind_1 in dyn == null ? new List<int> { 0 } : dyn.GetDynamicsList())
                {
                    _form.OpenNode("НалВыплДохКод");
                    _form.AddAttribute("КодДох",
                        _bk.GetValue2("010000200001", 0, ind_1));
                    _form.AddAttribute("СумНачПер",
                        _bk.GetValue2("010000200002", 0, ind_1, "0", true));
                    _form.AddAttribute("СумУплПред",
                        _bk.GetValue2("010000200003", 0, ind_1, "0", true));
                    _form.AddAttribute("СумУплКв",
                        _bk.GetValue2("010000200004", 0, ind_1, "0", true));
                    _form.CloseNode("НалВыплДохКод");
                }
                // The totals node is written once, outside the row loop, from fixed index 0.
                _form.OpenNode("НалНачПериод");
                _form.AddAttribute("СумНачПер",
                    _bk.GetValue2("010000400002", 0, 0, "0", true));
                _form.AddAttribute("СумУплПред",
                    _bk.GetValue2("010000400003", 0, 0, "0", true));
                _form.AddAttribute("СумУплКв",
                    _bk.GetValue2("010000400004", 0, 0, "0", true));
                _form.CloseNode("НалНачПериод");
                _form.CloseNode("НалВыплДох");


            }

            #endregion

            #region 990 Экспорт секции 07, 02, 03
            /// <summary>
            /// Writes one РасчВыплДох node per instance of a repeating sheet group, each holding
            /// the recipient data and then the big-data rows tied to that sheet by its unique
            /// number.
            /// </summary>
            private void Export_07_02_03()
            {
                IB2Dynamic dyn = _dk.GetElement2(_reportId, "070000000000");
                // Nothing is written when the sheet group is absent, or when it has a single
                // instance whose sheet is empty, so an unfilled form adds no node.
                if (dyn == null)
                {
                    return;
                }
                if (dyn.GetDynamicsList().Count() == 1 && _bk.IsEmptySheet("070000000000", dyn.GetDynamicsList().ToList()[0]))
                {
                    return;
                }

                int cur = 0;
                // сколько всего итераций цикла
                int m = dyn != null ? dyn.GetDynamicsList().Count() : 1;

                foreach (int ind_1 in dyn == null ? new List<int> { 0 } : dyn.GetDynamicsList())
                {
                    _form.OpenNode("РасчВыплДох");

                    // Read once and used both as the НомерУник attribute and as the value passed
                    // to the big-data export below.
                    var uniq = _bk.GetValue2("070000400003", ind_1);
                    _form.AddAttribute("НомерУник", uniq);
                    _form.OpenNode("СвИОПолучДох");
                    _form.AddAttribute("ПрПолучДох",
                        _bk.GetValue2("070000600003", ind_1));
                    _form.AddAttribute("НаимРус",
                        _bk.GetValue2("070000700003", ind_1));
                    _form.AddAttributeN("НаимЛат",
                        _bk.GetValue2("070001600003", ind_1));
                    _form.AddAttribute("СтрРег",
                        _bk.GetValue2("070000900003", ind_1));
                    _form.AddAttributeN("АдрИнОрг",
                        _bk.GetValue2("070000800003", ind_1));
                    _form.AddAttribute("КодНПРег",
                        _bk.GetValue2("070001000003", ind_1));

                    string t1 = _bk.GetValue2("070001300003", ind_1);
                    string t2 = _bk.GetValue2("070001400003", ind_1);
                    string t3 = _bk.GetValue2("070001200003", ind_1);
                    // The supporting-document node is written only when at least one of its three
                    // values is non-blank; then all three attributes are written, blank ones
                    // included.
                    if (!string.IsNullOrWhiteSpace(t1) || !string.IsNullOrWhiteSpace(t2) || !string.IsNullOrWhiteSpace(t3))
                    {
                        _form.OpenNode("ДокПдтвМН");
                        _form.AddAttribute("ДатаДок",
                        t1);
                        _form.AddAttributeN("НомДок",
                        t2);
                        _form.AddAttribute("ОКСМ",
                        t3);
                        _form.CloseNode("ДокПдтвМН");
                    }
                    _form.CloseNode("СвИОПолучДох");

                    // InitExport is called again for each sheet. The export runs inside a progress
                    // sub-action and writes into the open РасчВыплДох node, so it must come before
                    // the CloseNode below.
                    _exporter.InitExport(_docSlot.ID, "32");
                    _progress.ExecuteSubAction((x) =>
                        {
                            _exporter.ExportToXmlFormer(_docSlot.ID, _form, "32", x, uniq);
                        },
                        "Экспорт разделов \"больших данных\" ...");

                    _form.CloseNode("РасчВыплДох");

                    // The stop check comes after the node is closed, so breaking here leaves the
                    // XML balanced with only the sheets done so far.
                    if (_progress.IsStopPressed(true))
                    {
                        break;
                    }

                    if (_progress != null)
                    {
                        // Position is the share of sheets done: with 4 sheets it goes 0.25, 0.5,
                        // 0.75, 1.
                        _progress.Position = (double)(cur + 1) / m;
                        Application.DoEvents();
                    }
                    cur = cur + 1;

                } // цикл 01
            }
            #endregion

            #region 990 Экспорт секции 09, 11
            /// <summary>
            /// Same pattern as Export_07_02_03 for another sheet group: it writes ВыплДохОпер nodes
            /// with a shorter recipient block and no supporting-document node, and exports big data
            /// under its own code.
            /// </summary>
            private void Export_09_11()
            {
                IB2Dynamic dyn = _dk.GetElement2(_reportId, "090000000000");
                // Same skip rules as the previous section: an absent group, or a single instance
                // with an empty sheet.
                if (dyn == null)
                {
                    return;
                }
                if (dyn.GetDynamicsList().Count() == 1 && _bk.IsEmptySheet("090000000000", dyn.GetDynamicsList().ToList()[0]))
                {
                    return;
                }

                int cur = 0;
                // сколько всего итераций цикла
                int m = dyn != null ? dyn.GetDynamicsList().Count() : 1;

                foreach (int ind_1 in dyn == null ? new List<int> { 0 } : dyn.GetDynamicsList())
                {
                    _form.OpenNode("ВыплДохОпер");

                    var uniq = _bk.GetValue2("090000400003", ind_1);
                    _form.AddAttribute("НомерУник", uniq);
                    _form.OpenNode("СвИОПолучДох");
                    _form.AddAttribute("НаимРус",
                        _bk.GetValue2("090000700003", ind_1));
                    _form.AddAttributeN("НаимЛат",
                        _bk.GetValue2("090001600003", ind_1));
                    _form.AddAttribute("СтрРег",
                        _bk.GetValue2("090000900003", ind_1));
                    _form.AddAttributeN("АдрИнОрг",
                        _bk.GetValue2("090000800003", ind_1));
                    _form.AddAttribute("КодНПРег",
                        _bk.GetValue2("090001000003", ind_1));
                    _form.CloseNode("СвИОПолучДох");

                    _exporter.InitExport(_docSlot.ID, "42");
                    _progress.ExecuteSubAction((x) =>
                    {
                        _exporter.ExportToXmlFormer(_docSlot.ID, _form, "42", x, uniq);
                    }, 
                    "Экспорт разделов \"больших данных\" ...");
                    _form.CloseNode("ВыплДохОпер");

                    // As above, stopping happens only after the node is closed, so the written
                    // part stays well formed.
                    if (_progress.IsStopPressed(true))
                    {
                        break;
                    }

                    if (_progress != null)
                    {
                        _progress.Position = (double)(cur + 1) / m;
                        Application.DoEvents();
                    }
                    cur = cur + 1;


                } // цикл 05
            }
            #endregion

            #region 990 Экспорт секции 13
            /// <summary>
            /// Writes ВыплДохПрод from fixed index 0 only when at least one of the two values is
            /// non-empty; with both empty the node is left out. The attributes read the same keys
            /// again as t1 and t2.
            /// </summary>
            private void Export_13()
            {
                string t1 = _bk.GetValue2("130000200001", 0, 0);
                string t2 = _bk.GetValue2("130000200002", 0, 0);
                if (!string.IsNullOrEmpty(t1) || !string.IsNullOrEmpty(t2))
                {
                    _form.OpenNode("ВыплДохПрод");
                    _form.AddAttribute("КодДох",
                    _bk.GetValue2("130000200001", 0, 0));
                    _form.AddAttribute("СумУплНеПер",
                    _bk.GetValue2("130000200002", 0, 0));
                    _form.CloseNode("ВыплДохПрод");
                }
            }
            #endregion

            #region Построение XML-файла

            /// <summary>
            /// Closes the three nodes OpenFile leaves open, innermost first, ends the document,
            /// then closes the big-data export; it assumes OpenFile has run.
            /// </summary>
            private void CloseFile()
            {
                _form.CloseNode("ДохИнОрг");
                _form.CloseNode("Документ");
                _form.CloseNode("Файл");
                _form.EndXml();

                _exporter.CloseExport();
            }

            /// <summary>
            /// Creates the output file and writes everything up to the opening of ДохИнОрг, which
            /// the section exporters fill and CloseFile closes.
            /// </summary>
            private void OpenFile()
            {
                // The id joins a prefix, the tax office code twice, the sender INN and KPP (empty
                // when KPP is null), today's date as yyyyMMdd and a new GUID, so two files made on
                // the same day still differ; it is both the file name and the ИдФайл attribute.
                var uuid = "NO_DOHINORG_" + _stateAgencyOffice.Code + "_"
                           + _stateAgencyOffice.Code + "_" + _aParams.Sender.IntSenderData.Inn +
                           (_aParams.Sender.IntSenderData.Kpp ?? "") + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" +
                           Guid.NewGuid();
                var filename = uuid + ".xml";
                string fullname = Path.Combine(_path, filename);
                // The full path is recorded here so that CreateXml returns it.
                _fileNames.Add(fullname);

                // Registers the file with the exported document as its main file, to be checked by
                // Schematron against the schema passed into CreateXml.
                _eFile = _eDoc.AddFile(FileType.MainFile, fullname);
                _eFile.IsCompleted = true;
                _eFile.SchemaCheckMethod = SchemaCheckMethod.Schematron;
                _eFile.Schema = _xsd;

                _form = XmlFormer.CreateForFileWriting(fullname, Stuff.Windows1251);

                // With the writer as position provider, the file's range map, also used by
                // OpenCrsSheet, can record where output ranges lie.
                _eFile.Map.PosProvider = _form;

                _form.StartXml();

                _form.OpenNode("Файл");
                _form.AddAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                _form.AddAttribute("ИдФайл", uuid);
                _form.AddAttribute("ВерсПрог", "Баланс-2Н " + Application.ProductVersion);
                _form.AddAttribute("ВерсФорм", "5.03");
                _form.OpenNode("Документ");
                _form.AddAttribute("КНД", "1151056");
                // The sign date is used when present, otherwise today, both formatted dd.MM.yyyy.
                _form.AddAttribute("ДатаДок",
                    _docSlot.SignDate.HasValue
                        ? _docSlot.SignDate.Value.ToString("dd.MM.yyyy")
                        : DateTime.Now.ToString("dd.MM.yyyy"));
                // The period code comes from the period's bounds, whether cell 600000600002 is
                // non-blank, and the period's report level type.
                _form.AddAttribute("Период", B2NConvert.ConvertPeriodB2NB2W(_period.BeginDate.Value,
                    _period.EndDate.Value,
                    !string.IsNullOrWhiteSpace(_bk.GetValue2("600000600002", 0, 0)), _period.ReportLevelTypeStr));
                // The reporting year is taken from the period's start date.
                _form.AddAttribute("ОтчетГод", _period.BeginDate.Value.ToString("yyyy"));
                _form.AddAttribute("КодНО", _stateAgencyOffice.Code);
                _form.AddAttribute("НомКорр", _docSlot.CorrectionNumber);
                _form.AddAttribute("ПоМесту", _bk.GetValue2("600061000002", 0, 0));
                _form.OpenNode("СвНП");
                // A legal person gets the company phone; otherwise the work phone is used, or the
                // home phone when it is null, since ?? binds tighter than the conditional.
                _form.AddAttributeN("Тлф", _tp.SubjectType == SubjectType.LegalPerson ? _legal.Phone : _private.WorkPhone ?? _private.HomePhone);
                if (_tp.SubjectType == SubjectType.LegalPerson)
                {
                    _form.OpenNode("НПЮЛ");
                    // The full name is preferred; the short name is used only when the full name
                    // is null.
                    _form.AddAttribute("НаимОрг", _tp.TaxPayerFullName ?? _tp.TaxPayerShortName);
                    _form.AddAttribute("ИННЮЛ", _tp.Inn);
                    // The KPP comes from the report stream, not from the taxpayer record.
                    _form.AddAttribute("КПП", _rs.DeliveryKpp);
                    var reorgType = _bk.GetValue2("600000700002", 0, 0);
                    // Reorganisation data are written only when a type is chosen; the stored value
                    // is cut at the first hyphen and trimmed, so "5 - text" gives "5".
                    if (!string.IsNullOrWhiteSpace(reorgType))
                    {
                        _form.OpenNode("СвРеоргЮЛ");
                        _form.AddAttribute("ФормРеорг", (!string.IsNullOrWhiteSpace(reorgType) ? reorgType.Split('-')[0] : "").Trim());
                        _form.AddAttributeN("ИННЮЛ", _bk.GetValue2("600000800002", 0, 0));
                        _form.AddAttributeN("КПП", _bk.GetValue2("600000900002", 0, 0));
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
                // A missing Sender is replaced with default properties before the signers are
                // built.
                var senderProps = _aParams.Sender;
                if (senderProps == null)
                {
                    senderProps = new SenderProperties();
                }
                var subjs = ExchangeSubjects.CreateFromDocSlot(_docSlot, senderProps, _aParams.ImitateSignaturesIfAbsent);
                _form.OpenNode("Подписант");
                // Only the first signer is written; with none, the Подписант node stays without
                // attributes.
                var docSign = subjs.Signers.FirstOrDefault();
                if (docSign != null)
                {
                    // A Boss signer gets ПрПодп 1 and a name; any other type gets ПрПодп 2, a name
                    // and a representative block with document and organisation names.
                    if (docSign.SignerType == KprSignType.Boss)
                    {
                        _form.AddAttribute("ПрПодп", "1");
                        WriteFioForImns(docSign.Fio, "ФИО");
                    }
                    else                    {
                        _form.AddAttribute("ПрПодп", "2");
                        WriteFioForImns(docSign.Fio, "ФИО");
                        _form.OpenNode("СвПред");
                        _form.AddAttribute("НаимДок", docSign.PresentDoc);
                        _form.AddAttributeN("НаимОрг", docSign.PresentOrgName);
                        _form.CloseNode();
                    }
                }
                _form.CloseNode("Подписант");
                // ДохИнОрг is left open here; the section exporters write into it and CloseFile
                // closes it.
                _form.OpenNode("ДохИнОрг");

            }
            /// <summary>
            /// Writes a name node with surname, first name and patronymic, then closes it with the
            /// parameterless CloseNode.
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
            /// Unpacks an exchange-subject name into the overload above.
            /// </summary>
            private void WriteFioForImns(ExchangeSubjects.FIO aFio, string aNodeName)
            {
                WriteFioForImns(aFio.Surname, aFio.Name, aFio.Patronymic, aNodeName);
            }
            #endregion
        }
    }
