/*
 * Builds one tab of a tabbed report view for a CRS part. A LayoutControl with a borderless root
 * group is wrapped in a document that cannot be closed. A binding between the part model and that
 * document is registered and subscribed. Each child model control is then rendered into the root
 * group, and the returned document is already held by the view.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraLayout;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Controller
{
    public class B2CrsPartController
    {
        public BaseDocument Execute(B2CrsPart part, BaseView view)
        {
            LayoutControl layoutControl = new LayoutControl();
            LayoutControlGroup root = new LayoutControlGroup();
            layoutControl.AllowCustomization = false;
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = "layoutControl1";
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(976, 505, 250, 350);
            layoutControl.Root = root;
            layoutControl.TabIndex = 0;
            layoutControl.Text = "layoutControl1";
            layoutControl.OptionsView.ShareLookAndFeelWithChildren = false;
            // The layout is shown only when the part is visible and not deleted, so a visible but
            // deleted part stays hidden.
            layoutControl.Visible = part.IsVisible && !part.IsDeleted;

            root.CustomizationFormText = "Root";
            root.EnableIndentsWithoutBorders = DefaultBoolean.True;
            root.GroupBordersVisible = false;
            root.Location = new System.Drawing.Point(0, 0);
            root.Name = "Root";
            root.Size = new System.Drawing.Size(944, 680);
            root.Text = "Root";
            root.TextVisible = false;
            root.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 0);

            var doc = view.AddDocument(layoutControl);

            doc.Properties.AllowClose = DefaultBoolean.False;
            // The tooltip cast that follows works only when the view creates tabbed Document
            // objects; any other document type throws InvalidCastException.
            doc.Caption = part.Caption;
            ((Document)doc).Tooltip = part.Tooltip;

            var binding = new B2CrsPartBinding(part, doc)
            {
                B2ControlType = part.Type,
                UiControlType = doc.GetType().ToString(),
                ReportId = part.ReportId,
                ReportPartId = part.ReportPartId
            };
            B2BindingContainer.Instance.Register(binding);
            binding.SubscribeToEvents();

            // BeginInit and EndInit bracket the rendering so that the root group's layout updates
            // for the added children wait until EndInit.
            root.BeginInit();
            foreach (var b2control in part.Controls)
            {
                Controller.Engine.RenderControl(b2control, root, null);
            }

            // A 10 x 5 empty item is appended only when more than one child is visible. For
            // example, three controls with two visible get the spacer, while a single visible
            // control gets none.
            if (part.Controls.Count(c => c.IsVisible) > 1)
            {
                var emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
                emptySpaceItem.Size = new System.Drawing.Size(10, 5);
                root.Add(emptySpaceItem);
            }

            root.EndInit();

            return doc;
        }
    }
}
