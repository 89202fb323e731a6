/*
 * Describes the row layout of a big-data Excel export. It holds a style for each output column and
 * a lookup from source column number to grid column. The constructor fills both from the factory's
 * flat column list. cellStyles starts with ShiftColCnt default styles, so the style for grid
 * column n sits at index n plus that count. Each style picks alignment, data type, format mask and
 * a fixed format index from the column's cell type. Columns with a negative NumberColumns fall
 * back to left-aligned text unless bigDataExtendedFormat is set.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.BigData;
using Microsoft.Practices.ObjectBuilder2;
using System;


namespace DrasaVex.Client.Exchange.Excel
{

	public class BigRowDescriptor
	{
		public readonly SheetNfo nfo;
        private readonly bigDataColsFactory colsFactory;
        public readonly IList<cellStyle> cellStyles;

        public IList<B2GridColumn> gridColumns { get { return colsFactory.Columns; } }

		public BigRowDescriptor(SheetNfo nfo, bigDataColsFactory colsFactory)
		{
            this.nfo = nfo;
            this.colsFactory = colsFactory;
            cellStyles = new List<cellStyle>();
            xCellIndex = new List<int>();
			constructor();
		}

		#region Properties
        int colsShift { get { return (int)colsFactory.shiftColProps.count; } }

        #endregion


        #region private methods
        /// <summary>
        /// The index is the absolute NumberColumns; the value is the position of the first grid
        /// column carrying that number, or int.MinValue where none does.
        /// </summary>
        private readonly List<int> xCellIndex;


		private void constructor()
		{
			var gridColumns = this.gridColumns;
			// Columns with int.MinValue are skipped because Math.Abs(int.MinValue) overflows. At
			// least one other column must exist, or Max throws.
			int maxnumberColum = gridColumns
				.Where(w => w.NumberColumns != int.MinValue)
				.Max(c => Math.Abs(c.NumberColumns));

			// Example: NumberColumns 2, -5, -5 and 3 give a max of 5 and six slots. After the loop
			// the table is [Min, Min, 0, 3, Min, 1]; the second -5 column does not overwrite slot
			// 5.
			xCellIndex.AddRange(Enumerable.Repeat(int.MinValue, 1 + maxnumberColum));

			var defCS = Styler.getDefCellStyle(0);

			cellStyles.Clear();

			// The shift-column styles come first, so the colCode letters of the grid columns start
			// after them.
			Enumerable.Range(0, (int)nfo.parcer.ShiftColCnt).ForEach(i =>
				appendCellStyle(defCS.idx, defCS.type, defCS.alignment, defCS.mask));

			int colno = 0;
			foreach (var gridCol in gridColumns)
			{
				var inx = gridCol.NumberColumns == int.MinValue ? -1 : Math.Abs(gridCol.NumberColumns);
				if (inx >= 0 && int.MinValue == xCellIndex[inx]) xCellIndex[inx] = colno;
				appendCellStyle(gridCol);
				colno++;
			}
		}

		public B2GridColumn columnByNumberColumns(int lsColNum)
		{
			// Returns null for a number past the table or for a number no grid column carries.
			if (lsColNum >= xCellIndex.Count) return null;
			var colNo = xCellIndex[lsColNum];
			if (colNo < 0) return null;
			return gridColumns[colNo];
		}

		public int colNoToXCellIndex(int gridColNo)
		{
			// Takes the absolute value, so a negated sub-column number finds its source slot. The
			// result is int.MinValue for an empty slot.
			return xCellIndex[Math.Abs(gridColNo)];
		}

		public int columnsCount
		{
			get { return gridColumns.Count; }
		}

		public CellTypeEnum getCellTypeByIndex(int index)
		{
			// Indexes gridColumns directly, without the shift offset used in cellStyles.
			return gridColumns[index].Properties.Type;
		}

        void appendCellStyle(B2GridColumn gc)
        {
            string mask = string.Empty;
            cellAlignment a = cellAlignment.alLeft;
            cellDataType dt = cellDataType.dtString;

            // Negative numbers keep left-aligned text with an empty mask unless the sheet uses the
            // extended format.
            if (gc.NumberColumns >= 0 || nfo.bigDataExtendedFormat)
            {
                a = getCellAligment(gc.Properties.Alignment);
                dt = getCellDataType(gc.Properties.Type);
                mask = getCellFormatMask(gc.Properties.Type);
            }
            uint idx = getCellFormatIndex_New(dt, a, mask);
            appendCellStyle(idx, dt, a, mask);
        }

		private void appendCellStyle(uint formatIndex, cellDataType dt, cellAlignment a, string formatMask)
		{
			cellStyles.Add(new cellStyle()
			{
				colCode = ExcelUtils.colIndexToAZ((uint)cellStyles.Count),
				idx = formatIndex,
				type = dt,
				alignment = a,
				mask = formatMask
			});
		}

        private uint getCellFormatIndex_New(cellDataType dt, cellAlignment a, string _formatMask = null)
        {
            // Example: dtNumber with the four-decimal mask gives 35, while the two-decimal money
            // mask matches neither test and gives 37. For text, alignment decides: left gives 32,
            // right gives 34, and anything else gives 33.
            switch (dt)
            {
                case cellDataType.dtDate: return 38u;
                case cellDataType.dtNumber:
                    if ("### ### ### ##0.0000" == _formatMask) return 35u;
                    if ("### ### ### ##0.00000000" == _formatMask) return 36u;
                    return 37u;
                case cellDataType.dtInteger: return 39u;
                default:
                    return (uint)(cellAlignment.alLeft == a ? 32 : cellAlignment.alRight == a ? 34 : 33);
            }
        }

        private uint getCellFormatIndex(cellDataType dt, cellAlignment a, string _formatMask = null)
		{
			// Same mapping as getCellFormatIndex_New, but with a different set of indices.
			switch (dt)
			{
				case cellDataType.dtDate: return 17u;
                case cellDataType.dtNumber:
                    if ("### ### ### ##0.0000" == _formatMask) return 26u;
                    if ("### ### ### ##0.00000000" == _formatMask) return 28u;
                    return 8u;
				case cellDataType.dtInteger: return 9u;
				default:
					return (uint)(cellAlignment.alLeft == a ? 4 : cellAlignment.alRight == a ? 7 : 6);
			}
		}

        private cellAlignment getCellAligment(CellAlignmentEnum colAlignment)
		{
			// Left gives 1, Center gives 2 and every other value gives 3, cast to cellAlignment.
			return (cellAlignment)(colAlignment == CellAlignmentEnum.Left ? 1 : CellAlignmentEnum.Center == colAlignment ? 2 : 3);
		}

        private string getCellFormatMask(CellTypeEnum gridColType)
		{
			string mask;
			// Both two-decimal money types share one mask. TextCurrency gets the eight-decimal
			// mask, but getCellDataType maps it to dtString, so its format index comes from the
			// text branch.
			switch (gridColType)
			{
				case CellTypeEnum.Date:
					mask = @"dd\.mm\.yyyy"; break;
				case CellTypeEnum.MoneyWithFraction:
					mask = "### ### ### ##0.00"; break;
				case CellTypeEnum.MoneyWithDoubleFraction:
					mask = "### ### ### ##0.00"; break;
				case CellTypeEnum.MoneyWithQuatroFraction:
					mask = "### ### ### ##0.0000"; break;
				case CellTypeEnum.TextCurrency:
					mask = "### ### ### ##0.00000000"; break;
				default:
					mask = null; break;
			}
			return mask;
		}

        private cellDataType getCellDataType(CellTypeEnum gridColType)
		{
			// Combo and BitMapCombo are treated as integers, and any unlisted type becomes text.
			switch (gridColType)
			{
				case CellTypeEnum.String: return cellDataType.dtString;
				case CellTypeEnum.Date: return cellDataType.dtDate;
				case CellTypeEnum.Combo: return cellDataType.dtInteger;
				case CellTypeEnum.BitMapCombo: return cellDataType.dtInteger;
				case CellTypeEnum.Integer: return cellDataType.dtInteger;
				case CellTypeEnum.MoneyWithFraction: return cellDataType.dtNumber;
				case CellTypeEnum.MoneyWithDoubleFraction: return cellDataType.dtNumber;
				case CellTypeEnum.MoneyWithQuatroFraction: return cellDataType.dtNumber;
				default: return cellDataType.dtString;
			}
		}
		#endregion
	}
}
