/*
 * Builds the band tree and the flat column list for the short Excel layout. Each source column
 * maps to exactly one grid column. An unbanded column gets its own band captioned from
 * CaptionBand. A banded column pulls in a copy of its whole top-level master band with the master
 * columns that match each band exactly. Unlike the extended layout, sub-columns are not expanded
 * and NumberColumns is never negated, so every grid column keeps its source number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Main.ViewModel.DataGrid;

namespace DrasaVex.Client.Exchange.Excel.BigData
{
    /// <summary>
    /// Short layout
    /// </summary>
	public sealed class ShortBigDataBandsFactory : BigDataBandsFactory0
	{
        #region Public
		public ShortBigDataBandsFactory(Guid docID, B2ReportBigPart part, colsFactory colsFactory) :
			base(docID, part, colsFactory)
		{
		}

		/// <summary>
		/// Returns 1 for an unbanded column, or else the number of master columns banded bn or
		/// starting with bn plus a dot.
		/// </summary>
		protected override int appendB2GridBands(IList<B2GridBand> lstBands, B2BigGridBandColumn bgColumn)
		{
			int colCount = 1;
			string bandName = bgColumn.BandName;
			if (string.IsNullOrEmpty(bandName))
			{
				B2GridBand band = newGridBand(lstBands, bgColumn.CaptionBand);
				addBColToBand(band, bgColumn);
			}
			else
			{
				string bn = bandName.Split('.').First();
				bandToGridBand(bandName, lstBands);
				colCount = masterCols.Count(c => c.BandName != null && (bn == c.BandName || c.BandName.StartsWith(bn + '.')));
			}
			return colCount;
		}
        #endregion
        #region Bands
        private void bandToGridBand(string bandName, IList<B2GridBand> owner)
		{
			string bn = bandName.Split('.').First();
			B2GridBand band = masterBands.FirstOrDefault(f => bn == f.BandName);
			bandsToOwner(band, owner);
		}

		private void bandsToOwner(B2GridBand mastrBand, IList<B2GridBand> owner)
		{
			// Recursively mirrors the master band: a new band, its exactly matching master
			// columns, then each child band under the new band's Childs.
			B2GridBand band = newGridBand(owner, mastrBand.Caption, mastrBand.BandName);

			var childByBand = masterCols.Where(w => !string.IsNullOrEmpty(band.BandName) && band.BandName == w.BandName);

			foreach (var item in childByBand)
			{
				addBColToBand(band, item);
			}

			if (null == mastrBand.Childs) return;

			foreach (var itemChild in mastrBand.Childs)
			{
				bandsToOwner(itemChild, band.Childs);
			}
		}
		#endregion
		#region B2GridColumn
		private void addBColToBand(B2GridBand band, B2BigGridBandColumn bcol)
		{
            // The column is added to its band and to the shared flat list ColsFactory.Columns, in
            // creation order.
            B2GridColumn gridCol = createGridColumn(bcol);
			band.Columns.Add(gridCol);
			ColsFactory.Columns.Add(gridCol);
        }

        private B2GridColumn createGridColumn(B2BigGridBandColumn bcol)
        {
            // Copies display settings only; IsUnbound is left at its default.
            B2GridColumn gridCol = new B2GridColumn()
            {
				Caption = bcol.Caption,
				Width = bcol.Width,
				NumberColumns = bcol.NumberColumns,
				Visible = bcol.Visible,
				Properties = new DrasaVex.Client.Main.ViewModel.AllProperties.B2Properties()
				{
					Type = bcol.Properties.Type
				}
			};
			return gridCol;
        }
        #endregion
    }
}
