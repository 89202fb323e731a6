/*
 * Imports a filled purchase or sale book, or an invoice log, from an Excel file into the
 * document's dynamic table rows. execImport picks a Books subclass by form number and builds the
 * dialog settings from the sheets it scans. After the user confirms, it runs the import. For each
 * sheet that assignDialogSetting found, getStartCellRef locates the header row, and BH records the
 * column mapping and the first data cell. execute then walks the book descriptors in order and
 * writes each non-empty Excel row as a new dynamic row. Cell handlers such as numDat split
 * combined values using the current book's splitter and write them at the row index that
 * writeNewDynaRow reported.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Exchange.Excel.Books.Helpers;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Interface.MessageBox;
using DrasaVex.Client.Main.Common.ExcelExchange;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using xl = DocumentFormat.OpenXml.Spreadsheet;

namespace DrasaVex.Client.Exchange.Excel.Books {
    public abstract class Books : TemplateImporter
    {
        /// <summary>
        /// Separates both several values inside one Excel cell and several target keys inside one
        /// cellKey, e.g. "A;B".
        /// </summary>
        protected const char chRowSplitter = ';';
        protected const string strRowSplitter = ";";
        private BookHelper _bh;
        /// <summary>
        /// Number of the dynamic row just created by writeNewDynaRow; every cell handler writes at
        /// this row, so it must be set before they run.
        /// </summary>
        protected int idxRow;
        /// <summary>
        /// Set by execute for each book before its rows are written, so getSplitter reads that
        /// book's settings.
        /// </summary>
        private BookInfo currentBookInfo;

        protected abstract BookHelper createBookHelper();

        /// <summary>
        /// Returns null when the file cannot be opened, the dialog is cancelled or an exception is
        /// logged. It returns false when no book had rows and true when rows were written.
        /// </summary>
        public static bool? execImport(ExcelRepParams Rp, Func<DialogSetting, bool> importDialog)
        {
            bool? retVal = null;
            var src = Common.ExcelImporter.TryOpenXlDocument(Rp.templatePath, out FileStream fs);
            if (null != src && null != fs && fs.CanRead)
            {
                try
                {
                    var format = int.Parse(Rp.docFormNum);
                    // The form number chooses the importer; 1089 and 803 both map to
                    // LogFacturaInvoice.
                    Books wb = 
                        1089 == format
                        ? new LogFacturaInvoice(src, Rp)
                        : 1085 == format
                        ? new _2026.PurchaseBook_1085(src, Rp)
                        : 1086 == format
                        ? new _2026.PurchaseBookAddPage_1086(src, Rp)
                        : 1087 == format
                        ? new _2026.SaleBook_1087(src, Rp)
                        : 1088 == format
                        ? new _2026.SaleBookAddPage_1088(src, Rp)
                        : 597 == format
                        ? new PurchasesBook(src, Rp)
                        : 598 == format
                        ? new SalesBook(src, Rp)
                        : 801 == format
                        ? new PurchaseBookAddPage(src, Rp)
                        : 802 == format
                        ? new SaleBookAddPage(src, Rp)
                        : 803 == format
                        ? new LogFacturaInvoice(src, Rp)
                        : 1042 == format
                        ? new SaleBook1042(src, Rp)
                        : 1043 == format
                        ? new SaleBookAddPage1043(src, Rp)
                        : (Books)null;

                    var ds = new DialogSetting()
                    {
                        xlFileName = Rp.fileNames.First(),
                        OwnerForm = Rp.mainMenuForm,
                        activeKey = Rp.activeKey,
                        colSeparators = wb.BH.ColumnSeparators,
                        isPartEmpty = wb.IsDynRowEmpty
                    };

                    // For the invoice-log forms the dialog's code list is replaced by the template
                    // binds, pairing each template key with its Excel sheet name.
                    if (1089 == format || 803 == format)
                    {
                        ds.codeNames.Clear();
                        Rp.binds.ForEach(b => ds.codeNames.Add(new codeName()
                        {
                            code = b.KeyTemplate,
                            name = b.ExcelSheetName
                        }));
                    }

                    // assignDialogSetting scans the sheets and fills BH's dynamic matches;
                    // getFromDialogSetting must follow only after the user accepts.
                    wb.assignDialogSetting(ds);
                    if (importDialog(ds))
                    {
                        wb.getFromDialogSetting(ds);
                        retVal = wb.execWithSplash();
                    }
                }
                catch (Exception e)
                {
                    Common.ExcelExchange.errorToLogger(e, "Ошибка загрузки документа из Excel - файла");
                }
                finally
                {
                    // The stream and document are released on every path once opened, including
                    // after a logged exception.
                    fs.Dispose();
                    src.Dispose();
                }
            }
            return retVal;
        }


        public Books(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) { }

        public Books(SpreadsheetDocument xlDoc) : base(xlDoc) { }


        /// <summary>
        /// Created on first access through the subclass's createBookHelper and then reused for the
        /// object's lifetime.
        /// </summary>
        public BookHelper BH
        {
            get
            {
                if (null == _bh)
                {
                    _bh = createBookHelper();
                }
                return _bh;
            }
        }

        protected char getSplitter(string colRef, char defValue = ' ') => BH.getSplitter(currentBookInfo, colRef, defValue);

        /// <summary>
        /// Always returns two trimmed strings. With idxLastCol 0, "12 01.02.2020" split by ' '
        /// gives ["12","01.02.2020"], and "a b c" gives ["a b","c"]. A single part "abc" gives
        /// ["abc",""]. With idxLastCol 1, "Rub,643,x" split by ',' gives ["Rub,643","643"], because
        /// the first element joins all but the last part.
        /// </summary>
        protected string[] extractTwo(string S, char splitter, int idxLastCol = 0)
        {
            string[] retVal = new string[] { string.Empty, string.Empty };
            var parts = S.Split(splitter);
            var numberOfParts = parts.Count();
            var ivalue = idxLastCol == 0
                ? numberOfParts > 1 ? parts.Last() : numberOfParts > 1 ? parts.Last() : string.Empty
                : numberOfParts > idxLastCol ? parts[idxLastCol] : string.Empty;
            retVal[1] = ivalue.Trim();
            retVal[0] = (1 == numberOfParts || 2 == numberOfParts)
                ? parts.First().Trim()
                : string.Join(splitter.ToString(), parts.Take(numberOfParts - 1).Select(s => s.Trim()));
            return retVal;
        }

        private void writeData(cellType ct, string[] vals)
        {
            // Nothing is written when every value is empty.
            if (vals.All(string.IsNullOrEmpty))
                return;
            var cellKeys = ct.p.cellKey.Split(chRowSplitter);
            // Zip pairs keys and values up to the shorter list, so a single value fills only the
            // first key; duplicate keys make ToDictionary throw.
            var dict = cellKeys.Zip(vals, (k, v) => new cj<string, string>(k, v)).ToDictionary(d => d.key, d => d.value);
            setCellValues(dict, idxRow);
        }

        protected void numDat(cellType ct)
        {
            writeData(ct, extractTwo(cellStringValue(ct.c), getSplitter(ct.p.colRef, ' '), 0));
        }

        protected void innKpp(cellType ct)
        {
            writeData(ct, extractTwo(cellStringValue(ct.c), getSplitter(ct.p.colRef, ' '), 0));
        }

        protected void moneyNameCode(cellType ct)
        {
            var delim = getSplitter(ct.p.colRef, ' ');
            // A space-separated value such as "Rub 643" can hold extra words, so the code is taken
            // from the last part for spaces and from index 1 for any other splitter.
            writeData(ct, extractTwo(cellStringValue(ct.c), delim, ' ' == delim ? 0 : 1));
        }

        protected void moneyOnlyCode(cellType ct)
        {
            var delim = getSplitter(ct.p.colRef, ' ');
            var parts = extractTwo(cellStringValue(ct.c), delim, ' ' == delim ? 0 : 1);
            // extractTwo always returns two items, so only the code, its last item, is written to
            // the first cell key.
            if (parts.Any())
            {
                writeData(ct, new string[] { parts.Last() });
            }
        }

        /// <summary>
        /// Splits a multi-value cell on ';', e.g. "1;2" gives ["1","2"].
        /// </summary>
        protected string[] extractAsRows(cellType ct)
        {
            var str = cellStringValue(ct.c);
            return str.Split(chRowSplitter);
        }

        /// <summary>
        /// For "1 01.01.2020;2 02.01.2020" the first cell key gets "1;2" and the second
        /// "01.01.2020;02.01.2020". cellKey must name at least two keys.
        /// </summary>
        protected void multNumDat(cellType ct)
        {
            var S = cellStringValue(ct.c);
            if (string.IsNullOrEmpty(S))
                return;
            var datawheres = new List<string>();
            var numbers = new List<string>();
            string[] dat;
            string[] a;
            var texts = extractAsRows(ct);
            foreach (string text in texts)
            {
                dat = extractTwo(text, getSplitter(ct.p.colRef, ' '), 0);
                datawheres.Add(extractStrOrEmpty(0, dat));
                numbers.Add(extractStrOrEmpty(1, dat));
            }
            a = ct.p.cellKey.Split(chRowSplitter);
            var curRow = idxRow;
            setCellValues(new Dictionary<string, string>() { { a[0], string.Join(strRowSplitter, datawheres) }, { a[1], string.Join(strRowSplitter, numbers) } }, curRow);
        }

        protected void multDate(cellType ct)
        {
            // Each ';'-separated piece is converted to dd.MM.yyyy text and the pieces are rejoined
            // with ';'.
            var cellStr = string.Join(strRowSplitter, extractAsRows(ct).Select(s => ExcelUtils.xlDateToStr(s, "dd.MM.yyyy")));
            setB2CellValue(cellStr, ct.p.cellKey, 0, idxRow);
        }

        protected void multNum(cellType ct)
        {
            // Each piece is formatted by ExcelDecimal8 and the results are rejoined with ';'.
            var cellStr = string.Join(strRowSplitter, extractAsRows(ct).Select(ExcelUtils.ExcelDecimal8));
            setB2CellValue(cellStr, ct.p.cellKey, 0, idxRow);
        }

        private string extractStrOrEmpty(int idx, string[] arr) => arr.Length > idx && !string.IsNullOrEmpty(arr[idx]) ? arr[idx] : string.Empty;

        public override bool execute()
        {
            bool retVal = false;
            // The first two characters of the dynamic row key are parsed as the table part number,
            // so the key must start with two digits.
            clearParts(int.Parse(keyDynRow.Substring(0, 2)));

            // Book index i must match descriptor index i; setSheetDescriptors builds the
            // descriptors from bookInfos in the same order.
            for (int i = 0; i < BH.bookInfos.Count(); i++)
            {
                currentBookInfo = BH.bookInfos[i];
                var tableRows = RowsByDescriptorIndex(i);
                if (tableRows.Any())
                {
                    tableRows.ForEach(r => writeRow(r, currentBookInfo));
                    // The result is true if at least one book had rows, even if others were empty.
                    retVal = true;
                }
            }

            assignErrorMessages();
            return retVal;
        }

        protected override void clearParts(params int[] Parts)
        {
            // When the helper keeps existing data, only an empty leading row is removed, so the
            // imported rows are appended after existing ones.
            if (BH.clearBeforeLoad)
            {
                base.clearParts(Parts);
            }
            else
            {
                docManager.deleteFirstRowIfEmpty(Parts);
            }
        }

        private void writeRow(Row R, BookInfo nfo)
        {
            // The row key is the first seven characters of the last column's cellKey.
            var firstContentCellRefKey = nfo.crts.Last().cellKey.Substring(0, 7);
            var filledCells = R.OfType<Cell>().Where(TemplateImporter.cellHasValue).ToList();
            if (filledCells.Any())
            {
                // The callback stores the new row's number in idxRow before the cell handlers for
                // that row use it.
                writeNewDynaRow(firstContentCellRefKey, filledCells, nfo.crts, 0, no => idxRow = no);
            }
        }

        protected override sheetDescriptor[] setSheetDescriptors()
        {

            return BH.bookInfos.Select(nfo => nfo.descriptor).ToArray();
        }

        /// <summary>
        /// Scans up to naxSearchTryCount rows for the header that firstRowFound2 accepts. Data
        /// starts one row below it, in the first matched column; a header in row 5 mapped to column
        /// "B" gives "B6". Without a match it returns "A" plus defaultFirstDataRowNo.
        /// </summary>
        private string getStartCellRef(Sheet sh)
        {
            bool foundFlag = false;
            int rowCounter = 0;

            var retVal = string.Empty;

            var cellRows = extractRowsSAX(sh, 1);
            foreach (Row r in cellRows)
            {
                rowCounter++;
                // Only non-empty cells count, keyed by their reference.
                var dict = r.OfType<Cell>()
                    .ToDictionary(c => c.CellReference.Value, c => cellStringValue(c))
                    .Where(d => !string.IsNullOrEmpty(d.Value))
                    .ToDictionary(p => p.Key, p => p.Value);

                foundFlag = (dict.Any() && BH.firstRowFound2(dict));
                if (foundFlag)
                {
                    // Records this sheet's column mapping in BH as a side effect; the returned
                    // reference uses its first column.
                    BH.createDynamicMatch(sh.Name, dict);
                    retVal = BH.DynamicMatch[sh.Name].First().Value + (1 + ExcelUtils.rowNumberOrZero(dict.First().Key)).ToString();
                    break;
                }

                if (rowCounter >= BH.naxSearchTryCount)
                {
                    break;
                }
            }
            if (!foundFlag)
            {
                retVal = "A" + BH.defaultFirstDataRowNo.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// When A1:A2 through E1:E2 are merged but F1:F2 is not, the descriptor whose normalized
        /// name matches the sheet supplies the row. Otherwise the first descriptor's row is used,
        /// or 1 when there are none.
        /// </summary>
        private int getStartRowNo(Sheet sh)
        {
            // if (A1:A2, B1:B2, C1:C2, D1:D2, E1:E2) then use inner number from sheetDescriptors

            var mergedCells = extractMergeCells(sh);
            if (null != mergedCells &&
                mergedCells.Any(mc => (string)mc.Reference == "A1:A2") &&
                mergedCells.Any(mc => (string)mc.Reference == "B1:B2") &&
                mergedCells.Any(mc => (string)mc.Reference == "C1:C2") &&
                mergedCells.Any(mc => (string)mc.Reference == "D1:D2") &&
                mergedCells.Any(mc => (string)mc.Reference == "E1:E2") &&
                !mergedCells.Any(mc => (string)mc.Reference == "F1:F2"))
            {
                var idx = sheetDescriptors.FindIndex(d => strNormalize(d.Name) == strNormalize(sh.Name));
                if (idx > -1)
                {
                    return sheetDescriptors[idx].startRowNo;
                }
            }
            return sheetDescriptors.Any() ? sheetDescriptors.First().startRowNo : 1;
        }

        /// <summary>
        /// Defaults to the first column key of the first book; subclasses may override it.
        /// </summary>
        protected virtual string keyDynRow
        {
            get
            {
                return BH.bookInfos.First().crts.First().cellKey;
            }
        }

        /// <summary>
        /// Passed to the dialog as isPartEmpty. An empty key, given or default, is reported as not
        /// empty.
        /// </summary>
        public bool IsDynRowEmpty(string rowKey = "")
        {
            var key = string.IsNullOrEmpty(rowKey) ? keyDynRow : rowKey;
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }

            return dynRowIsEmpty(key);
        }

        public override void getFromDialogSetting(DialogSetting ds)
        {
            // Applies the user's dialog choices to BH, then resets the descriptors so they match
            // the updated helper.
            BH.assignFromDialogSetting(ds);
            resetSheetDescriptors();
        }
        //Составляется список листов excel - документа
        public override void assignDialogSetting(DialogSetting ds)
        {
            var splash = xlRp.splash;
            splash?.Run("Подождите", "Идет подготовка к загрузке");

            IList<sheetDescriptor> descriptors = new List<sheetDescriptor>();
            foreach (Sheet xlSheet in xlSheets.Elements<Sheet>())
            {
                string name = xlSheet.Name;
                var firstDataCellRef = getStartCellRef(xlSheet);
                var startRowNo = ExcelUtils.rowNumberOrZero(firstDataCellRef);
                var startColRef = ExcelUtils.columnReference(firstDataCellRef);

                // Only the first letter of the start column is kept, and 'A' is used when the
                // reference has no letters.
                descriptors.Add(new sheetDescriptor(name, startColRef.Any() ? startColRef.First() : 'A', startRowNo, 0, null));
            }

            ds.descXlBooks = descriptors;
            splash?.Stop();
        }

        protected internal bool execWithSplash()
        {
            bool retVal = false;
            xlRp.splash?.Run("", "");
            xlRp.startDate = DateTime.Now;
            retVal = execute();
            // The import is saved only when execute wrote at least one row; startDate and endDate
            // bracket the whole run.
            if (retVal)
                saveImport();
            xlRp.endDate = DateTime.Now;

            xlRp.splash?.Stop();

            return retVal;
        }
    }
}
