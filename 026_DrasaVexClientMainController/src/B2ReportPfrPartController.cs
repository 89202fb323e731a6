/*
 * Builds a tabbed document for a B2ReportPfrPart with the same layout setup as the plain report
 * part path, plus wiring to a FormDocument and a PfrPartParams object. The binding records the
 * form and the params' Code. The document is registered as a page on the form's PfrSide when one
 * exists. The binding is stored back into the params before child controls are rendered with both
 * the params and the form.
 */
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraLayout;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Pfr;
using System;

namespace DrasaVex.Client.Main.Controller
{
    public class B2ReportPfrPartController
    {
        public BaseDocument Execute(B2ReportPfrPart aPart, BaseView aView, FormDocument aForm, IB2AdditionalPartParams aAddParams)
        {
            // aAddParams is expected to be a PfrPartParams; if the cast yields null, reading
            // tParams.Code below throws a NullReferenceException.
            PfrPartParams tParams = aAddParams as PfrPartParams;
             
            LayoutControl layoutControl1 = new LayoutControl();
            LayoutControlGroup layoutControlGroup1 = new LayoutControlGroup();

            #region Layout control 1
            layoutControl1.AllowCustomization = false;
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(976, 505, 250, 350);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            layoutControl1.OptionsView.ShareLookAndFeelWithChildren = false;
            // The layout is hidden when the part is invisible or deleted, but the document is
            // still created and bound.
            layoutControl1.Visible = aPart.IsVisible && !aPart.IsDeleted;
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

            BaseDocument mDocument = aView.AddDocument(layoutControl1);
            mDocument.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.True;
            mDocument.Caption = aPart.Caption;
            ((DevExpress.XtraBars.Docking2010.Views.Tabbed.Document)mDocument).Tooltip = aPart.Tooltip;

            // The binding keeps the form as its editor and the params' Code; the same Code is the
            // key used for the PfrSide page registration below.
            B2ReportPfrPartBinding lBinding = new B2ReportPfrPartBinding(aPart, mDocument)
            {
                B2ControlType = aPart.Type,
                UiControlType = mDocument.GetType().ToString(),
                ReportId = aPart.ReportId,
                ReportPartId = aPart.ReportPartId,
                DocEditor = aForm,
                Code = tParams.Code
            };
            B2BindingContainer.Instance.Register(lBinding);
            lBinding.SubscribeToEvents();

            // Without a PfrSide the page registration is skipped, while the binding is still
            // registered and subscribed.
            if (aForm.PfrSide != null)
                aForm.PfrSide.RegisterPage(tParams.Code, mDocument);

            // The binding is stored before rendering, so the params passed to each RenderControl
            // call below already carry the part binding.
            PfrPartParams lPParams = aAddParams as PfrPartParams;
            if (lPParams != null)
                lPParams.PartBinding = lBinding;

            // Begin layout control group binding        
            layoutControlGroup1.BeginInit();

            // Unlike the plain report part path, each child receives the additional params and the
            // form, and no empty spacer is appended afterwards.
            foreach (IB2Control b2IControl in aPart.Controls)
            {
                Engine.RenderControl(b2IControl, layoutControlGroup1, aAddParams, form: aForm);
            }

            // end layout control group binding
            layoutControlGroup1.EndInit();

            return mDocument;
        }
    }
}
