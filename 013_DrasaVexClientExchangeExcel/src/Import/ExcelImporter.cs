/*
 * Imports the first workbook of an Excel file into a report document through DocMan.
 * ExecuteExcelImport opens the file, wraps the open SpreadsheetDocument in an ExcelImporter, and
 * first reads the column-A key in each sheet's first row to pair sheets with report parts. It then
 * lets the caller pick pairs and calls Excecute. Excecute clears the chosen parts, streams each
 * regular sheet's rows, decodes column-A row descriptors and writes fixed cells, dynamic rows and
 * dynamic pages, then saves. Sheets of big-data parts are read last and saved in batches. Key
 * extraction must run before Excecute, because it caches the binds and sets the workbook-wide
 * _isTurn flag that Excecute reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Exchange.Excel.BigData;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Interface.MessageBox;
using DrasaVex.Client.Main.Common.ExcelExchange;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Parsing;
using DrasaVex.Client.Main.ViewModel.Parsing.Others;
using DrasaVex.Core.Utils;
using DrasaVex.Domain;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Domain.Enums;
using RENBERIO.SysLib;

namespace DrasaVex.Client.Exchange.Excel.Import 
{
    public class ExcelImporter
    {
        /// <summary>
        /// Only the path constructor sets this; an importer built on an already open document
        /// leaves it null.
        /// </summary>
        protected readonly string xlFileMame;
        protected readonly ExcelRepParams Rp;
        protected readonly DocMan docManager;
        /// <summary>
        /// The path constructor opens this document itself, while ExecuteExcelImport passes one in
        /// and disposes it after the import.
        /// </summary>
        protected readonly SpreadsheetDocument xlDoc;
        protected readonly Sheets xlSheets;
        /// <summary>
        /// Null when the workbook has no shared string part; loadSharedItems enumerates it the
        /// first time a shared-string cell is read.
        /// </summary>
        protected readonly SharedStringTable xlSharedTable;

        /// <summary>
        /// Returns true only when the caller's selector returns a non-null bind list and Excecute
        /// runs. activeKey starts as the active part's key and is replaced by the first selected
        /// key when the active part's sheet was not chosen.
        /// </summary>
        public static bool ExecuteExcelImport(
                  ExcelRepParams Rp
                , Func<IList<ExcelSheetTemplateBind>, IB2ReportPart, IList<ExcelSheetTemplateBind>> extractSelectedBinds
                , out string activeKey)
        {
            activeKey = Rp.activePart.KeyTemplate;
            // Only the first file name is used; an empty list returns false before any file is
            // opened.
            if (!Rp.fileNames.Any())
                return false;
            var filePath = Rp.fileNames.First();
            var fileName = Path.GetFileName(filePath);
            FileStream fs = null;
            // A null document, a null stream or an unreadable stream is treated as a file locked
            // by another program, and a warning box is shown instead of importing.
            var xlDoc = Common.ExcelImporter.TryOpenXlDocument(filePath, out fs);
            if (null == xlDoc || fs == null || !fs.CanRead)
            {
                var lockedMessage = string.Format("Файл \"{0}\" заблокирован другой программой и не может быть загружен.", fileName);
                Rp.MessageBox.MessageBox(lockedMessage, "Информация", HMessageBoxButtons.OK, HMessageBoxIcon.Warning);
                return false;
            }

            var imported = false;
            try
            {
                if (null != Rp.progress)
                    Rp.progress.Report(new ProgressExcelExchangeMessage { messageID = ExcelExchangeNessages.initial });
                var importer  = new ExcelImporter(xlDoc, Rp);
                if (importer.formatIsValid())
                {
                    // The join keeps only sheets whose extracted key equals the KeyTemplate of a
                    // grid or NDS-items part, copying the sheet name, key and Sheet into new
                    // binds; two such parts with one key would yield two binds for the same sheet.
                    var xlBinds = Rp.standardReport.Instance.AllParts
                                        .Where(p => IB2ReportPartTypes.PartTypeNdsItems == p.PartType || IB2ReportPartTypes.PartTypeGrid == p.PartType)
                                            .Join(importer.getSheetTemplateBinds()
                                                 , b2part => b2part.KeyTemplate
                                                 , xlBind => xlBind.KeyTemplate
                                                 , (b2part, xlBind) => new ExcelSheetTemplateBind
                                                                        {
                                                                            KeyTemplate = xlBind.KeyTemplate
                                                                            , ExcelSheetName = xlBind.ExcelSheetName
                                                                            , xlSheet = xlBind.xlSheet
                                                                        }
                                                 )
                                                 .ToList();
                    if (null != Rp.progress)
                        Rp.progress.Report(new ProgressExcelExchangeMessage { messageID = ExcelExchangeNessages.formatIsValid });
                    // The callback gets every matched bind plus the active part; returning null
                    // cancels, so nothing is cleared or written.
                    var selectedBinds = extractSelectedBinds(xlBinds, Rp.activePart);
                    if (null != selectedBinds)
                    {
                        if (null != Rp.progress)
                            Rp.progress.Report(new ProgressExcelExchangeMessage { messageID = ExcelExchangeNessages.documentContent });
                        importer.Excecute(selectedBinds);
                        if (!selectedBinds.Any(a => a.KeyTemplate == Rp.activePart.KeyTemplate))
                            activeKey = selectedBinds.First().KeyTemplate;
                        imported = true;
                        if (null != Rp.progress)
                            Rp.progress.Report(new ProgressExcelExchangeMessage { messageID = ExcelExchangeNessages.importCompleted });
                    }
                }
                else
                {
                    var message = string.Format("Документ не может быть загружен, т.к формат данных в файле \"{0}\" не соответствует формату загружаемого документа.", fileName);
                    Rp.MessageBox.MessageBox(message, "Информация", HMessageBoxButtons.OK, HMessageBoxIcon.Warning);
                }
            }
            finally
            {
                // Runs whether or not the import threw; both objects were checked for null before
                // the try was entered.
                fs.Dispose();
                xlDoc.Dispose();
            }
            
            return imported;
        }

        /// <summary>
        /// True when at least one sheet bind has a key equal to some report part's KeyTemplate and
        /// a trimmed sheet name equal to that part's OriginCaption converted by
        /// ExcelUtils.xlSheetName. Unlike the join in ExecuteExcelImport, this check looks at parts
        /// of every type and also compares names.
        /// </summary>
        private bool formatIsValid()
        {
            var binds = getSheetTemplateBinds();
            if (null == binds || !binds.Any())
                return false;

            var allParts = Rp.standardReport.Instance.AllParts.Select(p => new PartCaptionKey<string, string>(ExcelUtils.xlSheetName(p.OriginCaption), p.KeyTemplate));

            // Each part is wrapped in a one-item list and read back, so the query keeps exactly
            // the parts that have a matching bind.
            var isFIlteredParts = from fp in allParts let listParts = new List<PartCaptionKey<string, string>>{fp} from s in listParts where binds.Any(b => b.KeyTemplate == s.key && b.ExcelSheetName.Trim() == s.caption.Trim()) select s;

            return isFIlteredParts.Any();
        }
        /// <summary>
        /// Filled once by getSheetTemplateBinds and reused by formatIsValid and ExecuteExcelImport.
        /// </summary>
        private IList<ExcelSheetTemplateBind> _binds;
        /// <summary>
        /// Set by extractKeyTemplate for every sheet with a descriptor key, so the last such sheet
        /// decides it for the whole workbook; Excecute needs it together with
        /// docManager.isTurnable.
        /// </summary>
        private bool _isTurn = false;
        private System.TimeSpan ParceTime = System.TimeSpan.Zero;
        private System.TimeSpan WriteTime = System.TimeSpan.Zero;
        /// <summary>
        /// Rebuilt for each big-data sheet in LoadBigData.
        /// </summary>
        private IList<ColRefDBType> colRefsTypes;

        /// <summary>
        /// Reads only the first row of every sheet and adds a bind for each sheet whose column-A
        /// key decodes; sheets without a key are left out. Any and First in extractKeyTemplate each
        /// restart the lazy row iterator, so each sheet part is opened twice here.
        /// </summary>
        private IList<ExcelSheetTemplateBind> getSheetTemplateBinds()
        {
            if (null == _binds)
            {
                _binds = new List<ExcelSheetTemplateBind>();
                xlSheets.OfType<Sheet>().ForEach(sh =>
                                                 {
                                                     var keyTamplate = extractKeyTemplate(extractRowsSAX(sh));
                                                     if (!string.IsNullOrEmpty(keyTamplate))
                                                     {
                                                         _binds.Add(new ExcelSheetTemplateBind
                                                         {
                                                             ExcelSheetName = sh.Name
                                                             , KeyTemplate = keyTamplate
                                                             , xlSheet = sh
                                                         });
                                                     }
                                                 });
            }
            return _binds;
        }

        /// <summary>
        /// A lazy iterator: nothing is read until enumeration starts, and each enumeration creates
        /// a new OpenXmlReader over the worksheet part. Rows are streamed one at a time and each is
        /// loaded as its own element, so the whole sheet is never held in memory.
        /// </summary>
        private IEnumerable<Row> extractRowsSAX(Sheet sh)
        {
                var wsPart = (WorksheetPart)xlDoc.WorkbookPart.GetPartById(sh.Id);
                var reader = OpenXmlReader.Create(wsPart);
                while (reader.Read())
                {
                       if (reader.ElementType == typeof(Row))
                       {
                          var row = reader.LoadCurrentElement() as Row;
                          yield return row;
                       }
                }
        }

        /// <summary>
        /// Returned by dataCells for a row with no cells, so callers get an empty list instead of
        /// null.
        /// </summary>
        private readonly Cell[] _emptyCells = new Cell[]{};
        /// <summary>
        /// Decodes the first cell of the first row, which must be in column A and pass keyValid. A
        /// value starting with "#" becomes bigPartID.keyTemplate, with a "-" prefix when
        /// formatVersion is not 0. A 12-character value is used as is. Otherwise the value is
        /// treated as a ";" descriptor: "ABCDEFGHIJKL;1" yields key "ABCDEFGHIJKL" through
        /// DocMan.toKeyTemplate and sets _isTurn. An empty sheet, or a first cell outside column A,
        /// returns an empty string.
        /// </summary>
        private string extractKeyTemplate(IEnumerable<Row> rows)
        {
            var key = string.Empty;
            if (rows.Any())
            {
                var firstRow = rows.First();
                var cell = firstRow.FirstChild as Cell;
                if (CellIsA(cell) && cellValueValid(cell, keyValid))
                {
                    key = cellStringValue(cell);
                    if (key.StartsWith("#"))
                    {
                        var bigPartKey = new bigPartID(key);
                        key = bigPartKey.formatVersion == 0 ? bigPartKey.keyTemplate : "-" + bigPartKey.keyTemplate;
                    }
                    else
                    {
                        if (!validTemplateKey(key))
                        {
                            var key2 = keyFromDescriptor(key);
                            if (validTemplateKey(key2))
                            {
                                _isTurn = isTurnFromDescriptor(key);
                                key = DocMan.toKeyTemplate(key2);
                            }
                        }
                    }
                }
            }
            return key;
        }

        /// <summary>
        /// Accepts a "#" key that bigPartID reports as valid, a 12-character key, or a descriptor
        /// whose extracted key is 12 characters; null and empty are rejected first.
        /// </summary>
        private bool keyValid(string key)
        {
            if (string.IsNullOrEmpty(key))
                return false;
            if (key.StartsWith("#"))
            {
                var partID = new bigPartID(key);
                return partID.keyValid;
            }
            if (validTemplateKey(key)) return true;
            return validTemplateKey(keyFromDescriptor(key));
        }

        /// <summary>
        /// True only for exactly two parts with "1" second: "K;1" is true, while "K;1;X" and "K;0"
        /// are false.
        /// </summary>
        private bool isTurnFromDescriptor(string descriptor)
        {
            var parts = descriptor.Split(';');
            return 2 == parts.Length && "1" == parts[1];
        }

        /// <summary>
        /// Two parts give the first part and three or more give the third: "a;b" gives "a" and
        /// "a;b;c;d" gives "c". A string without ";" gives an empty string.
        /// </summary>
        private string keyFromDescriptor(string descriptor)
        {
            var key = string.Empty;
            if (!string.IsNullOrEmpty(descriptor))
            {
                var parts = descriptor.Split(';');
                if (parts.Length == 2)
                {
                    key = parts[0];
                }
                if (parts.Length > 2)
                {
                    key = parts[2];
                }
            }

            return key;
        }

        /// <summary>
        /// Only the length is checked, so any 12-character string counts as a template key.
        /// </summary>
        private bool validTemplateKey(string key)
        {
            return 12.Equals(key.Length);
        }

        /// <summary>
        /// Both protected constructors chain here so Rp is set before docManager is built from it.
        /// </summary>
        private ExcelImporter(ExcelRepParams Rp)
        {
            this.Rp = Rp;
        }

        /// <summary>
        /// Opens the file read-only and reads the Sheets list and the shared string table once.
        /// docManager comes from the standard report when one is given, otherwise from Rp.docID.
        /// </summary>
        protected ExcelImporter(string xlFileMame, ExcelRepParams Rp) : this(Rp)
        {
            this.xlFileMame = xlFileMame;
            xlDoc = SpreadsheetDocument.Open(xlFileMame, false);

            xlSheets = xlDoc.WorkbookPart.Workbook.ChildElements.First<Sheets>();
            xlSharedTable = xlDoc.WorkbookPart.SharedStringTablePart == null 
                                ? null 
                                    : xlDoc.WorkbookPart.SharedStringTablePart.SharedStringTable;
           docManager = Rp.standardReport != null 
                            ? new DocMan(Rp.standardReport) 
                                : new DocMan(Rp.docID, false);
        }


        /// <summary>
        /// Same setup as the path constructor, but over a document the caller opened and is
        /// responsible for disposing.
        /// </summary>
        protected ExcelImporter(SpreadsheetDocument sheetDocument, ExcelRepParams Rp) : this(Rp)
        {
            docManager = Rp.standardReport != null 
                            ? new DocMan(Rp.standardReport) 
                                : new DocMan(Rp.docID, false);
            xlDoc = sheetDocument;
            xlSheets = xlDoc.WorkbookPart.Workbook.ChildElements.First<Sheets>();
            xlSharedTable = xlDoc.WorkbookPart.SharedStringTablePart == null
                                ? null 
                                    : xlDoc.WorkbookPart.SharedStringTablePart.SharedStringTable;
        }

        /// <summary>
        /// Cuts the caption at the first "{" when one exists after position 0, then converts it to
        /// sheet-name form. "Part 1{X}" becomes "Part 1" before conversion; a caption starting with
        /// "{" is kept whole.
        /// </summary>
        private string extractCaption(B2ReportPart b2Part)
        {
            var capt = b2Part.Caption;
            var doubleKey = capt.IndexOf("{");
            var name = doubleKey > 0 ? capt.Substring(0, doubleKey) : capt;
            name = ExcelUtils.xlSheetName(name);
            return name;
        }
        /// <summary>
        /// Only 12-character keys are regular parts here, and their content is cleared before any
        /// row is read.
        /// </summary>
        private bool Excecute(IList<ExcelSheetTemplateBind> selectedBinds)
        {
            var binds = selectedBinds.Where(b => b.KeyTemplate.Length == 12).ToList();
            clearContent(binds);
            // When no 12-character bind is selected, every sheet in the workbook is walked, but
            // the bind lookup below still skips sheets that are not in selectedBinds.
            var sheets = null != binds && binds.Any() ? binds.Select( s => s.xlSheet ).Cast<Sheet>() : xlSheets.OfType<Sheet>();
            foreach (var xlSheet in sheets)
            {
                // Skips a sheet unless some report part's caption starts with the sheet name cut
                // at "{".
                if (!ReportPartExists(docManager.B2Report.Parts, xlSheet))
                    continue;
                int dynaPageNo = 0;
                // Starting at Int32.MinValue makes the first dynamic-page descriptor always append
                // a new dynamic sheet; later descriptors with the same pageNo reuse it.
                var headCounter = Int32.MinValue;
                var top = true;
                var Rows = new RowIterator<Row>(extractRowsSAX(xlSheet).GetEnumerator());
                while (!Rows.Eof)
                {
                    // The first row holds the template key read earlier, so it is never decoded as
                    // a row descriptor.
                    var rd = !top ? rowDescriptor(Rows.Current) : null;
                    top = false;
                    if (null != rd)
                    {
                        // Binds are matched to the sheet by Sheet reference, and these are the
                        // same objects stored by getSheetTemplateBinds.
                        var b = selectedBinds.FirstOrDefault( sb => sb.xlSheet == xlSheet );
                        if (null != b)
                        {
                            if (rd.anyKeys)
                            {
                                if (rd.isDynaPage)
                                {
                                    // Page turning needs both a turnable part and a workbook whose
                                    // descriptor key ended in ";1"; each following row of the same
                                    // key then gets its own new dynamic page.
                                    if (docManager.isTurnable(b.KeyTemplate) && _isTurn)
                                    {
                                        writeTurnableDynPages(rd, Rows);
                                        // The writers leave Rows on the first row they did not
                                        // take, or past the end, so the descriptor is recomputed
                                        // from that row.
                                        rd = Rows.Eof ? null : rowDescriptor(Rows.Current);
                                    }
                                    else
                                    {
                                        if (headCounter != rd.pageNo)
                                        {
                                            dynaPageNo = docManager.appendDynaSheet(rd.RowKey);
                                            headCounter = rd.pageNo;
                                        }
                                    }
                                }

                                // Consecutive dynamic-row blocks are written one after another.
                                // When a stopping row has no descriptor, rd becomes null and the
                                // outer MoveNext skips that row.
                                while (null != rd && rd.isDynaRow)
                                {
                                    writeDynaRows(rd, Rows, dynaPageNo);
                                    rd = Rows.Eof ? null : rowDescriptor(Rows.Current);
                                }

                                // A fixed row: its cells after column A are written to the current
                                // dynamic page at row 0.
                                if (null != rd)
                                    writeXLCells(rd, Rows.Current.OfType<Cell>().Skip(1), dynaPageNo);
                            }
                        }
                    }
                    Rows.MoveNext();
                }
            }
            // Regular parts are saved here, before big-data sheets are loaded; those save their
            // own batches through saveBigDataPart.
            saveImport();
            LoadBigData(selectedBinds.Where(b => b.KeyTemplate.Length < 12).ToList());
            // Always returns false; ExecuteExcelImport does not use the result.
            return false;
        }

        /// <summary>
        /// For each selected big-data bind that matches a BigPart, this builds a column map from
        /// the extended column factory. It clears the part once per part code, then streams the
        /// sheet rows into batched saves.
        /// </summary>
        private void LoadBigData(IList<ExcelSheetTemplateBind> bigDataBinds)
        {
            var bigParts = docManager.B2Report.BigParts;
            if (null == bigParts || !bigParts.Any())
                return;
            var partsLoaded = new List<string>();

            foreach (var bind in bigDataBinds)
            {
                var b2p = bigParts.FirstOrDefault(bp => bp.KeyTemplate == bind.KeyTemplate);
                if (null == b2p)
                    continue;
                var sheet = (Sheet) bind.xlSheet;
                var Rows = extractRowsSAX(sheet);
                // Any, FirstOrDefault and executeRows2 each enumerate the lazy rows again, and
                // each enumeration opens a new reader.
                if (!Rows.Any())
                    continue; 
                if (null != Rp.progress)
                {
                    Rp.progress.Report(new ProgressExcelExchangeMessage
                    {
                        messageID = ExcelExchangeNessages.startPage,
                        messageText = bind.ExcelSheetName
                    });
                }
                var exBigDataBands = new ExstendedBigDataBandsFactory( docManager.DocID
                                                                     , b2p
                                                                     , new ExtendedColsFactory( new ShiftColProps
                                                                                                {
                                                                                                     count = 1
                                                                                                    ,width = 100u
                                                                                                    ,visible = false
                                                                                                } )
                                                                     );
                var bands = exBigDataBands.Bands;
                colRefsTypes = new List<ColRefDBType>();
                bigPartID partID = null;
                var row = Rows.FirstOrDefault();
                if (null != row)
                {
                    var cell = row.OfType<Cell>().FirstOrDefault();
                    if (null != cell) partID = new bigPartID(cellStringValue(cell));
                }
                // A sheet whose column-A cell does not parse into a valid bigPartID is skipped
                // before its part is cleared.
                if (null == partID || !partID.keyValid)
                {
                    continue;
                }
                // Resets the run tracking in getSCN so sub-column numbering starts fresh for each
                // sheet.
                _numbCols = 0;
                uint num = 1;
                uint num1 = 0;
                // The column index is 1 plus the column's position, and columns with NumberColumns
                // 0 still use up a position. For [5, 0, -3], the first gets index 1, the second is
                // skipped, and the third gets index 3.
                foreach (var exColumn in exBigDataBands.ColsFactory.Columns)
                {
                    if (0 == exColumn.NumberColumns)
                    {
                        num1++;
                        continue;
                    }
                    var type = ExcelUtils.cellTypeToStr(exColumn.Properties.Type);
                    var colRef = ExcelUtils.colIndexToAZ(num + num1++);
                    // A negative NumberColumns marks a sub-column: colNo takes the absolute value
                    // and getSCN supplies the sub-column number.
                    var colNo = Math.Abs(exColumn.NumberColumns);
                    var subColNo = getSCN(exColumn.NumberColumns);
                    var isMultiselect = exColumn.IsUnbound;
                    var newColRef = crt(colRef, colNo, subColNo, type);
                    newColRef.IsMutliSelectDict = isMultiselect;
                    colRefsTypes.Add(newColRef);
                }
                // Clearing once per part code lets several sheets for the same part add their rows
                // instead of wiping each other.
                if (!partsLoaded.Any(a => a == partID.partCode))
                {
                    partsLoaded.Add(partID.partCode);
                    clearBigDataPart(partID.partCode);
                }
                executeRows2(partID.partCode, colRefsTypes, Rows);
            }
        }

        /// <summary>
        /// Long cells are split only for forms that TemplateUtils.IsNdsBigData recognises.
        /// </summary>
        private bool toSplitLongCells()
        {
            if (TemplateUtils.IsNdsBigData(Rp.docFormNum))
            {
                return true;
            }
            return false;
        }

        private int counterStartedTask;
        private int counterFinishedTask;
        private bool partLoaded;
        /// <summary>
        /// The reader turns rows into cellType lists, and empty lists are dropped. Rows are saved
        /// in batches that flush when a batch passes 2500, so at 2501 rows. The row number passed
        /// is the running count that includes the batch: 2501 for the first flush, and 2601 if 100
        /// rows remain.
        /// </summary>
        private void executeRows2(string partCode, IList<ColRefDBType> colRefsTypes
                                 , IEnumerable<Row> Rows)
        {
            counterStartedTask = 0;
            counterFinishedTask = 0;
            partLoaded = false;
            ParceTime = TimeSpan.Zero;
            WriteTime = TimeSpan.Zero;
            
            var reader = new ExcelLargeDataReader(toSplitLongCells(), Rows, colRefsTypes, cellStringValue);

            var rowCounter = 0;
            // The capacity covers the 2501 rows a batch reaches before it is flushed, so the list
            // does not regrow.
            IList<IList<cellType>> lstRows = new List<IList<cellType>>(2510);
            foreach (IList<cellType> cellTypes in reader.getCellTypes().Where(L => L.Any()))
            {
                lstRows.Add(cellTypes);
                rowCounter++;
                if (lstRows.Count > 2500)
                {
                    toLinStructAndSave(rowCounter, partCode, lstRows);
                    lstRows = new List<IList<cellType>>(2510);
                }
            }
            if (lstRows.Any())
            {
                toLinStructAndSave(rowCounter, partCode, lstRows);
            }
            partLoaded = true;
        }

        private void toLinStructAndSave(int fromRowNp, string partCode, IList<IList<cellType>> rows)
        {
            ToLinearStructTranslator translator = new ToLinearStructTranslator(fromRowNp, rows);
            var sourceList = translator.getLinStructs();
            docManager.saveBigDataPart(partCode, sourceList);
        }

        /// <summary>
        /// Uses only the minutes and seconds components: 75 seconds gives "1 мин. 15 сек.", 3
        /// seconds gives "03 сек.", and whole hours are not shown.
        /// </summary>
        protected static string timeBetween(System.TimeSpan tSpan)
        {
            var mins = tSpan.Minutes;
            var secs = tSpan.Seconds;
            return (mins > 0 ? mins + " мин. " : string.Empty) + secs.ToString("00") + " сек.";
        }

        private void clearBigDataPart(string bigPartCode)
        {
            docManager.ClearBigDataParts(new[] { bigPartCode });
        }

        private int _scn;
        private int _numbCols;
        /// <summary>
        /// Numbers consecutive calls with the same negative value 1, 2, 3 and restarts at 0 when
        /// the value changes; non-negative values return 0. The sequence -4, -4, -4, 7 gives 1, 2,
        /// 3, 0.
        /// </summary>
        private int getSCN(int numberColumns)
        {
            if (_numbCols != numberColumns)
            {
                _scn = 0;
            }
            _numbCols = numberColumns;
            if (numberColumns < 0)
            {
                _scn++;
            }
            return _scn;
        }

        /// <summary>
        /// Builds a column mapping; LoadBigData leaves the action and func arguments null.
        /// </summary>
        private static ColRefDBType crt(string c, int cn, int scn = 0, string t = "", Action<cellType> a = null, Func<cellType, string> f = null)
        {
            return new ColRefDBType
            {
                colRef = c,
                colNo = cn,
                subColNo = scn,
                dataType = t,
                action = a,
                func = f
            };
        }

        /// <summary>
        /// Joins the descriptor's keyed columns with the row's cells by column reference, ignoring
        /// cells without a CellValue and columns with no key. Each value is resolved through the
        /// shared strings, converted by cell type and written to the given page and row.
        /// </summary>
        private void writeXLCells(RowDescriptor rd, IEnumerable<Cell> row
                                       , int pageNo = 0, int rowNo = 0)
        {

            IEnumerable<CellWithDescriptor<Cell, CellDescriptor>> output = rd.withKeysOnly
                .Join(row.Where(rc => null != rc.CellValue),
                         ko => ko.Ref,
                         c => ExcelUtils.columnReference(c),
                         (ko, c) => new CellWithDescriptor<Cell, CellDescriptor>(c, ko));
            output
                .ForEach(E =>
                         {
                             var cellValue = cellStringValue(E.c);
                             // Empty cell text is not written, so the cleared part keeps no value
                             // for that cell.
                             if (null == cellValue || "" == cellValue)
                                 return;
                             var cellStrValue = xlValueToString(E.ko.Key, cellValue);
                                 if (!string.IsNullOrEmpty(cellStrValue))
                                 {
                                     setB2CellValue(cellStrValue, E.ko.Key, pageNo, rowNo);
                                 }
                         });
        }

        private void setB2CellValue(string cellValue, string cellKey, int pageNo = 0, int rowNo = 0)
        {
            docManager.SetCellValue(cellValue, cellKey, pageNo, rowNo, true);
        }

        // ReSharper disable PossibleNullReferenceException
        private bool CellIsA(Cell cell)
        {
            // Compares only the column part of the cell reference with "A".
            return "A" == ExcelUtils.columnReference(cell);
        }
        /// <summary>
        /// Takes the first cell of any column; the Cell overload returns null unless that cell is
        /// in column A.
        /// </summary>
        private RowDescriptor rowDescriptor(Row row)
        {
            var cellA = row.OfType<Cell>().FirstOrDefault();
            return rowDescriptor(cellA);
        }
        // ReSharper restore PossibleNullReferenceException

        private RowDescriptor rowDescriptor(Cell cellA)
        {
            // Returns null for a cell outside column A, for the ExcelUtils.signNotDynaRow marker,
            // or for text of 12 characters or fewer; anything longer is parsed as a RowDescriptor.
            if (!CellIsA(cellA))
                return null;
            if (ExcelUtils.signNotDynaRow == cellStringValue(cellA))
                return null;
            if (!cellValueValid(cellA, thisIsRD))
                return null;
            return new RowDescriptor(cellStringValue(cellA));
        }

        /// <summary>
        /// Longer than 12 separates a row descriptor from a bare 12-character template key.
        /// </summary>
        private bool thisIsRD(string s)
        {
            return s.Length > 12;
        }
        
        /// <summary>
        /// Writes the current row's data cells to a new dynamic sheet, and does the same for each
        /// following row that DynamicRowOf accepts. Rows with no data cells get no page. On return,
        /// the enumerator is on the rejected row or past the end.
        /// </summary>
        private void writeTurnableDynPages(RowDescriptor rdMaster, IEnumerator<Row> rows)
        {
            IList<Cell> cells = dataCells(rows.Current).ToList();
            do
            {
                if (cells.Any())
                {
                    var dynaPageNo = docManager.appendDynaSheet(rdMaster.RowKey);
                    writeXLCells(rdMaster, cells, dynaPageNo, 0);
                }
            } while (DynamicRowOf(rdMaster, rows, out cells));
        }

        /// <summary>
        /// Like writeTurnableDynPages, but each accepted row gets a new dynamic row on the given
        /// page and is written at that row number.
        /// </summary>
        private void writeDynaRows(RowDescriptor rdMaster, IEnumerator<Row> rows, int pageNo)
        {
            IList<Cell> cells = dataCells(rows.Current).ToList();
            do
            {
                if (cells.Any())
                {
                    var rowNo = getDynaRowNo(rdMaster.RowKey, pageNo);
                    writeXLCells(rdMaster, cells, pageNo, rowNo);
                }
            } while (DynamicRowOf(rdMaster, rows, out cells));
        }

        /// <summary>
        /// Advances the shared enumerator, which also updates RowIterator.Eof for Excecute. A row
        /// with a valued column-A cell continues the block only when its descriptor has the same
        /// row key. A row without one continues while any of its first KeysCount data cells has
        /// text. The end of the sheet returns false.
        /// </summary>
        private bool DynamicRowOf(RowDescriptor rdMaster, IEnumerator<Row> rows, out IList<Cell> dataCells)
        {
            dataCells = null;
            if (rows.MoveNext())
            {
                var cells = rows.Current.OfType<Cell>().ToList();
                var cellA = cells.FirstOrDefault();
                dataCells = this.dataCells(cells).ToList();
                if (CellIsA(cellA) && null != cellA.CellValue)
                {
                    var rdDynamic = rowDescriptor(cellA);
                    return null != rdDynamic && rdMaster.sameRowKey(rdDynamic);
                }
                return AllCellsValid(rdMaster, dataCells);
            }
            return false;
        }

        /// <summary>
        /// Appends a dynamic row and takes the last entry of the part's dynamics list as the new
        /// row's number.
        /// </summary>
        private int getDynaRowNo(string RowKey, int pageNo)
        {
            var dynaStruct = appendDynaRow(RowKey, pageNo);
            return dynaStruct.GetDynamicsList().Last();
        }

        /// <summary>
        /// True when any of the first KeysCount data cells has text. With KeysCount 3 and cells "",
        /// "5" it returns true; a row with no cells returns false.
        /// </summary>
        private bool AllCellsValid(RowDescriptor rdMaster, IEnumerable<Cell> dtCells)
        {
            if (!dtCells.Any())
                return false;
            bool cellValid = false;
            for (int i = 0; i < rdMaster.KeysCount && i < dtCells.Count(); i++)
            {
                var dtCell = dtCells.ElementAt(i);
                cellValid = cellValid || cellValueValid(dtCell, s => !string.IsNullOrEmpty(s));
            }
            return cellValid;
        }

        private IEnumerable<Cell> dataCells(Row r)
        {
            return dataCells(r.OfType<Cell>());
        }

        /// <summary>
        /// Drops the leading cell only when it is in column A. A row whose A cell is missing from
        /// the XML keeps all its cells, so data columns still line up with the descriptor's keys.
        /// </summary>
        private IList<Cell> dataCells(IEnumerable<Cell> cells)
        {
            var empty = _emptyCells;
            var first = cells.FirstOrDefault();
            return (null == first
                        ? empty
                        : CellIsA(first) ? cells.Skip(1) : cells).ToList();
        }

        /// <summary>
        /// A prefix match: sheet "Part 1{2}" is cut to "Part 1", which also matches a part
        /// captioned "Part 10".
        /// </summary>
        protected bool ReportPartExists(IList<B2ReportPart> parts, Sheet xlSheet)
        {
            string name = xlSheet.Name;
            if (string.IsNullOrEmpty(name))
                return false;
            var doubleKey = name.IndexOf("{");
            var localName = doubleKey > 0 ? name.Substring(0, doubleKey) : name;
            var filtered = parts.Where(w => extractCaption(w).StartsWith( localName )).ToList();
            return filtered.Any();
        }

        private IB2Dynamic appendDynaRow(string rowKey, int pageNo)
        {
            return docManager.appendDynaRow(rowKey, pageNo);
        }

        protected bool saveImport()
        {
            return docManager.saveImport();
        }

        /// <summary>
        /// Clears the selected parts and resets the document's check status before any new values
        /// are written.
        /// </summary>
        protected void clearContent(IList<ExcelSheetTemplateBind> selectedBinds)
        {
            docManager.ClearParts(selectedBinds.Select(s => s.KeyTemplate).ToArray());
            docManager.clearDocCheckStatus();
        }

        /// <summary>
        /// Matches sheet names by case-insensitive prefix. When several sheets match, the rows of
        /// the last one with SheetData are returned; with no match, an empty list is returned.
        /// Unlike extractRowsSAX, this reads rows through the loaded worksheet DOM.
        /// </summary>
        public IEnumerable<Row> dataRows(string nameStartsWitn)
        {
            IEnumerable<Row> rows = null;
            var xlSheets = this.xlSheets.OfType<Sheet>()
                                        .Where(s => s.Name.Value.ToUpper().StartsWith(nameStartsWitn.ToUpper()));
            foreach (var sh in xlSheets)
            {
                var wsPart = (WorksheetPart)xlDoc.WorkbookPart.GetPartById(sh.Id);
                var sheetData = null == wsPart ? null : wsPart.Worksheet.GetFirstChild<SheetData>();
                if (null != sheetData)
                {
                    rows = sheetData.Elements<Row>();
                }
            }
            return rows ?? new List<Row>();
        }

        /// <summary>
        /// False for a null cell, empty text or a null predicate; otherwise the predicate decides.
        /// </summary>
        private bool cellValueValid(Cell cell, Func<string, bool> term)
        {
            bool result = false;
            if (null != cell)
            {
                var strValue = cellStringValue(cell);
                result = !string.IsNullOrEmpty(strValue) && null != term && term(strValue);
            }
            return result;
        }

        /// <summary>
        /// For a shared-string cell, the parsed InnerText is an index into LstSharedItems, so a
        /// cell with t="s" and value 3 gives the fourth shared string. Other cells, or an index
        /// that does not parse, return the raw CellValue text, so numbers and dates come back as
        /// stored.
        /// </summary>
        private string cellStringValue(Cell cell)
        {
            if (null == cell)
                return string.Empty;
            string value = string.Empty;
            if ((null != cell.DataType) && (CellValues.SharedString == cell.DataType))
            {
                var index = -1;
                if (int.TryParse((cell.InnerText), out index))
                {
                    value = LstSharedItems[index];
                    return value;
                }
            }
            return null != cell.CellValue 
                        ? cell.CellValue.Text : string.Empty;
        }

        private IList<string> _lstSharedItems;
        /// <summary>
        /// Loaded on first use and then kept for the life of the importer.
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
        /// Keeps table order so list positions match shared-string indexes. Uses the item's Text
        /// element first, then InnerText, which joins the runs of rich text that has no direct Text
        /// child, then InnerXml.
        /// </summary>
        private IList<string> loadSharedItems()
        {
            var lstStr = new List<string>();
            foreach (SharedStringItem item in xlSharedTable.OfType<SharedStringItem>())
            {
                var cellText = null != item.Text
                                   ? item.Text.Text
                                   : null != item.InnerText
                                         ? item.InnerText
                                         : null != item.InnerXml
                                               ? item.InnerXml
                                               : string.Empty;
                lstStr.Add(cellText);
            }
            return lstStr;
        }

        /// <summary>
        /// Looks up the cell type by the first 12 characters of the key. A "D" cell holding an
        /// Excel serial number becomes dd.MM.yyyy, so 1 gives 31.12.1899. An "N" cell is passed to
        /// ExcelUtils.decimalAccuracyCorrect with 6. Text that does not parse as a decimal, or any
        /// other type, is returned unchanged.
        /// </summary>
        private string xlValueToString(string cellKey, string text)
        {
            decimal number;
            var cellInfo = B2CellInfoList.Instance.GetCell(docManager.ReportID, 
                                                           cellKey.Substring(0, 12));
            if ("D" == cellInfo.TypeCell)
            {
                if (decimal.TryParse(text, out number))
                {
                    text = DateTime.FromOADate((double)number).ToString("dd.MM.yyyy");
                }
            }else if ("N" == cellInfo.TypeCell) 
            {
                if (decimal.TryParse(text, out number))
                {
                    text = ExcelUtils.decimalAccuracyCorrect(number, 6);
                }
            }
            return text;
        }
    
        /// <summary>
        /// Wraps a row enumerator and advances once on construction, so Current and Eof are valid
        /// immediately. Eof is updated on every MoveNext, including calls made through the
        /// IEnumerator parameter of the dynamic-row writers.
        /// </summary>
        private class RowIterator<T> : IEnumerator<T> 
        {
            private readonly IEnumerator<T> Enumerator;
            private bool _eof;

            public RowIterator(IEnumerator<T> enumerator)
            {
                Enumerator = enumerator;
                MoveNext();
            }

            public void Dispose()
            {
                Enumerator.Dispose();
            }

            public bool MoveNext()
            {
                _eof = !Enumerator.MoveNext();
                return !_eof;
            }

            public void Reset()
            {
                Enumerator.Reset();
            }

            object System.Collections.IEnumerator.Current
            {
                get { return Enumerator.Current; }
            }

            public T Current
            {
                get { return Enumerator.Current; }
            }

            public bool Eof
            {
                get { return _eof; }
            }
        }
    }
}
