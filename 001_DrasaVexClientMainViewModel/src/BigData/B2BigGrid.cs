/*
 * Models a big-data grid control: the members required by IB2Control, a code and optional cell id,
 * band and column descriptions, and header visibility flags. Its three indexers find a column in
 * BandColumns by dictionary field, by field name or by column number, returning the first match or
 * null. Each indexer throws if BandColumns is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.ViewModel.BigData
{
    [Serializable]
    public class B2BigGrid : IB2Control
    {
        public string                       Id              { get; set; }
        public bool                         IsVisible       { get; set; }
        public bool                         IsDeleted       { get; set; }
        public bool                         IsNew           { get; set; }
        public string                       Caption         { get; set; }
        public List<IB2Control>             Controls        { get; set; }
        public int                          Height          { get; set; }
        public int                          Width           { get; set; }
        public bool                         IsReadOnly      { get; set; }
        public ControlTypeEnum              Type            { get; set; }
        public string                       Tooltip         { get; set; }
        public string                       ReportId        { get; set; }
        public string                       ReportPartId    { get; set; }
        public IB2Control                   Parent          { get; set; }

        public string Code { get; set; }
        public long? CellId { get; set; }
        /// <summary>
        /// информация об объединенных колонках
        /// </summary>
        public List<B2GridBand> Bands { get; set; }

        public List<B2BigGridBandColumn> BandColumns { get; set; }

        public bool ShowBands { get; set; }
        public bool ShowColumnHeaders { get; set; }

        /// <summary>
        /// Type is fixed to BigDataGrid and the grid starts visible; Bands and BandColumns are not
        /// created here.
        /// </summary>
        public B2BigGrid()
        {
            Type = ControlTypeEnum.BigDataGrid;
            IsVisible = true;
        }

        /// <summary>
        /// Several columns may share a key; only the first in list order is returned.
        /// </summary>
        public B2BigGridBandColumn this[BDFieldDict field]
        {
            get { return BandColumns.FirstOrDefault(bc => bc.FieldDictName == field); }
        }

        public B2BigGridBandColumn this[string field]
        {
            get { return BandColumns.FirstOrDefault(bc => bc.FieldName == field); }
        }

        /// <summary>
        /// Matches on NumberColumns, not list position: grid[2] returns the first column whose
        /// NumberColumns is 2, wherever it sits in the list.
        /// </summary>
        public B2BigGridBandColumn this[int field]
        {
            get { return BandColumns.FirstOrDefault(bc => bc.NumberColumns == field); }
        }
    }
}
