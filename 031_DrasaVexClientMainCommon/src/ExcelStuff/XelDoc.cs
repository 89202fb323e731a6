/*
 * Wraps an Open XML SpreadsheetDocument in one of two modes set by its factory. OpenForImport
 * opens an existing package and builds an XelSheet for every sheet entry, along with a shared
 * strings table. CreateForExport starts an empty workbook with a minimal stylesheet, which
 * AddSheet and the AddStyle methods then extend. The styles are kept only in export mode, so the
 * style methods and the saving in Dispose rely on CreateForExport having been used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace DrasaVex.Client.Main.Common.ExcelStuff
{
    /// <summary>
    /// One .xlsx workbook opened for reading its sheets (import) or built sheet by sheet with its own
    /// styles (export); Dispose writes an exported workbook and closes the file.
    /// </summary>
    public class XelDoc : IDisposable
    {
        public SpreadsheetDocument Document;
        public EnXelMode Mode;
        public XelSharedStringsTable StringsTable;
        public List<XelSheet> Sheets = new List<XelSheet>();
        private Stylesheet fStyles;

        public static XelDoc OpenForImport(string aFileName, bool aEditable = false)
        {
            // aEditable defaults to false, so the package opens read-only unless the caller asks
            // otherwise.
            var result = new XelDoc { Mode = EnXelMode.Import, Document = SpreadsheetDocument.Open(aFileName, aEditable) };
            var wb = result.Document.WorkbookPart;
            result.StringsTable = XelSharedStringsTable.CreateFrom(result.Document);
            // Sheets in workbook order, each with its info element.
            foreach (var sheet in wb.Workbook.Descendants<Sheet>())
                result.Sheets.Add(new XelSheet((WorksheetPart)wb.GetPartById(sheet.Id), result) { SheetInfo = sheet });
            return result;
        }

        public static XelDoc CreateForExport(string aFileName)
        {
            var result = new XelDoc { Mode = EnXelMode.Export, Document = SpreadsheetDocument.Create(aFileName, SpreadsheetDocumentType.Workbook) };
            var wb = result.Document.AddWorkbookPart();
            wb.Workbook = new Workbook(new Sheets());
            // The defaults every workbook needs: font 0, fills 0 (none) and 1 (gray125), border 0, cell format 0.
            result.fStyles = new Stylesheet(
                new Fonts(new Font(new FontSize { Val = 11 }, new FontName { Val = "Calibri" })),
                new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }),
                          new Fill(new PatternFill { PatternType = PatternValues.Gray125 })),
                new Borders(new Border(new LeftBorder(), new RightBorder(), new TopBorder(), new BottomBorder(), new DiagonalBorder())),
                new CellFormats(new CellFormat { FontId = 0, FillId = 0, BorderId = 0 }));
            wb.AddNewPart<WorkbookStylesPart>().Stylesheet = result.fStyles;
            // Export starts with no shared string part. The cast selects the SharedStringTablePart
            // overload, because a bare null would be ambiguous against the SpreadsheetDocument
            // overload.
            result.StringsTable = XelSharedStringsTable.CreateFrom((SharedStringTablePart)null);
            return result;
        }

        public XelSheet AddSheet(string aName)
        {
            var wb = Document.WorkbookPart;
            var part = wb.AddNewPart<WorksheetPart>();
            part.Worksheet = new Worksheet(new SheetData());
            var sheets = wb.Workbook.GetFirstChild<Sheets>();
            // The new SheetId is one above the largest in use, or 1 when there are none; for
            // example, ids 1, 2 and 5 give 6.
            uint id = sheets.Elements<Sheet>().Select(s => s.SheetId.Value).DefaultIfEmpty(0u).Max() + 1;
            // The relationship id ties this sheet entry to its newly added worksheet part.
            var info = new Sheet { Id = wb.GetIdOfPart(part), SheetId = id, Name = aName };
            sheets.Append(info);
            var result = new XelSheet(part, this) { SheetInfo = info };
            Sheets.Add(result);
            return result;
        }

        public uint AddStyleFont(Font aFont) { return Append(fStyles.Fonts, aFont); }
        public uint AddStyleFill(Fill aFill) { return Append(fStyles.Fills, aFill); }
        public uint AddStyleBorder(Border aBorder) { return Append(fStyles.Borders, aBorder); }
        /// <summary>
        /// The index of the new cell format is returned typed as EnXelCellFormat.
        /// </summary>
        public EnXelCellFormat AddStyleCellFormat(CellFormat aFormat) { return (EnXelCellFormat)Append(fStyles.CellFormats, aFormat); }

        /// <summary>
        /// Returns the zero-based index of the new item, which is what style references use; for
        /// example, with the default font present, the first added font makes count 2 and returns
        /// 1.
        /// </summary>
        private static uint Append(OpenXmlCompositeElement aList, OpenXmlElement aItem)
        {
            aList.Append(aItem);
            uint count = (uint)aList.ChildElements.Count;
            // Keeps the count attribute equal to the number of children after each append.
            aList.SetAttribute(new OpenXmlAttribute("count", "", count.ToString()));
            return count - 1;
        }

        public void Dispose()
        {
            // A second Dispose returns here, because Document is set to null below.
            if (Document == null)
                return;
            if (Mode == EnXelMode.Export)
            {
                foreach (var sheet in Sheets)
                {
                    // Each sheet's started row is committed before its worksheet is saved.
                    sheet.CommitStartedRow();
                    sheet.WsPart.Worksheet.Save();
                }
                fStyles.Save();
                Document.WorkbookPart.Workbook.Save();
            }
            Document.Dispose();
            Document = null;
        }
    }
}
