/*
 * Shows a modal progress window while a print document is built for one provider. Execute prepares
 * a VPD object, hooks its progress events only when the provider's GetParameters() returns null,
 * then opens the form hidden and minimized; the timer's first tick runs DocPreviewEx on the UI
 * thread. The event handlers show the window, move the bar, count pages and pass a Stop request
 * back through their cancel flags, pumping messages with Application.DoEvents. The busy mode gates
 * both Stop and closing, and the error flag and text are copied from VPD after the dialog ends.
 */
using System;
using System.Windows.Forms;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class CreateSingleXtra : XtraForm
    {
        /// <summary>
        /// Only bmIdle and bmCreating exist; FormClosing compares with &gt;, so any non-zero mode
        /// counts as busy and blocks closing.
        /// </summary>
        [Flags]
        public enum EnBusyMode
        {
            bmIdle = 0,
            bmCreating = 1,
        }

        private VPD fDocPrn;
        private object fProvider;
        private EnBusyMode fBusyMode;
        private bool fCancelPressed;
        /// <summary>
        /// Set on the first added page and never cleared, so the page-count reveal runs once per
        /// form instance.
        /// </summary>
        private bool fPageCountVisible;

        public bool SilentLastError;
        private string fLastErrorText;
        private bool fIsLastError;

        public void Execute(object aProvider)
        {
            fCancelPressed = false;

            fDocPrn = new VPD();
            // When parameters are present no handlers are attached, so the window never becomes
            // visible and the Stop button stays disabled.
            if (((IPrnProvider)aProvider).GetParameters() == null)
            {
                fDocPrn.OnBeginProgress += new VPD.OnBeginProgressHandler(fDocPrn_OnBeginProgress);
                fDocPrn.StepChange += new VPD.StepChangeHandler(fDocPrn_StepChange);
                fDocPrn.OnAddedNewPage += new VPD.OnAddedNewPageHandler(fDocPrn_OnAddedNewPage);
                fDocPrn.OnEndProgress += new VPD.OnEndProgressHandler(fDocPrn_OnEndProgress);
            }

            fIsLastError = false;
            fLastErrorText = "";
            fDocPrn.SilentLastError = SilentLastError;

            fProvider = aProvider;
            SetBusyMode(EnBusyMode.bmIdle);

            theTimer.Enabled = true;

            this.StartPosition = FormStartPosition.Manual;
            Visible = false;
            WindowState = FormWindowState.Minimized;
            // Blocks until the form is hidden; needs at least one open form to act as owner.
            this.ShowDialog(Application.OpenForms[0]);

            if (fDocPrn.IsLastError())
            {
                fIsLastError = true;
                fLastErrorText = fDocPrn.LastErrorText();
            }
        }

        private void theTimer_Tick(object sender, EventArgs e)
        {
            // Disabling first means the preview starts only once per Execute, even though the
            // DoEvents calls made during it keep pumping timer messages.
            if (theTimer.Enabled)
            {
                theTimer.Enabled = false;

                Visible = false;

                fDocPrn.DocPreviewEx(fProvider);

                // Hiding the modal form ends ShowDialog in Execute, which then reads the error
                // state.
                Hide();

                Application.DoEvents();
            }
        }

        private void SetBusyMode(EnBusyMode aValue)
        {
            fBusyMode = aValue;
            theStop.Enabled = (fBusyMode == EnBusyMode.bmCreating);
        }

        private void CreateSingleXtra_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = (fBusyMode > EnBusyMode.bmIdle);
            if (e.Cancel)
                MessageBox.Show("Пока идёт процесс..., закрыть окно невозможно", this.Text);
        }

        private void fDocPrn_OnBeginProgress(bool aWithProgressBar)
        {
            SetBusyMode(EnBusyMode.bmCreating);

            theProgressBar.EditValue = theProgressBar.Properties.Minimum;
            theProgressBar.Visible = aWithProgressBar;

            WindowState = FormWindowState.Normal;

            StartPosition = FormStartPosition.CenterScreen;

            Size = this.RestoreBounds.Size;

            Visible = true;

            Application.DoEvents();
        }

        private void fDocPrn_StepChange(uint StepCount, uint NumberStep, ref bool Cancel)
        {
            // Example: StepCount 40 and NumberStep 10 put the bar a quarter full. Passing
            // fCancelPressed back through Cancel is how a Stop click reaches the document builder.
            theProgressBar.Properties.Maximum = (int)StepCount;
            theProgressBar.EditValue = NumberStep;
            Application.DoEvents();
            Cancel = fCancelPressed;
        }

        private void fDocPrn_OnAddedNewPage(RENBERIO.Report.Report aReport, ref bool rCancel)
        {
            thePageCount.Text = aReport.CountPageInReport().ToString();

            if (!fPageCountVisible)
            {
                // Covers a run that reports pages without a begin-progress call: marks the form
                // busy and enables Stop directly.
                if (fBusyMode != EnBusyMode.bmCreating)
                {
                    fBusyMode = EnBusyMode.bmCreating;
                    theStop.Enabled = true;
                }

                fPageCountVisible = true;
                theLblPageCount.Visible = true;
                thePageCount.Visible = true;
            }

            Application.DoEvents();
            rCancel = fCancelPressed;
        }

        private void fDocPrn_OnEndProgress(RENBERIO.Report.Report aReport)
        {
            theProgressBar.EditValue = theProgressBar.Properties.Maximum;

            // Returning to idle disables Stop and lets the window close again.
            SetBusyMode(EnBusyMode.bmIdle);

            Visible = false;

            Application.DoEvents();
        }

        private void theStop_Click(object sender, EventArgs e)
        {
            if (fBusyMode == EnBusyMode.bmCreating)
            {
                // The first press only sets fCancelPressed, which the builder sees at its next
                // step or page event; a second press while still busy stops waiting by going idle
                // and hiding, which ends the dialog.
                if (!fCancelPressed)
                {
                    if (MessageBox.Show("Прервать процесс?", Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        fCancelPressed = true;
                }
                else
                    if (MessageBox.Show("С первого раза прервать процесс не удалось. Отменить процесс?", Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    SetBusyMode(EnBusyMode.bmIdle);
                    Hide();
                }
            }
        }

        public bool IsLastError()
        {
            return fIsLastError;
        }

        public string LastErrorText()
        {
            return fLastErrorText;
        }

        public CreateSingleXtra()
            : base()
        {
            InitializeComponent();

            Text = System.Windows.Forms.Application.ProductName + ": Формирование документа для печати";
        }

        private void CreateSingleXtra_Load(object sender, EventArgs e)
        {
            // Keeps the first display hidden; the window appears only in fDocPrn_OnBeginProgress.
            Visible = false;
        }
    }
}
