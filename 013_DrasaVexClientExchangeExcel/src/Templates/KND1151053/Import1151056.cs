/*
 * Imports one worksheet into the document store, treating each change of the column A value as the
 * start of a new record page. Columns A–J of the row that opens a page are written to part 07.
 * Every row that has a column A value also adds cells to the tabular parts 3 and 31. These cells
 * are held in memory and saved only after all rows are read. The constructor builds the column
 * maps and the empty buffers, and `execute` then reads the rows, clears the old data, writes each
 * row in sheet order and finally saves pages and buffers.
 */
#define LOG


using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Client.Exchange.Excel.Common;
using NLog;
using Microsoft.Practices.ObjectBuilder2;
// ReSharper disable InconsistentNaming

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151053
{
    public class Import1151056 : TemplateImporter
    {
        /// <summary>
        /// Column A value of the page now being filled; `execute` resets it to empty so the first
        /// row with a value opens a page.
        /// </summary>
        private string currUnicNo;
        /// <summary>
        /// 1-based position among the extracted rows, counted even for rows skipped for an empty
        /// column A, and stored as `rowNum` in the tabular records.
        /// </summary>
        private int rowCounter; 
        /// <summary>
        /// Full column map, split by `bigDataPart` into `Part07`, `Part3` and `Part31`.
        /// </summary>
        private ColRefDBType[] ColRefTypes;
        private ColRefDBType[] Part3;
        private ColRefDBType[] Part31;
        private ColRefDBType[] Part07;
        private readonly string[] Parts = new[]
        {
            "07"
        };

        /// <summary>
        /// Order matters: index 0 is part 3 and index 1 is part 31 in `setColRefsDBs` and
        /// `addBigRows`.
        /// </summary>
        private readonly string[] bigParts = {"3", "31"};
        /// <summary>
        /// Buffers per tabular part until `saveBigData`; lookups match on the part string only.
        /// </summary>
        private Dictionary<PartID, List<B2BGLinearStruct>> bigData;
        private struct PartID
        {
            public string part;
            public int partID;
        }


        /// <summary>
        /// If the template cannot be opened the import is not run and false is returned; otherwise
        /// the stream and document are disposed even when the exchange throws.
        /// </summary>
        public static bool execImport(ExcelRepParams Rp)
        {
            var imported = false;
            FileStream fs;
            var xlDoc = ExcelImporter.TryOpenXlDocument(Rp.templatePath, out fs);
            if (xlDoc != null && fs != null && fs.CanRead)
                try
                {

                    imported = new ProgressBarController(new Import1151056(xlDoc, Rp)).execExchange();
                }
                finally
                {
                    fs.Dispose();
                    xlDoc.Dispose();
                }

            return imported;
        }

        public Import1151056(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
            : base(xlDoc, Rp)
        {
            setColRefsDBs();
            setBigDataRows();
        }

        protected override bool formatIsValid()
        {
            var result =
                true;

            return result;
        }

        protected override sheetDescriptor[] setSheetDescriptors()
        {
            return new[]
            {
                new sheetDescriptor {Name = Report1151056.sheetNames[0], startRowNo = 3},
            };
        }

        void clearParts()
        {
            docManager.ClearParts(Parts);
            docManager.ClearBigDataParts(bigParts);
        }

        public override bool execute()
        {
            // A missing sheet returns false before any stored data is cleared.
            var xlSh = xlSheets.OfType<Sheet>()
                .FirstOrDefault(sh => Report1151056.sheetNames[0] == sh.Name);
            if (null == xlSh) return false;
            var result = false;
            var lastRowNo = 3;

            var rows = extractRows(xlSh, lastRowNo).ToList();
            setProgressController(rows.Count(), 80);

            // Old data is cleared only after the rows are read, so an import replaces earlier
            // content rather than appending to it.
            clearParts();

            currUnicNo = string.Empty;
            rowCounter = 1;
            try
            {
                rows.ForEach(
                    r =>
                    {
                        writeRow(r);
                        rowCounter++;
                    });
                // The result becomes true only if every row and both saves finish without an
                // exception; progress still reaches 100 in the `finally` block.
                afterAllRowsWrited();
                result = true;
            }
            finally
            {
                progressAdvance(100);
            }
            return result;
        }

        protected void afterAllRowsWrited()
        {
            saveImport();
            progressAdvance(90);
            saveBigData();
        }

        /// <summary>
        /// Only cells with values are kept. A row with an empty column A is skipped entirely, so it
        /// adds no tabular records either. For example, rows with A = "1", "1", "2" open pages at
        /// rows 1 and 3, and all three rows add records with rowNo 1, 2 and 3.
        /// </summary>
        protected void writeRow(Row r)
        {
            var vals = r.OfType<Cell>()
                .Where(cellHasValue).ToList();
            var unicNo = extractColumnValue(vals, "A");
            if (string.IsNullOrEmpty(unicNo)) return;
            if (unicNo != currUnicNo)
            {
                currUnicNo = unicNo;
                newPage(vals);
                ProgressInc();
            };

            addBigRows(rowCounter, vals);
        }

        protected void setColRefsDBs()
        {

            // For parts 3 and 31 the second argument is parsed as the integer column number of the
            // tabular record; for part 07 it is the key handed to page storage. Columns BD to BM
            // are not mapped, so their cells are ignored.
            ColRefTypes = new ColRefDBType[]
            {
            // раздел 07

            crt("A",      "070000400003","",    "", null, null)
            ,crt("B",      "070000600003","",    "", null,null)
            ,crt("C",      "070000700003","",    "", null, null)
            ,crt("D",      "070001600003","",    "", null, null)
            ,crt("E",      "070000900003","",    "", null, null)
            ,crt("F",      "070000800003","",    "", null, null)
            ,crt("G",      "070001000003","",    "", null, null)
            ,crt("H",      "070001300003","",    "D", null, null)
            ,crt("I",      "070001400003","",    "", null, null)
            ,crt("J",      "070001200003","",    "", null, null)
            // раздел 3
            ,crt("K",      "2","3","", null, null)
            ,crt("L",      "3","3","", null, null)
            ,crt("M",      "4","3","", null, null)
            ,crt("N",      "5","3","", null, null)
            ,crt("O",      "6","3","", null, null)
            ,crt("P",      "7","3","D", null, null)
            ,crt("Q",      "8","3","", null, null)
            ,crt("R",      "9","3","D", null, null)
            ,crt("S",      "10","3","", null, null)
            ,crt("T",      "11","3","", null, null)
            ,crt("U",      "12","3","D", null, null)
            ,crt("V",      "13","3","", null, null)
            ,crt("W",      "14","3","", null, null)
            ,crt("X",      "15","3","D", null, null)
            ,crt("Y",      "16","3","", null, null)
            ,crt("Z",      "17","3","", null, null)
            ,crt("AA",      "18","3","", null, null)
            ,crt("AB",      "19","3","", null, null)
            ,crt("AC",      "20","3","", null, null)
            ,crt("AD",      "21","3","", null, null)
            // раздел 3.1
            ,crt("AE",      "3","31","", null, null)
            ,crt("AF",      "4","31","D", null, null)
            ,crt("AG",      "5","31","", null, null)
            ,crt("AH",      "6","31","D", null, null)
            ,crt("AI",      "7","31","", null, null)
            ,crt("AJ",      "8","31","", null, null)
            ,crt("AK",      "9","31","", null, null)
            ,crt("AL",      "10","31","", null, null)
            ,crt("AM",      "11","31","", null, null)
            ,crt("AN",      "12","31","", null, null)
            ,crt("AO",      "13","31","", null, null)
            ,crt("AP",      "14","31","", null, null)
            ,crt("AQ",      "15","31","", null, null)
            ,crt("AR",      "16","31","", null, null)
            ,crt("AS",      "17","31","", null, null)
            ,crt("AT",      "18","31","", null, null)
            ,crt("AU",      "19","31","", null, null)
            ,crt("AV",      "20","31","D", null, null)
            ,crt("AW",      "21","31","", null, null)
            ,crt("AX",      "22","31","", null, null)
            ,crt("AY",      "23","31","", null, null)
            ,crt("AZ",      "24","31","", null, null)
            ,crt("BA",      "25","31","", null, null)
            ,crt("BB",      "26","31","", null, null)
            ,crt("BC",      "27","31","D", null, null)
            ,crt("BN",      "28","31","", null, null)
            ,crt("BO",      "29","31","", null, null)
            ,crt("BP",      "30","31","", null, null)
            };

            // `Part07[0]` is column A, and `newPage` uses its key as the page key.
            Part07 = ColRefTypes.Where(w => string.IsNullOrEmpty(w.bigDataPart)).ToArray();

            Part3 = ColRefTypes.Where(w => bigParts[0] == w.bigDataPart).ToArray();
            Part31 = ColRefTypes.Where(w => bigParts[1] == w.bigDataPart).ToArray();
        }

        /// <summary>
        /// The page is appended under column A's key, and the mapped columns A–J present in the
        /// opening row are written at row index 0 of that page.
        /// </summary>
        void newPage(IList<Cell> row)
        {
            var unicKey = Part07[0].cellKey;
            var idxPage = appendDynoPage(unicKey);
            getJunction(row, Part07).ForEach(ct => cellStringValueToDB(ct, idxPage, 0));


        }

        /// <summary>
        /// Inner join on column letter: unmapped cells and mapped columns without a value both drop
        /// out, and the result keeps the order of the row's cells.
        /// </summary>
        IList<cellType> getJunction(IList<Cell> row, IList<ColRefDBType> part)
        {
            return (from c in row
                    join p in part on ExcelUtils.columnReference((string)c.CellReference) equals p.colRef
                    select new cellType {p = p, c = c}).ToList();
        }

        void addBigRows(int rowNo, IList<Cell> row)
        {
            var l3 = getJunction(row, Part3);
            var uin = string.Empty;
            if (l3.Any())
            {
                // `uin` is taken from column K only when K is the first matched part 3 cell;
                // otherwise it stays empty and part 31 gets an empty column 2.
                uin = Part3[0].colRef==l3[0].p.colRef ? cellStringValue(l3[0].c) : string.Empty;
                addBigData(bigParts[0],currUnicNo, 1,rowNo);
                l3.ForEach(l => addBigData(l.c, l.p, rowNo));
            }

            var l31 = getJunction(row, Part31);
            if (l31.Any())
            {
                // Example: A = "5", K = "12", AE = "x" gives part 3 columns 1 = "5", 2 = "12" and
                // part 31 columns 1 = "5", 2 = "12", 3 = "x", all on the same rowNo.
                addBigData(bigParts[1], currUnicNo, 1, rowNo);
                addBigData(bigParts[1], uin, 2, rowNo);
                l31.ForEach(l => addBigData(l.c, l.p, rowNo));
            }
        }


        /// <summary>
        /// Cells whose value converts to empty are not recorded; all keys in `Part3` and `Part31`
        /// are numeric, so `int.Parse` succeeds.
        /// </summary>
        void addBigData(Cell cell, ColRefDBType crt, int rowNo)
        {
            var colNo = int.Parse(crt.cellKey);
            var value = cellStringValue(cell, crt);
            if (!string.IsNullOrEmpty(value)) addBigData(crt.bigDataPart, value, colNo, rowNo);

        }

        /// <summary>
        /// Creates one empty list per tabular part, tagged with the id from `docManager`; a
        /// duplicated name in `bigParts` would make `Add` throw.
        /// </summary>
        void setBigDataRows()
        {
            bigData = new Dictionary<PartID, List<B2BGLinearStruct>>();
            foreach (var bigPart in bigParts)
            {
                var partId = docManager.getBigDataPartID(bigPart);
                bigData.Add(new PartID{part = bigPart, partID = partId}, new List<B2BGLinearStruct>());
            }
        }

        /// <summary>
        /// Child coordinates are always 0. `First` throws if `part` has no buffer, which cannot
        /// happen for the parts listed in `bigParts`.
        /// </summary>
        void addBigData(string part, string value, int colNo, int rowNo)
        {
            var bg = new B2BGLinearStruct
            {
                childColNum = 0,
                childRowNum = 0,
                cellValue = value,
                rowNum = rowNo,
                colNum = colNo
            };
            bigData.First(f => part == f.Key.part).Value.Add(bg);

        }

        protected void saveBigData()
        {
            bigData.ForEach(data => docManager.saveBigDataPart(data.Key.part, data.Value));

        }
    }
}
