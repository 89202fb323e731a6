/*
 * Builds a user control for a pattern input model. A borderless, auto-sized LayoutControl with a
 * zero-padding root group receives each model control through Engine.RenderControl, and the
 * optional additional parameters are passed on unchanged.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Pattern;

namespace DrasaVex.Client.Main.Controller
{
    public class B2PatternInputController
    {
        public XtraUserControl Execute(B2PatternInput model, IB2AdditionalPartParams addParams = null)
        {
            XtraUserControl userControl = new XtraUserControl();
            // Tag is 1 only when OnlyOne equals exactly 1; any other value, such as 0 or 2, gives
            // 0.
            userControl.Tag = (model.OnlyOne == 1 ? 1 : 0);

            // экранная форма
            LayoutControl layoutControl = new LayoutControl();
            LayoutControlGroup root = new LayoutControlGroup();
            layoutControl.AllowCustomization = false;
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = "layoutControl1";
            root.Padding = DevExpress.XtraLayout.Utils.Padding.Empty;
            root.Spacing = DevExpress.XtraLayout.Utils.Padding.Empty;
            layoutControl.Root = root;
            layoutControl.AutoSize = true;
            root.CustomizationFormText = "Root";
            root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            root.GroupBordersVisible = false;
            root.Location = new System.Drawing.Point(0, 0);
            root.Name = "Root";
            root.Text = "Root";
            root.TextVisible = false;

            foreach (IB2Control b2control in model.Controls)
            {
                Engine.RenderControl(b2control, root, addParams);
            }

            // No binding is registered here, so the layout's only owner is the returned user
            // control.
            userControl.Controls.Add(layoutControl);
            return userControl;
        }
    }
}
