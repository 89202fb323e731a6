/*
 * Imports documents that another accounting program exported as XML metadata plus data files into
 * this system's database, as one step of an import wizard. The user picks a folder, Verify counts
 * the ArcExportDoc entries in its *.b2warch.xml files, and Start passes those files to
 * ProcessStart. ProcessStart streams each entry, keeps only selected taxpayers, checks the period
 * and export files, and then skips or replaces documents already linked in ImportB2WCash. For each
 * remaining entry, AddNormalDoc builds and saves a DocumentLightEdit, imports its content through
 * Importer, attaches files and records the link. SetComp must supply the log box and progress bar
 * first, and _directoryy is the base folder for every relative file path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Csla;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NLog;
using DrasaVex.CoreLib.XmlPath;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.GridHintDialog;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Client.Desktop.Workflow.Utils;
using DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W;
using DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Edit;
using DrasaVex.Domain.B2WMasterImport.B2WCash;
using DrasaVex.Domain.B2WMasterImport.B2WNavigatorTree;
using DrasaVex.Domain.Dicts;
using DrasaVex.Domain.DocForm.Info;
using DrasaVex.Domain.DocumentLight.Edit;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Envoy.Criteria;
using DrasaVex.Domain.Envoy.Info;
using DrasaVex.Domain.File.Edit;
using DrasaVex.Domain.FssDocCircle.Edit;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.Workflow.Edit;
using DevExpress.XtraEditors.Repository;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Workflow.Command;
using System.Drawing;
using DevExpress.XtraVerticalGrid.Events;

namespace DrasaVex.Client.Desktop.WizardImportB2W
{
    /// <summary>
    /// Перенос документов из Б2-Web
    /// </summary>
    public partial class UCB2WImportDoc : XtraUserControl
    {
        /// <summary>
        /// Полный список форм документов Б2Н
        /// </summary>
        private DocFormInfoList _forms;

        /// <summary>
        /// Полный список отчетных периодов
        /// </summary>
        private ReportPeriodInfoList _periods;

        /// <summary>
        /// Replaced by Verify with the metadata files found in the chosen folder; Start hands this
        /// array to ProcessStart, so Verify must run first for the list to match the current
        /// folder.
        /// </summary>
        private string[] _files = new string[] { "" };

        /// <summary>
        /// The chosen import folder, kept in step with buttonEdit1 and LocalSettings by the
        /// constructor, the button handler and the Delete key handler; every relative file path in
        /// the metadata is resolved against it.
        /// </summary>
        private string _directoryy;

        /// <summary>
        /// Receives exception details, while the user-facing text goes to _logBox through
        /// WriteToLog.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Supplied by the host through SetComp; WriteToLog uses it without a null check, so
        /// SetComp has to be called before any import runs.
        /// </summary>
        private RichTextBox _logBox;

        /// <summary>
        /// Компонент прогрессбара
        /// </summary>
        private ProgressBarControl _pbc;

        /// <summary>
        /// Количество записей с метаинформацией для переносимых документов
        /// </summary>
        private int _totalMetaData;

        /// <summary>
        /// Кол-во перемещенных документов
        /// </summary>
        private int _ismoved;

        /// <summary>
        /// колич-во не перемещенных документов
        /// </summary>
        private int _notmoved;

        /// <summary>
        /// Пропущено(другие плательщики)
        /// </summary>
        private int _skipped;

        /// <summary>
        /// Кол-во перемещенных документов организаций до 2015 года
        /// </summary>
        private int _ismoveddo2015;

        /// <summary>
        /// колич-во не перемещенных документов организаций до 2015 года
        /// </summary>
        private int _notmoveddo2015;

        /// <summary>
        /// Перенос документов из Б2-Web
        /// </summary>
        public UCB2WImportDoc()
        {
            // Restores the last folder used; the counters are reset again at the start of every
            // ProcessStart run.
            _ismoved = 0;
            InitializeComponent(); 
            // A remembered folder that no longer exists is cleared from the settings, so the field
            // starts empty instead of showing a stale path.
            if (!Directory.Exists(LocalSettings.Instance.LastB2WDocImport))
            {
                LocalSettings.Instance.LastB2WDocImport = "";
            }

            buttonEdit1.Text = LocalSettings.Instance.LastB2WDocImport;

            // _directoryy mirrors the text from the start, so GetDirectory and the path helpers
            // see the restored folder even if the user never presses the picker button.
            _directoryy = buttonEdit1.Text;
        }

        /// <summary>
        /// Получение выбранной пользователем дирректории
        /// </summary>
        /// <returns></returns>
        public string GetDirectory()
        {
            // May return an empty string when no folder is chosen or the field was cleared.
            return _directoryy;
        }

        /// <summary>
        /// Установка компонентов для отобрадения
        /// </summary>
        /// <param name="lB"></param>
        /// <param name="pbc"></param>
        public void SetComp(RichTextBox lB, ProgressBarControl pbc)
        {
            // The control does not create these components; it only writes into them, and both
            // must be set before Start and WriteToLog are used.
            _logBox = lB;
            _pbc = pbc;
        }

        /// <summary>
        /// Нажатие кнопок
        /// </summary>
        private void buttonEdit1_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The index follows the order of the buttons in InitializeComponent: 0 is the
            // folder-picker glyph and 1 is the clear glyph.
            switch (e.Button.Index)
            {
                case 0:
                    string directoryPath = UserInterface.OiDialogs.AskFolderName("Выбор директории с документами \"Баланс-2W\"",
                                                                    LocalSettings.Instance.LastB2WDocImport,
                                                                    null,
                                                                    false,
                                                                    this);
                    // A cancelled or blank dialog result leaves the previous folder, setting and
                    // field untouched.
                    if (!String.IsNullOrWhiteSpace(directoryPath))
                    {
                        buttonEdit1.Text = directoryPath;
                        LocalSettings.Instance.LastB2WDocImport = directoryPath;
                        _directoryy = directoryPath;
                    }

                    break;
                case 1:
                    // Clearing reuses the Delete-key handler, so the field, the stored setting and
                    // _directoryy are all reset in one place.
                    buttonEdit1_KeyDown(this, new KeyEventArgs(Keys.Delete));
                    break;
            }
        }

        /// <summary>
        /// Вызывается после нажатия кнопки "Перенести".
        /// Перенос документов из Б2-Web
        /// </summary>
        /// <param name="files">список файлов с метаинформацией</param>
        /// <param name="countDoc">количество документов для переноса</param>
        /// <param name="list">список выделенных налогоплательщиков</param>
        private async Task ProcessStart(string[] files, int countDoc, List<B2WNavigationTreeItemEdit> list)
        {
            // The maximum is the count from Verify, which includes entries of unselected
            // taxpayers; the position is advanced for every entry read, so the bar still ends full
            // when some entries are skipped.
            _pbc.Properties.Maximum = countDoc;
            _pbc.Position = 0;
            _ismoved = 0;
            _notmoved = 0;
            _skipped = 0;
            _ismoveddo2015 = 0;
            _notmoveddo2015 = 0;

            // Only the B2W ids of the taxpayers ticked in the wizard are kept; each entry's
            // Taxpayer/@id is checked against this list.
            var listTpId = list.Select(s => s.B2wId).ToList();

            // Forms and periods are loaded once per run, and AddNormalDoc and GetPeriod then
            // search these in-memory lists for every document.
            _forms = DataPortal.Fetch<DocFormInfoList>(null);
            _periods = DataPortal.Fetch<ReportPeriodInfoList>();

            using (IWaitStateKeeper wsk = WaitFormManager.Show("Подождите", "Идет чтение документов ...", EnWait.None))
            {
                // Loads the link cache before the loop, because GetLink and AddOrUpdateLink below
                // work against it.
                ImportB2WCash.GetList(false);
            }
  
            WriteToLog(" ", Color.Blue, true);
            WriteToLog("------------------", Color.Blue, true);
            WriteToLog("Перенос документов", Color.Blue, true);
            WriteToLog("------------------", Color.Blue, true);
            WriteToLog(" ", Color.Blue, true);
            
            // Each file has its own try block, so a file that cannot be opened or parsed is logged
            // and the loop goes on with the next one.
            foreach (string file in files)
            {
                try
                {
                using (XmlReader reader = XmlReader.Create(file))
                {
                    // Set after XNode.ReadFrom has already moved the reader forward, so the next
                    // pass must not call Read() again.
                    bool skipRead = false;
                    // Short-circuit evaluation means Read() runs only when skipRead is false; the
                    // loop ends when Read() returns false.
                    while (skipRead || reader.Read())
                    {
                        // The flag is cleared at once, so the next pass reads normally unless
                        // another ArcExportDoc sets it again.
                        skipRead = false;
                        try
                        {
                            //Переходим к метаинф для каждого документа
                            if (reader.NodeType == XmlNodeType.Element && reader.Name == "ArcExportDoc")
                            {
                                // The progress moves for every ArcExportDoc before any filtering,
                                // matching the count that Verify put in the maximum.
                                _pbc.Position++;
                                // ProcessStart contains no await, so the whole run executes on the
                                // calling UI thread; DoEvents lets the progress bar and log
                                // repaint between documents.
                                Application.DoEvents();
                                // Collects the result of every check below; a failed check clears
                                // it but processing goes on, so all problems of one document are
                                // logged together.
                                bool normim = true;
                                reader.MoveToContent();
                                // ReadFrom leaves the reader positioned on the node after the
                                // element, so the next loop pass uses that node without calling
                                // Read() and a directly adjacent sibling is not skipped.
                                XElement el = XNode.ReadFrom(reader) as XElement;
                                skipRead = true;
                                // The element is wrapped in its own XPathDocument, so the "//"
                                // queries here and in the helpers search only this document's
                                // metadata, not the whole file.
                                XmlReader elementReader = el.CreateReader();
                                var doc = new XPathDocument(elementReader);

                                //Проверка плательщика
                                int tpId = Convert.ToInt32(XmlUtils.GetValue(doc, "//Taxpayer/@id", "", ""));
                                // Entries of unselected taxpayers are only counted in _skipped and
                                // leave nothing in the log.
                                if (!listTpId.Contains(tpId))
                                {
                                    _skipped++;
                                    continue;
                                }

                                // Year and month are read as text; TryParse leaves 0 when a value
                                // is missing or not numeric.
                                string pyear = XmlUtils.GetValue(doc, "//TimePeriod/@year", "", "");
                                string pmonth = XmlUtils.GetValue(doc, "//TimePeriod/@month", "", "");
                                int year = 0;
                                int month = 0;
                                Int32.TryParse(pyear, out year);
                                Int32.TryParse(pmonth, out month);
                                // A zero year or month marks the document as invalid but does not
                                // stop the checks, so the remaining problems are still reported.
                                if (year == 0 || month == 0)
                                {
                                    WriteToLog("Не найдена информация о периоде документа.", Color.Red, true);
                                    normim = false;
                                }

                                string periodName;
                                // The returned id is not used here; the call only supplies the
                                // readable period name, which stays empty when no period matches,
                                // so the name builders fall back to TimePeriod/@name.
                                this.GetPeriod(year, month, out periodName);
                                // doccontext is the key under which the document link is looked up
                                // and stored, while contextFull only heads this document's block
                                // in the log.
                                string doccontext = GetDocName(doc, periodName);
                                string contextFull = GetFullDocName(doc, periodName);
                                WriteToLog(contextFull, Color.MediumBlue, true);

                                //Получим идешник привязанный документа из метаинформации
                                string docId = XmlUtils.GetValue(doc, "//Doc/@id", "", "");
                                // ident is the document id from the source metadata and serves as
                                // the id half of the link key.
                                int ident = 0;
                                if (docId != null)
                                {
                                    ident = Convert.ToInt32(docId);
                                }

                                //Проверяем, что документ уже с таким же контекстом не создан в Б2Н
                                B2NImportLinkEdit scash = ImportB2WCash.GetLink(ident, B2WObjectType.Окументссписколиц, doccontext); // связанная запись
                                // The skip path runs only for option 0; any other selection falls
                                // through to a normal import, and option 1 then hands scash.B2NId
                                // to AddNormalDoc as the document to replace.
                                if (scash != null && radioGroup1.SelectedIndex == 0)
                                {
                                    WriteToLog("Документ уже существует в БД." + Environment.NewLine, Color.DarkGoldenrod, true);
                                    // Even a skipped document can receive its XML report files,
                                    // but only when the check box is set and
                                    // IsEmptyWorkflowCommand returns true for that document and
                                    // the XML report file type.
                                    if (ce.Checked && IsEmptyWorkflowCommand.Execute(scash.B2NId, AttachedFileType.XMLФайлДляПереносаВыходнойФормы))
                                    {
                                        string messagerep = "";
                                        bool repsave = SaveReportFile(doc, scash.B2NId, ref messagerep);
                                        if (!String.IsNullOrWhiteSpace(messagerep))
                                        {
                                            WriteToLog(messagerep, repsave ? Color.DarkGoldenrod : Color.Red, true);
                                        }
                                    }

                                    // The link is written again with the same ids and context, and
                                    // the document counts as not moved.
                                    ImportB2WCash.AddOrUpdateLink(ident, B2WObjectType.Окументссписколиц,
                                        scash.B2NId, doccontext);
                                    _notmoved++;
                                    continue;
                                }

                                //Проверка наличия файлов внутреннего и внешнего форматов
                                XPathNavigator rawELer = XmlUtils.GetElement(doc, "//RawExport");
                                XPathNavigator xmlELer = XmlUtils.GetElement(doc, "//XmlExport");
                                // At least one of the internal (RawExport) or external (XmlExport)
                                // format sections must be present.
                                if (rawELer == null && xmlELer == null)
                                {
                                    WriteToLog("Не найдены ссылки на файлы внутреннего или внешнего форматов.", Color.Red,
                                        true);
                                    normim = false;
                                }

                                //Документ до 2015 года
                                bool do2015 = year < 2015 && year > 0;
                                // Both sections are missing in this branch, which was already
                                // logged above, so the document receives a second notice here.
                                if (!do2015 && rawELer == null && xmlELer == null)
                                {
                                    WriteToLog("Перенос данного типа документов находится в разработке.", Color.DarkGoldenrod,
                                        true);
                                    normim = false;
                                }
                                else if (!do2015 && rawELer != null)
                                //Для документов из 2015 года проверим наличие файла внутреннего формата
                                {
                                    string messageRaw = "";
                                    string messageXml = "";
                                    string file1;
                                    string file2;
                                    // Short-circuit evaluation calls GetXmlFile only when
                                    // GetRawFile fails, and the document fails only when neither
                                    // file exists. This block is entered only when RawExport is
                                    // present; documents with only XmlExport are checked later in
                                    // OuterFile.
                                    if (!GetRawFile(doc, out file1, ref messageRaw) && !GetXmlFile(doc, out file2, ref messageXml))
                                    {
                                        if (messageRaw != "")
                                        {
                                            WriteToLog(messageRaw, Color.Red, true);
                                        }

                                        if (messageXml != "")
                                        {
                                            WriteToLog(messageXml, Color.Red, true);
                                        }

                                        normim = false;
                                    }
                                }

                                //Если все хорошо, то добавляем документ
                                if (normim)
                                {
                                    // Pre-2015 documents that passed every check are still not
                                    // imported; they are only counted in _notmoveddo2015.
                                    if (do2015) //Если документ до 2015 года
                                    {
                                        WriteToLog("Перенос архивных документов находится в разработке.", Color.DarkGoldenrod,
                                            true);
                                        WriteToLog(" ", Color.DarkGoldenrod, true);
                                        _notmoveddo2015++;
                                        continue;
                                    }

                                    string message;
                                    bool isWarn;
                                    Guid oldDocId = Guid.Empty;
                                    // With the overwrite option and an existing link, the old
                                    // document id is passed on, and AddNormalDoc deletes that
                                    // document once the new one is saved.
                                    if (radioGroup1.SelectedIndex == 1 && scash != null)
                                    {
                                        oldDocId = scash.B2NId;
                                    }
                                    Guid? b2nDocId = AddNormalDoc(doc, year, month, doccontext, oldDocId, out message, out isWarn);
                                    // When nothing was saved, isWarn picks the warning or error
                                    // colour; when the document was saved, the accumulated notes
                                    // are always shown as warnings.
                                    if (!String.IsNullOrWhiteSpace(message))
                                    {
                                        if (b2nDocId == null)
                                        {
                                            WriteToLog(message, isWarn ? Color.DarkGoldenrod : Color.Red, true);
                                        }
                                        else
                                        {
                                            WriteToLog(message, Color.DarkGoldenrod, true);
                                        }
                                    }

                                    // A non-null id means the document record was saved, even if
                                    // its content or attachments were only partly imported
                                    // (isWarn).
                                    if (b2nDocId != null)
                                    {
                                        WriteToLog(isWarn ? "Документ частично перенесен в БД." : "Документ перенесен в БД.",
                                            Color.MediumBlue, true);
                                        WriteToLog(" ", Color.MediumBlue, true);
                                        _ismoved++;
                                    }
                                    else
                                    {
                                        _notmoved++;
                                    }

                                    continue;
                                }

                                // Reached only when an earlier check cleared normim; the reasons
                                // were logged above, and this adds a blank separator line.
                                WriteToLog(" ", Color.MediumBlue, true);
                                _notmoved++;


                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception inside one entry is logged and the loop continues;
                            // skipRead was set only if XNode.ReadFrom had already completed.
                            WriteToLog(" Ошибка при переносе: ", Color.Red, true);
                            WriteToLog(ex.Message, Color.Red, true);
                            _logger.Error(ex);
                        }
                    }
                }
                }
                catch (Exception ex)
                {
                    // The per-file error is logged after whatever entries of that file were
                    // already processed.
                    WriteToLog(" Ошибка при чтении файла " + file + ": ", Color.Red, true);
                    WriteToLog(ex.Message, Color.Red, true);
                    _logger.Error(ex);
                }
            }

            WriteToLog(" ", Color.Empty, true);
            // Taxpayers that were not selected are left out of the totals. For example, 10 entries
            // with 3 skipped, 1 pre-2015, 5 moved and 1 not moved give 7 found, 6 of them from
            // 2015 on.
            WriteToLog(" Всего найдено: " + (_ismoved + _notmoved + _ismoveddo2015 + _notmoveddo2015), Color.Blue, true);
            WriteToLog(" ==================================================================================", Color.Blue, true);
            WriteToLog(" Всего найдено документов, начиная с 2015 года: " + (_ismoved + _notmoved), Color.Blue, true);
            WriteToLog(" Из них перенесено: " + _ismoved + " документов.", Color.Blue, true);
            WriteToLog(" Не перенесено: " + _notmoved + " документов.", Color.Blue, true);
            WriteToLog(" ==================================================================================", Color.Blue, true);
            WriteToLog(" Всего найдено документов до 2015 года: " + (_ismoveddo2015 + _notmoveddo2015), Color.Blue, true);
            WriteToLog(" Из них перенесено: " + _ismoveddo2015 + " документов.", Color.Blue, true);
            WriteToLog(" Не перенесено: " + _notmoveddo2015 + " документов.", Color.Blue, true);
            WriteToLog(" ==================================================================================", Color.Blue, true);
            // The skipped count is reported separately for reference only.
            WriteToLog(" Справочно: документов не выбранных плательщиков: " + _skipped + ".", Color.Blue, true);
            
        }

        /// <summary>
        /// Добавление стандартных документов(с 2015 года)
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="doccontext">контекст документа</param>
        /// <param name="oldDoc">если есть - то удаляем из базы</param>
        /// <param name="message">текст сообщения</param>
        /// <param name="isWarn">есть ли перенос с ошибкой</param>
        /// <returns></returns>
        private Guid? AddNormalDoc(XPathDocument doc, int year, int month, string doccontext, Guid oldDoc, out string message, out bool isWarn)
        {
            // Returns the new document id once the record is saved, or null when the form,
            // taxpayer, document set or period cannot be resolved or the save fails. message
            // collects the explanatory text and isWarn marks partial problems.
            Guid? docId = null;
            message = "";
            bool normim = true;
            isWarn = false;
            DocumentLightEdit documentLightEdit = new DocumentLightEdit { Id = Guid.NewGuid() };
             //ТипДокумента

            //Первичная форма B2W преобразовывается в форму B2Next

            int oldDocId = Convert.ToInt32(XmlUtils.GetValue(doc, "//Doc/@id", "", ""));
            // The B2W template number is converted to this system's form number and kept as a
            // string, because it is compared with FormNum.ToString() below and is passed on to
            // OuterFile.
            string numForm = XmlUtils.GetValue(doc, "//Template/@template_num", "", "");
            numForm = TemplateProvider.ConvertTemplateNumFromB2WToB2N(Convert.ToInt32(numForm ?? "0")).ToString();

            // The first form whose number matches wins, and its DocTypeId and DocFormId are copied
            // onto the new document.
            var form = _forms.FirstOrDefault(f => f.FormNum.ToString() == numForm);

            //Если форма не найдена, то обрабатывать такой экземпляр не нужно. Документ не переносится
            if (form == null)
            {
                // Form number 321 gets a not-supported message and leaves isWarn false, so the
                // caller shows it as an error; any other unmatched number is a warning.
                message += numForm == "321" ? "Данный тип документа не поддерживается системой." : "Перенос архивных документов находится в разработке.";
                message += Environment.NewLine;
                if (numForm != "321")
                {
                    isWarn = true;
                }
                return null;
            }
            documentLightEdit.DocTypeId = form.DocTypeId;
            if (form.Id != null) documentLightEdit.DocFormId = form.Id.Value;

            
            //Налогоплательщик
            string Innb = XmlUtils.GetValue(doc, "//Taxpayer/@inn", "", "");
            string Kppb = XmlUtils.GetValue(doc, "//Taxpayer/@kpp", "", "");
            string Idb = XmlUtils.GetValue(doc, "//Taxpayer/@id", "", "");

            // The taxpayer link key is the INN alone, or "INN,KPP" when a KPP exists; for example,
            // INN 1234567890 with KPP 123456789 gives "1234567890,123456789".
            var im = Innb + (String.IsNullOrWhiteSpace(Kppb) ? "" : "," + Kppb);

            //Ищем связанную запись -Плательщика
            B2NImportLinkEdit imTp = ImportB2WCash.GetLink(Convert.ToInt32(Idb), B2WObjectType.Плательщиик, im);
            // A missing taxpayer link blocks saving, but the remaining fields are still read so
            // that every problem appears in message.
            if (imTp == null)
            {
                normim = false;
                message += "Не найден налогоплательщик с ИНН,КПП " + im + "." + Environment.NewLine;
            }
            else
            {
                documentLightEdit.TaxPayerId = imTp.B2NId;
            }

            //Комплект документов

            string razd1 = XmlUtils.GetValueAttr(doc, "//AccStream/Contora", "code", "@slot = '1'", "");
            string razd2 = XmlUtils.GetValueAttr(doc, "//AccStream/Contora", "code", "@slot = '2'", "");
            string type = XmlUtils.GetValueAttr(doc, "//AccStream", "type", "", "");
            string razd1name = B2WtoB2N.GetMainSOName(XmlUtils.GetValueAttr(doc, "//AccStream/Contora", "type", "@slot = '1'", ""));
            string razd2name = B2WtoB2N.GetMainSOName(XmlUtils.GetValueAttr(doc, "//AccStream/Contora", "type", "@slot = '2'", ""));
            // The document set key extends the taxpayer key with both codes, each blank code
            // replaced by "0", and the converted set type; for example,
            // "1234567890,123456789,12,0," followed by the ConvertSo result.
            string im2 = im + "," + (String.IsNullOrWhiteSpace(razd1) ? "0" : razd1) + "," +
                         (String.IsNullOrWhiteSpace(razd2) ? "0" : razd2) + "," + B2WtoB2N.ConvertSo(type);
            string Ids = XmlUtils.GetValueAttr(doc, "//AccStream", "id", "", "");

            //Ищем связанную запись -Комплект документов
            B2NImportLinkEdit imSo = ImportB2WCash.GetLink(Convert.ToInt32(Ids), B2WObjectType.Комплектдокументов, im2);
            // When the full context does not match, the document set is searched again by its id
            // with a null context before it is reported missing.
            if (imSo == null)
            {
                imSo = ImportB2WCash.GetLink(Convert.ToInt32(Ids), B2WObjectType.Комплектдокументов, null);
                if (imSo == null)
                {
                    normim = false;
                    message += "Не найден комплект " + im + " " + razd1name + " " + razd1 + " " + razd2name + " " + razd2 + " Тип комплекта: " + type + "." +
                               Environment.NewLine;
                }
                else
                {
                    documentLightEdit.ReportStreamId = imSo.B2NId;
                }
            }
            else
            {
                documentLightEdit.ReportStreamId = imSo.B2NId;
            }

            //Период
            Guid? periodId = GetPeriod(year, month, out var periodName);
            // A period that cannot be resolved blocks saving but adds no text to message.
            if (periodId == null)
            {
                normim = false;
            }
            else
            {
                documentLightEdit.ReportPeriodId = periodId.Value;
            }

            //Дата подписания
            string signdate = XmlUtils.GetValue(doc, "//Doc/@sign_date", "", "");
            // The signing date is parsed with the current culture and left unset when it is blank
            // or does not parse.
            if (!string.IsNullOrWhiteSpace(signdate) && DateTime.TryParse(signdate, out var dt))
                documentLightEdit.SigningDate = dt;

            //Подписанты
            XPathNodeIterator sign = doc.CreateNavigator().Select("//Doc/Signature");
            // Each Signature element may fill one of the four signer slots on the document.
            while (sign.MoveNext())
            {
                var slot = sign.Current.GetAttribute("slot", "");
                var pid = sign.Current.GetAttribute("personnel_id", "");
                var post = sign.Current.GetAttribute("post", "");

                // Signer link keys start with the taxpayer key followed by a comma.
                string imSign = im + ",";
                B2NImportLinkEdit imSp;
                // Signatures without Person/@nature are skipped without any message.
                if (sign.Current.SelectSingleNode("Person/@nature") != null)
                {
                    string nature = sign.Current.SelectSingleNode("Person/@nature").Value;
                    //Физлицо
                    if (nature == "np")
                    {
                        var s1 = sign.Current.SelectSingleNode("Person/@surname").Value;
                        var s2 = sign.Current.SelectSingleNode("Person/@name").Value;
                        var s3 = sign.Current.SelectSingleNode("Person/@patronymic").Value;
                        imSign += s1 + " " + s2 + " " + s3 + "," + post;
                        imSp = ImportB2WCash.GetLink(Convert.ToInt32(pid), B2WObjectType.Заполнилобъявление2011, imSign);
                    }
                    else //юрик
                    {
                        // Any nature other than "np" is looked up as an organisation, with a fixed
                        // text in place of the post.
                        var s1 = sign.Current.SelectSingleNode("Person/@short_name").Value;
                        imSign += s1 + ",Организация-представитель";
                        imSp = ImportB2WCash.GetLink(Convert.ToInt32(pid), B2WObjectType.Организацияпоабонентскомуобслуживанию, imSign);
                    }

                    if (imSp != null)
                    {
                        // Slots other than boss, buh, agent and exec are ignored even when the
                        // signer link exists.
                        switch (slot)
                        {
                            case "boss": //Руководитель организации
                                documentLightEdit.IsHeadSign = true;
                                documentLightEdit.HeadSignId = imSp.B2NId;
                                break;
                            case "buh": //Главный бухгалтер
                                documentLightEdit.IsAccGeneralSign = true;
                                documentLightEdit.AccGeneralSignId = imSp.B2NId;
                                break;
                            case "agent": //представитель
                                documentLightEdit.IsEnvoySign = true;

                                // For nature "lp" the link id is used as the envoy id; otherwise
                                // the envoy is fetched by the linked employee id.
                                if (nature == "lp")
                                {
                                    documentLightEdit.EnvoySignId = imSp.B2NId;
                                }
                                else
                                {
                                    //Ищем идешник представителя по работнику
                                    EnvoyInfo env = DataPortal.Fetch<EnvoyInfo>(new EnvoyByEmployeeIdCriteria(imSp.B2NId));
                                    documentLightEdit.EnvoySignId = env.Id;
                                }

                                break;
                            case "exec": //исполнитель налоговой декларации и другого документа.
                                documentLightEdit.IsExecutorSign = true;
                                documentLightEdit.ExecutorSignId = imSp.B2NId;
                                break;
                        }
                    }
                    else
                    {
                        // A missing signer only makes the import partial; the document is still
                        // saved.
                        message += "Не найден подписант " + imSign + "." + Environment.NewLine;
                        isWarn = true;
                    }
                }
            }

            //======================================

            string instance = XmlUtils.GetValue(doc, "//Doc/@instance", "", "");
            string correction = XmlUtils.GetValue(doc, "//Doc/@correction", "", "");
            string scale = XmlUtils.GetValue(doc, "//Doc/@scale", "", "");
            string state = XmlUtils.GetValue(doc, "//Doc/@state", "", "");
            string topdocId = XmlUtils.GetValue(doc, "//Doc/@top_doc_id", "", "");
            // A blank correction becomes 0.
            documentLightEdit.CorrectionNo = Convert.ToInt32(String.IsNullOrWhiteSpace(correction) ? "0" : correction);
            // The stored instance number is the source value plus one, so "0" becomes 1, "2"
            // becomes 3, and a blank value becomes 1; GetDocName applies the same shift.
            documentLightEdit.InstanceNo = String.IsNullOrWhiteSpace(instance) ? 1 : Convert.ToInt32(instance) + 1;
            // Any top_doc_id other than "0" marks the document as contained in another one, and
            // its own state attribute is then ignored.
            if (topdocId != "0")
            {
                documentLightEdit.Status = DocumentStatus.Contained;
            }
            else
            {
                // Enum.TryParse accepts either a member name or a numeric string; anything else
                // falls back to InProgress.
                documentLightEdit.Status = Enum.TryParse(state, out DocumentStatus stat) ? stat : DocumentStatus.InProgress;
            }
            // Scale 0, 1 and 2 map to rubles, thousands and millions; any other value, including
            // blank, maps to Млрд.
            documentLightEdit.Unit = scale == "0"
                ? DocumentUnit.Rubles
                : (scale == "1" ? DocumentUnit.ThousandRubles : (scale == "2" ? DocumentUnit.MillionRubles : DocumentUnit.Млрд));
            documentLightEdit.RegDate = null;
            string konStatus = XmlUtils.GetValue(doc, "//Doc/@kon_status", "", "");
            string konDcGuid = XmlUtils.GetValue(doc, "//Doc/@kondc_guid", "", "");
            string fssStatus = XmlUtils.GetValue(doc, "//Doc/@fss_status", "", "");
            string fssId = XmlUtils.GetValue(doc, "//Doc/@fss_srv_file_id", "", "");
            string fssdt = XmlUtils.GetValue(doc, "//Doc/@fss_send_date", "", "");
            string fssAddr = XmlUtils.GetValue(doc, "//Doc/@fss_server_address", "", "");
            string docnumb = XmlUtils.GetValue(doc, "//Doc/@number", "", "");
            string docnotes = XmlUtils.GetValue(doc, "//notes", "", "");

            // The KON status is converted together with the document set type, because the
            // conversion takes both values.
            if (!String.IsNullOrWhiteSpace(konStatus))
            {
                //Ковертированние 1-4 стадий в новые
                documentLightEdit.KonStatus = (short)B2WtoB2N.DecodeKonStatusB2WtoB2N(type, konStatus);
            }

            if (!String.IsNullOrWhiteSpace(konDcGuid))
            {
                documentLightEdit.KonDcGuid = konDcGuid;
            }

            if (!String.IsNullOrWhiteSpace(fssStatus))
            {
                documentLightEdit.FssStatus = (short)B2WtoB2N.DecodeFssStatusB2WtoB2N(fssStatus);
            }

            if (!String.IsNullOrWhiteSpace(docnumb))
            {
                documentLightEdit.DocNumberB2W = Convert.ToInt32(docnumb);
            }

            if (!String.IsNullOrWhiteSpace(docnotes))
            {
                documentLightEdit.Notes = docnotes;
            }

            // An FSS circulation record is attached only when a server file id exists.
            if (!String.IsNullOrWhiteSpace(fssId))
            {
                var dc = new FssDocCircleEdit();
                DateTime sendDt;
                // The send date must match dd.MM.yyyy exactly and have a year of 1950 or later;
                // "05.03.2016" is kept, while "01.01.1900" leaves SendDate unset.
                if (DateTime.TryParseExact(fssdt, "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out sendDt) &&
                    sendDt.Year >= 1950)
                    dc.SendDate = sendDt;
                dc.SrvFileId = fssId;
                dc.ServerAddress = fssAddr;
                documentLightEdit.DocCircle = dc;
            }

            // Nothing is written when any required link or the period was missing; the method then
            // returns null with the collected message.
            if (normim)
            {

                try
                {
                    // The old document is deleted only after the new one is saved. If Save
                    // fails, the old document stays and the link still points to it.
                    documentLightEdit.Save();

                    if (oldDoc != Guid.Empty)
                    {
                        DeleteDocumentCommand.Execute(oldDoc.ToString());
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from Save or the delete lands here and returns null, so the
                    // link update and file imports below do not run.
                    message += "Неизвестная ошибка при сохранении документа." + Environment.NewLine;
                    _logger.Error(ex, message + " " + ex.Message);
                    return null;
                }

                // From here on the id is returned whatever happens to the content, attachments or
                // report files; their failures only set isWarn.
                docId = documentLightEdit.Id; 

                string fileErrMessage = "";
                // The internal format is tried first, and OuterFile runs only when InnerFile
                // fails; both append their reasons to fileErrMessage.
                if (!InnerFile(documentLightEdit.Id, doc, ref fileErrMessage) &&
                    !OuterFile(documentLightEdit.Id, doc, numForm, ref fileErrMessage))
                {
                    // An empty text or a lone line break means no concrete reason was given, as
                    // when OuterFile appends its empty msg; a generic notice is used instead.
                    if (fileErrMessage == "" || fileErrMessage == Environment.NewLine)
                    {
                        message += "Сохранение содержимого данного документа находится в разработке." +
                               Environment.NewLine;
                    }
                    else
                    {
                        message += fileErrMessage;
                    }

                    isWarn = true;
                }

                // Attachments are stored only after the document itself exists, because each
                // FileEdit points to its DocId.
                XPathNavigator attachments = XmlUtils.GetElement(doc, "//Attachments");
                if (attachments != null)
                {
                    string subfolder = XmlUtils.GetValue(doc, "//Attachments/@subfolder", "", "");

                    XPathNodeIterator att = attachments.Select("Attachment");
                    while (att.MoveNext())
                    {
                        string skAtt = "";
                        var att_type = att.Current.GetAttribute("att_type", "");
                        string origin_filename = att.Current.GetAttribute("origin_filename", "");
                        string aexists = att.Current.GetAttribute("exists", "");
                        // Only attachments whose exists attribute is "1" are looked for on disk;
                        // the others are skipped without a message.
                        if (!String.IsNullOrWhiteSpace(aexists) && aexists == "1")
                        {
                            FileEdit fileInfo = new FileEdit() {Id = Guid.NewGuid(), DocId = documentLightEdit.Id, FileName = origin_filename};
                            B2WAttachmentType fatt;
                            // When att_type does not parse into B2WAttachmentType, the file is
                            // saved without setting AttachmentType or FileType.
                            if (Enum.TryParse(att_type, out fatt))
                            {
                                fileInfo.AttachmentType = fatt;
                                fileInfo.FileType = B2WtoB2N.GetFileType(fileInfo.AttachmentType);
                            }
                            // The subfolder is shared by every attachment and comes from the
                            // Attachments element.
                            string attachedFile = String.IsNullOrWhiteSpace(subfolder)
                                ? Path.Combine(_directoryy, origin_filename)
                                : Path.Combine(_directoryy, subfolder, origin_filename);
                            // A missing attachment file is logged at once and makes the document a
                            // partial import.
                            if (File.Exists(attachedFile))
                            {
                                fileInfo.FileData = File.ReadAllBytes(attachedFile);
                                fileInfo.Save();
                                skAtt += "Сохранен файл прикрепления " + origin_filename + ".";
                                WriteToLog(skAtt, Color.DarkGoldenrod, true);
                            }
                            else
                            {
                                skAtt += "Не найден файл прикрепления " + attachedFile + ".";
                                WriteToLog(skAtt, Color.Red, true);
                                isWarn = true;
                            }
                        }
                    }
                }

                // XML report files are added only when the user ticked the first check box.
                if (ce.Checked)
                {
                    string messagerep = "";
                    bool repsave = SaveReportFile(doc, documentLightEdit.Id, ref messagerep);
                    if (!String.IsNullOrWhiteSpace(messagerep))
                    {
                        WriteToLog(messagerep, repsave ? Color.DarkGoldenrod : Color.Red, true);
                    }
                }
                // Print-form images are added only when the user ticked the second check box.
                if (ce2.Checked)
                {
                    string messageimg = "";
                    bool imgsave = SaveReportImage(doc, documentLightEdit.Id, ref messageimg);
                    if (!String.IsNullOrWhiteSpace(messageimg))
                    {
                        WriteToLog(messageimg, imgsave ? Color.DarkGoldenrod : Color.Red, true);
                    }
                }

                //Сохраним связанную запись для документа
                ImportB2WCash.AddOrUpdateLink(oldDocId, B2WObjectType.Окументссписколиц, documentLightEdit.Id, doccontext);
            }

            // Null here means normim was false; a saved document returned its id earlier.
            return docId;
        }

        /// <summary>
        /// Получить описание файла внутреннего формата
        /// </summary>
        /// <param name="doc">XPathDocument</param>
        /// <param name="file">описание файла</param>
        /// <returns></returns>
        private bool GetRawFile(XPathDocument doc, out string file, ref string message)
        {
            // Resolves the main internal-format file, the RawExport/File entry with type main and
            // its filename attribute, under the optional subfolder. It returns true only when the
            // file exists. Without RawExport, file is null and message is unchanged; when the file
            // is missing, file holds the path and message is extended.
            var rawEl = XmlUtils.GetElement(doc, "//RawExport");
            if (rawEl != null)
            {
                string subfolder = XmlUtils.GetValue(doc, "//RawExport/@subfolder", "", "");
                string rawName = XmlUtils.GetValueAttr(doc, "//RawExport/File", "filename", "@type='main'", "");
                // A blank subfolder puts the file directly in the chosen folder.
                file = String.IsNullOrWhiteSpace(subfolder)
                    ? Path.Combine(_directoryy, rawName)
                    : Path.Combine(_directoryy, subfolder, rawName);
                if (!File.Exists(file))
                {
                    message += "Отсутствует файл внутреннего формата " + file + ".";
                    return false;
                }

                return true;
            }

            file = null;
            return false;
        }

        /// <summary>
        /// Получить описание файла внешнего формата
        /// </summary>
        /// <param name="doc">XPathDocument</param>
        /// <param name="file">описание файла</param>
        /// <returns></returns>
        private bool GetXmlFile(XPathDocument doc, out string file,ref string message)
        {
            // Same pattern as GetRawFile for the external format, except that the main file name
            // is read from the name attribute of XmlExport/File.
            var XmlEl = XmlUtils.GetElement(doc, "//XmlExport");
            if (XmlEl != null)
            {
                string subfolder = XmlUtils.GetValue(doc, "//XmlExport/@subfolder", "", "");
                string rawName = XmlUtils.GetValueAttr(doc, "//XmlExport/File", "name", "@type='main'", "");
                file = String.IsNullOrWhiteSpace(subfolder)
                    ? Path.Combine(_directoryy, rawName)
                    : Path.Combine(_directoryy, subfolder, rawName);
                if (!File.Exists(file))
                {
                    message += "Отсутствует файл внешнего формата " + file + ".";
                    return false;
                }

                return true;
            }

            file = null;
            return false;
        }

        /// <summary>
        /// Перенос внутренних форматов
        /// </summary>
        /// <param name="doc">XPathDocument</param>
        /// <returns></returns>
        private bool InnerFile(Guid docId, XPathDocument doc, ref string message)
        {
            // Returns true only when the internal file exists, the document accepts a raw import,
            // and the import does not report a failure with text.
            string file;
            if (GetRawFile(doc, out file,ref message))
            {
                string msg;
                // msg receives the reason when the document cannot take a raw import, and it is
                // appended to message below.
                if (Importer.CanRawImportToDocumentEx(docId, out msg))
                {
                    RawImportResult result = Importer.RawImportToDocument(docId, file);
                    // A result that is not completed but has a blank ErrorMessage still returns
                    // true.
                    if (!result.IsCompleted && !string.IsNullOrWhiteSpace(result.ErrorMessage))
                    {
                        message += result.ErrorMessage + Environment.NewLine;
                        return false;
                    }

                    return true;
                }

                // The file existed but the document cannot take a raw import.
                message += msg + Environment.NewLine;
            }

            return false;
        }

        /// <summary>
        /// Перенос внешних форматов
        /// </summary>
        /// <param name="doc">XPathDocument</param>
        /// <returns></returns>
        private bool OuterFile(Guid docId, XPathDocument doc, string docNum, ref string message)
        {
            // docNum is the already converted form number from AddNormalDoc, and it decides
            // whether the external format can be imported.
            string file;
            if (GetXmlFile(doc, out file,ref message))
            {
                // msg is never filled, so this path appends only a line break to message.
                string msg = "";
                if (Importer.CanImportToDocument(docNum))
                {
                    ImportResult result = Importer.ImportFileToDocument(docId, file, null);
                    // Success means at least one document was imported; otherwise the importer's
                    // error text is kept.
                    if (result.AllImportedDocs().Count == 0)
                    {
                        message += result.GetErrorToShow() + Environment.NewLine;
                        return false;
                    }

                    return true;
                }

                message += msg + Environment.NewLine;
            }

            return false;
        }

        /// <summary>
        /// Перенос XML-файлов отчётности
        /// </summary>
        /// <param name="doc">XPathDocument</param>
        /// <param name="deId">Id документа</param>
        /// <param name="message">возврашать текст ошибки</param>
        /// <returns></returns>
        private bool SaveReportFile(XPathDocument doc, Guid deId, ref string message)
        {
            // Unlike GetXmlFile, this takes every File under XmlExport, not only the main one, and
            // resolves each under the shared subfolder. Found and missing files are each reported
            // in message. It returns true when at least one file was stored.
            XPathNavigator xmlEl = XmlUtils.GetElement(doc, "//XmlExport");
            if (xmlEl != null)
            {
                string subfolder = XmlUtils.GetValue(doc, "//XmlExport/@subfolder", "", "");
                XPathNodeIterator re = xmlEl.Select("File");
                List<string> lstrep = new List<string>();
                while (re.MoveNext())
                {
                    var fname = re.Current.GetAttribute("name", "");
                    string repFile = String.IsNullOrWhiteSpace(subfolder)
                        ? Path.Combine(_directoryy, fname)
                        : Path.Combine(_directoryy, subfolder, fname);
                    if (File.Exists(repFile))
                    {
                        lstrep.Add(repFile);
                        message += "Сохранен XML-файл отчётной формы " + fname + "." +
                                               Environment.NewLine;
                    }
                    else
                    {
                        message += "Не найден файл отчетной формы " + repFile + "." + Environment.NewLine;
                    }
                }

                // With no file found on disk, nothing is saved and false is returned, although
                // message may already list the missing files.
                if (lstrep.Count > 0)
                {
                    // The former builds workflow entries for the document from the collected
                    // files; each entry's file type is overwritten before the list is saved.
                    using (WorkflowListFormer repflow = new WorkflowListFormer(deId, lstrep, null, false, true))
                    {
                        WorkflowEditList flows = repflow.GetList();
                        foreach (var flow in flows)
                        {
                            // This type is the one IsEmptyWorkflowCommand checks in ProcessStart's
                            // skip path.
                            flow.File.FileType = AttachedFileType.XMLФайлДляПереносаВыходнойФормы;
                        }

                        flows.Save();
                    }
                    return true;
                }

                return false;
            }

            return false;
        }
        
        /// <summary>
        /// Перенос картинок для HTML переноса
        /// </summary>
        /// <param name="doc">XPathDocument</param>
        /// <param name="deId">Id документа</param>
        /// <param name="message">возврашать текст ошибки</param>
        /// <returns></returns>
        private bool SaveReportImage(XPathDocument doc, Guid deId, ref string message)
        {
            // Each Print element carries its own subfolder, unlike SaveReportFile, where one
            // subfolder serves all files.
            XPathNavigator pars = XmlUtils.GetElement(doc, "//Prints");
            if (pars != null)
            {
                XPathNodeIterator rep = pars.Select("Print");
                List<string> lstrep = new List<string>();
                while (rep.MoveNext())
                {
                    var subfold = rep.Current.GetAttribute("subfolder", "");
                    var fname = rep.Current.GetAttribute("name", "");
                    string repFile = String.IsNullOrWhiteSpace(subfold)
                        ? Path.Combine(_directoryy, fname)
                        : Path.Combine(_directoryy, subfold, fname);

                    if (File.Exists(repFile))
                    {
                        lstrep.Add(repFile);
                        message += "Сохранен образ печатной формы " + fname + "." +
                                               Environment.NewLine;
                    }
                    else
                    {
                        message += "Не найден файл с образом печатной формы " + repFile + "." + Environment.NewLine;
                    }
                }

                // False is returned when no Prints element exists or none of its files are on
                // disk.
                if (lstrep.Count > 0)
                {
                    using (WorkflowListFormer repflow = new WorkflowListFormer(deId, lstrep, null, false, true))
                    {
                        WorkflowEditList flows = repflow.GetList();
                        foreach (var flow in flows)
                        {
                            // Images are tagged with the HTML print-form image type, instead of
                            // the XML report type used by SaveReportFile.
                            flow.File.FileType = AttachedFileType.ОбразыПечатнойФормыВХТМЛ;
                        }

                        flows.Save();
                    }
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Получить Гуид периода
        /// </summary>
        /// <param name="year">год</param>
        /// <param name="month">месяц</param>
        /// <param name="periodName">возращаемое </param>
        /// <returns></returns>
        private Guid? GetPeriod(int year, int month, out string periodName)
        {
            // Month codes: 1 to 12 are months, 13 to 16 are quarters, 17 is the first half-year,
            // and 24 is the year. Any other code, or a year before 2015, gives null with an empty
            // name.
            periodName = "";
            if ((month > 17 && month != 24) || month < 1 || year < 2015)
            {
                return null;
            }

            ReportPeriodInfo rep;
            if (month < 13)
            {
                // A monthly period must begin on the first day of that month.
                rep = _periods.FirstOrDefault(p => p.ReportLevelType == PeriodType.Month && p.BeginDate == new DateTime(year, month, 1));
            }
            else if (month < 17)
            {
                // The quarter's first month is (month - 12) * 3 - 2; for example, code 14 gives 2
                // * 3 - 2 = 4, a quarter beginning on 1 April.
                rep = _periods.FirstOrDefault(p => p.ReportLevelType == PeriodType.Quarter && p.BeginDate == new DateTime(year, ((month - 12) * 3) - 2, 1));
            }
            else if (month == 17)
            {
                // Code 17 matches only a half-year period beginning on 1 January.
                rep = _periods.FirstOrDefault(p => p.ReportLevelType == PeriodType.Semester && p.BeginDate == new DateTime(year, 1, 1));
            }
            else if (month == 24)
            {
                rep = _periods.FirstOrDefault(p => p.ReportLevelType == PeriodType.Year && p.BeginDate == new DateTime(year, 1, 1));
            }
            else
            {
                return null;
            }

            // A code that is valid but has no loaded period also returns null, and then the name
            // stays empty.
            if (rep != null)
            {
                periodName = rep.PeriodFullName;
                return rep.Id;
            }

            return null;
        }

        /// <summary>
        /// Добавлятся в нужный компонент message
        /// </summary>
        private void WriteToLog(string text, Color color, bool addNewLine = false)
        {
            // The colour is set on the selection before appending, so the appended text takes that
            // colour.
            _logBox.SuspendLayout();
            _logBox.SelectionColor = color;
            // The bold and line-break tags that some messages may carry are stripped, because the
            // rich text box would show them literally.
            text = text.Replace("<b>", "").Replace("</b>", "").Replace("<br>", "");
            _logBox.AppendText(addNewLine ? string.Format("{0}{1}", text, Environment.NewLine) : text);
            // Keeps the newest line visible while the import runs.
            _logBox.ScrollToCaret();
            _logBox.ResumeLayout();
        }

        /// <summary>
        /// Контекст для кэша документов
        /// </summary>
        /// <returns></returns>
        private string GetDocName(XPathDocument doc, string periodName)
        {
            // Builds the cache key that identifies a document across runs; it must stay stable, or
            // existing documents will no longer be recognised. For example, INN 1234567890 with no
            // KPP, codes 12 and blank, a converted type S, template 5, period P, correction 2 and
            // instance 0 give "1234567890,12,0,S,5,P,Ут.2,Экз.1".
            string res = "";
            res += XmlUtils.GetValue(doc, "//Taxpayer/@inn", "", "") + ",";
            string kpp = XmlUtils.GetValue(doc, "//Taxpayer/@kpp", "", "");
            // A blank KPP is left out together with its comma, so a taxpayer without a KPP gets
            // one field fewer.
            if (!String.IsNullOrWhiteSpace(kpp))
            {
                res += kpp + ",";
            }

            string soConvid1 = XmlUtils.GetValueAttr(doc, "//AccStream/Contora", "code", "@slot = '1'", "");
            if (String.IsNullOrWhiteSpace(soConvid1))
            {
                // A missing code is written as "0", as in the document set key in AddNormalDoc.
                soConvid1 = "0";
            }
            string soConvid2 = XmlUtils.GetValueAttr(doc, "//AccStream/Contora", "code", "@slot = '2'", "");
            if (String.IsNullOrWhiteSpace(soConvid2))
            {
                soConvid2 = "0";
            }

            res += soConvid1 + "," + soConvid2 + ",";

            res += B2WtoB2N.ConvertSo(XmlUtils.GetValueAttr(doc, "//AccStream", "type", "", "")) + ",";

            // The raw source template number is used here, not the converted form number.
            res += XmlUtils.GetValue(doc, "//Template/@template_num", "", "") + ",";

            res += !String.IsNullOrEmpty(periodName) ? periodName : XmlUtils.GetValue(doc, "//TimePeriod/@name", "", "");

            string correction = XmlUtils.GetValue(doc, "//Doc/@correction", "", "");
            string instance = XmlUtils.GetValue(doc, "//Doc/@instance", "", "");
            // A correction is added only when it is non-zero.
            if (!String.IsNullOrWhiteSpace(correction) && correction != "0")
            {
                res += ",Ут." + correction;
            }

            if (!String.IsNullOrWhiteSpace(instance))
            {
                // The instance is shifted by one, as in AddNormalDoc's InstanceNo, so the key and
                // the stored number agree.
                res += ",Экз." + (Convert.ToInt32(instance) + 1);
            }
            else
            {
                res += ",Экз.1";
            }

            return res;
        }
        
        /// <summary>
        /// Контекст для записи лога
        /// </summary>
        /// <returns></returns>
        private string GetFullDocName(XPathDocument doc, string periodName)
        {
            // Builds the readable heading for the log, space-separated and using names rather than
            // codes.
            string res = "";
            res += XmlUtils.GetValue(doc, "//Taxpayer/@inn", "", "");
            string kpp = XmlUtils.GetValue(doc, "//Taxpayer/@kpp", "", "");
            if (!String.IsNullOrWhiteSpace(kpp))
            {
                res += " " + kpp;
            }
            string reg = XmlUtils.GetValueAttr(doc, "//AccStream", "name", "", "");
            // A blank stream name becomes an empty string, which still leaves a double space in
            // the heading.
            if (String.IsNullOrWhiteSpace(reg))
            {
                reg = "";
            }
            res += " " + reg;
            res += " " + XmlUtils.GetValue(doc, "//Template/@name", "", "");
            res += " " + (!String.IsNullOrEmpty(periodName) ? periodName : XmlUtils.GetValue(doc, "//TimePeriod/@name", "", ""));

            string correction = XmlUtils.GetValue(doc, "//Doc/@correction", "", "");
            string instance = XmlUtils.GetValue(doc, "//Doc/@instance", "", "");
            if (!String.IsNullOrWhiteSpace(correction) && correction != "0")
            {
                res += " Ут." + correction;
            }
            // Unlike GetDocName, the instance is shown unshifted and hidden when it is "0" or "1".
            if (!String.IsNullOrWhiteSpace(instance) && instance != "1" && instance != "0")
            {
                res += " Экз." + instance;
            }

            return res;
        }

        /// <summary>
        /// Проверка всех данных для принудительного переноса документов
        /// </summary>
        /// <param name="countDoc">количество документов для переноса</param>
        /// <returns></returns>
        public bool Verify(ref int countDoc)
        {
            // Resets the totals, lists the metadata files and counts their entries. It shows an
            // error and returns false when the folder cannot be read, no files match, or no
            // entries are found; on success countDoc receives the total for the progress bar.
            countDoc = 0;
            _totalMetaData = 0;
            try
            {
                // The folder is read from the field's EditValue, and any failure, including a null
                // or empty value, ends in the error box below.
                _files = Directory.GetFiles(buttonEdit1.EditValue.ToString(), "*.b2warch.xml", SearchOption.TopDirectoryOnly);
            }
            catch
            {
                UserInterface.OiDialogs.ErrorMsgBox("Ошибка открытия папки " + buttonEdit1.EditValue + " Проверьте ее доступность.", "Перенос документов из B2W");
                return false;
            }

            if (_files.Length == 0)
            {
                UserInterface.OiDialogs.ErrorMsgBox("В выбранной папке не найден файлы с описаниями документов.", "Перенос документов из B2W");
                return false;
            }

            //Проверяем возмжность восстановить чтением данных файлов с метаинфой
            foreach (string file in _files)
            {
                // Unreadable files are skipped silently here; ProcessStart will log an error for
                // them when it tries to read them.
                try
                {
                    using (XmlReader metaReader = XmlReader.Create(file))
                    {
                        XPathDocument document = new XPathDocument(metaReader);
                        // The count includes entries of every taxpayer, matching how ProcessStart
                        // advances the progress bar.
                        _totalMetaData += Convert.ToInt32(document.CreateNavigator().Evaluate("count(//ArcExportDoc)"));
                    }
                }
                catch
                {
                    continue;
                }
            }

            if (_totalMetaData == 0)
            {
                UserInterface.OiDialogs.ErrorMsgBox("В файлах с описаниями не найдены описания документов.", "Перенос документов из B2W");
                return false;
            }

            countDoc = _totalMetaData;

            return true;
        }

        /// <summary>
        /// Начало переносу
        /// </summary>
        /// <param name="list">список выделенных налогоплательщиков</param>
        public async void Start(List<B2WNavigationTreeItemEdit> list)
        {
            // Must follow Verify, because it uses the file list and total from that call.
            _pbc.Properties.PercentView = true;
            _pbc.Visible = true;
            // ProcessStart contains no await, so this await resumes only after the whole run has
            // finished on the UI thread.
            await ProcessStart(_files, _totalMetaData, list);
            // The bar is reset and hidden after the summary has been written.
            _pbc.EditValue = null;
            _pbc.Properties.PercentView = false;
            _pbc.Visible = false;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            GridHintDialog hintDlg = new GridHintDialog("Перенос документов");
            string hint = @"Предварительно необходимо выгрузить документы из программы ""Баланс-2W""" + Environment.NewLine +
                      "и перенести выгруженную папку на этот компьютер." + Environment.NewLine + "Не рекомендуется загружать документы из сетевой папки!";
            // Tabs are replaced with spaces before the text is handed to the hint dialog.
            hintDlg.SetRichText(hint.Replace('\t', ' ').Trim());
            hintDlg.ShowDialog();
        }

        private void buttonEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Delete clears the field; other keys do nothing, since the editor's text cannot
            // be typed into.
            if (e.KeyCode == Keys.Delete)
            {
                buttonEdit1.Text = "";
                LocalSettings.Instance.LastB2WDocImport = "";
                _directoryy = "";
            }
        }

 
    }
}
