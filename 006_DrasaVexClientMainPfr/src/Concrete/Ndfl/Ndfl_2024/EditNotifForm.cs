/*
 * Shows a modal dialog for entering a notification's type, number, issue date and tax office code.
 * The editors are bound through theRecordBS to a caller-supplied Record, so edits go into that
 * same object. ExecuteAddNew or ExecuteEdit creates the form and calls IntExecute. IntExecute
 * fills the type lookup from the notification dictionary, binds the record and shows the dialog.
 * The dialog only closes with OK after theOK_Click has passed ValidateForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    #region EditNotifForm

    /// <summary>
    /// Форма сведений об уведомлении.
    /// </summary>
    internal partial class EditNotifForm : DevExpress.XtraEditors.XtraForm
    {
        #region cMeIdent

        /// <summary>
        /// Имя формы.
        /// </summary>
        private const string cFormName = "EditNotifForm";

        #endregion

        /// <summary>
        /// Wraps IntRefreshControls; the constructor keeps it suspended while InitializeComponent
        /// builds the controls, and RefreshControls goes through it rather than calling
        /// IntRefreshControls directly.
        /// </summary>
        private readonly SuspendableAction fRefreshing;

        #region Record

        /// <summary>
        /// Binding target of theRecordBS; the designer binds DocType, Number, IssueDate and ImnsNum
        /// to editors, while no control here binds AllItems or ThisItem.
        /// </summary>
        internal class Record
        {
            public EnNdflNotifType DocType { get; set; }

            public string Number { get; set; }

            public DateTime? IssueDate { get; set; }

            public string ImnsNum { get; set; }

            public IList<NotifRec> AllItems { get; set; }

            public NotifRec ThisItem { get; set; }
        }

        #endregion

        #region Execute

        /// <summary>
        /// Returns true only when the user saved with input that passed validation; the form is
        /// disposed as soon as the dialog closes.
        /// </summary>
        public static bool ExecuteAddNew(Record aRecord)
        {
            using (EditNotifForm editForm = new EditNotifForm())
                return editForm.IntExecute(aRecord, aIsAddNew: true);
        }

        public static bool ExecuteEdit(Record aRecord)
        {
            using (EditNotifForm editForm = new EditNotifForm())
                return editForm.IntExecute(aRecord, aIsAddNew: false);
        }

        #endregion

        #region IntExecute

        private bool fIsAddNew;
        private Record fRecord;
        /// <summary>
        /// The lookup list is set before the record is bound, then the dialog runs modally; the
        /// result is true only for DialogResult.OK.
        /// </summary>
        private bool IntExecute(Record aRecord, bool aIsAddNew)
        {
            PopulateControls();

            this.fIsAddNew = aIsAddNew;
            this.fRecord = aRecord;
            theRecordBS.DataSource = aRecord;

            RefreshControls();

            // Cancel, Esc (the form's CancelButton) or closing the window give a result other than
            // OK, so the method returns false.
            DialogResult dr = ShowDialog();
            if (dr == DialogResult.OK)
            {
                AssembleValues();
                return true;
            }
            return false;
        }

        #endregion

        #region Ctor

        /// <summary>
        /// Private, so instances come only from the static Execute methods.
        /// </summary>
        private EditNotifForm()
        {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();

            this.InitializeComponent();

            // Признак окончания формирования контролов формы.
            fRefreshing.Unsuspend();
        }

        #endregion

        #region PopulateControls

        private void PopulateControls()
        {
            // With ValueMember "ID", the value written to the bound DocType is the chosen row's
            // ID, while FullName is the text shown.
            theDocType.Properties.DataSource = NdflDicts.GetNotifsDict();
            theDocType.Properties.ValueMember = "ID";
            theDocType.Properties.DisplayMember = "FullName";
        }

        #endregion

        #region AssembleValues

        private void AssembleValues()
        {
        }

        #endregion

        #region Dependent

        #region RefreshControls

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
        }

        #endregion

        #endregion Dependent

        #region theError...

        /// <summary>
        /// theOK has no DialogResult of its own and is the form's AcceptButton, so Enter lands here
        /// too; failed validation leaves the dialog open.
        /// </summary>
        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Checks the type, number, date and office code in that order; the first gap shows a
        /// message titled with the form caption and stops. An aDocType of 0, the fallback passed to
        /// EditValue_Int32, counts as no type chosen.
        /// </summary>
        private bool ValidateForm()
        {
            int aDocType = theDocType.EditValue_Int32(0);
            if (aDocType == 0)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать тип документа.", this.Text);
                return false;
            }
            // Whitespace-only input such as "  " counts as missing.
            if (Stuff.IsNullOrWhiteSpace(theNumber.Text))
            {
                OiDialogs.ErrorMsgBox("Необходимо указать номер документа.", this.Text);
                return false;
            }
            DateTime? aIssueDate = theIssueDate.EditValue_Date();
            if (aIssueDate == null)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать дату документа.", this.Text);
                return false;
            }
            if (Stuff.IsNullOrWhiteSpace(theImnsNum.Text))
            {
                OiDialogs.ErrorMsgBox("Необходимо указать номер ИФНС.", this.Text);
                return false;
            }
            return true;
        }

        #endregion
    }

    #endregion
}
