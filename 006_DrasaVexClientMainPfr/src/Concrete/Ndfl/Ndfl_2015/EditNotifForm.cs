/*
 * A modal dialog edits one notification record in place. ExecuteAddNew and ExecuteEdit each create
 * a form, and IntExecute fills the document-type lookup, binds the caller's Record to the editors
 * through theRecordBS and shows the dialog. The OK button runs ValidateForm, and the form closes
 * with OK only when every field passes, so the entry method returns true. Cancel, Esc or closing
 * the window returns false.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DrasaVex.Client.Main.Common.Controls;
    using DrasaVex.Client.Main.Pfr.Dicts;
    using DrasaVex.Client.UserInterface;
    using DrasaVex.Client.UserInterface.Dx;
    using DrasaVex.CoreLib;

    internal partial class EditNotifForm : XtraForm
    {
        private const string cFormName = "EditNotifForm";

        /// <summary>
        /// The form is disposed as soon as the dialog returns, so callers read the result from
        /// aRecord, not from the form.
        /// </summary>
        public static bool ExecuteAddNew(Record aRecord)
        {
            using (var f = new EditNotifForm())
            {
                return f.IntExecute(aRecord, aIsAddNew: true);
            }
        }

        public static bool ExecuteEdit(Record aRecord)
        {
            using (var f = new EditNotifForm())
            {
                return f.IntExecute(aRecord, aIsAddNew: false);
            }
        }

        internal class Record
        {
            public EnNdflNotifType DocType { get; set; }
            public string Number { get; set; }
            public DateTime? IssueDate { get; set; }
            public string ImnsNum { get; set; }
            public IList<NotifRec> AllItems { get; set; }
            public NotifRec ThisItem { get; set; }
        }

        /// <summary>
        /// Wraps IntRefreshControls so that every refresh goes through a single action that can be
        /// suspended.
        /// </summary>
        private readonly SuspendableAction fRefreshing;
        private Record fRecord;
        private bool fIsAddNew;

        private bool IntExecute(Record aRecord, bool aIsAddNew)
        {
            // The lookup gets its dictionary and members before the record is bound, so the bound
            // DocType can be matched to an ID and shown by its name.
            PopulateControls();
            fIsAddNew = aIsAddNew;
            fRecord = aRecord;
            theRecordBS.DataSource = aRecord;
            RefreshControls();

            // Edits pushed through theRecordBS are written into aRecord, the same object the
            // caller passed in.
            var res = ShowDialog();
            if (res == DialogResult.OK)
            {
                AssembleValues();

                return true;
            }

            return false;
        }

        private EditNotifForm()
        {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            // Refreshing is suspended while InitializeComponent builds and binds the controls,
            // then resumed once they all exist.
            fRefreshing.Suspend();

            InitializeComponent();

            fRefreshing.Unsuspend();
        }

        private void PopulateControls()
        {
            // ID matches the hidden ID column and FullName matches the only visible column of
            // theDocTypeView.
            theDocType.Properties.DataSource = NdflDicts.GetNotifsDict();
            theDocType.Properties.ValueMember = "ID";
            theDocType.Properties.DisplayMember = "FullName";
        }

        private void AssembleValues()
        {
        }

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {

        }

        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                // theOK has no designer DialogResult, so an invalid form stays open and only this
                // line ends ShowDialog with OK.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool ValidateForm()
        {
            // Checks stop at the first missing field and show one message captioned with the form
            // title. A null or 0 lookup value falls back to 0 and fails here.
            if (DxTextEditUtils.EditValue_Int32(theDocType, 0) == 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать тип документа.", Text);
                return false;
            }

            // The editor text is checked rather than the record, so input made only of spaces is
            // rejected.
            if (Stuff.IsNullOrWhiteSpace(theNumber.Text))
            {
                OiDialogs.ErrorMsgBox("Необходимо указать номер документа.", Text);
                return false;
            }

            if (!DxTextEditUtils.EditValue_Date(theIssueDate).HasValue)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать дату документа.", Text);
                return false;
            }

            if (Stuff.IsNullOrWhiteSpace(theImnsNum.Text))
            {
                OiDialogs.ErrorMsgBox("Необходимо указать номер ИФНС.", Text);
                return false;
            }

            return true;
        }
    }
}
