/*
 * Describes a horizontal merge of one grid row, given by handle, from Column1 through Column2,
 * which MyGridPainter walks by absolute column index.
 */
using DevExpress.XtraGrid.Columns;

namespace DrasaVex.Client.Main.Controller.Helpers.CellMergeHelper
{
    public class MyHMergedCell
    {
        public int RowHandle { get; set; }
        public GridColumn Column1 { get; set; }
        public GridColumn Column2 { get; set; }
        public bool IsCalculate { get; set; }

        public MyHMergedCell(int rowHandle, GridColumn col1, GridColumn col2)
        {
            RowHandle = rowHandle;
            Column1 = col1;
            Column2 = col2;
        }
    }
}
