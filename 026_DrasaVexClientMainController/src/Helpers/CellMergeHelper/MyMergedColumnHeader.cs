using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;

namespace DrasaVex.Client.Main.Controller.Helpers.CellMergeHelper
{
    #region header na radku

    /// <summary>
    /// pokud je nastaveno v property GroupCaptionTemplate
    /// je mozne pouzit pro naplneni MyMergedHeader
    /// </summary>
    public class MyMergedColumnHeader
    {
        /// <summary>
        /// Columns is never null after construction.
        /// </summary>
        public MyMergedColumnHeader()
        {
            Columns = new List<GridColumn>();
        }

        public List<GridColumn> Columns { get; set; }
    }

    #endregion

    #region merge buněk v sloupci

    /// <summary>
    /// obsahuje info o slouceni buněk ve vertikali
    /// </summary>
    public class MyVMergedCell
    {
        /// <summary>
        /// Holds one vertical merge in a column, spanning from RowHandle1 to RowHandle2 as the
        /// caller gives them; their order is not checked.
        /// </summary>
        public MyVMergedCell(GridColumn col, int rowHandle1, int rowHandle2)
        {
            RowHandle1 = rowHandle1;
            RowHandle2 = rowHandle2;
            Column = col;
        }

        public GridColumn Column { get; set; }
        public int RowHandle1 { get; set; }
        public int RowHandle2 { get; set; }
    }

    #endregion
}
