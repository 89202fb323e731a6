/*
 * Builds a small report in memory with XLReportPart and ToXLReport, writes it with createXL, and
 * reads the cells back with the Open XML SDK to check their order and number format. The other
 * tests drive individual parts of the Excel import and export code: a book import given a file
 * that is not a workbook, reading rows across a gap in row indices, the export dialog's folder
 * check, the column-to-field maps of two sales book helpers, and writing to a folder that does not
 * exist. Files are written under folders from Programs.TempDir.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>013: a report built in memory (as the CRS/FATCA table reports are) written to an Excel workbook.</summary>
    public class ExcelExchangeTests
    {
        /// <summary>
        /// A report part made of a caption, a label and a two-column grid whose second column is
        /// right-aligned money; each row array holds an account and then a balance.
        /// </summary>
        class Section : XLReportPart
        {
            public Section(string caption, params string[][] rows) : base(caption)
            {
                var data = new B2RowCollection();
                int i = 0;
                // Rows are keyed by their 1-based position as text ("1", "2"), counted by the
                // pre-increment.
                foreach (var r in rows)
                    data.Rows.Add((++i).ToString(), new B2Row { IsVisible = true, Columns = new List<B2Cell> { createCell(r[0]), createCell(r[1], "N", CellAlignmentEnum.Right, CellTypeEnum.MoneyWithFraction) } });
                // The label is appended before the grid, which is why it is the first text on the
                // sheet.
                appendControl(createLabel("Сведения о счетах"));
                appendControl(createGrid(data, new List<B2GridColumn> { createColumn(60, "Номер счета"), createColumn(90, "Остаток", CellAlignmentEnum.Right, CellTypeEnum.MoneyWithFraction) }));
            }
        }

        class Report : ToXLReport
        {
            /// <summary>
            /// A single part is given, so the sheet is found under the part's caption.
            /// </summary>
            protected override void createParts() => xlReport.Parts.Add(new Section("Счета", new[] { "40817810", "1234.5" }, new[] { "40702810", "7" }));
        }

        /// <summary>
        /// Reads the named sheet's cells in document order and resolves shared strings through the
        /// table and inline strings from the cell; empty texts are dropped so blank cells do not
        /// shift the expected list.
        /// </summary>
        static List<string> SheetTexts(string path, string sheetName)
        {
            using (var doc = SpreadsheetDocument.Open(path, false))
            {
                var wb = doc.WorkbookPart;
                var sheet = wb.Workbook.Descendants<Sheet>().Single(s => s.Name == sheetName);
                // A workbook need not have a shared string table, hence the null-conditional; the
                // table is indexed only for cells typed as shared strings.
                var shared = wb.SharedStringTablePart?.SharedStringTable.Elements<SharedStringItem>().Select(s => s.InnerText).ToList();
                return ((WorksheetPart)wb.GetPartById(sheet.Id)).Worksheet.Descendants<Cell>()
                    .Select(c => c.DataType?.Value == CellValues.SharedString ? shared[int.Parse(c.CellValue.Text)]
                               : c.DataType?.Value == CellValues.InlineString ? c.InlineString.InnerText
                               : c.CellValue?.Text)
                    .Where(t => !string.IsNullOrEmpty(t)).ToList();
            }
        }

        [Fact]
        public void ReportIsWrittenToAnExcelSheet()
        {
            var path = Path.Combine(Programs.TempDir(), "report.xlsx");
            Assert.True(new Report().createXL(path));
            var texts = SheetTexts(path, "Счета");
            // The label, the two headers, then each row's account and balance, with 1234.5 and 7
            // as given and not padded to fixed decimals.
            Assert.Equal(new[] { "Сведения о счетах", "Номер счета", "Остаток", "40817810", "1234.5", "40702810", "7" }, texts.ToArray());
        }

        [Fact]
        public void NumbersAreWrittenWithADotUnderTheRussianCulture()
        {
            var path = Path.Combine(Programs.TempDir(), "report-ru.xlsx");
            var culture = Thread.CurrentThread.CurrentCulture;
            // ru-RU uses a comma as its decimal separator, so a number formatted with the thread
            // culture would read 1234,5.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            // The culture is restored in finally so later tests on this thread keep theirs.
            try { Assert.True(new Report().createXL(path)); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Contains("1234.5", SheetTexts(path, "Счета"));
        }

        [Fact]
        public void BookImportOfAFileThatIsNotAWorkbookStopsBeforeTheDialog()
        {
            var path = Path.Combine(Programs.TempDir(), "book.xlsx");
            File.WriteAllText(path, "не книга Excel");
            bool asked = false;
            var rp = new DrasaVex.Client.Exchange.Excel.ExcelRepParams { fileNames = new[] { path }, docFormNum = "598" };
            // The callback stands in for the dialog; execImport returns null and never calls it
            // when the file cannot be opened as a workbook.
            Assert.Null(DrasaVex.Client.Exchange.Excel.Books.Books.execImport(rp, ds => asked = true));
            Assert.False(asked);
        }

        /// <summary>
        /// A minimal TemplateImporter that accepts any format and describes no sheets; it only
        /// exposes extractRowsSAX for the first sheet.
        /// </summary>
        class RowReader : TemplateImporter
        {
            public RowReader(SpreadsheetDocument doc) : base(doc) { }
            protected override bool formatIsValid() => true;
            protected override sheetDescriptor[] setSheetDescriptors() => new sheetDescriptor[0];
            public override bool execute() => true;
            public IEnumerable<Row> From(int startRowNo) => extractRowsSAX(xlSheets.Elements<Sheet>().First(), startRowNo);
        }

        [Fact]
        public void ImportReadsTheRowsAfterABlankRowBeforeTheStartRow()
        {
            var path = Path.Combine(Programs.TempDir(), "rows.xlsx");
            using (var doc = SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var wb = doc.AddWorkbookPart();
                wb.Workbook = new Workbook();
                var ws = wb.AddNewPart<WorksheetPart>();
                ws.Worksheet = new Worksheet(new SheetData(new Row { RowIndex = 1 }, new Row { RowIndex = 5 }, new Row { RowIndex = 6 }));   // row 4 is blank, so not stored
                wb.Workbook.AppendChild(new Sheets(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = "Лист1" }));
            }
            using (var doc = SpreadsheetDocument.Open(path, false))
                Assert.Equal(new uint[] { 5, 6 }, new RowReader(doc).From(5).Select(r => r.RowIndex.Value).ToArray());
        }

        /// <summary>The export dialog's check on OK that its folder takes files (formExcelExport.wrongPath) leaves a user's «1.txt» there.</summary>
        [Fact]
        public void ExportFolderCheckLeavesTheUsersFilesThere()
        {
            var dir = Programs.TempDir();
            File.WriteAllText(Path.Combine(dir, "1.txt"), "мой файл");
            using (var form = new DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs.formExcelExport())
            {
                // The field and the method are private, so they are reached by reflection.
                const BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
                ((System.Windows.Forms.Control)form.GetType().GetField("edExportFolder", own).GetValue(form)).Text = dir;
                Assert.False((bool)form.GetType().GetMethod("wrongPath", own).Invoke(form, null));
            }
            // The folder still holds only the user's file, with its content unchanged.
            Assert.Equal(new[] { "1.txt" }, Directory.GetFiles(dir).Select(Path.GetFileName).ToArray());
            Assert.Equal("мой файл", File.ReadAllText(Path.Combine(dir, "1.txt")));
        }

        /// <summary>
        /// The 2026 VAT return's sales book sheets (sections 9 and 9.1, NDS_1083): no two columns go to one field, so an intermediary's
        /// name in J does not land on the unit code of AD.
        /// </summary>
        [Theory]
        [InlineData("NdsBookHelper_9")]
        [InlineData("NdsBookHelper_9_1")]
        public void NdsSalesBookColumnsGoToFieldsOfTheirOwn(string helper)
        {
            // The helper is created by its name with nonPublic set to true, so a non-public
            // constructor is accepted.
            var bh = (DrasaVex.Client.Exchange.Excel.Books.Helpers.BookHelper)System.Activator.CreateInstance(
                typeof(ExcelRepParams).Assembly.GetType("DrasaVex.Client.Exchange.Excel.Books._2026.NDS.Helpers." + helper), true);
            // A column may list several field keys separated by semicolons; each key is paired
            // with its column, and keys claimed by more than one column are kept as "key:
            // columns".
            var shared = bh.bookInfos[0].crts.SelectMany(c => c.cellKey.Split(';').Select(k => new { k, c.colRef }))
                .GroupBy(x => x.k).Where(g => g.Count() > 1).Select(g => g.Key + ": " + string.Join(",", g.Select(x => x.colRef)));
            // On failure the assertion message names each clashing key and its columns.
            Assert.Empty(shared);
        }

        [Fact]
        public void ReportToAFolderThatIsNotThereFails()
        {
            // createXL returns false, rather than throwing, when the target folder is missing.
            Assert.False(new Report().createXL(Path.Combine(Programs.TempDir(), "no-such-folder", "report.xlsx")));
        }
    }
}
