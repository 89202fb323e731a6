/*
 * Base for band builders that pairs with a column factory and hands out its columns in order
 * through newCols while a subclass builds the bands.
 */
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.Common
{
    public abstract class bandsFactory
    {
        protected int colIndex;
        private readonly colsFactory _colsFactory;

        protected abstract List<B2GridBand> createBands();

        public bandsFactory(colsFactory colsFactory): this() 
        {
            _colsFactory = colsFactory;
        }

        public bandsFactory()
        {
            colIndex = 0;
            _bands = new List<B2GridBand>();
        }
        public colsFactory ColsFactory { get { return _colsFactory; } }


        private List<B2GridBand> _bands;

        /// <summary>
        /// Built on first read; if createBands returns no bands, the list stays empty and creation
        /// is tried again on the next read.
        /// </summary>
        public List<B2GridBand> Bands
        {
            get
            {
                if (!_bands.Any()) _bands.AddRange(createBands());
                return _bands;
            }
        }


        /// <summary>
        /// Each call takes the next column by colIndex, and the factory's indexer creates that
        /// column if it does not exist yet.
        /// </summary>
        protected List<B2GridColumn> newCols()
        {
            var lst = new List<B2GridColumn>();
            lst.Add(ColsFactory[colIndex++]);
            return lst;
        }
    }

}
