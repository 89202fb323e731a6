/*
 * Turns a B2ReportPart view model into UI in one of two ways. One overload wraps a newly built
 * LayoutControl in a document added to a view. The other fills the root group of an existing
 * ReportPartGroupNewUserControl. Both create a part binding, register it in B2BindingContainer and
 * subscribe it before any child is rendered. Each child control is then handed to
 * Engine.RenderControl between BeginInit and EndInit on the target group, and complex content that
 * is not a group gets a small empty spacer at the end.
 */
using System;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.Controller.Bindings;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraLayout;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.Controller.UserInterface;
using System.Windows.Forms;
using DrasaVex.Client.Main.Controller.UserInterface.UserControl;

namespace DrasaVex.Client.Main.Controller
{
    public class B2ReportPartController
    {
        public BaseDocument Execute(B2ReportPart part, BaseView view)
        {
            LayoutControl layoutControl1 = new LayoutControl();
            LayoutControlGroup layoutControlGroup1 = new LayoutControlGroup();

            #region Layout control 1
            layoutControl1.AllowCustomization = false;
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(976, 505, 250, 350);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
            // The layout is hidden when the part is not visible or is marked deleted; for example,
            // IsVisible true with IsDeleted true yields false, and the document is still added to
            // the view.
            layoutControl1.Visible = part.IsVisible && !part.IsDeleted;
            #endregion

            #region Layout control group 1
            layoutControlGroup1.CustomizationFormText = "Root";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.Size = new System.Drawing.Size(944, 680);
            layoutControlGroup1.Text = "Root";
            layoutControlGroup1.TextVisible = false;
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 0);
            #endregion

            BaseDocument document1 = view.AddDocument(layoutControl1);
            document1.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.True;
            document1.Caption = part.Caption;
            ((DevExpress.XtraBars.Docking2010.Views.Tabbed.Document)document1).Tooltip = part.Tooltip;

            // The binding ties the model to the document and its layout order; registration and
            // subscription happen before the children are rendered below.
            B2ReportPartBinding b2ReportPartBinding1 = new B2ReportPartBinding(part, document1, part.LayoutOrder)
            {
                B2ControlType = part.Type,
                UiControlType = document1.GetType().ToString(),
                ReportId = part.ReportId,
                ReportPartId = part.ReportPartId
            };
            B2BindingContainer.Instance.Register(b2ReportPartBinding1);
            b2ReportPartBinding1.SubscribeToEvents();

            if (part.LayoutOrder != null && !part.IsReportPartGroup)
            {
                AddButtons(layoutControlGroup1, part);
            }

            // Begin layout control group binding
            layoutControlGroup1.BeginInit();

            // BeginInit and EndInit bracket the loop so the group takes every rendered item as one
            // batch rather than relaying out after each addition.
            foreach (IB2Control b2IControl in part.Controls)
            {
                Engine.RenderControl(b2IControl, layoutControlGroup1);
            }
            // Part groups are skipped; only a plain part whose IsComplexContent returns true gets
            // a 10x5 empty item after its controls.
            if (!part.IsReportPartGroup && part.IsComplexContent())
            {
                EmptySpaceItem emptySpace = new EmptySpaceItem { Size = new System.Drawing.Size(10, 5) };
                layoutControlGroup1.Add(emptySpace);
            }

            // end layout control group binding
            layoutControlGroup1.EndInit();

            return document1;
        }

        /// <summary>
        /// Fills an already built container instead of creating a document; nothing is returned and
        /// the container is changed in place.
        /// </summary>
        public void Execute(B2ReportPart part, ReportPartGroupNewUserControl container)
        {
            if (part.LayoutOrder != null)
            {
                AddButtons(container.RootLayoutGroup, part);
            }

            // The binding targets the Root of the child named "layoutControlForDynReportPart"; if
            // that child is missing or is not a LayoutControl, the as-cast yields null and reading
            // Root throws.
            B2DynamicReportPartBinding B2ReportPartBinding1 = new B2DynamicReportPartBinding(
                part, (container.Controls["layoutControlForDynReportPart"] as LayoutControl).Root, part.LayoutOrder,
                part.Type, container.GetType().ToString(), part.ReportId, part.ReportPartId);
            B2BindingContainer.Instance.Register(B2ReportPartBinding1);
            B2ReportPartBinding1.SubscribeToEvents();

            container.RootLayoutGroup.BeginInit();

            foreach (IB2Control b2IControl in part.Controls)
            {
                Engine.RenderControl(b2IControl, container.RootLayoutGroup);
            }

            // Applies the same spacer rule as the document overload, after all children are
            // rendered.
            if (!part.IsReportPartGroup && part.IsComplexContent())
            {
                EmptySpaceItem emptySpace = new EmptySpaceItem {Size = new System.Drawing.Size(10, 5)};
                container.RootLayoutGroup.Add(emptySpace);
            }

            container.RootLayoutGroup.EndInit();
        }

        private void AddButtons(LayoutControlGroup gr, B2ReportPart part)
        {
        }
    }
}
