using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Exchange.Excel.Common;

namespace DrasaVex.Client.Exchange.Excel.OESR_Template
{
    public partial class ImportOESR_777_M
    {
        private WorkbookPart WBook => xlDoc.WorkbookPart;

        /// <summary>The accounts sheet of the phase running: legal entities or individuals.</summary>
        private WorksheetPart worksheetPart
        {
            get
            {
                string name = isEntity ? cAccYL : cAccFL;
                var sheet = xlSheets.OfType<Sheet>().FirstOrDefault(sh => namesAreMatched(name, sh.Name));
                return null == sheet ? null : (WorksheetPart)WBook.GetPartById(sheet.Id);
            }
        }

        /// <summary>The row's cells joined to the columns of the phase's accounts part.</summary>
        private IList<cellType> crsTypedCells(IList<Cell> cells, bool needAllCols) =>
            getJunction(cells, isEntity ? partAccYL : partAccFizL);
    }
}

namespace DrasaVex.Client.Exchange.Excel.Common
{
    /// <summary>Streamed reading of a worksheet's rows.</summary>
    public static class B2Sheet
    {
        public static IEnumerable<Row> SheetRows(WorkbookPart book, WorksheetPart sheet)
        {
            if (null == sheet) yield break;
            using (var reader = OpenXmlReader.Create(sheet))
                while (reader.Read())
                    if (reader.ElementType == typeof(Row) && reader.IsStartElement)
                        yield return (Row)reader.LoadCurrentElement();
        }

        /// <summary>The row's cells that hold a value.</summary>
        public static IList<Cell> RowCells(WorkbookPart book, Row row) =>
            row.Elements<Cell>().Where(c => null != c.CellValue).ToList();
    }
}
