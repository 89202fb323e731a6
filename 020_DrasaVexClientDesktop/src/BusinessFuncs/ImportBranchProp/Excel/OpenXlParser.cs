/*
 * Opens an Excel workbook read-only through the Open XML SDK and turns its rows into report data.
 * The constructor lists the sheets, reads header values from cells B1 to B4 of the first sheet and
 * picks a mapper by year; the mapper's parts give each block's sheet number, start row and cell
 * maps. ParseReportStreams scans those parts for distinct payer streams keyed by columns A and B.
 * ParseReport copies the mapped cells of one chosen stream into the report's binding container.
 * Every cell read goes through GetCellValue, and the document stays open until Dispose or the
 * finalizer releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Core;

namespace DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp.Excel
{
    /// <summary>
    /// Keeps one open SpreadsheetDocument for its whole lifetime: construct it, call the parse
    /// methods, then dispose it.
    /// </summary>
    internal class OpenXlParser : IDisposable
    {
        #region Поля

        /// <summary>
        /// Путь к файлу
        /// </summary>
        private string _path;

        /// <summary>
        /// Доступ к файлу для чтения.
        /// </summary>
        private SpreadsheetDocument _doc;

        /// <summary>
        /// Рабочая книга документа.
        /// </summary>
        private WorkbookPart _wbPart;

        /// <summary>
        /// Список листов документа
        /// </summary>
        private List<Sheet> _sheets;

        /// <summary>
        /// Маппинг отчета
        /// </summary>
        private IXlReportMapper _mapper;

        #endregion Поля

        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="path">Путь к Excel-отчету ЕРСВ</param>
        public OpenXlParser(string path)
        {
            _path = path;
            // The second argument false opens the package read-only, so nothing read here is
            // written back to the file.
            _doc = SpreadsheetDocument.Open(path, false);
            _wbPart = _doc.WorkbookPart;
            // Sheets are kept in workbook order; a part's SheetNumber is a 1-based position in
            // this list.
            _sheets = _wbPart.Workbook.Descendants<Sheet>().ToList();
            // Must run last, because CreateReportMapper reads cells through _wbPart and _sheets;
            // as a side effect it fills FileVersion, Year, ProvidedLocation and TaxCodeBiggest.
            _mapper = CreateReportMapper();
        }

        #endregion Конструкторы

        #region Свойства

        /// <summary>
        /// Text of B1 on the first sheet, or empty if reading it fails.
        /// </summary>
        private string _version = string.Empty;
        public string FileVersion
        {
            get
            {
                return _version;
            }
        }

        /// <summary>
        /// Integer from B2 on the first sheet; it decides which mapper is used.
        /// </summary>
        private int _year;
        public int Year
        {
            get
            {
                return _year;
            }
        }

        /// <summary>
        /// Text of B3; GetReceiverCodeForBig compares it with "213" and "216".
        /// </summary>
        private string _providedLocation;
        public string ProvidedLocation
        {
            get
            {
                return _providedLocation;
            }
        }

        /// <summary>
        /// Text of B4, handed to every stream as ReceiverCodeForBig when the location code allows
        /// it.
        /// </summary>
        private string _taxCodeBiggest;
        public string TaxCodeBiggest
        {
            get
            {
                return _taxCodeBiggest;
            }
        }

        #endregion

        #region Маппинг

        /// <summary>
        /// Создание ассоциативного массива по типу файла.
        /// </summary>
        /// <returns>Ассоциативный массив с данными маппинга</returns>
        private IXlReportMapper CreateReportMapper()
        {
            // Header values always come from the first sheet; First throws if the workbook has no
            // sheets.
            Sheet theSheet = _sheets.First();

            try
            {
                // The version is optional, so any failure just leaves it empty.
                _version = GetCellValue(theSheet, "B1");
            }
            catch
            {
                _version = String.Empty;
            }

            try
            {
                // A missing B2 cell yields an empty string, which Convert.ToInt32 rejects, so an
                // absent or non-integer year aborts construction with the message below.
                _year = Convert.ToInt32(GetCellValue(theSheet, "B2"));
            }
            catch (Exception)
            {
                throw new Exception("Некорректное значение реквизита \"Год\" на листе \"Общий\".");
            }
            try
            {
                _providedLocation = GetCellValue(theSheet, "B3");
            }
            catch
            {
                _providedLocation = String.Empty;
            }
            try
            {
                _taxCodeBiggest = GetCellValue(theSheet, "B4");
            }
            catch
            {
                _taxCodeBiggest = String.Empty;
            }

            // Mapper by year: 2020 gives V1, 2021 gives 2021V1, 2022 and 2023 give 2022V3, and
            // every year from 2024 on, e.g. 2025, gives 2024V4; a zero or negative year gives no
            // mapper.
            if (_year <= 0)
                return null;
            if (_year < 2021)
            {
                return new XlReportMapperV1();
            }
            if (_year == 2021)
            {
                return new XlReportMapper2021V1();
            }
            if (_year == 2022 || _year == 2023)
            {
                return new XlReportMapper2022V3();
            }
            else
            {
                return new XlReportMapper2024V4();
            }
        }

        #endregion Маппинг

        #region Диструктор

        /// <summary>
        /// Деструктор
        /// </summary>
        ~OpenXlParser()
        {
            // Passes false, but Dispose(bool) releases the document either way.
            Dispose(false);
        }

        #endregion Диструктор

        #region Функции работы с реквизитами

        /// <summary>
        /// Получить текстовое значение по ссылке на ячейку.
        /// Возвращает "", если ячейка с этим адресом отсутствует.
        /// </summary>
        /// <param name="theSheet">Лист документа</param>
        /// <param name="addressName">Имя ячейки</param>
        /// <returns>Значение ячейки в тексовом виде</returns>
        public String GetCellValue(Sheet theSheet, String addressName)
        {
            // Scans every cell of the sheet until one whose reference equals the address text
            // exactly, e.g. "B2".
            String value = null;

            if (theSheet == null)
            {
                // A null sheet is rejected before any part lookup.
                throw new ArgumentException("theSheet");
            }            

            // Получить доступ к листу
            WorksheetPart wsPart = (WorksheetPart)_wbPart.GetPartById(theSheet.Id);

            // Получить доступ к конкретной ячейке по имени
            Cell theCell = wsPart.Worksheet.Descendants<Cell>().FirstOrDefault(c => c.CellReference == addressName);

            // An absent cell arrives as null and comes back as an empty string.
            value = GetCellValue(theCell);

            return value;
        }

        /// <summary>
        /// Получение значения конкретной ячейки.
        /// </summary>
        /// <param name="cell">Ячейка</param>
        /// <returns>Значение.</returns>
        public String GetCellValue(Cell cell)
        {
            // Null stands for a cell that is not stored in the sheet.
            if (cell == null)
            {
                return String.Empty;
            }

            string value = String.Empty;
            // Если значение хранится в общей таблице строк
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
            {
                // For shared-string cells the stored text is a zero-based index into the
                // workbook's shared string table, not the value itself.
                int id = -1;
                if (Int32.TryParse(cell.InnerText, out id))
                {
                    SharedStringItem item = GetSharedStringItemById(_wbPart, id);
                    if (item != null)
                    {
                        // Text is the item's single plain text child; rich-text items split into
                        // runs have none, so InnerText joins the runs instead.
                        if (item.Text != null)
                        {
                            return item.Text.Text;
                        }
                        else if (item.InnerText != null)
                        {
                            return item.InnerText;
                        }
                        else if (item.InnerXml != null)
                        {
                            return item.InnerXml;
                        }
                    }
                }
            }
            else if (cell.CellValue != null)
            {
                value = cell.CellValue.Text;
                // Digit-only text starting with zero is returned untouched, so a code such as
                // "0012" keeps its leading zeros instead of becoming 12.
                if (value.StartsWith("0") && value.All(char.IsDigit))
                {
                    return value;
                }
                decimal decVal;
                // Computed before parsing so that date-styled cells bypass the decimal branch.
                bool isDate = cell.StyleIndex != null && IsDateFormat(cell);
                // Stored numbers use the invariant format regardless of the client's culture;
                // Float also accepts exponent forms such as "1.5E-3".
                if (!isDate && decimal.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out decVal))
                {
                    // Whole numbers come back as their original stored text, e.g. "42".
                    if (decVal % 1 == 0)
                        return value;
                    // Strips binary noise: "0.30000000000000004" rounds to 0.3 at ten places, the
                    // gap of 4E-17 is below 1E-10, and 0.3 is formatted with the client culture's
                    // decimal separator.
                    decimal rnd = Math.Round(decVal, 10, MidpointRounding.AwayFromZero);
                    decimal delta = 0.0000000001m;
                    if (Math.Abs(decVal - rnd) < delta)
                    {
                        return String.Format(B2Culture.ClientCulture, "{0:0.##########}", rnd) ;
                    }
                    return String.Format(B2Culture.ClientCulture, "{0:0.##########}", decVal);
                }
                double doubleVal;
                // Cells with a date style skip the decimal branch, so a date serial comes back as
                // a date, not as its number.
                if (cell.StyleIndex != null && IsDateFormat(cell) && double.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out doubleVal))
                {
                    // The stored serial is treated as an OLE Automation date and shown in the
                    // client culture's default date and time format.
                    var dt = DateTime.FromOADate(doubleVal);
                    value = dt.ToString(B2Culture.ClientCulture);
                }
            }
            // Reached by shared-string cells whose index can't be resolved (empty result) and by
            // date-styled cells whose text is not a number (raw text).
            return value;
        }

        /// <summary>
        /// Treats a cell as a date when its style's number format id is in 14 to 22, the built-in
        /// date and time formats; custom date formats fall outside that range and are read as
        /// numbers.
        /// </summary>
        private bool IsDateFormat(Cell cell)
        {
            try
            {
                var format = _wbPart.WorkbookStylesPart;
                if (format == null)
                    return false;

                // StyleIndex is a zero-based position among the stylesheet's cell formats.
                var cellFormat = format.Stylesheet.CellFormats.Elements<CellFormat>().ElementAt((int)cell.StyleIndex.Value);

                uint numFormatId = cellFormat.NumberFormatId.Value;

                return (numFormatId >= 14) && (numFormatId <= 22);
            }
            catch
            {
                // Any failure here, such as a missing format list or an index past its end, simply
                // means the cell is not a date.
                return false;
            }
        }


        /// <summary>
        /// Получение элемента по его идентификатору.
        /// </summary>
        /// <param name="workbookPart">Рабочая книга</param>
        /// <param name="id">Идентификатор</param>
        /// <returns>Элемент</returns>
        private SharedStringItem GetSharedStringItemById(WorkbookPart workbookPart, int id)
        {
            // The id is a zero-based position in the table; ElementAt throws if it is past the
            // end.
            return workbookPart.SharedStringTablePart.SharedStringTable.Elements<SharedStringItem>().ElementAt(id);
        }
        #endregion Функции работы с реквизитами

        #region Парсинг потоков плательщиков

        /// <summary>
        /// Collects the distinct payer streams of all mapped parts, ordered by Kpp; the progress
        /// controls are shown for the scan and hidden again even if it throws.
        /// </summary>
        public IEnumerable<XlReportStream> ParseReportStreams(DevExpress.XtraEditors.ProgressBarControl pbXlRead, 
            DevExpress.XtraEditors.LabelControl progressLabel)
        {
            IEnumerable<XlReportStream> streamRes = new List<XlReportStream>();
            try
            {
                List<XlReportStream> result = new List<XlReportStream>();
                ResetProgress(true, pbXlRead, progressLabel);
                foreach (XlReportPartMapper part in _mapper.Parts)
                {
                    // Parts with StartRow -1 carry no stream rows and are skipped.
                    if (part.StartRow == -1)
                        continue;
                    // Parts are read in order, and the first part whose sheet is beyond the
                    // workbook ends the scan, so later parts are not read either.
                    if (part.SheetNumber > _sheets.Count)
                        break;
                    ParseStreamPart(part, pbXlRead, progressLabel, result);
                    // Deduplicating after each part keeps the list short; equality is whatever
                    // XlReportStreamEqComp defines.
                    result = result.Distinct(new XlReportStreamEqComp()).ToList();
                }
                streamRes = result.Distinct(new XlReportStreamEqComp()).OrderBy(s => s.Kpp).ToList();
            }
            finally
            {
                ResetProgress(false, pbXlRead, progressLabel);
            }
            return streamRes;
        }

        private void ParseStreamPart(XlReportPartMapper part, DevExpress.XtraEditors.ProgressBarControl pbXlRead, 
            DevExpress.XtraEditors.LabelControl progressLabel, List<XlReportStream> list)
        {
            progressLabel.Text = part.PartName + ". Чтение данных ...";
            // Получить доступ к листу
            WorksheetPart wsPart = (WorksheetPart)_wbPart.GetPartById(_sheets[part.SheetNumber - 1].Id);
            // Получить сам лист
            Worksheet ws = wsPart.Worksheet;

            // Only rows stored in the XML are listed, so a list position can differ from the sheet
            // row number; that is why cell addresses are built from RowIndex.
            List<Row> rows = ws.Descendants<Row>().ToList();
            int maxRows = rows.Count;
            pbXlRead.Properties.Maximum = maxRows;
            pbXlRead.Position = 0;
            // StartRow and i are 1-based positions in the row list; a StartRow past the last row
            // reads nothing.
            for (int i = part.StartRow; i <= maxRows; i++)
            {
                // Cells of the row are looked up by reference, e.g. "A12", instead of by position,
                // because empty cells may be missing.
                var dict = rows[i - 1].Elements<Cell>().ToDictionary(c => c.CellReference.Value);
                string kpp = GetCellValueSmart("A" + rows[i - 1].RowIndex, dict);
                string code = GetCellValueSmart("B" + rows[i - 1].RowIndex, dict);
                // Depends only on header values, so every stream of the file gets the same code.
                string codeForBig = GetReceiverCodeForBig();

                XlReportStream stream = new XlReportStream { Kpp = kpp, ReceiverCode = code, ReceiverCodeForBig = codeForBig };

                // Rows missing either key, such as blank rows, produce no stream.
                if (!string.IsNullOrWhiteSpace(stream.Kpp) && !string.IsNullOrWhiteSpace(stream.ReceiverCode))
                {
                    list.Add(stream);
                }
                // The bar moves every tenth row and on the last one to limit UI updates.
                if (i % 10 == 0 || i == maxRows)
                {
                    pbXlRead.Position = i;
                }
            }
        }

        private string GetReceiverCodeForBig()
        {
            var code = String.Empty;
            // Only location codes "213" and "216" with a non-empty B4 give a code; anything else
            // gives an empty string.
            if (_providedLocation == "213" || _providedLocation == "216")
            {
                if (!String.IsNullOrEmpty(_taxCodeBiggest))
                {
                    code = _taxCodeBiggest;
                }
            }
            return code;
        }

        #endregion

        #region Парсинг данных плательщиков

        /// <summary>
        /// Writes every mapped value of the stream given by kpp and code into the binding container
        /// of reportId, then clears its edited state after all parts are written.
        /// </summary>
        public void ParseReport(string kpp, string code, Guid reportId, Progress<ProgressInfo> progress)
        {
            var bc = DrasaVex.Client.Main.Controller.Bindings.B2KeyBindingContainer.
                GetContainer(reportId.ToString());
            // Unlike ParseReportStreams, parts are not filtered by StartRow here.
            foreach (XlReportPartMapper part in _mapper.Parts)
            {
                if (part.SheetNumber > _sheets.Count)
                    break;
                ParsePart(part, kpp, code, reportId, bc, progress);
            }
            bc.ClearIsEdited();
        }

        private void ParsePart(XlReportPartMapper part, string kpp, string code, Guid reportId, DrasaVex.Client.Main.Controller.Bindings.B2KeyBindingContainer bc, IProgress<ProgressInfo> progress)
        {
            // Получить доступ к листу
            WorksheetPart wsPart = (WorksheetPart)_wbPart.GetPartById(_sheets[part.SheetNumber - 1].Id);
            // Получить сам лист
            Worksheet ws = wsPart.Worksheet;

            List<Row> rows = ws.Descendants<Row>().ToList();
            int maxRows = rows.Count;
            int curRow = -1;
            try
            {
                // обработка статичных реквизитов
                if (part.StaticKeyMap.Any())
                {
                    foreach (var map in part.StaticKeyMap)
                    {
                        // A static map's Row is a 1-based position in the row list, and its Column
                        // is turned into a column prefix by XlCellMapper.GetCol.
                        Row r = rows[map.Row - 1];
                        var dict = r.Elements<Cell>().ToDictionary(c => c.CellReference.Value);
                        string addr = XlCellMapper.GetCol(map.Column) + r.RowIndex;
                        string value = GetCellValueSmart(addr, dict);
                        bc.SetValue(Domain.Util.CellKey.ConvertCellNumber(map.Key), value);
                    }
                }

                // обработка групповых данных
                if (part.DynamicKeyMap.Any())
                {
                    // E.g. StartRow 5 and 104 rows give Maximum 99, and row 10 reports Position 6.
                    progress.Report(new ProgressInfo()
                    {
                        Reset = true,
                        LabelText = part.PartName + ". Перенос данных ...",
                        Maximum = maxRows - part.StartRow
                    });
                    // Values are compared exactly, and they come through the same
                    // GetCellValueSmart path that built the streams, so the kpp and code of a
                    // chosen stream match their rows.
                    for (int i = part.StartRow; i <= maxRows; i++)
                    {
                        if (i % 10 == 0 || i == maxRows)
                        {
                            progress.Report(new ProgressInfo()
                            {
                                Position = i - part.StartRow + 1
                            });
                        }
                        String kppFile = String.Empty;
                        String codeFile = String.Empty;
                        var dict = rows[i - 1].Elements<Cell>().ToDictionary(c => c.CellReference.Value);
                        kppFile = GetCellValueSmart("A" + rows[i - 1].RowIndex, dict);
                        codeFile = GetCellValueSmart("B" + rows[i - 1].RowIndex, dict);

                        // если строка от нужного плательщика..
                        if (kppFile == kpp && codeFile == code)
                        {
                            // обнаружили следующую строку в компоненте
                            curRow++;
                            foreach (var map in part.DynamicKeyMap)
                            {
                                string keyValue = String.Empty;
                                switch (map.DynMode)
                                {
                                    // The same key for every matching row, so later rows overwrite
                                    // earlier ones.
                                    case XlCellMapper.DynamicMode.Static:
                                        keyValue = Domain.Util.CellKey.ConvertCellNumber(map.Key);
                                        break;
                                    // curRow goes in as the second argument and -1 as the third;
                                    // if the container's element holds fewer than curRow + 1
                                    // items, one sheet is added, so the count keeps pace as curRow
                                    // grows by one per matching row.
                                    case XlCellMapper.DynamicMode.SheetDynamic:
                                        keyValue = Domain.Util.CellKey.SimpleConvertCellNumber(map.Key, curRow, -1);
                                        var b = Main.Controller.Calculate.Dynamic.B2DynamicContainer.Instance.GetElement(reportId.ToString(), keyValue, null);
                                        if (b != null && b.ElemCount < curRow + 1)
                                        {
                                            Main.Controller.Calculate.Dynamic.B2DynamicContainer.Instance.AddSheet(reportId.ToString(), keyValue);
                                        }
                                        break;
                                    // Same as above with the arguments swapped and a row added
                                    // instead of a sheet; a null element adds nothing.
                                    case XlCellMapper.DynamicMode.RowDynamic:
                                        keyValue = Domain.Util.CellKey.SimpleConvertCellNumber(map.Key, -1, curRow);
                                        var d = Main.Controller.Calculate.Dynamic.B2DynamicContainer.Instance.GetElement(reportId.ToString(), keyValue, keyValue);
                                        if (d != null && d.ElemCount < curRow + 1)
                                        {
                                            Main.Controller.Calculate.Dynamic.B2DynamicContainer.Instance.AddRow(reportId.ToString(), keyValue, "0", keyValue);
                                        }
                                        break;
                                }
                                string addr = XlCellMapper.GetCol(map.Column) + rows[i - 1].RowIndex;
                                string thisvalue = GetCellValueSmart(addr, dict);
                                bc.SetValue(keyValue, thisvalue);
                            }
                        }
                    }
                }
            }
            finally
            {
                // Resets the progress display even when a part fails.
                progress.Report(new ProgressInfo()
                {
                    Reset = true,
                    LabelText = String.Empty
                });
            }
        }

        /// <summary>
        /// Безопасное получение значения по ячейке.
        /// </summary>
        /// <param name="addr">Адрес ячейки</param>
        /// <param name="cells">Массив ячеек для поиска</param>
        /// <returns>Значение</returns>
        private string GetCellValueSmart(string addr, Dictionary<string, Cell> cells)
        {
            Cell cell = null;
            string value = String.Empty;
            // A cell missing from the row gives an empty string, as an absent cell does in
            // GetCellValue.
            if (cells.TryGetValue(addr, out cell))
            {
                value = GetCellValue(cell);
            }
            return value;
        }

        #endregion

        #region Вспомогательные методы

        /// <summary>
        /// true shows the bar and label, false hides them; both clear the text and position.
        /// </summary>
        private void ResetProgress(bool flag, DevExpress.XtraEditors.ProgressBarControl pbXlRead, DevExpress.XtraEditors.LabelControl progressLabel)
        {
            progressLabel.Visible = flag;
            progressLabel.Text = String.Empty;

            pbXlRead.Visible = flag;
            pbXlRead.Position = 0;
        }
        
        #endregion

        #region Реализация IDisposable

        // Флаг, устанавливаемый при успешной реализации Dispose
        private bool _disposed = false;

        /// <summary>
        /// Реализация интерфейса IDisposable.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After an explicit dispose the finalizer is not needed, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing.
            if (_disposed)
            {
                return;
            }

            if (_doc != null)
            {
                // Released whatever the disposing flag says, since the document is the only
                // resource held.
                _doc.Dispose();
            }

            _disposed = true;
        }

        #endregion Реализация IDisposable
    }
}
