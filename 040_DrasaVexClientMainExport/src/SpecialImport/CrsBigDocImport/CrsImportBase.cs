#region ----- Подключение директив ----

// ReSharper disable RedundantUsingDirective
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Csla;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Forms;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Util;
using DrasaVex.Enums;
// ReSharper restore RedundantUsingDirective

#endregion

// ReSharper disable once CheckNamespace
namespace DrasaVex.Client.Main.Export.SpecialImport.CrsBigDocImport
{
    /// <summary>
    /// Модуль быстрого импорта документа CRS из XML-файла
    /// </summary>
    internal class CrsImportBase
    {
        #region ---- Константы и переменные ----

        private CrsSheetEdit _oneSheet; // поля листинга

        /// <summary>
        /// У разных версий XSD схем может быть разный файл namespaces
        /// </summary>
        private string _xmlns, _cfc, _stf;

        /// <summary>
        /// Holds the cells of every AccountReport parsed since the last write, keyed as
        /// CrsSheetEdit.ToDictionary returns them. ImportFileToDocument writes it with
        /// ImportCrsSheetCommand every MaxCountRow sheets and once more after the loop, and clears
        /// it after each write.
        /// </summary>
        private readonly Dictionary<string, string> _cellSheet = new Dictionary<string, string>();
        /// <summary>
        /// Holds document-level values from MessageSpec and ReportingFI, keyed by a
        /// twelve-character cell code. It is cleared at the start of each import, and SaveDocument
        /// writes every entry only after all sheet batches, padding each key with sixteen zeros.
        /// </summary>
        private readonly Dictionary<string, string> _cellDocKey = new Dictionary<string, string>();
        /// <summary>
        /// Holds the cells of repeating document-level rows (the InfoLicense list of RU:5.06). The
        /// keys are built by CellKey.ConvertCellNumber with a row index, and SaveDocument writes
        /// them unchanged.
        /// </summary>
        private readonly Dictionary<string, string> _cellDocDynamic = new Dictionary<string, string>();
        /// <summary>
        /// Sets the number of sheets per database batch. With 1000, a batch is written after sheet
        /// 1000, 2000 and so on, so _cellSheet never holds more than this many sheets at once.
        /// </summary>
        private int MaxCountRow = 1000;
        /// <summary>
        /// Lists the accepted values of the file's version attribute. It runs in parallel with _sh:
        /// the version at index i is checked against the schema file at the same index. Indexes 0,
        /// 1 and 4 (RU:5.05, RU:5.04, RU:5.06) select the v2 namespace set, and the other two
        /// select v1.
        /// </summary>
        private readonly List<string> _ver = new List<string>
        {
            "RU:5.05",
            "RU:5.04",
            "RU:5.03",
            "RU:5.02",
            "RU:5.06"
        }; // версии формата
        /// <summary>
        /// Gives the schema file for the version at the same index in _ver. For example, RU:5.03
        /// sits at index 2, so it is validated against CRS_UVCRS_05_03_03.xsd from the template
        /// schema folder.
        /// </summary>
        private readonly List<string> _sh = new List<string>
        {
            "CRS_UVCRS_05_05_01.xsd",
            "CRS_UVCRS_05_04_02.xsd",
            "CRS_UVCRS_05_03_03.xsd",
            "CRS_UVCRS_05_02_02.xsd",
            "CRS_UVCRS_05_06_01.xsd"
        }; // имена схем версий формата

        /// <summary>
        /// Holds the version string of the file being imported. The parsers compare it with RU:5.05
        /// and RU:5.06 to choose the newer element layout. It keeps its value between calls until
        /// the next import reads a file.
        /// </summary>
        private string _currVer = "";
        /// <summary>
        /// Holds the schema file matched to _currVer. Only the interactive import sets it and uses
        /// it for schema validation.
        /// </summary>
        private string _currSh = "";
        /// <summary>
        /// Lists the reason codes that the individual and controlling-person parsers route into the
        /// missing-INN reason field.
        /// </summary>
        private readonly string[] _reasonNoneInnFl = { "11", "12", "13" };
        /// <summary>
        /// Lists the reason codes routed into the missing-birth-data reason field. A ReasonCodeInd
        /// value found in neither array is dropped.
        /// </summary>
        private readonly string[] _reasonNoneBirthDate = { "21", "23" };

        #endregion

        #region ---- Импорт ----

        /// <summary>
        /// Результат выполнения импорта
        /// </summary>
        public ImportResult ImResult { get; private set; }

        /// <summary>
        /// Импорт печатной формы из XML в указанный документ
        /// </summary>
        public ImportResult AskAndImportToDocument(DocSlot aDoc, IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            // A null or empty path means the file dialog was cancelled. The method then returns
            // null instead of a result, so the caller can tell a cancel apart from a failed
            // import.
            var dFile = AskFileName(aOwner);
            if (Stuff.IsNullOrEmpty(dFile))
                return null;

            // Holds the count of AccountReport elements. It is shown in the options dialog and
            // later serves as the denominator of the progress position.
            var numSheet = 0;
            // The result always has exactly one unit with one file. Every message of this run goes
            // there, and ImportFileToDocument later marks Units[0] as imported.
            ImResult = new ImportResult { TaskFilesCount = 1 };
            var unit = ImResult.AddUnit();
            var file = unit.AddFile(dFile);

            try
            {
                // The wait form is disposed when this block exits, including on the early return
                // for an unsupported version and when an exception is thrown.
                using (WaitFormManager.Show("Подождите", "Идёт чтение файла ...."))
                {
                    // XPathDocument builds an in-memory tree of the whole file only to read the
                    // version. "//@version" returns the first version attribute in document order,
                    // wherever it sits.
                    var document = new XPathDocument(dFile);
                    var ver = document.CreateNavigator().SelectSingleNode("//@version");
                    // A missing attribute, or a value not in _ver, ends the import here. A
                    // critical error is added to the unit's common errors (not to the file), the
                    // result is returned, and no options dialog is shown.
                    if (ver == null || !_ver.Contains(ver.Value))
                    {
                        ImResult.Units[0].
                            CommonErrors.Add(ErrorLevel.Critical, "Выбран файл неверного формата или неподдерживаемой версии.");
                        return ImResult;
                    }

                    _currVer = ver.Value;
                    // _ver and _sh are parallel lists, so IndexOf of the version gives the schema
                    // file. The check above ensures the index is never -1 here.
                    _currSh = _sh[_ver.IndexOf(_currVer)];
                    // The namespace strings use the XName "{uri}" form, so that expressions like
                    // _xmlns + "Name" convert directly to a qualified XName in the parsers.
                    // RU:5.05, RU:5.04 and RU:5.06 use the v2 set; RU:5.03 and RU:5.02 use the v1
                    // set.
                    if (_currVer != _ver[0] && _currVer != _ver[1] && _currVer != _ver[4])
                    {
                        _xmlns = "{urn:oecd:ties:crs:v1}";
                        _cfc = "{urn:oecd:ties:commontypesfatcacrs:v1}";
                        _stf = "{urn:oecd:ties:stf:v4}";
                    }
                    else
                    {
                        _xmlns = "{urn:oecd:ties:crs:v2}";
                        _cfc = "{urn:oecd:ties:commontypesfatcacrs:v2}";
                        _stf = "{urn:oecd:ties:crsstf:v5}";
                    }                    

                    // A second, streaming pass counts AccountReport elements by local name only.
                    // The count therefore does not depend on which namespace set was chosen, and
                    // it matches how ImportFileToDocument finds the same elements.
                    using (var reader = XmlReader.Create(dFile))
                    {
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "AccountReport")
                            {
                                numSheet++;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception while reading, including malformed XML, becomes one critical error
                // on the file. The result is returned before any dialog is shown or any document
                // data is touched.
                file.Errors.Add(ErrorLevel.Critical, "Ошибка при чтении файла для импорта");
                return ImResult;
            }

            
            // The last argument is false only for RU:5.06. After OK, form.GetResult() supplies the
            // isAdd flag that ImportFileToDocument uses to choose between adding to the document
            // and replacing it.
            var form = new ImportToCrs(numSheet, dFile, _currVer, _currVer != _ver[4]);
            
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Schema validation runs only after the user confirms. Each of its errors is
                // logged at Error level, but the import below still goes ahead.
                var resultShemaCheker = new List<SchemaCheckResult>{
                    SchemaChecker.CheckFileByVsaxLight(dFile, Path.Combine(TemplateProvider.GetSchemaFilesFolder(), _currSh), true, 10000)};
                //Если есть ошибки проверки = сообщить в строку ошибок при импорте
                if (resultShemaCheker.Any())
                    foreach (var r in resultShemaCheker)
                        foreach (var error in r.Errors)
                        {
                            // Each schema error text becomes a separate file error, so the import
                            // result lists them next to any import failure.
                            file.Errors.Add(ErrorLevel.Error, error.Text);
                        }

                try
                {
                    // rez stays false unless the import runs to its end. A stop from the progress
                    // block returns false, so the host is asked to reload the document only after
                    // a completed import.
                    bool rez = false;
                    // ProgressManager runs the import and supplies the progress block x. That
                    // block lets ImportFileToDocument report its position and notice a stop
                    // request.
                    ProgressManager.Execute(
                        x => { rez = this.ImportFileToDocument(aDoc, dFile, form.GetResult(), ImResult, numSheet, x); },
                        "Выполняется импорт документа ...");
                    if (aHost != null && rez == true) aHost.ReloadDocumentNeeded();
                }
                catch (Exception)
                {
                    // An exception during the import is reported only as a critical file error.
                    // Batches and cleanup already written by the commands stay in the document.
                    file.Errors.Add(ErrorLevel.Critical, "Ошибка при выполнении импорта документа:");
                    return ImResult;
                }
                return ImResult;
            }

            // This is reached when the options dialog is closed without OK. As with a cancelled
            // file choice, the caller gets null, even though ImResult has already been replaced
            // with a fresh result.
            return null;
        }

        /// <summary>
        /// Запрос имени файла для импорта
        /// </summary>
        private string AskFileName(IWin32Window aOwner)
        {
            // Opens the standard file-open prompt with an XML filter and returns the chosen path,
            // or an empty value when cancelled.
            return OiDialogs.AskFileNameForOpening("Укажите файл, который необходимо загрузить", 
                "Файлы XML|*.xml", null, null, aOwner);
        }
        
        /// <summary>
        /// Выполнить импорт файла в документ
        /// </summary>
        private bool ImportFileToDocument(DocSlot aDoc, string aFileName, bool isAdd, ImportResult rez, int numSheet, IProgressBlock progress)
        {
            //начальная инициализация
            _cellDocKey.Clear();

            // A null progress block (the quiet path) skips every progress update and stop check,
            // so that path cannot be aborted.
            if (progress != null)
            {
                progress.SetAppearance(true, 1, 1);
                progress.StopEnabled = true;
                // Starts the bar at a small non-zero position before the first sheet is read.
                progress.Position = 0.01;
            }

            //очистка документа, если должно быть полное обновление
            if (!isAdd || !IsEmptyCrsPartCommand.Execute(aDoc.ID))
            {
                // ClearDocument runs when isAdd is false, and also in add mode whenever
                // IsEmptyCrsPartCommand returns false for the document. Only add mode with a true
                // result keeps the existing content. The clearing happens before any batch is
                // written, so new sheets are not wiped.
                ClearDocument(aDoc);
            }

            // This one-based sheet number is passed to CrsSheetEdit.ToDictionary to build the cell
            // keys. The same counter drives batching and the progress position.
            int numberSheet = 1;

            using (var reader = XmlReader.Create(aFileName))
            {
                // ReadFrom leaves the reader on the node right after the element, so that node is
                // looked at without another Read and an adjacent sibling is not skipped.
                bool skipRead = false;
                // Sections are matched by local name regardless of namespace. XNode.ReadFrom loads
                // only the current element with its subtree, so memory holds one section at a
                // time, not the whole file.
                while (skipRead || reader.Read())
                {
                    skipRead = false;
                    // MessageSpec and ReportingFI are read only when replacing the document. In
                    // add mode, _cellDocKey stays empty after the Clear above, so SaveDocument
                    // writes no header cells.
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "MessageSpec" && !isAdd)
                    {
                        reader.MoveToContent();
                        ParsingMessageSpec((XElement)XNode.ReadFrom(reader));
                        skipRead = true;
                        continue;
                    }
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "ReportingFI" && !isAdd)
                    {
                        reader.MoveToContent();
                        ParsingReportingFi((XElement)XNode.ReadFrom(reader));
                        skipRead = true;
                        continue;
                    }
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "AccountReport")
                    {
                        reader.MoveToContent();
                        // A new sheet per report is needed because the parsers set only the fields
                        // whose data is present. Reusing the previous instance would carry one
                        // account's values into the next.
                        _oneSheet = new CrsSheetEdit();
                        ParsingAccountReport((XElement)XNode.ReadFrom(reader));
                        skipRead = true;
                        //исключить пустую строку и дополнить заполненной строкой
                        foreach (var x in
                            CrsSheetEdit.ToDictionary(numberSheet, _oneSheet).Where(v => !string.IsNullOrWhiteSpace(v.Value)))
                        {
                            // Blank values are filtered out first, so only filled cells are
                            // stored. Dictionary.Add throws on a repeated key, so the keys
                            // ToDictionary builds for different sheet numbers must not collide
                            // within one batch.
                            _cellSheet.Add(x.Key, x.Value);
                        }

                        //Записать в БД N листингов
                        if (numberSheet % MaxCountRow == 0)
                        {
                            // Batch write example: for 2500 reports this fires after sheets 1000
                            // and 2000, and the remaining 500 sheets are written after the loop.
                            ImportCrsSheetCommand.Execute(aDoc.ID, _cellSheet);
                            _cellSheet.Clear();
                        }

                        //увеличить счетчик листов
                        numberSheet++;

                        //UpdateProgressUI
                        if (progress != null)
                        {
                            if (((numberSheet / numSheet) * 200) % 2 == 0)
                            {
                                // Sets the position to the counter divided by the total. The
                                // counter has already been advanced here, so after the fourth of
                                // ten reports numberSheet is 5 and the position is 0.5.
                                progress.Position = (double)numberSheet / (double)numSheet;
                                if (progress.IsStopPressed(true))
                                {
                                    // A stop returns false at once. Sheets still held in
                                    // _cellSheet and the document-level cells are not written on
                                    // this path, and ImResult records that the user aborted.
                                    ImResult.AbortedByUser = true;
                                    return false;
                                }
                            }
                        }                        
                    }
                }
                //сохранить последние данные
                if (_cellSheet.Any())
                {
                    // Writes the last partial batch. When the sheet count is an exact multiple of
                    // MaxCountRow, the dictionary is already empty and this step is skipped.
                    ImportCrsSheetCommand.Execute(aDoc.ID, _cellSheet);
                    _cellSheet.Clear();
                }
            }

            //Передать в контроллер что импорт был выполнен в этот сеанс
            rez.Units[0].IsImported = true;
            // Attaches the target document to the unit through ImportedDocument, so whoever reads
            // the result can reach the imported document.
            rez.Units[0].Doc = new ImportedDocument(rez.Units[0]) { Doc = aDoc };
            // Document-level cells are written last, after every sheet batch, because they are
            // only collected in memory during the read loop.
            SaveDocument(aDoc);
            return true;
        }

        /// <summary>
        /// Выполнить импорт файла в документ без окон
        /// </summary>
        public ImportResult QuietImportToDocument(DocSlot aDoc, string dFile)
        {
            // Uses the same result layout as the interactive path, but without a file dialog,
            // version check, options form or schema validation. The import below always replaces
            // the document content.
            ImResult = new ImportResult { TaskFilesCount = 1 };
            var unit = ImResult.AddUnit();
            var file = unit.AddFile(dFile);
            int numSheet;
            try
            {
                XPathDocument document = new XPathDocument(dFile);
                var ver = document.CreateNavigator().SelectSingleNode("//@version");
                // An absent or unlisted version is not rejected here. Any value other than
                // RU:5.05, RU:5.04 or RU:5.06 falls into the v1 namespace set below, and _currSh
                // is not updated on this path.
                _currVer = ver != null ? ver.Value : "";
                if (_currVer != _ver[0] && _currVer != _ver[1] && _currVer != _ver[4])
                {
                    _xmlns = "{urn:oecd:ties:crs:v1}";
                    _cfc = "{urn:oecd:ties:commontypesfatcacrs:v1}";
                    _stf = "{urn:oecd:ties:stf:v4}";
                }
                else
                {
                    _xmlns = "{urn:oecd:ties:crs:v2}";
                    _cfc = "{urn:oecd:ties:commontypesfatcacrs:v2}";
                    _stf = "{urn:oecd:ties:crsstf:v5}";
                }
                // The XPath count needs a prefix bound to the CRS namespace, because XPath cannot
                // use the braced XName form directly.
                XmlNamespaceManager manager = new XmlNamespaceManager(new NameTable());
                // Trimming the braces turns, for example, "{urn:oecd:ties:crs:v2}" into the plain
                // URI "urn:oecd:ties:crs:v2" that the namespace manager expects.
                manager.AddNamespace("x", _xmlns.Trim(new []{'{', '}'}));
                // count() yields a double, which is converted to int. Unlike the interactive
                // count, this one matches only AccountReport elements in the chosen CRS namespace.
                numSheet = Convert.ToInt32(document.CreateNavigator().Evaluate("count(//x:AccountReport)", manager));
            }
            catch (Exception)
            {
                file.Errors.Add(ErrorLevel.Critical, "Ошибка при чтении файла для импорта");
                return ImResult;
            }

            try
            {
                // With a null progress block and isAdd false, the method either finishes and
                // returns true or throws. Its return value is therefore not checked, and the
                // document is always cleared first.
                ImportFileToDocument(aDoc, dFile, false, ImResult, numSheet, null);
            }
            catch (Exception)
            {
                file.Errors.Add(ErrorLevel.Critical, "Ошибка при выполнении импорта документа:");
                return ImResult;
            }
            return ImResult;
        }

        #endregion

        #region ---- Служебные методы ----

        /// <summary>
        /// Полная очистка документа
        /// </summary>
        private void ClearDocument(DocSlot aDoc)
        {
            // Runs two clearing commands on the same document ID: the CRS-specific part and the
            // general document content. Both run before any sheet batch is written.
            ClearCrsDocCommand.Execute(aDoc.ID);
            ClearDocumentContentCommand.Execute(aDoc.ID);
        }

        /// <summary>
        /// Разбор секции сообщения - MessageSpec
        /// </summary>
        private void ParsingMessageSpec(XElement elem)
        {
            // StringElement reads the text of a MessageSpec child. The values are only collected
            // here under fixed cell codes and reach the document later in SaveDocument.
            _cellDocKey["600002000002"] = elem.StringElement(_xmlns + "SendingCompanyIN");
            _cellDocKey["600001900002"] = elem.StringElement(_xmlns + "Warning");
            _cellDocKey["600000400002"] = elem.StringElement(_xmlns + "MessageRefId");
            _cellDocKey["600000200003"] = elem.StringElement(_xmlns + "MessageTypeIndic");
            // Contact person details are attributes of the ContactPerson element, not child
            // elements. If that element is missing, these five cells are not added.
            var element = elem.Element(_xmlns + "ContactPerson");
            if (element != null)
            {
                _cellDocKey["600001700002"] = element.StringAttribute("Phone");
                _cellDocKey["600001800002"] = element.StringAttribute("Email");
                _cellDocKey["600001300002"] = element.StringAttribute("LastName");
                _cellDocKey["600001400002"] = element.StringAttribute("FirstName");
                _cellDocKey["600001500002"] = element.StringAttribute("MiddleName");
            }
        }

        /// <summary>
        /// Разбор секции FI - ReportingFI
        /// </summary>
        private void ParsingReportingFi(XElement elem)
        {
            var element = elem.Element(_xmlns + "NameOrg");
            if (element != null)
            {
                // In RU:5.05 and RU:5.06, the institution name comes entirely from NameOrg
                // attributes (type, transliteration type, transliterated and English forms). Older
                // versions take only the type from NameOrg and the name from the text of
                // ReportingFI's own Name child.
                if (_currVer == "RU:5.05" || _currVer == "RU:5.06")
                {
                    _cellDocKey["700000800003"] = element.StringAttribute("nameType");
                    _cellDocKey["700050800003"] = element.StringAttribute("TranslitType");
                    _cellDocKey["700050900002"] = element.StringAttribute("NameEntTranslit");
                    _cellDocKey["700000900002"] = element.StringAttribute("NameEntEng");
                }
                else
                {
                    _cellDocKey["700000800003"] = element.StringAttribute("nameType");
                    _cellDocKey["700000900002"] = elem.StringElement(_xmlns + "Name");
                }
            }

            element = elem.Element(_xmlns + "Address");
            if (element != null)
            {
                // Uses the default "," delimiter, unlike the holder addresses, which use "~".
                var addr = ParsingAddress(element);
                if (addr != null)
                {
                    _cellDocKey["700001400002"] = addr.AddressFix;
                    _cellDocKey["700001100003"] = addr.AddressType;
                    // The free-text address goes to one of two cells depending on the structured
                    // part. AddressFix always contains eight delimiters when an AddressFix element
                    // exists, so it is non-blank even if every part is empty.
                    if (!string.IsNullOrWhiteSpace(addr.AddressFix))
                    {
                        _cellDocKey["700001500002"] = addr.AddressFree;
                    }
                    else
                    {
                        _cellDocKey["700001600002"] = addr.AddressFree;
                    }
                }
            }

            element = elem.Element(_xmlns + "DocSpec");
            if (element != null)
            {
                // DocSpec children live in the stf namespace, not the CRS one, which is why the
                // _stf prefix is used for these three values.
                _cellDocKey["700002000003"] = element.StringElement(_stf + "DocTypeIndic");
                _cellDocKey["700001700002"] = element.StringElement(_stf + "DocRefId");
                _cellDocKey["700001800002"] = element.StringElement(_stf + "CorrDocRefId");
            }

            // Licence and liquidation data exist only in RU:5.06. ReportingCode "0" reads licence
            // rows, "2" reads the Infoliquid block, and any other code stores only the code
            // itself.
            if (_currVer == "RU:5.06")
            {
                var rezC = elem.StringAttribute("ReportingCode");
                _cellDocKey["700060600003"] = rezC;
                if (rezC == "0")
                {
                    // i is the row index for the dynamic cells; each InfoLicense element becomes
                    // one row, so the third licence writes row 2.
                    var i = 0;
                    foreach (var s in elem.Elements(_xmlns + "InfoLicense"))
                    {
                        DateTime date;
                        // The cancel date is reparsed from yyyy-MM-dd and stored as dd.MM.yyyy. If
                        // parsing fails, only the date cell for this row is skipped; the registry
                        // code is still stored and i still advances.
                        if (DateTime.TryParseExact(s.StringAttribute("DateCancel"), "yyyy-MM-dd", B2Culture.ClientCulture,
                            System.Globalization.DateTimeStyles.None, out date))
                            _cellDocDynamic[CellKey.ConvertCellNumber("700062200001", null, -1, i)] = date.ToString("dd.MM.yyyy");
                        _cellDocDynamic[CellKey.ConvertCellNumber("700062200003", null, -1, i)] = s.StringAttribute("ReestrCode");
                        i++;

                    }
                }
                else if (rezC == "2")
                {
                    var s = elem.Element(_xmlns + "Infoliquid");
                    if (s != null)
                    {
                        // HasElement is checked before Element(...).StringAttribute, so a missing
                        // INN child leaves the cell unset instead of dereferencing null.
                        if (s.HasElement(_xmlns + "INN"))
                        {
                            _cellDocKey["700061200002"] = s.Element(_xmlns + "INN").StringAttribute("INN");
                        }

                        var adr = s.Element(_xmlns + "Address");
                        if (adr != null)
                        {
                            // Applies the same fixed/free address split as for the institution
                            // address, but into a separate set of cells.
                            var addr = ParsingAddress(adr);
                            if (addr != null)
                            {
                                _cellDocKey["700061400002"] = addr.AddressFix;
                                _cellDocKey["700061100003"] = addr.AddressType;
                                if (!string.IsNullOrWhiteSpace(addr.AddressFix))
                                {
                                    _cellDocKey["700061500002"] = addr.AddressFree;
                                }
                                else
                                {
                                    _cellDocKey["700061600002"] = addr.AddressFree;
                                }
                            }
                        }
                    }

                    // NameOrg is looked up inside Infoliquid. When Infoliquid is absent, s is null
                    // and all four name cells are skipped.
                    var nme = s != null ? s.Element(_xmlns + "NameOrg") : null;
                    if (nme != null)
                    {
                        _cellDocKey["700062600003"] = nme.StringAttribute("nameType");
                        _cellDocKey["700062700003"] = nme.StringAttribute("TranslitType");
                        _cellDocKey["700062900002"] = nme.StringAttribute("NameEntTranslit");
                        _cellDocKey["700062800002"] = nme.StringAttribute("NameEntEng");
                    }
                }
            }
        }

        /// <summary>
        /// Разбор секции AccountReport
        /// </summary>
        private void ParsingAccountReport(XElement elem)
        {
            //специфическая информация для версии формата
            if (_currVer == "RU:5.06")
            {
                // AccountTypeC is read only for RU:5.06 files, so AccSpecialType stays unset for
                // every other version.
                _oneSheet.AccSpecialType = elem.StringAttribute("AccountTypeC");
            }
            var element = elem.Element(_xmlns + "DocSpec");
            if (element != null)
            {
                _oneSheet.DocRefId = element.StringElement(_stf + "DocRefId");
                _oneSheet.CorrDocRefId = element.StringElement(_stf + "CorrDocRefId");
                _oneSheet.RezMode = element.StringElement(_stf + "DocTypeIndic");
                // Reduces the document type indicator to one digit plus a label. OECD2 gives "2"
                // with "Раздел изменён", OECD3 gives "3" with "Раздел удалён", and any other
                // value, such as OECD1, gives an empty code and an empty label.
                if (!string.IsNullOrWhiteSpace(_oneSheet.RezMode))
                {
                    _oneSheet.RezMode = _oneSheet.RezMode == "OECD2" ? "2" : 
                        _oneSheet.RezMode == "OECD3" ? "3" : "";
                    _oneSheet.RezMode2 = _oneSheet.RezMode == "2" ? "Раздел изменён" :
                        _oneSheet.RezMode == "3" ? "Раздел удалён" : "";
                }

            }

            element = elem.Element(_xmlns + "AccountNumber");
            if (element != null)
            {
                // The account number is the element's text, read again through the parent. The
                // state flags checked below are attributes of that same element.
                _oneSheet.Account = elem.StringElement(_xmlns + "AccountNumber");

                // The state flags are tested in a fixed order, and the first true one wins:
                // Undocumented, Closed, Dormant, Unreported, otherwise Open. An account flagged
                // both closed and dormant is stored as ClosedAccount.
                if (element.HasAttribute("UndocumentedAccount") && element.BoolAttribute("UndocumentedAccount"))
                {
                    _oneSheet.AccState = "UndocumentedAccount";
                }
                else if (element.HasAttribute("ClosedAccount") && element.BoolAttribute("ClosedAccount"))
                {
                    _oneSheet.AccState = "ClosedAccount";
                    // The enforced-closure flag is read only for closed accounts and stored as the
                    // text "true" or "false". When the attribute is absent, ClosedEnforce stays
                    // unset.
                    if (element.HasAttribute("ClosedAccountEnforced"))
                    {
                        _oneSheet.ClosedEnforce = element.BoolAttribute("ClosedAccountEnforced") ? "true" : "false";
                    }
                }
                else if (element.HasAttribute("DormantAccount") && element.BoolAttribute("DormantAccount"))
                {
                    _oneSheet.AccState = "DormantAccount";
                }
                else if (element.HasAttribute("UnreportedAccount") && element.BoolAttribute("UnreportedAccount"))
                {
                    _oneSheet.AccState = "UnreportedAccount";
                }
                else
                {
                    _oneSheet.AccState = "Open";
                }

                var rezDate = element.StringAttribute("DateOpen");
                DateTime date;
                // OpenDate is set only for a valid yyyy-MM-dd value. A missing or malformed date
                // leaves it unset and adds no error.
                if (!string.IsNullOrWhiteSpace(rezDate) && DateTime.TryParseExact(rezDate, "yyyy-MM-dd", 
                    B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out date))
                    _oneSheet.OpenDate = date;

                // JointAcc is set only when the flag is true; a false or absent flag leaves it
                // unset.
                if (element.HasAttribute("JointAccount") && element.BoolAttribute("JointAccount"))
                {
                    _oneSheet.JointAcc = "JointAccount";
                }

                // The number type and number class attributes are copied as they are.
                // AcctContractType is set only when its attribute exists.
                _oneSheet.AccType = element.StringAttribute("AcctNumberType");
                _oneSheet.CategoryAcc = element.StringAttribute("AcctNumberClass");

                if (element.HasAttribute("AcctContractType"))
                {
                    _oneSheet.AcctContractType = element.StringAttribute("AcctContractType");
                }
            }

            element = elem.Element(_xmlns + "AccountHolder");
            if (element != null)
            {
                // ReportingPersonCode is read before the holder kind is known, so it is stored for
                // individuals and organisations alike.
                _oneSheet.ForClient = element.StringAttribute("ReportingPersonCode");
                //Если разновидность 1.01, 1.02
                if (_currVer == "RU:5.05" || _currVer == "RU:5.06")
                {
                    // Individual is checked first, so a holder with both children is parsed as an
                    // individual only. In this newer layout, the organisation type is read inside
                    // ParsingJl_505.
                    if (element.Element(_xmlns + "Individual") != null)
                    {
                        ParsingFl_505(element.Element(_xmlns + "Individual"));
                    }
                    else if (element.Element(_xmlns + "Organisation") != null)
                    {
                        ParsingJl_505(element.Element(_xmlns + "Organisation"));
                    }
                }
                else
                {
                    if (element.Element(_xmlns + "Individual") != null)
                    {
                        ParsingFl(element.Element(_xmlns + "Individual"));
                    }
                    else if (element.Element(_xmlns + "Organisation") != null)
                    {
                        ParsingJl(element.Element(_xmlns + "Organisation"));
                        // In the older layout, AcctHolderType is a child of AccountHolder, not of
                        // Organisation, so it is read here after ParsingJl.
                        _oneSheet.OrgType = element.StringElement(_xmlns + "AcctHolderType");
                    }
                }                
                // The list must exist before ParsingAudit, which only adds to it. A holder without
                // third-party audit data ends with an empty list.
                _oneSheet.Auditors = new CrsAuditEditList();
                ParsingAudit(element);
            }

            element = elem.Element(_xmlns + "AccountBalance");
            if (element != null)
            {
                string attrRez = element.StringAttribute("AccountBalance");
                string valueRez = element.Value;
                // The AccountBalance attribute takes priority over the element text. "zero" in any
                // letter case becomes "0.00" (for example, "Zero" gives "0.00"), while "1500.00"
                // is kept as it is.
                string rez = (!string.IsNullOrWhiteSpace(attrRez) ? attrRez : valueRez);
                _oneSheet.Ballance = rez.ToUpper() == "ZERO" ? "0.00" : rez;
                _oneSheet.CurrencyCode = element.StringAttribute("currCode");
            }

            // Each Payment is routed by its Type code into one of four slot groups. A later
            // payment of the same type overwrites an earlier one, and unknown type codes are
            // ignored.
            var payments = elem.Elements(_xmlns + "Payment");
            foreach (var p in payments)
            {
                var tp = p.StringElement(_xmlns + "Type");
                var par = p.Element(_xmlns + "PaymentAmnt");
                string cur = null;
                // Without a PaymentAmnt child, the amount stays 0 and the currency stays null, so
                // the slot gets "0" with no currency code.
                decimal amounts = 0;
                if (par != null)
                {
                    amounts = p.DecimalElement(_xmlns + "PaymentAmnt");

                    cur = par.StringAttribute("currCode");
                }
                var pdate = p.DateElement(_xmlns + "PaymentDate", XmlDateFormat.YmdDefis);
                switch (tp)
                {
                    case "CRS501":
                        // The decimal amount is formatted with the client culture, so the stored
                        // text uses that culture's decimal separator, not the file's dot.
                        _oneSheet.Dividends = amounts.ToString(B2Culture.ClientCulture);
                        _oneSheet.DividendsCurrCode = cur;
                        _oneSheet.PayDateDiv = pdate;
                        break;
                    case "CRS502":
                        _oneSheet.Interest = amounts.ToString(B2Culture.ClientCulture);
                        _oneSheet.InterestCurrCode = cur;
                        _oneSheet.PayDateInt = pdate;
                        break;
                    case "CRS503":
                        _oneSheet.Gross = amounts.ToString(B2Culture.ClientCulture);
                        _oneSheet.GrossCurrCode = cur;
                        _oneSheet.PayDateGross = pdate;
                        break;
                    case "CRS504":
                        _oneSheet.Other = amounts.ToString(B2Culture.ClientCulture);
                        _oneSheet.OtherCurrCode = cur;
                        _oneSheet.PayDateOthers = pdate;
                        break;
                }
            }
            var cps = elem.Elements(_xmlns + "ControllingPerson");
            // A new list is created per sheet. Each ControllingPerson element becomes one entry,
            // parsed by the parser that matches the file's version.
            _oneSheet.ControlPersons = new CrsControlPersonEditList();
            foreach (var p in cps)
            {
                _oneSheet.ControlPersons.Add(_currVer == "RU:5.05" || _currVer == "RU:5.06" ? ParsingCl_505(p) : ParsingCl(p));
            }
        }

        /// <summary>
        /// Разбор секции Организации
        /// </summary>
        private void ParsingJl(XElement elem)
        {
            // Handles the older organisation layout; ParsingJl_505 handles RU:5.05 and RU:5.06.
            _oneSheet.TypeClient = "Entity";
            // ResCountryCode and IN elements are paired by position, and the row count is the
            // larger of the two lists. Two countries and one IN give two rows; the second row has
            // only a country.
            var eResCountryCode = elem.Elements(_xmlns + "ResCountryCode").ToList();
            var eIN = elem.Elements(_xmlns + "IN").ToList();
            var iCount = Math.Max(eResCountryCode.Count, eIN.Count);
            _oneSheet.CitizenShipUl = new CrsCitizenshipUlEditList();
            for (var i = 0; i < iCount; i++)
            {
                var obj = DataPortal.CreateChild<CrsCitizenshipUlEdit>();

                if (i < eResCountryCode.Count)
                {
                    obj.CitizenShip = eResCountryCode[i].Value ?? "";
                }
                if (i < eIN.Count)
                {
                    // The Id packs three parts separated by "/", with any "/" inside the number
                    // turned into "|" so the separator stays unambiguous. INType "TIN", value
                    // "12/34" and issuedBy "DE" give "TIN/12|34/DE".
                    obj.Id = eIN[i].StringAttribute("INType") + "/" + (eIN[i].Value ?? "").Replace("/","|") + "/" + eIN[i].StringAttribute("issuedBy");
                    obj.ReasonNoIdCode = eIN[i].StringAttribute("ReasonCodeEnt");
                    obj.ReasonNoIdDesc = eIN[i].StringAttribute("ReasonDescription");
                    obj.IdType = eIN[i].StringAttribute("TypeIdn");
                    obj.DetectionCode = eIN[i].StringAttribute("ResIndiciaEnt");
                    obj.ResultCode = eIN[i].StringAttribute("RequestResult");
                }
                _oneSheet.CitizenShipUl.Add(obj);
                
            }
            //Разбор имен, адресов
            var element = elem.Element(_xmlns + "Name");
            if (element != null)
            {
                // The name type comes from the Name element's attribute, and the Latin name from
                // its text.
                _oneSheet.OrgNameType = element.StringAttribute("nameType");
                _oneSheet.OrgNameLat = elem.StringElement(_xmlns + "Name");
            }
            var elems = elem.Elements(_xmlns + "Address").ToList();
            _oneSheet.Address = new CrsAddressEditList();
            foreach (var addr in elems)
            {
                var obj = DataPortal.CreateChild<CrsAddressEdit>();
                // Uses the "~" delimiter for the structured address. Street "Main" and building
                // "5" with the other seven parts empty give "Main~5~~~~~~~".
                var addr2 = ParsingAddress(addr, "~");
                obj.AddressType = addr2.AddressType;
                obj.CountryCode= addr2.AddressCountryCode;
                obj.FixAddress = addr2.AddressFix;
                // When a structured address exists, the free text is stored as its addition;
                // otherwise the free text becomes the free-form address.
                if (!string.IsNullOrWhiteSpace(obj.FixAddress))
                {
                    obj.FixAddressAdd = addr2.AddressFree;
                }
                else
                {
                    obj.FreeAddress = addr2.AddressFree;
                }
                _oneSheet.Address.Add(obj);
            }
            _oneSheet.InnUl = elem.StringElement(_xmlns + "TINRus");
            // The single TINRus value is stored in both the entity and the individual INN fields
            // of the sheet.
            _oneSheet.InnFl = _oneSheet.InnUl;
            _oneSheet.Kpp = elem.StringElement(_xmlns + "KPPRus");
            // This is the organisation's own ReasonCodeEnt child element, separate from the per-IN
            // attribute of the same name read in the loop above.
            _oneSheet.ReasonNonInnUl = elem.StringElement(_xmlns + "ReasonCodeEnt");
            _oneSheet.ConfirmDiff = elem.StringElement(_xmlns + "ConfirmCountryCode");
            _oneSheet.OrgNameCyr = elem.StringElement(_xmlns + "NameRus");
        }

        /// <summary>
        /// Разбор секции Организации для pattern 1.01, 1.02
        /// </summary>
        private void ParsingJl_505(XElement elem)
        {
            _oneSheet.TypeClient = "Entity";
            // In the newer layout, the holder type is a child of Organisation rather than of
            // AccountHolder.
            _oneSheet.OrgType = elem.StringElement(_xmlns + "AcctHolderType");
            var eResCountryCode = elem.Elements(_xmlns + "ResCountryCode").ToList();
            var eIN = elem.Elements(_xmlns + "IN").ToList();
            var iCount = Math.Max(eResCountryCode.Count, eIN.Count);
            _oneSheet.CitizenShipUl = new CrsCitizenshipUlEditList();
            for (var i = 0; i < iCount; i++)
            {
                var obj = DataPortal.CreateChild<CrsCitizenshipUlEdit>();
                if (i < eResCountryCode.Count)
                {
                    obj.CitizenShip = eResCountryCode[i].Value;
                }
                if (i < eIN.Count)
                {
                    // Builds the same three-part Id as ParsingJl, from INType, the number with "/"
                    // replaced by "|", and issuedBy.
                    obj.Id = eIN[i].StringAttribute("INType") + "/" + eIN[i].Value.Replace("/", "|") + "/" + eIN[i].StringAttribute("issuedBy");
                    obj.ReasonNoIdCode = eIN[i].StringAttribute("ReasonCodeEnt");
                    obj.ReasonNoIdDesc = eIN[i].StringAttribute("ReasonDescription");
                    obj.IdType = eIN[i].StringAttribute("TypeIdn");
                    obj.DetectionCode = eIN[i].StringAttribute("ResIndiciaEnt");
                    obj.ResultCode = eIN[i].StringAttribute("RequestResult");
                }
                _oneSheet.CitizenShipUl.Add(obj);
            }
            _oneSheet.InnUl = elem.StringElement(_xmlns + "TINRus");
            _oneSheet.InnFl = _oneSheet.InnUl;
            _oneSheet.Kpp = elem.StringElement(_xmlns + "KPPRus");
            _oneSheet.ConfirmDiff = elem.StringElement(_xmlns + "ConfirmCountryCode");
            _oneSheet.ReasonNonInnUl = elem.StringElement(_xmlns + "ReasonCodeEnt");
            // The Cyrillic name comes from NameShRus, while the NameOrg attributes below supply
            // the type, transliteration type, English and transliterated forms.
            _oneSheet.OrgNameCyr = elem.StringElement(_xmlns + "NameShRus");
            var element = elem.Element(_xmlns + "NameOrg");
            if (element != null)
            {
                _oneSheet.OrgNameType = element.StringAttribute("nameType");
                _oneSheet.OrgTranslitType = element.StringAttribute("TranslitType");
                _oneSheet.OrgNameLat = element.StringAttribute("NameEntEng");
                _oneSheet.OrgNameTranslitLat = element.StringAttribute("NameEntTranslit");
            }

            var elems = elem.Elements(_xmlns + "Address").ToList();
            _oneSheet.Address = new CrsAddressEditList();
            foreach (var addr in elems)
            {
                var obj = DataPortal.CreateChild<CrsAddressEdit>();
                var addr2 = ParsingAddress(addr,"~");
                obj.AddressType = addr2.AddressType;
                obj.CountryCode = addr2.AddressCountryCode;
                obj.FixAddress = addr2.AddressFix;
                if (!string.IsNullOrWhiteSpace(obj.FixAddress))
                {
                    obj.FixAddressAdd = addr2.AddressFree;
                }
                else
                {
                    obj.FreeAddress = addr2.AddressFree;
                }
                _oneSheet.Address.Add(obj);
            }
            // TrustIndicia is read only in this newer organisation layout.
            _oneSheet.TrustIndicia = elem.StringElement(_xmlns + "TrustIndicia");
        }

        /// <summary>
        /// Разбор секции ФЛ
        /// </summary>
        private void ParsingFl(XElement elem)
        {
            _oneSheet.TypeClient = "Individual";
            var eResCountryCode = elem.Elements(_xmlns + "ResCountryCode").ToList();
            // For individuals, the identifiers are TIN elements rather than IN. They are paired
            // with the country codes by position, as in the organisation parsers.
            var eIn = elem.Elements(_xmlns + "TIN").ToList();
            var iCount = Math.Max(eResCountryCode.Count, eIn.Count);
            _oneSheet.CitizenShipFl = new CrsCitizenshipFlEditList();
            for (var i = 0; i < iCount; i++)
            {
                var obj = DataPortal.CreateChild<CrsCitizenshipFlEdit>();
                if (i < eResCountryCode.Count)
                {
                    obj.CitizenShip = eResCountryCode[i].Value ?? "";
                }
                if (i < eIn.Count)
                {
                    // Builds a two-part Id: issuedBy "DE" and number "12/34" give "DE/12|34".
                    obj.Id = eIn[i].StringAttribute("issuedBy") + "/" + (eIn[i].Value ?? "").Replace("/", "|");
                    obj.ReasonNoIdCode = eIn[i].StringAttribute("ReasonCodeInd");
                    obj.ReasonNoIdDesc = eIn[i].StringAttribute("ReasonDescription");
                    obj.IdType = eIn[i].StringAttribute("TypeIdn");
                    obj.DetectionCode = eIn[i].StringAttribute("ResIndiciaInd");
                    obj.ResultCode = eIn[i].StringAttribute("RequestResult");
                }
                _oneSheet.CitizenShipFl.Add(obj);
            }
            // ParsingName returns null when the Name child is missing, which leaves the Latin name
            // and its type unset.
            var name = ParsingName(elem.Element(_xmlns + "Name"));
            if (name != null)
            {
                _oneSheet.FlTypeName = name.NameType;
                _oneSheet.FlNameLat = name.Split();
            }

            var elems = elem.Elements(_xmlns + "Address").ToList();
            _oneSheet.Address = new CrsAddressEditList();
            foreach (var addr in elems)
            {
                var obj = DataPortal.CreateChild<CrsAddressEdit>();
                var addr2 = ParsingAddress(addr,"~");
                obj.AddressType = addr2.AddressType;
                obj.CountryCode = addr2.AddressCountryCode;
                obj.FixAddress = addr2.AddressFix;
                if (!string.IsNullOrWhiteSpace(obj.FixAddress))
                {
                    obj.FixAddressAdd = addr2.AddressFree;
                }
                else
                {
                    obj.FreeAddress = addr2.AddressFree;
                }
                _oneSheet.Address.Add(obj);
            }
            if (elem.Element(_xmlns + "BirthInfo") != null)
            {
                // Birth data is read only when BirthInfo exists, and the birth info is flattened
                // with "~" as separator.
                _oneSheet.BirthData = ParsingBirthInfo(elem.Element(_xmlns + "BirthInfo")).Split("~");
            }
            //Инн в России
            _oneSheet.InnFl = elem.StringElement(_xmlns + "TINRus");
            _oneSheet.InnUl = _oneSheet.InnFl;
            _oneSheet.ConfirmDiff = elem.StringElement(_xmlns + "ConfirmCountryCode");
            // Each ReasonCodeInd element is routed by value: 11, 12 and 13 set the INN reason, and
            // 21 and 23 set the birth-data reason. If there are several codes of one group, the
            // last one wins, and all other codes are dropped.
            var strReason = elem.Elements(_xmlns + "ReasonCodeInd").ToList();
            foreach (var s in strReason)
            {
                var reasonCode = s.Value;
                // Пришел реукод
                if (!string.IsNullOrWhiteSpace(reasonCode))
                {
                    if (_reasonNoneInnFl.Contains(reasonCode))
                    {
                        _oneSheet.ReasonNonInnFl = reasonCode;
                    }
                    else if (_reasonNoneBirthDate.Contains(reasonCode))
                    {
                        _oneSheet.ReasonNonBirthData = reasonCode;
                    }                                        
                }
            }
            
            //CyrFIO
            var nameRus = elem.Element(_xmlns + "NameRus");
            if (nameRus != null)
            {
                // The Cyrillic name is stored as one string with last, first and middle name
                // joined by commas, in that order.
                _oneSheet.FlNameCyr = nameRus.StringAttribute("LastName") + "," + nameRus.StringAttribute("FirstName") + "," 
                    + nameRus.StringAttribute("MiddleName");
            }
        }

        /// <summary>
        /// Разбор секции ФЛ для pattern 1.01, 1.02
        /// </summary>
        private void ParsingFl_505(XElement elem)
        {
            _oneSheet.TypeClient = "Individual";
            var eResCountryCode = elem.Elements(_xmlns + "ResCountryCode").ToList();
            var eIn = elem.Elements(_xmlns + "TIN").ToList();
            var iCount = Math.Max(eResCountryCode.Count, eIn.Count);
            _oneSheet.CitizenShipFl = new CrsCitizenshipFlEditList();
            for (var i = 0; i < iCount; i++)
            {
                var obj = DataPortal.CreateChild<CrsCitizenshipFlEdit>();
                if (i < eResCountryCode.Count)
                {
                    obj.CitizenShip = eResCountryCode[i].Value;
                }
                if (i < eIn.Count)
                {
                    // In the newer layout, the number is taken from the TIN attribute, not from
                    // the element text as in ParsingFl.
                    obj.Id = eIn[i].StringAttribute("issuedBy") + "/" + 
                        (eIn[i].StringAttribute("TIN") ?? "").Replace("/", "|");
                    obj.ReasonNoIdCode = eIn[i].StringAttribute("ReasonCodeInd");
                    obj.ReasonNoIdDesc = eIn[i].StringAttribute("ReasonDescription");
                    obj.IdType = eIn[i].StringAttribute("TypeIdn");
                    // Here ResIndiciaInd is stored in IsSpy, whereas ParsingFl stores the same
                    // attribute in DetectionCode.
                    obj.IsSpy = eIn[i].StringAttribute("ResIndiciaInd");
                    obj.ResultCode = eIn[i].StringAttribute("RequestResult");
                    var offsh = eIn[i].Elements(_xmlns + "RequestOffshoreResult").ToList();
                    if (offsh.Any())
                    {
                        // All RequestOffshoreResult children of this TIN are joined with "|":
                        // values "1" and "2" give "1|2". Without such children, the field stays
                        // unset.
                        obj.ResultCodeOffshore = string.Join("|", offsh.Select(s => s.Value));
                    }

                }
                _oneSheet.CitizenShipFl.Add(obj);
            }
            
            //дул
            var dULlist = elem.Elements(_xmlns + "DUL").ToList();
            _oneSheet.Duls = new CrsDulEditList();
            foreach (var dul in dULlist)
            {
                var obj = DataPortal.CreateChild<CrsDulEdit>();
                // Each DUL element becomes one row with "NumDUL,TypeDUL,issuedBy" joined by
                // commas. issuedBy is also kept separately as the row's jurisdiction.
                var dulStr = dul.StringAttribute("NumDUL") + "," + dul.StringAttribute("TypeDUL") + "," + dul.StringAttribute("issuedBy");
                obj.Dul = dulStr;
                obj.Jur = dul.StringAttribute("issuedBy");
                _oneSheet.Duls.Add(obj);
            }

            var name = ParsingName(elem.Element(_xmlns + "Name"));
            if (name != null)
            {
                _oneSheet.FlTypeName = name.NameType;
                // The transliteration type is taken from the name only in this newer layout.
                _oneSheet.FizTranslitType = name.TranslitType;
                _oneSheet.FlNameLat = name.Split();
            }
            var nameRus = elem.Element(_xmlns + "NameRus");
            if (nameRus != null)
            {
                _oneSheet.FlNameCyr = nameRus.StringAttribute("LastName") + "," + nameRus.StringAttribute("FirstName") + ","
                                      + nameRus.StringAttribute("MiddleName");
            }

            var elems = elem.Elements(_xmlns + "Address").ToList();
            _oneSheet.Address = new CrsAddressEditList();
            foreach (var addr in elems)
            {
                var obj = DataPortal.CreateChild<CrsAddressEdit>();
                var addr2 = ParsingAddress(addr,"~");
                obj.AddressType = addr2.AddressType;
                obj.CountryCode = addr2.AddressCountryCode;
                obj.FixAddress = addr2.AddressFix;
                if (!string.IsNullOrWhiteSpace(obj.FixAddress))
                {
                    obj.FixAddressAdd = addr2.AddressFree;
                }
                else
                {
                    obj.FreeAddress = addr2.AddressFree;
                }
                _oneSheet.Address.Add(obj);
            }
            if (elem.Element(_xmlns + "BirthInfo") != null)
            {
                _oneSheet.BirthData = ParsingBirthInfo(elem.Element(_xmlns + "BirthInfo")).Split("~");
            }
            //Инн в России
            _oneSheet.InnFl = elem.StringElement(_xmlns + "TINRus");
            _oneSheet.InnUl = _oneSheet.InnFl;
            _oneSheet.ConfirmDiff = elem.StringElement(_xmlns + "ConfirmCountryCode");

            // Routes reason codes the same way as ParsingFl: INN reason codes and birth-data
            // reason codes go to separate fields, and the last code in each group wins.
            var strReason = elem.Elements(_xmlns + "ReasonCodeInd").ToList();
            foreach (var s in strReason)
            {
                var reasonCode = s.Value;
                // Пришел реукод
                if (!string.IsNullOrWhiteSpace(reasonCode))
                {
                    if (_reasonNoneInnFl.Contains(reasonCode))
                    {
                        _oneSheet.ReasonNonInnFl = reasonCode;
                    }
                    else if (_reasonNoneBirthDate.Contains(reasonCode))
                    {
                        _oneSheet.ReasonNonBirthData = reasonCode;
                    }
                }
            }
        }

        /// <summary>
        /// Разбор секции аудиторов
        /// </summary>
        private void ParsingAudit(XElement elem)
        {
            // Third-party rows are read only when DueDilThirdParty is exactly "1" and at least one
            // DueDilThirdPartyInfo element exists. Otherwise the Auditors list created by the
            // caller stays empty.
            _oneSheet.Audit = elem.StringElement(_xmlns + "DueDilThirdParty");
            if (_oneSheet.Audit == "1" && elem.Elements(_xmlns + "DueDilThirdPartyInfo").Any())
            {
                foreach (var ddt in elem.Elements(_xmlns + "DueDilThirdPartyInfo"))
                {
                    var o = DataPortal.CreateChild<CrsAuditEdit>();
                    // Each third-party row takes its INN, KPP and short name from attributes of
                    // the info element.
                    o.Inn = ddt.StringAttribute("TINRus");
                    o.Kpp = ddt.StringAttribute("KPPRus");
                    o.Name = ddt.StringAttribute("NameShRus");
                    _oneSheet.Auditors.Add(o);
                }
            }
        }

        /// <summary>
        /// Разбор секции контролирующего лица
        /// </summary>
        private CrsControlPersonEdit ParsingCl(XElement elem0)
        {
            // Reads only the first Individual child. If it is absent, the null checks below skip
            // most fields, while VidCl is still read from the ControllingPerson element itself.
            var owner = DataPortal.CreateChild<CrsControlPersonEdit>();
            var elem = elem0.Element(_xmlns + "Individual");
            owner.CitizenShip = elem.StringElement(_xmlns + "ResCountryCode");

            if (elem != null)
            {
                // Only the first TIN child is used for a controlling person, whereas the holder
                // parsers read every TIN.
                var temp = elem.Element(_xmlns + "TIN");
                if (temp != null)
                {
                    owner.ReasonNoId = temp.StringAttribute("ReasonCodeInd");
                    owner.ReasonNoIdDesc = temp.StringAttribute("ReasonDescription");
                    // Builds the same two-part Id as for holders: issuedBy, then the number with
                    // "/" replaced by "|".
                    owner.Id = temp.StringAttribute("issuedBy") + "/" + (temp.Value ?? "").Replace("/", "|");
                    owner.IdType = temp.StringAttribute("TypeIdn");
                    owner.DetectionCode = temp.StringAttribute("ResIndiciaInd");
                    owner.ResultCode = temp.StringAttribute("RequestResult");
                }
            }

            if (elem != null)
            {
                var name = ParsingName(elem.Element(_xmlns + "Name"));
                if (name != null)
                {
                    owner.ClNameType = name.NameType;
                    owner.ClNameLat = name.Split();
                }
            }
            if (elem != null)
            {
                // Reads a single address, the first one, with the "~" delimiter. The fixed/free
                // split works as it does for holders.
                var addr = ParsingAddress(elem.Element(_xmlns + "Address"), "~");
                if (addr != null)
                {
                    owner.AddressCountryCode = addr.AddressCountryCode;
                    owner.AddressType = addr.AddressType;
                    owner.AddressFix = addr.AddressFix;
                    if (!string.IsNullOrWhiteSpace(owner.AddressFix))
                    {
                        owner.AddressFixAdd = addr.AddressFree;
                    }
                    else
                    {
                        owner.AddressFree = addr.AddressFree;
                    }
                }
            }
            if (elem != null && elem.Element(_xmlns + "BirthInfo") != null)
            {
                owner.BirthData = ParsingBirthInfo(elem.Element(_xmlns + "BirthInfo")).Split("~");
            }

            owner.Inn = elem.StringElement(_xmlns + "TINRus");
            owner.ConfirmDiffCountry = elem.StringElement(_xmlns + "ConfirmCountryCode");
            if (elem != null)
            {
                // Routes reason codes into the controlling person's own fields with the same two
                // code groups; the last code of each group wins.
                var strReason = elem.Elements(_xmlns + "ReasonCodeInd").ToList();
                foreach (var s in strReason)
                {
                    var reasonCode = s.Value;
                    // Пришел реукод
                    if (!string.IsNullOrWhiteSpace(reasonCode))
                    {
                        if (_reasonNoneInnFl.Contains(reasonCode))
                        {
                            owner.ReasonNoInnCode = reasonCode;
                        }
                        else if (_reasonNoneBirthDate.Contains(reasonCode))
                        {
                            owner.ReasonNoBirthDataCode = reasonCode;
                        }
                    }
                        
                }
            }

            //CyrFIO
            if (elem != null)
            {
                var nameRus = elem.Element(_xmlns + "NameRus");
                if (nameRus != null)
                {
                    owner.NameClCyr = nameRus.StringAttribute("LastName") + "," + nameRus.StringAttribute("FirstName") + ","
                                      + nameRus.StringAttribute("MiddleName");
                }
            }
            
            // The controlling person type is a child of the ControllingPerson element, not of
            // Individual, so elem0 is used here.
            owner.VidCl = elem0.StringElement(_xmlns + "CtrlgPersonType");
            return owner;
        }

        /// <summary>
        /// Разбор секции контролирующего лица для pattern 1.01, 1.02
        /// </summary>
        private CrsControlPersonEdit ParsingCl_505(XElement elem0)
        {
            // Parses a controlling person in the RU:5.05/RU:5.06 layout and returns it; the caller
            // adds it to the sheet's list.
            var owner = DataPortal.CreateChild<CrsControlPersonEdit>();
            var elem = elem0.Element(_xmlns + "Individual");
            owner.CitizenShip = elem.StringElement(_xmlns + "ResCountryCode");

            if (elem != null)
            {
                var temp = elem.Element(_xmlns + "TIN");
                if (temp != null)
                {
                    owner.ReasonNoId = temp.StringAttribute("ReasonCodeInd");
                    owner.ReasonNoIdDesc = temp.StringAttribute("ReasonDescription");
                    // The number comes from the TIN attribute, with "/" replaced by "|" as in the
                    // other Id formats.
                    owner.Id = temp.StringAttribute("issuedBy") + "/" + 
                        temp.StringAttribute("TIN").Replace("/", "|");
                    owner.IdType = temp.StringAttribute("TypeIdn");
                    owner.DetectionCode = temp.StringAttribute("ResIndiciaInd");
                    owner.ResultCode = temp.StringAttribute("RequestResult");
                    var offsh = temp.Elements(_xmlns + "RequestOffshoreResult").ToList();
                    if (offsh.Any())
                    {
                        // All offshore request results of the first TIN are joined with "|" into
                        // one field.
                        owner.ResultOffshorCode = string.Join("|", offsh.Select(s => s.Value));
                    }

                }
            }
            // Only the first DUL is kept for a controlling person, stored as one
            // "NumDUL,TypeDUL,issuedBy" string.
            if (elem != null && elem.HasElement(_xmlns + "DUL"))
            {
                var temp = elem.Element(_xmlns + "DUL");
                owner.Dul = temp.StringAttribute("NumDUL") + "," + temp.StringAttribute("TypeDUL") + "," + 
                    temp.StringAttribute("issuedBy");
            }
            if (elem != null)
            {
                var name = ParsingName(elem.Element(_xmlns + "Name"));
                if (name != null)
                {
                    owner.ClNameType = name.NameType;
                    // The transliteration type is set only in this newer layout.
                    owner.TranslitType = name.TranslitType;
                    owner.ClNameLat = name.Split();
                }
            }

            if (elem != null)
            {
                var nameRus = elem.Element(_xmlns + "NameRus");
                if (nameRus != null)
                {
                    owner.NameClCyr = nameRus.StringAttribute("LastName") + "," + nameRus.StringAttribute("FirstName") + ","
                                      + nameRus.StringAttribute("MiddleName");
                }
            }

            if (elem != null)
            {
                var addr = ParsingAddress(elem.Element(_xmlns + "Address"), "~");
                if (addr != null)
                {
                    owner.AddressCountryCode = addr.AddressCountryCode;
                    owner.AddressType = addr.AddressType;
                    owner.AddressFix = addr.AddressFix;
                    if (!string.IsNullOrWhiteSpace(owner.AddressFix))
                    {
                        owner.AddressFixAdd = addr.AddressFree;
                    }
                    else
                    {
                        owner.AddressFree = addr.AddressFree;
                    }
                }
            }
            if (elem != null && elem.Element(_xmlns + "BirthInfo") != null)
            {
                owner.BirthData = ParsingBirthInfo(elem.Element(_xmlns + "BirthInfo")).Split("~");
            }
            owner.Inn = elem.StringElement(_xmlns + "TINRus");
            owner.ConfirmDiffCountry = elem.StringElement(_xmlns + "ConfirmCountryCode");
            if (elem != null)
            {
                var strReason = elem.Elements(_xmlns + "ReasonCodeInd").ToList();
                foreach (var s in strReason)
                {
                    var reasonCode = s.Value;
                    // Пришел реукод
                    if (!string.IsNullOrWhiteSpace(reasonCode))
                    {
                        if (_reasonNoneInnFl.Contains(reasonCode))
                        {
                            owner.ReasonNoInnCode = reasonCode;
                        }
                        else if (_reasonNoneBirthDate.Contains(reasonCode))
                        {
                            owner.ReasonNoBirthDataCode = reasonCode;
                        }
                    }

                }
            }
            owner.VidCl = elem0.StringElement(_xmlns + "CtrlgPersonType");
            return owner;
        }

        /// <summary>
        /// Разбор истречно-адресной информации
        /// </summary>
        private Address ParsingAddress(XElement elem, string delim = ",")
        {
            // Returns null for a missing element. Every caller checks for null, except the holder
            // loops, which pass only existing Address elements.
            if (elem == null) return null;
            // The address type is an attribute. The country code and free text are children in the
            // cfc namespace, which is why _cfc is used instead of _xmlns.
            var obj = new Address
            {
                AddressType = elem.StringAttribute("legalAddressType"),
                AddressCountryCode = elem.StringElement(_cfc + "CountryCode"),
                AddressFree = elem.StringElement(_cfc + "AddressFree")
            };
            var tmp = elem.Element(_cfc + "AddressFix");
            if (tmp != null)
            {
                // Joins nine parts in a fixed order: street, building, suite, floor, district, PO
                // box, post code, city and subentity. Each part is trimmed of spaces and commas,
                // so " Main St, " becomes "Main St", and edge commas can't blur the field
                // boundaries when the delimiter is ",".
                obj.AddressFix = tmp.StringElement(_cfc + "Street").Trim(new[] { ' ', ',' }) + delim +
                                 tmp.StringElement(_cfc + "BuildingIdentifier").Trim(new[] { ' ', ',' }) + delim +
                                 tmp.StringElement(_cfc + "SuiteIdentifier").Trim(new[] { ' ', ',' }) + delim +
                                 tmp.StringElement(_cfc + "FloorIdentifier").Trim(new[] { ' ', ',' }) + delim +
                                 tmp.StringElement(_cfc + "DistrictName").Trim(new[] { ' ', ',' }) + delim +
                                 tmp.StringElement(_cfc + "POB").Trim(new[] { ' ', ',' }) + delim +
                                 tmp.StringElement(_cfc + "PostCode").Trim(new[] { ' ', ',' }) + delim +
                                 tmp.StringElement(_cfc + "City").Trim(new[] { ' ', ',' }) + delim +
                                 tmp.StringElement(_cfc + "CountrySubentity").Trim(new[] { ' ', ',' });
            }

            return obj;
        }

        /// <summary>
        /// Разбор информации о рождении
        /// </summary>
        private BirthInfo ParsingBirthInfo(XElement elem)
        {
            // Callers check for BirthInfo before calling, so the null return is only a guard.
            if (elem == null) return null;
            var obj = new BirthInfo();
            var rezDate = elem.StringElement(_xmlns + "BirthDate");
            DateTime date;
            // BirthDate is set only for a valid yyyy-MM-dd value; otherwise it keeps its default.
            if (!string.IsNullOrWhiteSpace(rezDate) && DateTime.TryParseExact(rezDate, "yyyy-MM-dd",
                    B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                obj.BirthDate = date;
            }
            // City and city subentity are trimmed of spaces and commas, like the address parts.
            obj.City = elem.StringElement(_xmlns + "City").Trim(new[] { ' ', ',' });
            obj.CitySubentity = elem.StringElement(_xmlns + "CitySubentity").Trim(new[] { ' ', ',' });
            // The country code and former country name are read only when a CountryInfo child
            // exists.
            var temp = elem.Element(_xmlns + "CountryInfo");
            if (temp != null)
            {
                obj.CountryCode = temp.StringElement(_xmlns + "CountryCode").Trim(new[] { ' ', ',' });
                obj.FormerCountryName = temp.StringElement(_xmlns + "FormerCountryName").Trim(new[] { ' ', ',' });
            }

            return obj;
        }

        /// <summary>
        /// Разбор данных о имени (ИП и ЮЛ)
        /// </summary>
        private Name ParsingName(XElement elem)
        {
            // A null result tells the callers to leave the name fields unset.
            if (elem == null) return null;

            var name = new Name
            {
                NameType = elem.StringAttribute("nameType"),
                TranslitType = elem.StringAttribute("TranslitType"),
                PrecedingTitle = elem.StringElement(_xmlns + "PrecedingTitle"),
                Title = elem.StringElement(_xmlns + "Title")
            };
            // For each name part, the xnlNameType attribute and the text are read only when that
            // child exists. The text is read through the parent by the same element name.
            var temp = elem.Element(_xmlns + "FirstName");
            if (temp != null)
            {
                name.FirstNameNameType = temp.StringAttribute("xnlNameType");
                name.FirstName = elem.StringElement(_xmlns + "FirstName");
            }
            temp = elem.Element(_xmlns + "MiddleName");
            if (temp != null)
            {
                name.MiddleNameNameType = temp.StringAttribute("xnlNameType");
                name.MiddleName = elem.StringElement(_xmlns + "MiddleName");
            }

            temp = elem.Element(_xmlns + "LastName");
            if (temp != null)
            {
                name.LastNameNameType = temp.StringAttribute("xnlNameType");
                name.LastName = elem.StringElement(_xmlns + "LastName");
            }

            temp = elem.Element(_xmlns + "NamePrefix");
            if (temp != null)
            {
                name.NamePrefixNameType = temp.StringAttribute("xnlNameType");
                name.NamePrefix = elem.StringElement(_xmlns + "NamePrefix");
            }
            
            // The remaining name parts are read without a presence check and stored as
            // StringElement returns them.
            name.GenerationIdentifier = elem.StringElement(_xmlns + "GenerationIdentifier");
            name.Suffix = elem.StringElement(_xmlns + "Suffix");
            name.GeneralSuffix = elem.StringElement(_xmlns + "GeneralSuffix");
            return name;
        }

        /// <summary>
        /// Выполнить сохранение импортированной информации
        /// </summary>
        private void SaveDocument(DocSlot aDoc)
        {

            // Document-level keys are widened with sixteen zeros, so "600002000002" becomes the
            // 28-character cell number passed to UpdateCellCommand.
            foreach (var v in _cellDocKey)
            {
                UpdateCellCommand.Execute(aDoc.ID, v.Key + "0000000000000000", v.Value);
            }
            // Dynamic keys already come complete from CellKey.ConvertCellNumber. They are passed
            // unchanged, with two extra flag arguments that the header cells above do not use.
            foreach (var v in _cellDocDynamic)
            {
                UpdateCellCommand.Execute(aDoc.ID, v.Key, v.Value, false, true);
            }
        }

        #endregion
       

    }
}
