/*
 * Column factory for big-data sheets that takes widths from its own columns and writes the Excel
 * column section and the caption row.
 */
using System;
using System.Linq;
using ar = DocumentFormat.OpenXml.Spreadsheet ;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using Microsoft.Practices.ObjectBuilder2;

namespace DrasaVex.Client.Exchange.Excel.BigData
{
    public class bigDataColsFactory :Common.colsFactory
    {
        public readonly ShiftColProps shiftColProps;
        protected override int[] getWidths()
        {
            return 
                (
                    from c in columns
                    select c.Width
                ).ToArray();
        }

        /// <summary>
        /// Numbers columns from 1. The first shiftColProps.count columns use the shift width and
        /// visibility, then one visible column follows per width. With count 2 and widths {10, 20},
        /// columns 1 and 2 are shift columns, and columns 3 and 4 get widths 10 and 20.
        /// </summary>
        public void setXLColumnsSection(ar.Columns xlColumns)
        {
            uint colunmNo = 0;
            EnumerableExtensions.ForEach<uint>(Enumerable.Repeat<uint>(0, (int)shiftColProps.count), no => xlSheetParser.appendXLColumn(xlColumns, ++colunmNo, shiftColProps.width, shiftColProps.visible));
            EnumerableExtensions.ForEach<int>(widths, w => xlSheetParser.appendXLColumn(xlColumns, ++colunmNo, (uint)w, true));
        }

        public bigDataColsFactory(ShiftColProps shiftColProps)
        {
            this.shiftColProps = shiftColProps;
        }

        public ar.Row getColumnHeaderssRow(Func<ar.Row> rowFactory, Func<string, ar.Cell> cellFactory)
        {
            var row = rowFactory();
            columns.ForEach(col => row.AppendChild(cellFactory(col.Caption)));
            return row;
        }

    }
}
