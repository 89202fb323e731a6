/*
 * Opens a new TreeContainerForm for the given options as a non-modal MDI child of the parent.
 */
using System.Windows.Forms;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    public class TreeContainerManager
    {
        public static void Show(TreeContainerOptions opts, Form parent)
        {
            var form = new TreeContainerForm(opts);
            form.MdiParent = parent;
            form.Show();
        }
    }
}
