/*
 * Builds an Excel report sheet that summarises accounts, with a caption label, a small grid
 * holding the ФЛ and ЮЛ account counts, and a detail grid with one row per account. A subclass
 * supplies the report part itself and the account rows through the two abstract methods, and this
 * class turns each structRow into a formatted grid row. Reading B2ReportPart the first time
 * creates the part and then its controls, once only. The detail grid is built before the count
 * grid, because producing the rows is what fills countYL and countFL in a subclass.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Exchange.Excel.pageProps;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Exchange.Excel.Common
{
    internal abstract class FormCRS
    {
        /// <summary>
        /// Report part that also carries the Excel page settings returned by xlPageProps.
        /// </summary>
        public class CRSReportPart : B2ReportPart
        {
            private IList<PageProps> _pprops;
            public IEnumerable<PageProps> xlPageProps
            {
                get
                {
                    // Built on first read and cached, so every later read returns the same list.
                    if (null == _pprops)
                    {
                        // Half of this value, 0.25, is used for every margin and for the header
                        // and footer.
                        DoubleValue i = 0.50D;
                        _pprops = new List<PageProps>
                        {
                            new PageMargin{Top = i/2, Left=i/2, Right=i/2, Bottom=i/2, Header=i/2, Footer=i/2},
                            new PageSetup{ Scale = 78,PgOrientation = PageSetup.pgOrientation.pgPortait }
                        };
                    }
                    return _pprops;
                }
            }
        }
        
        #region static elements
        /// <summary>
        /// One width per detail-grid column, in column order; the count grid reuses the first four
        /// widths.
        /// </summary>
        private static readonly int[] colWidth = { 20, 30, 140, 65, 175,  60,  120,   80, 40 };

        #endregion

        #region constants

        protected const string cYL = "ЮЛ";
        protected const string cFL = "ФЛ";
        /// <summary>
        /// Owner-type values as read from the document, compared after upper-casing; a subclass
        /// maps them to cYL and cFL.
        /// </summary>
        protected const string cEntity = "ENTITY";
        protected const string cIndividual = "INDIVIDUAL";

        #endregion

        #region fields

        protected DocMan docMan;
        protected IB2Control masterPart;

        private CRSReportPart _reportPart = null;
        /// <summary>
        /// Lets a subclass test whether an owner type was mapped to one of the two known kinds.
        /// </summary>
        protected string[] arrYlFl = {cYL,cFL};
        /// <summary>
        /// Account counts per kind; a subclass increments them while rows are produced, and
        /// grid1DataSourceCreate reads them afterwards, so they are only complete once the detail
        /// rows have been enumerated.
        /// </summary>
        protected int countYL = 0;
        protected int countFL = 0;

        #endregion

        #region construction
        public FormCRS(DocMan docMan, IB2Control reportPart)
        {
            this.docMan = docMan;
            this.masterPart = reportPart;
        }
        #endregion

        #region properties

        public CRSReportPart B2ReportPart
        {
            get
            {
                // _reportPart is assigned before createControls runs, so the B2ReportPart reads
                // inside createControls return it instead of recursing back into creation.
                if (null == _reportPart)
                {
                    _reportPart = createNewReportPart();
                    createControls();
                }
                return _reportPart;
            }
        }
        #endregion

        #region create controls

        protected virtual void createControls()
        {
            B2ReportPart.Controls = new List<IB2Control>();
            // The detail grid is built first because enumerating its rows fills the counts; the
            // count grid and then the label are each inserted at index 0, so the final order is
            // label, count grid, detail grid.
            B2ReportPart.Controls.Add(createGrid(grid2ColumnsCreate(), grid2DataSourceCreate()));
            B2ReportPart.Controls.Insert(0, createGrid(grid1ColumnsCreate(), grid1DataSourceCreate()));
            B2ReportPart.Controls.Insert(0, createLabel("Сведения о счете или его аналоге"));
        }

        protected B2Label createLabel(string text)
        {
            var b2Label = new B2Label
            {
                Alignment = CellAlignmentEnum.Left,
                IsVisible = true,
                ShowIcon = true
            };
            b2Label.Caption = text;
            return b2Label;
        }

        private List<B2GridColumn> grid1ColumnsCreate()
        {
            return new List<B2GridColumn> { 
                new B2GridColumn { Caption = "", Width = FormCRS.colWidth[0] },
                new B2GridColumn { Caption = "", Width =  FormCRS.colWidth[1]},
                new B2GridColumn { Caption = "Показатель", Width =  FormCRS.colWidth[2]},
                new B2GridColumn { Caption = "Значение", Width =  FormCRS.colWidth[3]},
            };
        }

        private B2RowCollection grid1DataSourceCreate()
        {
            var b2RowCollection = new B2RowCollection();
            // One cell object fills the first three columns and the row merges indexes 0 to 2, so
            // the caption spans three columns and the count sits in the fourth.
            var b2Cell = new B2Cell { Value = "Количество счетов ФЛ",  BColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32("15000549")), Properties = { Alignment = CellAlignmentEnum.Right } };
            b2RowCollection.Rows.Add("1", new B2Row { Columns = new List<B2Cell> { b2Cell, b2Cell, b2Cell, new B2Cell{ Value = countFL.ToString() } }, StartCellMergeIndex = 0, EndCellMergeIndex = 2 });
            b2Cell = new B2Cell { Value = "Количество счетов ЮЛ",  BColor = System.Drawing.ColorTranslator.FromWin32(Convert.ToInt32("15000549")), Properties = { Alignment = CellAlignmentEnum.Right } };
            b2RowCollection.Rows.Add("2",new B2Row { Columns = new List<B2Cell> { b2Cell, b2Cell, b2Cell, new B2Cell{ Value = countYL.ToString() } }, StartCellMergeIndex = 0, EndCellMergeIndex = 2, RowNumber = 1 });

            return b2RowCollection;
        }
            
        private B2Grid createGrid(List<B2GridColumn> columns, B2RowCollection dataSource)
        {
            var b2Grid = new B2Grid
            {
                ShowColumnHeaders = true,
                Columns = columns,
                DataSource = dataSource
            };
            return b2Grid;
        }

        private List<B2GridColumn> grid2ColumnsCreate()
        {
            return new List<B2GridColumn> { 
                new B2GridColumn { Caption = "№", Width = FormCRS.colWidth[0] },
                new B2GridColumn { Caption = "ЮЛ / ФЛ", Width =  FormCRS.colWidth[1]},
                new B2GridColumn { Caption = "Владелец", Width =  FormCRS.colWidth[2]},
                new B2GridColumn { Caption = "Юрисдикция резидентства", Width =  FormCRS.colWidth[3]},
                new B2GridColumn { Caption = "Номер счета", Width =  FormCRS.colWidth[4]},
                new B2GridColumn { Caption = "Дата открытия", Width =  FormCRS.colWidth[5]},
                new B2GridColumn { Caption = "Состояние счета", Width =  FormCRS.colWidth[6]},
                new B2GridColumn { Caption = "Баланс счета, валюта", Width =  FormCRS.colWidth[7]},
                new B2GridColumn { Caption = "Валюта", Width =  FormCRS.colWidth[8]},
            };
        }


        protected B2RowCollection grid2DataSourceCreate()
        {

            var grid2RowCollection = new B2RowCollection();
            int i = 1;

            // Row keys run "1", "2", "3" in the order createStructRows yields rows; this loop is
            // what drives a subclass's lazy row production and its counter updates.
            foreach (var structRow in createStructRows())
            {
                grid2RowCollection.Rows.Add((i++).ToString(), createRow(structRow));
            }
            
            return grid2RowCollection;
        }

        /// <summary>
        /// One account as display strings, one field per detail-grid column in the same order.
        /// </summary>
        protected struct structRow
        {
            public string rowNo;
            public string ylfl;
            public string owner;
            public string residensy;
            public string accNo;
            public string dateOpen;
            public string accStatus;
            public string balace;
            public string currencyName;
        }

        /// <summary>
        /// Called once, from the first read of B2ReportPart, before any controls exist.
        /// </summary>
        protected abstract CRSReportPart createNewReportPart();
        /// <summary>
        /// Enumerated once per grid2DataSourceCreate call; an implementation may update countYL and
        /// countFL as it yields.
        /// </summary>
        protected abstract IEnumerable<structRow> createStructRows();

        /// <summary>
        /// Cells follow the column order of grid2ColumnsCreate; only the balance is typed "N" with
        /// the money-with-fraction format, and every other cell is "S".
        /// </summary>
        private B2Row createRow(structRow row)
        {
            return new B2Row
            {
                Columns = new List<B2Cell> {
                    createCell(row.rowNo,"S",  CellAlignmentEnum.Center),
                    createCell(row.ylfl, "S", CellAlignmentEnum.Center),
                    createCell(row.owner, "S", CellAlignmentEnum.Left),
                    createCell(row.residensy, "S", CellAlignmentEnum.Left),
                    createCell(row.accNo, "S", CellAlignmentEnum.Left),
                    createCell(row.dateOpen, "S", CellAlignmentEnum.Center),
                    createCell(row.accStatus, "S", CellAlignmentEnum.Left),
                    createCell(row.balace, "N",CellAlignmentEnum.Right, CellTypeEnum.MoneyWithFraction),
                    createCell(row.currencyName, "S",CellAlignmentEnum.Center)
                }
            };
        }

        private B2Cell createCell(string value, string cellType="S", CellAlignmentEnum alignment = CellAlignmentEnum.Left, CellTypeEnum propCellType = CellTypeEnum.NOTHING)
        {
            return new B2Cell {
                Value = value,
                CellType = cellType,
                Properties = {
                    Alignment = alignment,
                    Type = propCellType    
                }
            };
        }

        /// <summary>
        /// Builds a name from comma-separated parts: the third part, then the fifth and ninth if
        /// present, joined by spaces; e.g. "x,y,A,z,B" gives "A B" and "x,y,A" gives "A". With two
        /// parts or fewer, or null or empty input, the value is returned unchanged.
        /// </summary>
        protected string extractOwner(string owner)
        {
            if(!string.IsNullOrEmpty(owner)) {
                var splOwner = owner.Split(',');
                if (splOwner.Length > 2)
                    owner = splOwner[2] + (splOwner.Length > 4 ? ' ' + splOwner[4] : "") + (splOwner.Length > 8 ? ' ' + splOwner[8] : "");
            }
            return owner;
        }

        /// <summary>
        /// Keeps only the first 10 characters, the length of the "dd.MM.yyyy" pattern, which drops
        /// any time part; e.g. a 19-character value is cut to 10. Null or empty gives an empty
        /// string, and shorter values pass through.
        /// </summary>
        protected string dtToString(string date)
        {
            string s = string.Empty;
            if (!string.IsNullOrEmpty(date)) {
                int iLenStringDateStandard = "dd.MM.yyyy".Length;
                s = date.Length > iLenStringDateStandard ? date.Substring(0,iLenStringDateStandard) : date;
            }
            return s;
        }
        #endregion
    }
}
