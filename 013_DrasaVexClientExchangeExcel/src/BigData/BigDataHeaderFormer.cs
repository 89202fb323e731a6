/*
 * Writes the header section of an Excel sheet for a big-data report. assignHeader emits column
 * definitions and hands bands and columns to the sheet parser. rowsHeader yields the parser's
 * buffered rows, followed by a row of column captions. Both methods cast the factory's column
 * factory to bigDataColsFactory, so it must be of that type.
 */
using System.Collections.Generic;
using ar = DocumentFormat.OpenXml.Spreadsheet;

namespace DrasaVex.Client.Exchange.Excel.BigData
{
    public class BigDataHeaderFormer
    {
        readonly BigDataBandsFactory0 factory;
        readonly SheetNfo nfo;

        public BigDataHeaderFormer(BigDataBandsFactory0 factory, SheetNfo nfo) 
        {    
            this.factory = factory;
            this.nfo = nfo;
        }

        /// <summary>
        /// Puts "#" into the row's first cell when that cell has no text, so no header row starts
        /// empty; the row's first child must be a Cell.
        /// </summary>
        void signA(ar.Row row)
        {
            var cell = ((ar.Cell)row.FirstChild);
            if (null == cell.CellValue || string.IsNullOrEmpty(cell.CellValue.Text)) assignStringValue(cell, "#");
        }

        void assignStringValue(ar.Cell cell, string value)
        {
            cell.DataType = new DocumentFormat.OpenXml.EnumValue<ar.CellValues>(ar.CellValues.String);
            cell.CellValue = new ar.CellValue(value);
        }
        public void assignHeader(ar.Columns columns)
        {

            var bands = factory.Bands;
            var cFactory = (bigDataColsFactory)factory.ColsFactory;
            cFactory.setXLColumnsSection( columns);
            nfo.parcer.createGridBand( new CellsInBand(bands, cFactory.Columns) );
        }

        ar.Cell lq(string caption) => nfo.parcer.newCell(2, caption);

        public IEnumerable<ar.Row> rowsHeader()
        {
            foreach (var r in nfo.parcer.bufferedRows)
            {
                signA(r);
                yield return r;
            }

            var cFactory = (bigDataColsFactory)factory.ColsFactory;
            var row = cFactory.getColumnHeaderssRow(nfo.parcer.largeNewRow, lq);
            signA(row);
            yield return row;
        }

    }
}
