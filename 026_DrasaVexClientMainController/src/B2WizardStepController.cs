/*
 * Renders a B2WizardStep into a new XtraUserControl. A LayoutControl docked to fill is given a
 * borderless root group with no padding or spacing. Each step control is rendered into that group,
 * and the layout control is then added to the returned user control.
 */
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.Controller.Bindings;
using DevExpress.XtraBars.Docking2010;
using DrasaVex.Client.Main.Controller.UserInterface.UserControl;
using DevExpress.XtraLayout;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using System.Windows.Forms;
using DrasaVex.Client.Main.Controller.UserInterface;

namespace DrasaVex.Client.Main.Controller
{
    public class B2WizardStepController
    {
        public DevExpress.XtraEditors.XtraUserControl Execute(B2WizardStep model)
        {
            DevExpress.XtraEditors.XtraUserControl retVal = new DevExpress.XtraEditors.XtraUserControl();
            LayoutControl layoutControl1 = new LayoutControl();
            LayoutControlGroup layoutControlGroup1 = new LayoutControlGroup();

            #region Layout control 1
            layoutControl1.AllowCustomization = false;
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            #endregion

            #region layoutControlGroup1

            // Padding and spacing are zeroed so the step's controls sit flush against the user
            // control's edges.
            layoutControlGroup1.Padding = DevExpress.XtraLayout.Utils.Padding.Empty;
            layoutControlGroup1.Spacing = DevExpress.XtraLayout.Utils.Padding.Empty;
            layoutControl1.Root = layoutControlGroup1;
            layoutControlGroup1.CustomizationFormText = "Root";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Text = "Root";
            layoutControlGroup1.TextVisible = false;
            #endregion

            foreach (IB2Control B2IControl in model.Controls)
            {
                // Unlike the report part controllers, this passes no additional params and true as
                // the fourth argument, and it does not bracket rendering with BeginInit and
                // EndInit.
                Engine.RenderControl(B2IControl, layoutControlGroup1, null, true);
            }
            // The layout control is added only after its root group is filled; the returned user
            // control gets no size or dock here.
            retVal.Controls.Add(layoutControl1);
            return retVal;
        }
    }
}
