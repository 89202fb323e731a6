/*
 * Reads an Open XML spreadsheet workbook and writes its cell values into a document held by
 * DocMan. Construction caches the workbook's Sheets element and shared string part, binds a DocMan
 * and switches it to exchange mode. exec runs the subclass's formatIsValid check first, then
 * execute. Subclasses describe their sheets through setSheetDescriptors, fetch rows by descriptor
 * or by sheet name, and join row cells with ColRefDBType column maps into cellType pairs. Those
 * values go into plain cells, dynamic pages or dynamic rows. Typed columns ("D", "N", "I") are
 * converted, and a bad value is reported through appendCellError while its raw text is kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Interface.MessageBox;
using DrasaVex.Client.Main.Module.Interface;
using RENBERIO.SysLib;


namespace DrasaVex.Client.Exchange.Excel.Common
{
    /// <summary>
    /// Subclasses must supply formatIsValid and setSheetDescriptors, and exec also calls execute
    /// through this instance; every other member is a shared helper for reading cells and writing
    /// them through DocMan.
    /// </summary>
    public abstract class TemplateImporter : ExcelExchange
    {
        /// <summary>
        /// Created only by the constructor that takes a SpreadsheetDocument, so the parameterless
        /// constructor leaves it null and addExchangeError then cannot be used.
        /// </summary>
        protected readonly IList<ExchangeError> _exchErrors;
        /// <summary>
        /// Set only by the two-argument constructor; exec, execWithSplash and assignErrorMessages
        /// all read it, so they need that constructor.
        /// </summary>
        protected readonly ExcelRepParams                   xlRp;
        protected readonly SpreadsheetDocument              xlDoc;
        /// <summary>
        /// First Sheets child of the workbook; every lookup of a sheet by name searches this
        /// element.
        /// </summary>
        protected readonly DocumentFormat.OpenXml.Spreadsheet.Sheets xlSheets;
        /// <summary>
        /// Null when the workbook has no shared string part; loadSharedItems then yields an empty
        /// list.
        /// </summary>
        protected readonly SharedStringTablePart            xlPartSharedTable;

        private DocMan _docMan;
        private IMessageBox _box;
        /// <summary>
        /// Null means not loaded yet; LstSharedItems fills it on first access.
        /// </summary>
        private IList<string> _lstSharedItems;

        /// <summary>
        /// Null until sheetDescriptors is first read or after resetSheetDescriptors;
        /// assignSheetDescriptors can replace it directly.
        /// </summary>
        private sheetDescriptor[] _shDescriptors;

        //implementation
        /// Проверка формата
        protected abstract bool formatIsValid();
        //Описание формата
        protected abstract sheetDescriptor[] setSheetDescriptors();

        #region СООБЩЕНИЯ ОБ ОШИБКАХ
        /// <summary>
        /// Static variant that shows the message through the parameters' own message box, using
        /// only the file name part of templatePath.
        /// </summary>
        protected static void FormatErrorMSG(ExcelRepParams Rp)
        {
            var sMessage = string.Format(
                            "Документ не может быть загружен, т.к формат данных в файле \"{0}\" не соответствует формату загружаемого документа."
                            , System.IO.Path.GetFileName(Rp.templatePath));
            Rp.MessageBox.MessageBox(sMessage, string.Empty, HMessageBoxButtons.OK, HMessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// Сообщение об ошибке формата
        /// </summary>
        /// <param name="fileName"></param>
        protected virtual void onFormatError(string fileName)
        {

            // exec passes the first entry of fileNames here; only its file name part is shown, and
            // subclasses may override the whole report.
            string msg = string.Format(
                      "Документ не может быть загружен, т.к формат данных в файле \"{0}\" не соответствует требованиям к шаблону для загружаемого документа."
                      , Path.GetFileName(fileName));
            const string caption = "Информация";
            // Goes through the instance MessageBox, so this caption replaces the default one used
            // when the caption is empty.
            MessageBox(msg, caption, HMessageBoxButtons.OK, HMessageBoxIcon.Exclamation);



        }
        #endregion


        protected void addExchangeError(string errorMessage)
        {
            // Only the message is filled in; errors collect in _exchErrors in call order.
            _exchErrors.Add(new ExchangeError() { ErrorMsg = errorMessage });
        }
        /// <summary>
        /// MAIN EXECUTE
        /// </summary> 
        public bool exec()
        {
            // Stays false both when the format check fails and when execute throws, so the caller
            // cannot tell these cases apart from the return value.
            bool result = false;
            // The format check runs before any data is read; if it fails, onFormatError gets
            // fileNames.First(), which throws InvalidOperationException when that list is empty.
            if (this.formatIsValid())
            {
                try
                {

                    result = this.execute();
                }
                catch (Exception exc)
                {
                    // The exception is logged and swallowed, so exec returns false instead of
                    // propagating it.
                    errorToLogger(exc, @"Ощибка загрузки данных их Excel");
                }


            }
            else
            {
                this.onFormatError(xlRp.fileNames.First());
            }
            return result;
        }
        /// <summary>
        /// Starts the splash if one is set, stamps startDate, runs exec on a thread-pool task and
        /// blocks until it ends, then stamps endDate and stops the splash.
        /// </summary>
        public bool execWithSplash()
        {
            bool result = false;
            if ( null != xlRp.splash) 
                xlRp.splash.Run("","");

            xlRp.startDate = DateTime.Now;
            // The lambda writes the captured result, and Wait makes it safe to read afterwards;
            // anything exec lets escape, such as an exception from formatIsValid, is rethrown from
            // Wait wrapped in an AggregateException.
            Task.Run(() => { result = this.exec(); }).Wait();
            // startDate and endDate bracket only the exec call; secBetween can turn the pair into
            // whole seconds.
            xlRp.endDate = DateTime.Now;
            if (null != xlRp.splash)
                xlRp.splash.Stop();

            return result;
        }



        public override string messageLine
        {
            get { return ("Дождитесь окончания загрузки..."); }
        }
        //operations
        protected internal DocMan docManager
        {
            get { return _docMan; }
        }

        protected IMessageBox Box
        {
            get { return _box; }
        }

        /// <summary>
        /// The chained constructor runs first and loads the sheet list and shared string part; a
        /// DocMan is then built from standardReport when present, otherwise from docID.
        /// </summary>
        protected TemplateImporter(SpreadsheetDocument xlDoc, ExcelRepParams Rp):this(xlDoc)
        {
            this._lstSharedItems = null;
            xlRp   = Rp;
            _box = xlRp.MessageBox;
            assignDocManager(xlRp.standardReport != null
               ?new DocMan(xlRp.standardReport)
               :new DocMan(xlRp.docID));
        }

        protected TemplateImporter(SpreadsheetDocument xlDoc)
        {
            this.xlDoc   = xlDoc;
            this._lstSharedItems = null;
            _exchErrors = new List<ExchangeError>();

            // First<Sheets> throws when the workbook has no Sheets child, so a document without
            // one cannot be constructed.
            xlSheets = xlDoc.WorkbookPart.Workbook.ChildElements.First<DocumentFormat.OpenXml.Spreadsheet.Sheets>();
            xlPartSharedTable = xlDoc.WorkbookPart.SharedStringTablePart;
        }

        private IList<string> _shNames = null;
        /// <summary>
        /// The fractional part is truncated toward zero, e.g. 2.9 seconds gives 2; the result is
        /// negative when dt2 is earlier than dt1.
        /// </summary>
        protected static int secBetween(DateTime dt1, DateTime dt2)
        {
            return (int)(dt2 - dt1).TotalSeconds;
        }
        /// <summary>
        /// Leaves xlDoc, xlSheets, xlRp and _exchErrors unset; assignDocManager must be called
        /// before any DocMan helper is used.
        /// </summary>
        protected TemplateImporter()
        {
            this._lstSharedItems = null;
        }

        /// <summary>
        /// Replaces the current DocMan, puts it in exchange mode and clears its check status; the
        /// two-argument constructor calls it, and a later call rebinds all DocMan writes.
        /// </summary>
        public void assignDocManager(DocMan docMan)
        {
            _docMan = docMan;
            docManager.turnExchangeMode();
            docManager.clearDocCheckStatus();
        }

        /// <summary>
        /// The worksheet part is resolved through the sheet's relationship id; skip counts Row
        /// elements by position in SheetData, not by RowIndex, and a missing SheetData gives an
        /// empty list.
        /// </summary>
        protected IEnumerable<Row> extractRows(Sheet sh, int skip)
        {
            var wsPart = (WorksheetPart)xlDoc.WorkbookPart.GetPartById(sh.Id);
            var data   = wsPart == null ? null : wsPart.Worksheet.GetFirstChild<SheetData>();
            return data != null ?  data.Elements<Row>().Skip(skip) : new List<Row>();
        }
        /// <summary>
        /// Returns null, not an empty sequence, when the worksheet has no Columns element, so
        /// callers must check for null.
        /// </summary>
        protected IEnumerable<Column> extractColumns(Sheet sh)
        {
            var wsPart =   (WorksheetPart)xlDoc.WorkbookPart.GetPartById(sh.Id);
            var colms  =   null == wsPart 
                         ? null 
                         : wsPart.Worksheet.GetFirstChild<Columns>();

            return null == colms ? null : colms.Elements<Column>();
        }
        /// <summary>
        /// Like extractColumns, this yields null when the sheet has no MergeCells element.
        /// </summary>
        protected IEnumerable<MergeCell> extractMergeCells(Sheet sh)
        {
            var wsPart = (WorksheetPart)xlDoc.WorkbookPart.GetPartById(sh.Id);
            var mCells = null == wsPart
                         ? null
                         : wsPart.Worksheet.GetFirstChild<MergeCells>();

            return null == mCells ? null : mCells.Elements<MergeCell>();
        }

        /// <summary>
        /// Returns rows whose RowIndex lies from startRowNo through lastRowNo, where lastRowNo 0
        /// means no upper bound; e.g. start 3 and last 5 give the stored rows 3, 4 and 5, while
        /// start 3 and last 0 give row 3 to the end.
        /// </summary>
        protected IEnumerable<Row> extractRowsStartWith(Sheet sh, int startRowNo, int lastRowNo = 0)
        {
            var wsPart = (WorksheetPart)xlDoc.WorkbookPart.GetPartById(sh.Id);
            var data = wsPart == null ? null : wsPart.Worksheet.GetFirstChild<SheetData>();

            IEnumerable<Row> result;

            if (null != data)
            {
                // Both branches keep only rows that have at least one Cell with child elements; in
                // the first branch lastRowNo is 0, so its upper-bound test always passes. The
                // query is deferred and runs against the loaded DOM on each enumeration.
                result = 0 == lastRowNo
                 ? data.Elements<Row>().Where(r => startRowNo <= (uint)r.RowIndex && (0 == lastRowNo || (uint)r.RowIndex <= lastRowNo))
                    .Where(r => r.HasChildren
                             && r.ChildElements.OfType<Cell>()
                       .Any(c => c.HasChildren
                             && !ReferenceEquals(null, c.ChildElements.OfType<CellValue>())))

                 : data.Elements<Row>()
                    .Where(r => startRowNo <= (uint)r.RowIndex && (uint)r.RowIndex <= lastRowNo)
                    .Where(r => r.HasChildren
                             && r.ChildElements.OfType<Cell>()
                       .Any(c => c.HasChildren
                             && !ReferenceEquals(null, c.ChildElements.OfType<CellValue>())));
            }
            else result = new List<Row>();

            return result;
        }

        /// <summary>
        /// Streams rows with OpenXmlReader instead of loading the sheet DOM. As an iterator, it
        /// reads nothing until it is enumerated, and the reader is first advanced to the SheetData
        /// element.
        /// </summary>
        protected IEnumerable<Row> extractRowsSAX(Sheet sh, int startRowNo = 1)
        {
            var wsPart = (WorksheetPart)xlDoc.WorkbookPart.GetPartById(sh.Id);
            Row row;
            var oxr = DocumentFormat.OpenXml.OpenXmlReader.Create(wsPart);

            while (oxr.Read() && oxr.ElementType != typeof(SheetData)) ;
            // With startRowNo 1 or less, no rows are skipped; if no stored row reaches startRowNo,
            // this loop uses up the reader and nothing is yielded.
            if (startRowNo > 1)
                while (oxr.Read())
                {
                    if (oxr.ElementType == typeof(Row))
                    {
                        row = oxr.LoadCurrentElement() as Row;
                        // Stops on the row just before startRowNo, so the next row read is the
                        // first one returned. If that row number is not stored, the first row at
                        // or after startRowNo is returned and the loop stops there.
                        if (1U + (uint)row.RowIndex == startRowNo)
                            break;
                        if ((uint)row.RowIndex >= startRowNo)
                        {
                            yield return row;
                            break;
                        }
                    }
                }

            OpenXmlElement newRow;
            // Each remaining Row element is loaded and yielded in file order; e.g. startRowNo 5
            // with stored rows 1 to 10 yields rows 5 to 10.
            while (oxr.Read())
            {
                if (oxr.ElementType == typeof(Row))
                {
                    newRow = oxr.LoadCurrentElement();
                    yield return  newRow as Row;
                }
            }
        }

        /// <summary>
        /// Delegates to ExcelImporter.TryOpenXlDocument; the opened stream comes back through fs
        /// for the caller to manage.
        /// </summary>
        protected static SpreadsheetDocument TryOpenXlDocument(string xlFileMame, out FileStream fs) => ExcelImporter.TryOpenXlDocument(xlFileMame, out fs);
        /// <summary>
        /// Builds a column map keyed by the column reference c, with ck as the DocMan cell key used
        /// when values are written.
        /// </summary>
        protected static  ColRefDBType crt(string c, string ck = "", string p = "", string t = "", Action<cellType> a = null
            , Func<cellType, string> f = null)
        {
            return new ColRefDBType() { colRef = c, cellKey = ck, bigDataPart = p, dataType = t, action = a, func = f};
        }
        /// <summary>
        /// Identifies the column by number and sub-number; cellKey is left unset, so write helpers
        /// that use cellKey get nothing useful from this map.
        /// </summary>
        protected static  ColRefDBType crt2(string c, int cn, int scn = 0, string p = "", string t = "", Action<cellType> a = null
            , Func<cellType, string> f = null)
        {
           return new ColRefDBType() { colRef  = c
                                     , colNo   = cn
                                     , subColNo = scn
                                      ,dataType = t
                                      , action   = a
                                      , func     = f
                                      , bigDataPart = p};
        }

        /// <summary>
        /// Here p is a comma-separated list of column numbers, e.g. "1, 3,5" gives cols [1,3,5];
        /// with the default "" Split returns one empty string and int.Parse throws FormatException,
        /// so p must be given.
        /// </summary>
        protected static  ColRefDBType crtB(string c, string p = "", string t = "", Action<cellType> a = null
            , Func<cellType, string> f = null)
        {
            ColRefDBType crt   = default(ColRefDBType);
            crt.colRef         = c;
            var s =             p.Split(',');
            crt.cols           = s.Select(s1 => int.Parse(s1.Trim())).ToArray();
            crt.dataType       = t;
            crt.action         = a;
            crt.func           = f;

            return crt;
        }


        protected string cellStringValue(Cell cell, ColRefDBType  crt)
        {
            // A func overrides everything and receives the raw cell; otherwise the text is
            // converted by dataType, and cell must not be null because its CellReference is read.
            if (null != crt.func)
            { return crt.func(new cellType() {c = cell, p = crt});}

            var res = cellStringValue(cell);
            return cellStringValue(res, crt.dataType, cell.CellReference.Value);
        }


        /// <summary>
        /// "D", "N" and "I" (any case) select date, decimal and integer checks, and any other type
        /// returns the text unchanged; a null dataType throws. On failure the error goes to
        /// appendCellError and the raw text is returned, so the import continues; e.g. "I" with
        /// "12a" reports "[12a]" and returns "12a".
        /// </summary>
        protected string cellStringValue(string res, string dataType, string cellRef)
        {
            // проверить тип
            string cv;
            switch (dataType.ToUpper())
            {
               case "D":
                    cv = ExcelUtils.dateAsStr(res);
                    if (!ExcelUtils.thisStringIsDate(cv))
                    {
                        this.appendCellError(cellRef, $@"Ошибка чтения даты. {errSubstr(res)} - Ожидается формат DD.MM.YYYY");
                        return res; 
                    }
                    break;
               case "N":
                     if (!ExcelUtils.tryExcelNumber(res, out cv))
                     {
                         this.appendCellError(cellRef, $@"Ошибка чтения числа. {errSubstr(res)} - Ожидается число с десятичной точкой");
                         return res;
                     }
                     break;
               case "I":
                    if (!ExcelUtils.tryExcelInteger(res, out cv))
                    {
                        this.appendCellError(cellRef, $@"Ошибка чтения числа. {errSubstr(res)} - Ожидается целочисленное значение");
                        return res;
                    }
                    break;
                default: return res;
            }
            return cv;
        }
        /// <summary>
        /// Keeps at most the first 10 characters for error messages, e.g. "ABCDEFGHIJKL" becomes
        /// "[ABCDEFGHIJ...]"; null or empty gives an empty string.
        /// </summary>
        private string errSubstr(string s)
        {
            int index = 10;
           return string.IsNullOrEmpty(s) ? string.Empty :  "[" + (s.Length > index ? s.Substring(0, index) + "..." : s) + "]";
        }
        /// <summary>
        /// Loaded on first access only, so the shared string part is streamed once per importer
        /// unless clearSharedStringCache empties it.
        /// </summary>
        protected IList<string> LstSharedItems
        {
            get
            {
                if (null == _lstSharedItems)
                {
                    _lstSharedItems = loadSharedItems();
                }
                return _lstSharedItems;
            }
        }

        /// <summary>
        /// Adds one entry per SharedStringItem in document order, so a list index equals the shared
        /// string id stored in a cell.
        /// </summary>
        private IList<string> loadSharedItems()
        {
            var sharedItems = new List<string>();
            if (null != this.xlPartSharedTable)
            {
                using (OpenXmlReader reader = 
                    OpenXmlReader.Create(xlPartSharedTable))
                {
                    while (reader.Read())
                    {
                        if (reader.ElementType == typeof(SharedStringItem))
                        {
                            var item = (SharedStringItem)reader.LoadCurrentElement();
                            // A plain item has a single Text child; rich-text items have runs
                            // instead, and InnerText joins their text.
                            var s    = null != item.Text                ? item.Text.Text                
                                     : null != item.InnerText           ? item.InnerText
                                     : null != item.InnerXml            ? item.InnerXml
                                     :string.Empty;

                            sharedItems.Add(s);
                        }
                    }
                }
            }
            return sharedItems;
        }

      /// <summary>
      /// The list object stays non-null, so LstSharedItems does not reload it later; call this only
      /// once shared-string cells are no longer read.
      /// </summary>
      protected void clearSharedStringCache()
        {
            if (null != _lstSharedItems)
            {
                _lstSharedItems.Clear();
                // Forces a full collection so the released strings are reclaimed now rather than
                // later.
                System.GC.Collect();
            }

        }
        /// <summary>
        /// A null cell gives an empty string; a shared-string cell whose text parses as an integer
        /// reads that entry, e.g. text "4" gives the fifth shared item. Otherwise the cell value or
        /// inline string is used, trimmed.
        /// </summary>
        protected string cellStringValue(Cell cell)
        {
            if (null == cell) return string.Empty;

            string value = string.Empty;
            {
                if (null != cell.DataType
                && CellValues.SharedString == cell.DataType)
                {
                    int id = -1;
                    // If the text does not parse, the code falls through to reading CellValue
                    // directly; an id beyond the list throws ArgumentOutOfRangeException.
                    if (Int32.TryParse(cell.InnerText, out id))
                    {
                        value = LstSharedItems[id];
                        return string.IsNullOrEmpty(value) ? string.Empty : value.Trim();
                    }
                }
                return cell.CellValue   != null ? cell.CellValue.Text.Trim()
                    : cell.InlineString != null ? cell.InlineString.Text.Text.Trim() 
                    : string.Empty;
            }
        }



        protected internal void extractAssignValue(cellType ct)
        {
            // Stores the type-converted value on the pair and ignores any func or action on the
            // column map.
            ct.cellValue  = extractValue(ct);
        }

        protected internal string extractValue(cellType ct)
        {
            // Applies only the dataType conversion, never func or action; a null cell gives an
            // empty string, and the StringValue reference converts to a string for error messages.
            string cv     = null != ct.c ? cellStringValue(
                           cellStringValue(ct.c)
                          ,ct.p.dataType
                          ,ct.c.CellReference) : string.Empty; 

            return !string.IsNullOrEmpty(cv) ? cv.Trim() : cv;
 
        }
        // ProcessValue
        protected internal string processValue(cellType ct)
        {
            // A func result is returned alone. Otherwise the action runs first for its side
            // effects and the typed value is still extracted and returned, unlike CellDataToDB,
            // where an action replaces writing.
            if (null != ct.p.func)
            {
                return ct.p.func.Invoke(ct);
            }
            else
            {
                if (null != ct.p.action)
                {
                    ct.p.action.Invoke(ct);
                }

                string cv = null != ct.c ? cellStringValue(
                                cellStringValue(ct.c)
                                , ct.p.dataType
                                , ct.c.CellReference) : string.Empty;

                return !string.IsNullOrEmpty(cv) ? cv.Trim() : cv;
            }
 
        }
        /// <summary>
        /// Every write path in this class goes through this virtual method, so an override can
        /// convert values before DocMan stores them.
        /// </summary>
        protected virtual void setB2CellValue(string cellValue, string cellKey, int idxPage = 0, int idxRow = 0)
        {
           // возможно дополнительное приведение типов например  csb.Replace('.',',') для цифр
            docManager.SetCellValue(cellValue, cellKey, idxPage, idxRow, true);
        }

        /// <summary>
        /// Returns the index DocMan assigns to the new dynamic page; newPage writes that page's
        /// cells at row 0.
        /// </summary>
        protected int appendDynoPage(string pageKey)
        {
            return docManager.appendDynaSheet(pageKey);
        }

        /// <summary>
        /// Callers take the last entry of GetDynamicsList on the result as the new row's index.
        /// </summary>
        protected IB2Dynamic appendDynaRow(string rowKey, int pageNo = 0)
        {
           return docManager.appendDynaRow(rowKey, pageNo);
        }

        protected internal bool saveImport()
        {
            return docManager.saveImport();
        }

        protected void clearReport()
        {
            docManager.clearReport();
        }

        //============
        protected static bool cellHasValue(Cell cell)
        {
            // True only when the cell value or inline string has non-blank text. A shared-string
            // cell counts by its index text, so it is true even when the referenced string is
            // blank.
            bool result = !ReferenceEquals(null, cell);
            // сначала просто простой способ
            if (result)
            {
                result = null != cell.CellValue
                    && !string.IsNullOrEmpty(cell.CellValue.Text.Trim());

                if (!result)
                {
                    result = null != cell.InlineString
                             && !string.IsNullOrEmpty(cell.InlineString.Text.Text.Trim());
                }
            }
            return result;
        }

        // value of column for the row
        protected string extractColumnValue(IEnumerable<Cell> cells, string colRef)
        {
            // Takes the first cell whose ExcelUtils.columnReference equals colRef; no match gives
            // an empty string, and no type conversion is applied.
            var cell = cells.FirstOrDefault(c => (colRef == ExcelUtils.columnReference(c)));
            return !ReferenceEquals(null, cell) ? cellStringValue(cell) : string.Empty;
        }

        /// <summary>
        /// Extract and Set value to DocMan
        /// </summary>
        protected void cellStringValueToDB(cellType ct, int idxPage = 0, int idxRow = 0)
        {
            // Uses the column's func or dataType conversion but never its action; newRow sends
            // columns with an action to CellDataToDB instead.
            string cellValue = cellStringValue(ct.c, ct.p);
            // преоброзовать строку (ct.dataType) к целевому типу
            // извлечь значение ячейки
            this.setB2CellValue(cellValue, ct.p.cellKey, idxPage, idxRow);
        }

        /// <summary>
        /// Null or empty names give an empty string; otherwise the name is cut to 32 characters
        /// before spaces are removed and it is upper-cased, e.g. "Sheet 1 Data" becomes
        /// "SHEET1DATA".
        /// </summary>
        protected static string normalizeSheetName(StringValue xlSheetName)
        {
             if (ReferenceEquals(null, xlSheetName) || !xlSheetName.HasValue || string.IsNullOrEmpty(xlSheetName.Value)) return string.Empty;

               var str = xlSheetName.Value;

               {
                  string result = str.Substring(0, Math.Min(str.Length, 32));
                  result = strNormalize(result);
                  return result;
              }
        }

       
        protected static string strNormalize(string str)
        {
            // Only the ordinary space character is removed, and ToUpper uses the current culture.
            string result = str.Replace(" ", "");
            result = result.ToUpper();
            return result;
        }
        
        protected bool strEQ(params string[] str)
        {
            // Fewer than two strings always compare false; otherwise each is normalized and
            // compared to the first, e.g. "a b", "AB" and "ab " are equal.
            if (str.Count() < 2) return false;
            var s1 = strNormalize(str.First());
            return str.Skip(1).All(s => string.Equals(s1, strNormalize(s), StringComparison.CurrentCultureIgnoreCase));
        }



        protected void resetSheetDescriptors()
        {
            // The next read of sheetDescriptors calls setSheetDescriptors again.
            _shDescriptors = null;
        }

        protected void assignSheetDescriptors(IEnumerable<sheetDescriptor> newShDescriptors)
        {
            // The sequence is copied into an array at once, so later changes to the source do not
            // affect lookups.
            _shDescriptors = newShDescriptors.ToArray();
        }

        protected sheetDescriptor[] sheetDescriptors
        {
            get
            {
                if (null == _shDescriptors)
                {
                    // setSheetDescriptors runs once and its array is cached until reset or
                    // replaced.
                    _shDescriptors  = setSheetDescriptors();
                }
                return _shDescriptors;
            }
        }

        protected IEnumerable<Row> xlRowsBySheetName(string name, int startRowNo, int lastRowNo = 0)
        {
            // Takes the first workbook sheet accepted by namesAreMatched; if no sheet matches, the
            // result is an empty sequence.
            var sheet  = xlSheets.OfType<Sheet>()
                         .FirstOrDefault(sh => namesAreMatched(name, sh.Name));

            return null == sheet
                 ? Enumerable.Empty<Row>()
                 : extractRowsStartWith(sheet, startRowNo, lastRowNo);
        }
        /// <summary>
        /// Never returns null: an index outside the descriptor array or a missing sheet gives an
        /// empty list. Rows come from the loaded DOM, bounded by the descriptor's startRowNo and
        /// lastRowNo, and are copied into a list.
        /// </summary>
        protected IList<Row> RowsByDescriptorIndex(int idxDesc)
        {
            
            IList<Row> result = null;
            {
                if (0 <= idxDesc && idxDesc < sheetDescriptors.Length)
                {
                    var shDescriptor = sheetDescriptors[idxDesc];

                    var sheet = xlSheets.OfType<Sheet>()
                                .FirstOrDefault(sh => namesAreMatched(shDescriptor.Name, sh.Name));

                    if (null != sheet)
                    {
                        var startRowNo = shDescriptor.startRowNo;
                        var lastRowNo = shDescriptor.lastRowNo;

                        result = extractRowsStartWith(sheet, startRowNo, lastRowNo)
                            .ToList();
                    }
                }
            }
            return result ?? Enumerable.Empty<Row>().ToList();
        }
        /// <summary>
        /// Streaming counterpart of RowsByDescriptorIndex: rows are read lazily through
        /// extractRowsSAX, only startRowNo is applied, and rows are not filtered by cell content.
        /// </summary>
        protected IEnumerable<Row> RowsByDescriptorIndexEn(int idxDesc)
        {
            IEnumerable<Row> result = null;
            {
                if (0 <= idxDesc && idxDesc < sheetDescriptors.Length)
                {
                    var shDescriptor = sheetDescriptors[idxDesc];

                    var sheet = xlSheets.OfType<Sheet>()
                                .FirstOrDefault(sh => namesAreMatched(shDescriptor.Name, sh.Name));

                    if (null != sheet)
                    {
                        result = extractRowsSAX(sheet, shDescriptor.startRowNo);
                    }
                }
            }
            return result ?? Enumerable.Empty<Row>();
        }
        /// <summary>
        /// The descriptor is found by exact name, not by normalized comparison, and an index
        /// outside the array yields no rows. Each row becomes a list of only those cells that have
        /// a CellValue, so inline-string cells are dropped.
        /// </summary>
        protected IEnumerable<IList<Cell>> getRowsBySheetName(string sheetName)
        {
            return RowsByDescriptorIndexEn(sheetDescriptors.FindIndex(sd => sheetName == sd.Name))
                   .Select(s => s.OfType<Cell>().Where(w => null != w.CellValue).ToList());
        }
        /// <summary>
        /// переопределить
        /// </summary>
        protected virtual bool namesAreMatched(string descriptorName, string sheetName)
        {
            // Both names are normalized before comparison, so spacing and case differences match;
            // subclasses can override this for other rules.
            return string.Equals(normalizeSheetName(descriptorName)
                , normalizeSheetName(sheetName)
                , StringComparison.CurrentCultureIgnoreCase);
        }


        protected virtual void clearParts(params int[] Parts)
        {
            docManager.ClearParts(Parts);
        }
        protected void cleanEmptyPart(params int[] parts)
        {
            // Only parts that DocMan reports as empty are cleared; filled parts stay unchanged.
            foreach (int n in parts)
            {
                if (docManager.partIsEmpty(n))
                {
                    docManager.ClearParts(n);
                }
            }
        }

        // JOIN ColRefDBType with cell
        protected IList<cellType> fullRefJunction(IEnumerable<Cell> cells
            , IEnumerable<ColRefDBType> part)
        {
            // An inner join on the full cell reference drops cells that have no column map and
            // maps that have no cell; duplicate colRef values give one pair per map.
            return cells.Join(part
                                 , c => ExcelUtils.fullColumnReference(c)
                                 , p => p.colRef
                                 , (c, p) => new cellType { p = p, c = c })
                       .ToList();

        }


        protected IList<cellType> getJunction(IList<Cell> row
            , IList<ColRefDBType> part)
        {
            // Joins on the column part of each cell's reference, so a map for one column matches
            // that column in any row; output follows the order of the cells.
            return row.Join(part
                                 , c => ExcelUtils.columnReference(c.CellReference)
                                 , p => p.colRef
                                 , (c, p) => new cellType { p = p, c = c })
                       .ToList();

        }

        protected IList<cellType> getJunction(IEnumerable<Cell> row
            , IEnumerable<ColRefDBType> part)
        {
            // Same column join as the IList overload, for any sequence of cells and maps.
            return row.Join(part
                                 , c => ExcelUtils.columnReference(c.CellReference)
                                 , p => p.colRef
                                 , (c, p) => new cellType() { p = p, c = c })
                       .ToList();

        }

        protected IList<cellType> getJunctionW(IEnumerable<Cell> row
            , IEnumerable<ColRefDBType> part)
        {
            // processValue runs during the join, so actions fire here; pairs whose value is empty
            // are left out of the result.
            return row.Join(part
                                 , c => ExcelUtils.columnReference(c.CellReference)
                                 , p => p.colRef
                                 , (c, p) => new cellType() { p = p, c = c })
                      .Select(ct => { ct.cellValue = processValue(ct);
                                      return ct;
                      
                      }).Where(w => !string.IsNullOrEmpty(w.cellValue))
                      .ToList();

        }

        protected string getKeyTemplate(IList<cellType> lst)
        {
            // Uses the first pair's cellKey only when it has at least 2 characters; anything else
            // gives an empty string, which is not passed to DocMan.toKeyTemplate.
            string stKeyTmp = lst.Any() && !string.IsNullOrEmpty(
                lst.First().p.cellKey) && lst.First().p.cellKey.Length >= 2 ? lst.First().p.cellKey : string.Empty;

            return string.IsNullOrEmpty(stKeyTmp) ? stKeyTmp : DocMan.toKeyTemplate(stKeyTmp);
            
        }

        protected string extractRowKey(IEnumerable<cellType> lst)
        {
            // Needs a first cellKey of at least 7 characters before DocMan.cellKeyTorowKey is
            // applied; a shorter or missing key gives an empty string.
            string stKeyRow = lst.Any() && !string.IsNullOrEmpty(
                lst.First().p.cellKey) && lst.First().p.cellKey.Length >= 7 ? lst.First().p.cellKey : string.Empty;

            return string.IsNullOrEmpty(stKeyRow) ? stKeyRow : DocMan.cellKeyTorowKey(stKeyRow);
        }


        protected void setCellValues(Dictionary<string, string> dictCellValues, int idxRow = 0)
        {
            // -1 is the value newRow and writeNewDynaRow return when nothing was appended, so
            // passing it through writes nothing; values always go to page 0.
            if (-1 == idxRow) return;
            dictCellValues.ForEach(p => setB2CellValue(p.Value, p.Key, 0, idxRow));
        }

        protected void setCellValues(int idxPage = 0, int idxRow = 0, IEnumerable<KeyValuePair<string, string>> dictCellValues = null)
        {
            // A null sequence writes nothing; each key-value pair is written as a value under its
            // cell key.
            if (null == dictCellValues) return;

            dictCellValues.ForEach(p => setB2CellValue(p.Value, p.Key, idxPage, idxRow));
        }

        //--------------------
        protected string antiSpace(cellType CT)
        {
            // Returns the raw cell text with spaces removed and no type conversion; its cellType
            // signature matches a column map's func.
            return cellStringValue(CT.c).Replace(" ", string.Empty);
        }

        protected int newDynRowIdx(string rowKey, int pageNo = 0)
        {
            // Appends a dynamic row and takes the last index DocMan reports as the new row's
            // index; Last throws if that list is empty.
            var i = appendDynaRow(rowKey, pageNo).GetDynamicsList();
            return i.Last();
        }

         /// <summary>
        /// add row to RepData
        /// </summary>
        /// <param name="row">row of Cells</param>
        /// <param name="part">Lessee TaxRate etc </param>
        /// <returns>row index </returns>
        protected int newRow(IList<Cell> row, IList<ColRefDBType> part, string rowKey = "")
        {
            // Stays -1 when no cell of the row matches the column maps, and then no row is
            // appended.
            int idxRow= -1;

            // With no rowKey, the first column map's cellKey is used, so part must not be empty in
            // that case.
            string stKeyRow = "" == rowKey ? part[0].cellKey : rowKey;
            // join cells
            IList<cellType>  CTs = getJunction(row, part);
            // fill row
            if (CTs.Any())
            {
                var i = appendDynaRow(stKeyRow, 0).GetDynamicsList();
                idxRow = i.Last();
                // Columns without an action are converted and written, honouring func; columns
                // with an action only run that action through CellDataToDB.
                CTs.ForEach(
                         ct =>
                         {
                             if (null == ct.p.action)
                             {
                                 cellStringValueToDB(ct, 0, idxRow);
                             }
                             else CellDataToDB(ct, 0, idxRow);
                         });
            }
            // RESULT
            return idxRow;
        }
        /// <summary>
        /// write new Row from part with joining cells
        /// </summary>
        /// <returns>dynm index</returns>
        protected int newDynRowFromCellTypes(IList<cellType> cellTypes, int pageNo = 0)
        {
            // cellTypes must not be empty, because the row key comes from the first pair's
            // cellKey.
            var stKeyRow = cellTypes.First().p.cellKey;
            var i = appendDynaRow(stKeyRow, pageNo).GetDynamicsList();
            var idxRow = i.Last();
            cellTypes.ForEach(ct => CellDataToDB(ct, pageNo, idxRow));
            return idxRow;
        }
        /// <summary>
        /// Returns -1 and appends nothing when no cell matches the column maps.
        /// </summary>
        protected int writeNewDynaRow(string rowKey, IEnumerable<Cell> row, IEnumerable<ColRefDBType> part, int pageNo = 0, Action<int> setDynRowNo = null)
        {
            int idxRow = -1;
            {
                // join cells
                IList<cellType> CTs = getJunction(row, part);
                // fill row
                if (CTs.Any())
                {
                    var i = appendDynaRow(rowKey, pageNo).GetDynamicsList();
                    idxRow = i.Last();

                    // Called before any cell is written, so actions run for this row can use the
                    // new row index.
                    if (null != setDynRowNo)
                    {
                        setDynRowNo(idxRow);
                    }

                    CTs.ForEach(ct => CellDataToDB(ct, pageNo, idxRow));
                }
            }
            // RESULT
            return idxRow;
        }

        //--------------------
        protected int newPage(IList<Cell> cells, ColRefDBType[] part, string pageKey = "")
         {
            // Stays -1 when part is empty or none of its columns match a cell, and then no page is
            // appended.
            var idxPage = -1;
            if (part.Any())
            {
                var stKeyPage = "" == pageKey ? part[0].cellKey : pageKey;
                var wellKnown = getJunction(cells, part);

                if (wellKnown.Any())
                {
                    idxPage = appendDynoPage(stKeyPage);
                    wellKnown.ForEach(
                      ct =>
                      {
                          // Maps with neither action nor func take the typed conversion path; the
                          // rest go through CellDataToDB, where the action takes precedence over
                          // func.
                          if (null == ct.p.action && null == ct.p.func)
                          {
                              cellStringValueToDB(ct, idxPage, 0);
                          }
                          else CellDataToDB(ct, idxPage, 0);
                      });
                }
            }
            return idxPage;
        }

        protected IB2NDictionary findDictionary(string dictName)
        {
            // Returns whatever DocMan holds under dictName; the getFromDict overloads look codes
            // up in it.
            return docManager.getB2NDictionary(dictName);
        }
        protected string getFromDict( IB2NDictionary dict, cellType ct, int codeColumnNo = 1, int valueColumnNo = 2)
        {
            // The code is the type-converted cell text, so a column's func or action does not
            // affect the lookup.
            var val  = extractValue(ct);
            return dict.valueByCode(val, codeColumnNo, valueColumnNo);
        }
        protected string getFromDict( IB2NDictionary dict, string code, int codeColumnNo = 1, int valueColumnNo = 2)
        {
            return dict.valueByCode(code, codeColumnNo, valueColumnNo);
        }

        protected string getFromDict(string code, string dictName, int codeColumnNo = 1, int valueColumnNo = 2)
        {
            // The dictionary is fetched from DocMan on every call, so repeated lookups should use
            // the overload that takes a dictionary.
            return docManager.getB2NDictionary(dictName).valueByCode(code, codeColumnNo, valueColumnNo);
        }
        /// <summary>
        /// замена getTennantSubjOpQualificationCode и пр
        /// </summary>
        protected string getFromDict(cellType ct, string dictName, int codeColumnNo = 1, int valueColumnNo = 2)
        {
            // valueColumnNo is 1-based, e.g. 2 reads dictRow[1]; a column past the end of the
            // found row gives an empty string.
            var val      = extractValue(ct);
            var dictRow = docManager.getB2NDictionary(dictName).rowByCode(val, codeColumnNo);
            return valueColumnNo > dictRow.Length ? string.Empty : dictRow[valueColumnNo - 1];
        }
        protected void CellDataToDB(cellType ct, int idxPage = 0, int idxRow = 0)
        {
            // An action takes precedence and writes nothing itself; otherwise the func result or
            // the converted cell value is written under the map's cellKey.
            if (null != ct.p.action)
            {
                ct.p.action(ct);
            }
            else if (null != ct.p.func)
            {
                setB2CellValue(ct.p.func(ct), ct.p.cellKey, idxPage, idxRow);
            }
            else
            {
                var val = extractValue(ct);
                setB2CellValue(val, ct.p.cellKey, idxPage, idxRow);
            }
            
        }

        public bool canLoadDocument()
        {
            // Gives the DocMan answer on whether the document can be edited, for callers deciding
            // whether to load.
            return this.docManager.canEdit();
        }


        public void preCalculate()
        {
            docManager.preCalculate();
        }

        public void calculate()
        {
            docManager.calculate();
        }

        /// <summary>
        /// Empty by default, as is getFromDialogSetting; subclasses override them to move their
        /// options to and from a DialogSetting.
        /// </summary>
        public virtual void assignDialogSetting(DialogSetting ds)
        { }

        public virtual void getFromDialogSetting(DialogSetting ds)
        { }

        protected string valueOfCell(string cellRef, IEnumerable<Cell> cells)
        {
            var val = string.Empty;
            {
                // Matches the full reference, or the column letters when only a column is given.
                var cell   = cells.FirstOrDefault(c => c.CellReference.HasValue 
                             && (c.CellReference.Value == cellRef || ExcelUtils.columnReference(c) == cellRef));
                // Cells without a CellReference are skipped, and no match leaves the result empty.
                if (null != cell)
                {
                    val = cellStringValue(cell);
                }
            }
            return val;
        }
        protected bool dynRowIsEmpty(string keyDynRow)
        {
            return docManager.dynRowIsEmpty(keyDynRow);
        }
        public IList<string> xlSheetNames
        {
            // Built once from the workbook's sheet order and cached; later calls return the same
            // list.
            get { return _shNames ?? (_shNames = xlSheets
                              .OfType<Sheet>()
                              .Select(sh => sh.Name.Value)
                              .ToList()); }
        }

        protected static string[] splitAndTrim(string v, char splitter = ';')
        {
            // Each piece is trimmed and empty pieces are kept, e.g. "a; b ;;c" gives
            // ["a","b","","c"].
            var ss = v.Split(splitter);
            return ss.Select(s => s.Trim()).ToArray();
        }

        public HDialogResult MessageBox(string message, string caption = "", HMessageBoxButtons buttons = HMessageBoxButtons.OK, HMessageBoxIcon icon = HMessageBoxIcon.Information)
        {
            // An empty caption is replaced by a fixed default caption.
            return Box.MessageBox(message, string.IsNullOrEmpty(caption) ? "Баланс-2Н" : caption, buttons, icon);
        }

        protected void assignErrorMessages()
        {
            // Errors replace the parameters' messages only when there are any; with no errors,
            // earlier messages are left unchanged.
            if (Errors.Any())
            {
                xlRp.errorMessages.Clear();
                Errors.ForEach(xlRp.errorMessages.Add);
            }

        }
    }
}
