/*
 * Builds the band tree for a big-data report part from the grid it contains. The constructor takes
 * the first B2BigGrid among the part's controls and keeps only its visible bands and visible band
 * columns. createBands then walks those columns and lets a subclass's appendB2GridBands add bands
 * for one or more of them at a time. Bands come from newGridBand. The unity container and
 * IB2BigDataUtils are resolved once, on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DocumentFormat.OpenXml.Spreadsheet;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Exchange.Excel.BigData
{
    public abstract class BigDataBandsFactory0: Common.bandsFactory 
    {
        protected readonly B2ReportBigPart part;
        protected readonly IList<B2BigGridBandColumn> masterCols;
        protected readonly IList<B2GridBand> masterBands;
        protected readonly Guid docID;

        /// <summary>
        /// Must return how many master columns it handled, and at least one, because createBands
        /// advances its index by this value and would loop forever on zero.
        /// </summary>
        protected abstract int appendB2GridBands(IList<B2GridBand> lstBands, B2BigGridBandColumn bgColumn);

        /// <summary>
        /// Appends the new band to lstBands and returns it with empty child and column lists, so
        /// the caller can fill it in place.
        /// </summary>
        protected static B2GridBand newGridBand(IList<B2GridBand> lstBands, string captionBand, string bandName = null)
        {
            var band = new B2GridBand
            {
                Caption = captionBand,
                BandName = bandName,
                Childs = new List<B2GridBand>(),
                Columns = new List<B2GridColumn>()
            };
            lstBands.Add(band);
            return band;
        }

        #region BigDataUtils
        private IUnityContainer cont = null;
        private IUnityContainer _container
        {
            get
            {
                if (null == cont) cont = ServiceLocator.Current.GetInstance<IUnityContainer>();
                return cont;
            }
        }

        protected IB2BigDataUtils BigDataUtils
        {
            get
            {
                if (null == _BigDataUtils) _BigDataUtils = _container.Resolve<IB2BigDataUtils>();
                return _BigDataUtils;
            }
        }

        private static B2BigGrid extractBGrid(B2ReportBigPart part)
        {
            var parts = part.Controls.OfType<B2BigGrid>().ToList();
            return parts.FirstOrDefault();
        }

        IB2BigDataUtils _BigDataUtils = null;

        #endregion


        public BigDataBandsFactory0(Guid docID, B2ReportBigPart part, Common.colsFactory colsFactory) : base(colsFactory) 
        {
            this.docID = docID;
            this.part = part;
            // The part must hold a B2BigGrid; with none, bGrid is null and the next line throws.
            var bGrid = extractBGrid(this.part);
            masterBands = bGrid.Bands.Where(b => b.Visible).ToList();
            masterCols = bGrid.BandColumns.Where(bc => bc.Visible).ToList();
        }

        protected override List<B2GridBand> createBands()
        {
            var lstBands = new List<B2GridBand>();

            int i = 0;
            while (i < masterCols.Count)
            {
                var cl = masterCols[i];
                i += appendB2GridBands(lstBands, cl);
            }
            return lstBands;
        }

        public void debugCB()
        {
            createBands();
        }
    }
}
