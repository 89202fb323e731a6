/*
 * Imports the rows of sections 3 and 4 into ordinary document parts. A row with an empty column A
 * is skipped. When column A differs from the previous accepted row's value, a new page is opened
 * in Part31 or Part41. Each accepted section-4 row also adds a Part42 row, tagged with the current
 * УникальныйНомер_4. After all rows are written, saveImport stores the result.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Main.Common;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151056
{
  public abstract class Import1151056 : CommonImport1151056
  {
    public Import1151056(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
      : base(xlDoc, Rp)
    {
    }

    private TemplateImporter parserRazdel3()
    {
      return null;
    }

    protected override void afterAllRowsWrited()
    {
      saveImport();
    }



    protected override bool formatIsValid()
    {
      return true;
    }

    protected override sheetDescriptor[] setSheetDescriptors()
    {
      return null;
    }

    /// <summary>
    /// Rows with the same column-A value in a row share one page; a value that returns after
    /// another value opens a second page. Column K is stored only after the empty-A check passes.
    /// </summary>
    protected override void writerRow3(IList<Cell> cells)
    {
      string УникальныйНомер = extractColumnValue(cells, "A");
      if (string.IsNullOrEmpty(УникальныйНомер)) return;
      ПорядковыйНомерДохода_3_2 = extractColumnValue(cells, "K");
      if (УникальныйНомер != УникальныйНомер_3) {
        УникальныйНомер_3 = УникальныйНомер;       
        newPage(cells, Part31, string.Empty);

      }

    }

    override protected void writerRow4(IList<Cell> cells)
    {
      string УникальныйНомер = extractColumnValue(cells, "A");
      if (string.IsNullOrEmpty(УникальныйНомер)) return;
      if (УникальныйНомер != УникальныйНомер_4)
      {
        УникальныйНомер_4 = УникальныйНомер;
        newPage(cells, Part41, string.Empty);
      }
      newRow42(cells);
    }
    /// <summary>
    /// Depends on writerRow4 having set УникальныйНомер_4 first, so each Part42 row carries the
    /// number of the page it belongs to. For example, rows "X","X","Y" give one X page with two
    /// Part42 rows, then one Y page.
    /// </summary>
    private void newRow42(IList<Cell> cells)
    {
      int i = newRow(cells, Part42, string.Empty);
      setCellValues(new Dictionary<string, string> { { "110002200028", УникальныйНомер_4 } }, i);
    }

    protected override void clearParts()
    {
      //Обычные части
      docManager.ClearParts(new[] { 7, 2, 3, 9, 11 });
    }

    protected override void beforeImport()
    {
      base.beforeImport();
    }
  }
}
