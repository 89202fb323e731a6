/*
 * Base for sheet parts whose grid layout comes from a bandsFactory that the subclass picks. The
 * constructor builds the grid from that factory's columns and bands, and DataOESR calls
 * getRowString to get blank rows of the matching width.
 */
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.CommonOESR;
using DrasaVex.Client.Exchange.Excel.ExcelReport;
using DrasaVex.Domain;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using Microsoft.Practices.ObjectBuilder2;

namespace DrasaVex.Client.Exchange.Excel.OESR
{
    public abstract class partOESR : XLReportPart
    {
        //=========================================================
        protected bandsFactory bandsFactory;

        //=========================================================
        protected abstract bandsFactory assignBandsFactory();

        /// <summary>
        /// assignBandsFactory is called from this base constructor, before the subclass constructor
        /// body runs, so an override cannot rely on fields that body sets.
        /// </summary>
        public partOESR(string caption)
            : base(caption)
        {
            _sax = true;
            bandsFactory = assignBandsFactory();
            appendControl(createGrid(
                bandsFactory.ColsFactory.Columns, bandsFactory.Bands));
        }

        //=========================================================
        public int columnsCount { get {
            return bandsFactory.ColsFactory.ColumnsCount; } }

        //=========================================================
        public string[] getRowString() {
            // Each call returns a new array of columnsCount null entries.
            return new string[columnsCount];
        }
    }
}
