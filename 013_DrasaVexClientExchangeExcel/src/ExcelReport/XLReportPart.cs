/*
 * Base for Excel report parts. A subclass, built from a caption, fills its Controls list with
 * labels and grids made by the static factory helpers, in the order they are appended or inserted.
 * Grid rows come from createRows, which fetches a list through the Csla DataPortal and turns each
 * item into a B2Row with a function supplied by the caller. The protected helpers give cells,
 * columns and dates uniform formatting.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using Csla;

namespace DrasaVex.Client.Exchange.Excel.ExcelReport
{
    public abstract class XLReportPart : B2ReportPart
    {
        /// <summary>
        /// Has no setter here, so only subclasses can change what SAX reports.
        /// </summary>
        protected bool _sax;
        public bool SAX
        {
            get { return _sax; }
        }

        public XLReportPart(string caption)
        {
            Caption = caption;
            Controls = new List<IB2Control>();
        }

        public void appendControl(IB2Control ctrl)
        {
            Controls.Add(ctrl);
        }

        /// <summary>
        /// The index follows List.Insert rules, so it must lie between 0 and the current control
        /// count.
        /// </summary>
        public void insertControl(int index, IB2Control ctrl)
        {
            Controls.Insert(index, ctrl);
        }

        public static B2Label createLabel(string caption)
        {
            B2Label label = new B2Label() { Alignment = CellAlignmentEnum.Left, IsVisible = true, ShowIcon = false } ;
            label.Caption = caption;

            return label;
        }

        /// <summary>
        /// By default an empty row follows the label, unless the caller passes false.
        /// </summary>
        public static LabelXL createLabelXL(string caption, bool emptyRowAfter = true)
        {
            LabelXL label = new LabelXL() { Alignment = CellAlignmentEnum.Left, IsVisible = true, ShowIcon = false, emptyRowAfter = emptyRowAfter } ;
            label.Caption = caption;

            return label;
        }

        public static B2Grid createGrid(B2RowCollection rowsSource, List<B2GridColumn> columns)
        {
            B2Grid grid = new B2Grid()
            {
                ShowColumnHeaders = true,
                Columns = columns,
                DataSource = rowsSource
            };

            return grid;
        }

        /// <summary>
        /// Band headers are shown only when a bands list is given. A null rowsSource leaves the
        /// grid without data until one is assigned.
        /// </summary>
        public static B2Grid createGrid(List<B2GridColumn> columns, List<B2GridBand> bands, B2RowCollection rowsSource = null)
        {
            B2Grid grid = new B2Grid()
            {
                ShowColumnHeaders = true,
                ShowBands = null != bands,
                Bands = bands,
                Columns = columns,
                DataSource = rowsSource
            };

            return grid;
        }

        /// <summary>
        /// The fetched TList object is cast to IList&lt;TInfo&gt;. A TList that does not implement
        /// that interface throws InvalidCastException here.
        /// </summary>
        protected IList<TInfo> getDataSource<TInfo, TList>()
        {
            return (IList<TInfo>)DataPortal.Fetch<TList>();
        }

        protected B2RowCollection createRows<TInfo, TList>(Func<TInfo, B2Row> newRow)
        {
            B2RowCollection rowsSource = new B2RowCollection();

            int i = 0;
            IList<TInfo> qd = getDataSource<TInfo, TList>();
            foreach (TInfo item in qd)
            {
                // Row keys are 1-based running numbers as strings, in fetch order. For example,
                // three fetched items get the keys "1", "2" and "3".
                rowsSource.Rows.Add((++i).ToString(), newRow(item));
            }

            return rowsSource;
        }

        /// <summary>
        /// With no optional arguments this gives a left-aligned label cell of type "S".
        /// </summary>
        protected static B2Cell createCell(string value, string cellType = "S", CellAlignmentEnum alignment = CellAlignmentEnum.Left, CellTypeEnum propCellType = CellTypeEnum.PNL_CELLTYPE_Label)
        {
            B2Cell cell = new B2Cell()
            {
                Value = value,
                CellType = cellType,
                Properties = { Alignment = alignment, Type = propCellType }
            };

            return cell;
        }

        protected  static B2GridColumn createColumn(int width, string caption, CellAlignmentEnum alignment = CellAlignmentEnum.Left, CellTypeEnum type = CellTypeEnum.PNL_CELLTYPE_Label)
        {
            B2GridColumn col = new B2GridColumn()
            {
                Width = width,
                Caption = caption,
                Properties = new B2Properties() { Alignment = alignment, Type = type }
            };

            return col;
        }

        /// <summary>
        /// A missing date becomes an empty string. Otherwise the result is a two-digit day,
        /// two-digit month and four-digit year, joined by dots.
        /// </summary>
        protected string dtToString(DateTime? dt)
        {
            if (!dt.HasValue) return string.Empty;

            return dt.Value.ToString("dd.MM.yyyy");
        }
    }
}
