/*
 * Shows a modal form holding a child grid and returns the form's result only when the user
 * confirms with OK; a null grid or a cancelled dialog both yield null.
 */
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Module.Interface.BigData.ChildGrid;
using DrasaVex.Client.Main.ViewModel.BigData;
using System.Windows.Forms;
using DevExpress.XtraGrid;

namespace DrasaVex.Client.Main.Controller.InteractionServices.BigData.ChildGrid
{
    public class ChildGridService : IChildGridService
    {
        public ChildGridServiceResult ShowDialog(B2BigGrid grid, BigDataParams bpr)
        {
            if (grid == null)
            {
                return null;
            }
            var form = new BigDataChildGridForm();
            var grCont = new B2BigGridController();
            // The controller turns the grid description and parameters into a GridControl, which
            // the form then hosts together with the grid's caption, read-only flag and band
            // columns.
            GridControl gr = grCont.Execute(grid, bpr);
            form.AddDataGridControl(grid.Caption, gr, bpr, grid.IsReadOnly, grid.BandColumns);
            if (form.ShowDialog() == DialogResult.OK)
            {
                return form.GetResult();
            }
            return null;
        }
    }
}
