/*
 * Formats and cleans the values shown in this control's account editors. A money field's text is
 * grouped into threes, joined by spaces when _showThrsep is set, and padded to two decimals. A
 * comma typed as the decimal mark is replaced with a dot. Outside read-only mode, the Delete key
 * sets the matching field of _oneAccount to null. Every key is then passed on to KeyDown.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;

using DrasaVex.Domain;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.Common;
using DevExpress.XtraEditors.DXErrorProvider;


using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    public partial class CrsGroupControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region FormEvents

        #region OtherControls

        private void textEdit1_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                // A comma decimal mark is already turned into a dot by textEdit1_EditValueChanged,
                // so splitting on '.' separates the whole part from the fraction.
                string[] splits = (e.Value as string ?? "").Split('.');// Koruna.Hal
                string v = splits[0];

                e.DisplayText = e.Value as string;
                // Text whose whole part has fewer than three characters is shown as it is, without
                // padding (for example "12.5").
                if (v.Length >= 3)
                {
                    string b = "";
                    // Example with the separator on: "1234567.5" builds "567 ", then "234 567 ",
                    // which leaves "1". That gives "1 234 567.50".
                    while (v.Length >= 3)
                    {
                        string s = v.Substring(v.Length - 3, 3);
                        b = s + (_showThrsep ? " " : "") + b;
                        v = v.Substring(0, v.Length - 3);
                    }
                    b = v + (_showThrsep ? " " : "") + b;
                    // The outer Trim removes the leading space left when the whole part is exactly
                    // three digits: "123" gives " 123 " here and then "123.00".
                    e.DisplayText = (splits.Length == 1 ? b.TrimEnd() + ".00" : b.TrimEnd() + "." + (splits[1] ?? "").PadRight(2, '0')).Trim();
                }
            }
        }

        private void textEdit1_EditValueChanged(object sender, EventArgs e)
        {
            TextEdit editor = sender as TextEdit;
            if (editor != null && editor.EditValue != null)
            {
                editor.EditValue = editor.EditValue.ToString().Replace(",", ".");
            }
        }

        #endregion OtherControls

        #region DetailEditCntrl

        private void textEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown(e) still runs when the control is read-only or the key is not Delete.
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.Ballance = null;
            }
            KeyDown(e);
        }


        private void oiDateEdit5_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.CloseDate = null;
            }
            KeyDown(e);
        }

        private void oiDateEdit6_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.MigrationDate = null;
            }
            KeyDown(e);
        }

        private void oiTextEdit24_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.AccountAbsInOld = null;
            }

            KeyDown(e);
        }

        private void oiTextEdit25_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.AccountNoOld = null;
            }

            KeyDown(e);
        }


        protected override void Dispose(bool disposing)
        {
            // components may be null when no designer components were created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion DetailEditCntrl

        #endregion FormEvents
    }
}
