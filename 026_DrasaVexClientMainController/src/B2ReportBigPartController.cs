/*
 * Builds one tab of a tabbed report view for a big-data part. A borderless root group is hosted in
 * a LayoutControl inside a document that cannot be closed, and a part binding is registered and
 * subscribed. Each child control is then rendered with the big-data parameters. Unlike the CRS
 * tab, no spacer item is appended.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraLayout;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller
{
    public class B2ReportBigPartController
    {
        public BaseDocument Execute(B2ReportBigPart part, BaseView view, IB2AdditionalPartParams addParams)
        {
            // The as-cast leaves bpdm null when addParams is null or of another type, and that
            // null is then passed to every rendered control.
            BigDataParams bpdm = addParams as BigDataParams;

            var layoutControl = new LayoutControl();
            var root = new LayoutControlGroup();
            layoutControl.AllowCustomization = false;
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = "layoutControl1";
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(976, 505, 250, 350);
            layoutControl.Root = root;
            layoutControl.TabIndex = 0;
            layoutControl.Text = "layoutControl1";
            layoutControl.OptionsView.ShareLookAndFeelWithChildren = false;
            // The layout is shown only when the part is visible and not deleted.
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
            // The tooltip cast that follows requires the view to create tabbed Document objects,
            // or it throws InvalidCastException.
            doc.Caption = part.Caption;
            ((Document)doc).Tooltip = part.Tooltip;

            var binding = new B2ReportBigPartBinding(part, doc)
            {
                B2ControlType = part.Type,
                UiControlType = doc.GetType().ToString(),
                ReportId = part.ReportId,
                ReportPartId = part.ReportPartId
            };
            // Registration happens before event subscription here, the same order as in the CRS
            // part controller.
            B2BindingContainer.Instance.Register(binding);
            binding.SubscribeToEvents();

            // Rendering sits between BeginInit and EndInit, so layout updates for the added
            // children wait until EndInit.
            root.BeginInit();
            foreach (var b2control in part.Controls)
            {
                Controller.Engine.RenderControl(b2control, root, bpdm);
            }
            root.EndInit();

            return doc;
        }
    }
}
