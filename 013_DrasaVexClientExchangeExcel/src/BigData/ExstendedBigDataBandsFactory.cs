/*
 * Builds the band tree and the flat column list for the extended Excel layout of a big-data report
 * part. appendB2GridBands runs once per source column. An unbanded column gets its own band, which
 * is expanded into one sub-band per exported sub-column. A banded column pulls in a copy of its
 * whole top-level master band. Each grid column created here is added both to its band and, in
 * creation order, to ColsFactory.Columns. Sub-columns and columns with a DialogKey carry the
 * negated NumberColumns of their source column, so they can still be mapped back to it.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Exchange.Excel.Common;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;


namespace DrasaVex.Client.Exchange.Excel.BigData
{
	public sealed partial class ExstendedBigDataBandsFactory : BigDataBandsFactory0
	{
        #region public
		public ExstendedBigDataBandsFactory(Guid docID, B2ReportBigPart part, colsFactory colsFactory) :
			base(docID, part, colsFactory)
		{
		}

		/// <summary>
		/// Returns how many source columns this call covers: 1 for an unbanded column, otherwise
		/// the count of master columns in the same top-level band. Example: BandName "A.B" gives bn
		/// "A", which counts columns banded "A" or "A.C" but not "AB", because of the '.' suffix.
		/// </summary>
		protected override int appendB2GridBands(IList<B2GridBand> lstBands, B2BigGridBandColumn bgColumn)
		{
			int colCount = 1;

			string bandName = bgColumn.BandName;
			if (string.IsNullOrEmpty(bandName))
			{
				bcolToGridBand(lstBands, bgColumn);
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
        /// <summary>
        /// Only the first dot-separated segment selects the master band, so the whole top-level
        /// tree is copied whatever the deeper segments are.
        /// </summary>
        private void bandToGridBand(string bandName, IList<B2GridBand> owner)
        {
            string bn = bandName.Split('.').First();
			B2GridBand band = masterBands.FirstOrDefault(f => bn == f.BandName);
			bandsToOwner(band, owner);
		}

        /// <summary>
        /// вспомогательный метод
        /// </summary>
		private void bandsToOwner(B2GridBand mastrBand, IList<B2GridBand> owner)
		{
			// Recursively copies the master band into owner. The new band gets the same caption
			// and name. It then receives the master columns whose BandName matches exactly (mult 1
			// keeps their own NumberColumns). Each child band is copied under the new band's
			// Childs.
			B2GridBand band = newGridBand(owner, mastrBand.Caption, mastrBand.BandName);

			// When the band name is empty, no columns are attached here.
			var childByBand = masterCols.Where(w => !string.IsNullOrEmpty(band.BandName) && band.BandName == w.BandName);
			foreach (var item in childByBand)
			{
				addBColToBand(band, item, 1);
			}

			if (null == mastrBand.Childs) return;

			foreach (var itemChild in mastrBand.Childs)
			{
				bandsToOwner(itemChild, band.Childs);
			}
		}

#endregion
        #region B2GridColumn
        private void bcolToGridBand(IList<B2GridBand> lstBands, B2BigGridBandColumn bcol)
        {
            // Unbanded column: one band captioned from CaptionBand. A single column is added
            // directly. Otherwise each exported sub-column gets a sub-band, and all of them carry
            // the parent's number negated.
            B2GridBand band = newGridBand(lstBands, bcol.CaptionBand);
            if (isSingleColumn(bcol))
            {
                // Example: NumberColumns 4 with a DialogKey is stored as -4. Without a DialogKey,
                // mult 1 is not negative, so 4 is kept.
                addBColToBand(band, bcol, string.IsNullOrEmpty(bcol.DialogKey) ? 1 : -bcol.NumberColumns);
            }
            else
            {
                IEnumerable<B2BigGridBandColumn> _subCols = subCols(bcol);
                foreach (var item in _subCols)
                {
                    appendB2SubBand(band.Childs, item, -bcol.NumberColumns);
                }
            }
        }

        /// <summary>
        /// Дополнение бэнда до полного пути
        /// </summary>
        private void appendB2SubBand(IList<B2GridBand> lstBands, B2BigGridBandColumn bcol, int mult = 0)
        {
            // A sub-column with its own BandName brings in its whole top-level master band and
            // ignores mult. Otherwise it gets a band of its own and recurses through its
            // sub-columns with the same mult.
            string bandName = bcol.BandName;
            if (!string.IsNullOrEmpty(bandName))
            {
                string bn = bandName.Split('.').First();
                B2GridBand band = masterBands.FirstOrDefault(f => bn == f.BandName);
                bandsToOwner(band, lstBands);
            }
            else
            {
                B2GridBand band = newGridBand(lstBands, bcol.CaptionBand);
                if (isSingleColumn(bcol))
                {
                    addBColToBand(band, bcol, mult);
                }
                else
                {
                    IEnumerable<B2BigGridBandColumn> _subCols = subCols(bcol);
                    subColsToGridBands(_subCols.ToList(), band.Childs, mult);
                }
            }
        }
 
        private void addBColToBand(B2GridBand band, B2BigGridBandColumn bcol, int mult)
        {
            // Each column goes into its band and into the shared flat list ColsFactory.Columns, in
            // creation order.
            B2GridColumn gridCol = createGridColumn(bcol, mult);
            band.Columns.Add(gridCol);
            ColsFactory.Columns.Add(gridCol);
        }

        private bool isSingleColumn(B2BigGridBandColumn bcol)
        {
            // An empty SubColumnCode list counts as not single, so the sub-column path runs and
            // yields nothing.
            return bcol.SubColumnCode == null || 1 == bcol.SubColumnCode.Count;
        }

        /// <summary>
        /// find B2GridBand into tree Bands
        /// </summary>
        private B2GridBand findGridBand(B2GridBand mastrBand, string BandName)
        {
            // Depth-first, pre-order search. It checks the given band first, returns the first
            // band with that name, and returns null when none matches.
            B2GridBand band = null;
            if (BandName == mastrBand.BandName)
            {
                band = mastrBand;
            }
            else
            {
                if (null == mastrBand.Childs) return null;

                foreach (var itemChild in mastrBand.Childs)
                {
                    band = findGridBand(itemChild, BandName);
                    if (null != band) break;
                }
            }
            return band;
        }

        private void subColsToGridBands(IList<B2BigGridBandColumn> subCols, IList<B2GridBand> lstBands, int columnNo = 0)
        {
            foreach (var item in subCols)
            {
                appendB2SubBand(lstBands, item, columnNo);
            }
        }

        private B2GridColumn createGridColumn(B2BigGridBandColumn bcol, int mult = 0)
        {
            // A negative mult overrides NumberColumns, while zero or a positive value keeps the
            // source value. IsUnbound follows IsMutliSelectDict.
            B2GridColumn gridCol = new B2GridColumn()
            {
                Caption = bcol.Caption,
                Width = bcol.Width,
                NumberColumns = mult < 0 ? mult : bcol.NumberColumns,
                Visible = bcol.Visible,
                Properties = new DrasaVex.Client.Main.ViewModel.AllProperties.B2Properties()
                {
                    Type = bcol.Properties.Type
                },
                IsUnbound = bcol.IsMutliSelectDict

            };
            return gridCol;
        }


        /// <summary>
        /// bcol.SubColumnCode отсортированный перечень колонок, отображаемых в Excel
        /// Перебираем подколонки одну за другой
        /// Создаем колонки которые входят в режим ExportVisibleOnly или ExportAll
        /// </summary>
        private IEnumerable<B2BigGridBandColumn> subCols(B2BigGridBandColumn bcol)
        {
            var mgt = this.gridTable;

            // The join keeps SubColumnCode order and drops codes with no same-named column in
            // gridTable. ExportAll keeps every match, ExportVisibileOnly keeps only visible ones,
            // and any other mode keeps none. Each code resolves to the single master column whose
            // SubColumnCode contains it; Single throws if none or several do. The query is
            // deferred, so it runs again on each enumeration.
            IEnumerable<B2BigGridBandColumn> _subCols = from i in bcol.SubColumnCode
                                                        join j in mgt.Columns on i equals j.Name
                                                        where mgt.ExportMode == ExportVisibilityModeEnum.ExportAll || (mgt.ExportMode == ExportVisibilityModeEnum.ExportVisibileOnly && j.Visible)
                                                        select masterCols.Single(fv => fv.SubColumnCode.Contains(i));
            return _subCols;
        }

        #endregion

    }
}
