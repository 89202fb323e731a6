/*
 * Shows a modal dialog that asks for a dismissal date for one or more persons. Execute creates the
 * form, runs it and disposes it. IntExecute sets the title and warning from the person count,
 * binds a new Record to theRecordBS, and returns the date only when the dialog closes with OK. The
 * OK button closes the form only after ValidateForm accepts the date; otherwise the result is
 * null.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Dicts;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
    public partial class PfrPersonDismissingForm : XtraForm
    {
        private const string cFormName = "PfrPersonDismissingForm";

        private readonly SuspendableAction fRefreshing;
        /// <summary>
        /// True when more than one person is being dismissed; counts of 0 or 1 are handled as a
        /// single person.
        /// </summary>
        private bool fIsMultiply;
        private Record fRecord;

        public static DateTime? Execute(int aPersonsCount)
        {
            using (PfrPersonDismissingForm pForm = new PfrPersonDismissingForm())
            {
                return pForm.IntExecute(aPersonsCount);
            }
        }

        private DateTime? IntExecute(int aPersonsCount)
        {
            this.fIsMultiply = (aPersonsCount > 1);

            if (this.fIsMultiply)
            {
                this.Text = "Увольнение сотрудников";
                // For a count of 3, the warning names 3 records, so the user sees how many persons
                // will get the date.
                this.theWarning.Text = "Внимание! Указанная дата увольнения будет проставлена во ВСЕХ " + aPersonsCount.ToString() + " записях о сотрудниках.";
                this.theWarning.Visible = true;
            }
            else
            {
                this.Text = "Увольнение сотрудника";
                this.theWarning.Visible = false;
            }

            // theDismissDate binds EditValue to Record.DismissDate, so the date picked in the
            // editor is written into fRecord, and the return value is read from there.
            this.fRecord = new Record();
            this.theRecordBS.DataSource = this.fRecord;

            RefreshControls();

            DialogResult pDlgResult = this.ShowDialog();
            if (pDlgResult == DialogResult.OK)
            {
                return fRecord.DismissDate;
            }

            return null;
        }

        #region FormConstructorAndDestructor

        private PfrPersonDismissingForm()
        {
            // Refreshes go through fRefreshing. It is held suspended while InitializeComponent
            // builds the controls.
            this.fRefreshing = new SuspendableAction(IntRefreshControls);
            this.fRefreshing.Suspend();

            InitializeComponent();

            this.fRefreshing.Unsuspend();
        }

        #endregion

        #region MainRegion

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
        }

        #endregion

        #region Main Events

        /// <summary>
        /// theOK has no DialogResult of its own, so OK is set here, and only after validation
        /// passes.
        /// </summary>
        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        #endregion


        #region Validation

        /// <summary>
        /// A missing date shows an error captioned with the form's title, and the dialog stays
        /// open.
        /// </summary>
        private bool ValidateForm()
        {
            if (!fRecord.DismissDate.HasValue)
            {
                OiDialogs.ErrorMsgBox("Необходимо указать дату увольнения " + 
                    (fIsMultiply ? "сотрудников" : "сотрудника"), Text);
                return false;
            }

            return true;
        }

        #endregion

        public class Record
        {
            public DateTime? DismissDate { get; set; }
        }
    }
}
