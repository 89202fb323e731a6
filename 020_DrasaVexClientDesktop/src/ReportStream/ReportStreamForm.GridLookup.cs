/*
 * Event handlers for the form's license grid lookup editor and two other controls. When the lookup
 * opens, it hides its Id and FullName columns and fixes the Code column's width. When it closes on
 * a license-type row, that row's Id, ShortName and Code are copied into the license at gvLic's
 * focused row. Delete clears those three fields, and Delete in the second receiver editor clears
 * ReceiverId2 and ReceiverCode2.
 */
using System.Linq;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop.ReportStream {
    public partial class ReportStreamForm : XtraForm {
        private void repositoryItemGridLookUpEdit1_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e) {
            GridLookUpEdit edit = sender as GridLookUpEdit;
            // Columns are set only once the view has created them; with no columns the step is
            // skipped.
            if (edit.Properties.View.Columns != null && edit.Properties.View.Columns.Any()) {
                edit.Properties.View.Columns["Id"].Visible = false;
                edit.Properties.View.Columns["FullName"].Visible = false;
                edit.Properties.View.Columns["Code"].OptionsColumn.FixedWidth = true;
            }
        }

        private void repositoryItemGridLookUpEdit1_QueryCloseUp(object sender, System.ComponentModel.CancelEventArgs e) {
            GridLookUpEdit edit = sender as GridLookUpEdit;
            object row = edit.Properties.View.GetFocusedRow();
            var lic = row as DrasaVex.Domain.ReportStreamOfrLicType.Info.ReportStreamOfrLicTypeInfo;
            if (lic != null) {
                // gvLic's focused row handle is used directly as the index into _entity.Licenses,
                // so this relies on grid row order matching the list.
                _entity.Licenses[gvLic.FocusedRowHandle].ReportStreamOfrLicTypeId = lic.Id;
                _entity.Licenses[gvLic.FocusedRowHandle].ReportStreamOfrLicTypeName = lic.ShortName;
                _entity.Licenses[gvLic.FocusedRowHandle].ReportStreamOfrLicTypeCode = lic.Code;
            }
        }

        private void repositoryItemGridLookUpEdit1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete) {
                var source = gvLic.GetFocusedRow() as DrasaVex.Domain.ReportStreamOfrLicense.Edit.ReportStreamOfrLicenseEdit;
                if (source != null) {
                    // The editor is closed before the fields are nulled, then PostEditor and
                    // UpdateCurrentRow commit the row so the grid shows the cleared values.
                    gvLic.CloseEditor();
                    source.ReportStreamOfrLicTypeCode = null;
                    source.ReportStreamOfrLicTypeName = null;
                    source.ReportStreamOfrLicTypeId = null;
                    gvLic.PostEditor();
                    gvLic.UpdateCurrentRow();
                }
            }
        }

        private void hyperlinkLabelControl1_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e) {
            hyperlinkLabelControl1.LinkVisited = true;
            // The link text is handed to the operating system shell, which opens it with its
            // default handler.
            System.Diagnostics.Process.Start(e.Link);
        }

        private void FnsCode2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == System.Windows.Forms.Keys.Delete) {
                _entity.ReceiverId2 = null;
                _entity.ReceiverCode2 = null;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            // The base class is disposed even when disposing is false.
            base.Dispose(disposing);
        }
    }
}
