using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace DrasaVex.Client.Main.Common.ExcelStuff
{
    /// <summary>
    /// Wraps one worksheet for both reading rows and building new ones; rows being written are held
    /// in StartedRow until committed.
    /// </summary>
    public class XelSheet
    {
        public XelDoc Doc;
        public WorksheetPart WsPart;

        /// <summary>
        /// The Working page OpenXmlElement
        /// </summary>
        public SheetData SheetData;
        public Sheet SheetInfo;
        public XelRow StartedRow;

        public XelSheet(WorksheetPart aWsPart, XelDoc aDoc)
        {
            Doc = aDoc;
            WsPart = aWsPart;

            // SheetData stays null when there is no part or no sheet data element; readers then
            // return no rows, but writing calls will fail.
            if (aWsPart != null)
                SheetData = aWsPart.Worksheet.Elements<SheetData>().FirstOrDefault();
        }

        /// <summary>
        /// Получить перечисление ВСЕХ строк указанного листа.
        /// (с метаинформацией DocumentFormat.OpenXml.Spreadsheet.Row)
        /// </summary>
        public IEnumerable<Row> SpreadsheetRows()
        {
            if (SheetData == null)
                return new Row[0];

            return SheetData.Elements<DocumentFormat.OpenXml.Spreadsheet.Row>();
        }

        /// <summary>
        /// Получить перечисление строк указанного листа.
        /// Каждая строка - массив строковых значений колонок.
        /// </summary>
        /// <param name="aMaxColsCount">aMaxColsCount - максимальное число колонок для анализа</param>
        public IEnumerable<XelRow> XelImportingRows(int aMaxColsCount, bool aUseSingleWrapper)
        {
            if (SheetData == null)
                return new XelRow[0];

            
            // With aUseSingleWrapper every yielded row is the same object refilled per step, so
            // callers must copy values before moving on and must not keep the rows in a list.
            return XelTools.EnumerateRows(SheetData.Elements<Row>(), Doc, aMaxColsCount,aUseSingleWrapper);
        }

        /// <summary>
        /// AddColumn (for Column Info) using default args.
        /// </summary>
        /// <returns></returns>
        public Column AddColumn()
        {
            Column result = new Column();
            IntAppendColumn(result);

            return result;
        }

        public Column AddColumn(double aCustomWidth)
        {
            Column result = new Column()
            {
                CustomWidth = true,
                Width = aCustomWidth
            };

            IntAppendColumn(result);

            return result;
        }
        
        /// <summary>
        /// Each new column gets the next 1-based index as both Min and Max, so columns describe one
        /// spreadsheet column each, in the order added.
        /// </summary>
        private void IntAppendColumn(Column aColumn)
        {
            bool insertNew = false;
            Columns cols = WsPart.Worksheet.GetFirstChild<Columns>();

            if (cols == null)
            {
                cols = new Columns();
                insertNew = true;
            }

            // Counts child elements of Columns, e.g. with two columns present the new one gets
            // index 3.
            uint Pos = (uint)(cols.Count() + 1);
            aColumn.Min = Pos;
            aColumn.Max = Pos;

            cols.Append(aColumn);

            if (insertNew)
                WsPart.Worksheet.InsertAt<Columns>(cols, 0);
        }

        /// <summary>
        /// Закінчити поточний рядок (якщо є) і почати новий з прототипу.
        /// </summary>
        /// <param name="aStyle">Стиль (за замовч None - без стилізації)</param>
        /// <returns></returns>
        public XelRow StartNewRow(EnXelCellFormat aStyle = EnXelCellFormat.None)
        {
            // The previous row is appended first so rows land in the sheet in the order they were
            // started.
            CommitStartedRow();
            Row nativeRow = new Row();
            if (aStyle != EnXelCellFormat.None)
                nativeRow.StyleIndex = (uint)aStyle;
            
            var result = new XelRow() { Row = nativeRow };
            StartedRow = result;
            return result;
        }


        /// <summary>
        /// Закінчити рядок, сповіщаючи документ, що час його записувати.
        /// Після цього StartedRow = null (потім треба "стартати" новий рядок).
        /// </summary>
        public void CommitStartedRow()
        {
            if (StartedRow != null)
            {
                // Until this runs the row and its cells are not part of the sheet; the last row
                // must be committed explicitly before saving.
                SheetData.AppendChild<Row>(StartedRow.Row);
                StartedRow = null;
            }
        }

    }
}
