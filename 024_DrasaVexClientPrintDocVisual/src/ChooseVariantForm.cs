/*
 * Runs a modal dialog where the user picks one of a report's print variants and the sections to
 * include, then writes the choice back into the ReportVariants object. Execute first settles
 * trivial cases without showing anything. Otherwise FillControls lays out up to four radio
 * buttons, SetSelectedVariant rebuilds the parts list for the current variant, and the OK handler
 * validates before the form may close. fLockSelection and fLockChecking mute event handlers while
 * code itself changes controls, and fAllowClose with the FormClosing handler keeps the dialog open
 * after failed validation. Variant and part indexes are 1-based; control indexes are 0-based.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RENBERIO.SysLib;
using RENBERIO.Report;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class ChooseVariantForm : Form
    {
        #region Constructor

        public ChooseVariantForm()
        {
            InitializeComponent();

            // Every control in theVariantsFrame is cast to RadioButton, so the frame must hold
            // only radio buttons; all of them share theVariant_Click.
            foreach (Control lControl in theVariantsFrame.Controls)
                ((RadioButton)lControl).Click += theVariant_Click;
        } // ChooseVariantForm

        #endregion

        #region Private data

        private const string cStoreSubName = "PrintDoc.Visual.ChooseVariantForm";

        /// <summary>
        /// Matches the four radio buttons: variants past the fourth are never shown, and
        /// FillControls clamps Selected to this limit.
        /// </summary>
        private const int cMaxVariants = 4;

        private ReportVariants fVariants = null;

        private bool fIsNoVariants = false;
        
        /// <summary>
        /// 1-based index of the variant currently shown; Execute copies it into fVariants.Selected
        /// on OK.
        /// </summary>
        private int fCurrentSelected;

        /// <summary>
        /// While set, theVariant_Click ignores radio clicks so that SetSelectedVariant can check a
        /// button without re-entering itself.
        /// </summary>
        private bool fLockSelection;

        /// <summary>
        /// While set, theParts_ItemCheck leaves CheckByUser alone, because SetItemChecked during
        /// list rebuilding raises ItemCheck.
        /// </summary>
        private bool fLockChecking;

        /// <summary>
        /// Read and reset by ChooseVariantForm_FormClosing; theOK_Click clears it to block the
        /// close that follows a failed validation.
        /// </summary>
        private bool fAllowClose = false;

        #endregion

        #region Public data

        /// <summary>
        /// True only after OK passes CheckValidate, or in the single-PDF417-variant case that
        /// AnalyseTrivialCases settles.
        /// </summary>
        public bool ModalResult = false;

        #endregion

        #region Public methods

        /// <summary>
        /// Returns true only when a variant was chosen and stored in aVariants.Selected; on cancel,
        /// Selected keeps whatever FillControls may have clamped it to.
        /// </summary>
        internal bool Execute(ReportVariants aVariants)
        {
            bool lResult = false;

            fAllowClose = true;

            fVariants = aVariants;

            ModalResult = false;

            if (AnalyseTrivialCases())
                lResult = ModalResult;
            else
            {
                FillControls();

                RestorePersistent();

                ModalResult = false;

                ShowDialog();

                StorePersistent();

                if (ModalResult)
                {
                    fVariants.Selected = fCurrentSelected;

                    lResult = true;
                }
            }

            return lResult;
        } // Execute

        #endregion

        #region Private methods

        /// <summary>
        /// Returns true when no dialog is needed: null or empty variants give ModalResult false,
        /// and a single PDF417 variant is picked automatically.
        /// </summary>
        private bool AnalyseTrivialCases()
        {
            bool lResult = true;

            if (fVariants == null)
                ModalResult = false;
            else if (fVariants.Count() == 0)
                ModalResult = false;
            else if (fVariants.Count() == 1 && fVariants.Variants(1).IsPdf417)
            {
                ModalResult = true;
                fVariants.Selected = 1;
            }
            else
                lResult = false;

            return lResult;
        } // AnalyseTrivialCases

        private void FillControls()
        {
            // Example: Selected 5 with 6 variants exceeds min(6, 4) = 4, so it falls back to 1.
            if (fVariants.Selected < 1 || fVariants.Selected > Math.Min(fVariants.Count(), cMaxVariants))
                fVariants.Selected = 1;

            if (fVariants.Count() == 1)
            { // Отображать будем единственный вариант по умолчанию независимо от параметров
                fIsNoVariants = true;

                // With the designer positions this is 188 - 8 = 180 pixels, which the parts frame,
                // buttons and form all move up.
                int lDelta = thePartsFrame.Top - theVariantsFrame.Top;

                theVariantsFrame.Visible = false;
                ShiftPartsControls(-lDelta);

                SetSelectedVariant(1, true);
            }
            else
            {
                fIsNoVariants = false;

                theVariantsFrame.Visible = true;

                for (int i = 1; i <= fVariants.Count(); i++)
                {
                    if (i > cMaxVariants)
                        break;

                    // Controls[i - 1] relies on the designer adding theVariant0 to theVariant3 in
                    // that order.
                    theVariantsFrame.Controls[i - 1].Text = fVariants.Variants(i).Name;
                    theVariantsFrame.Controls[i - 1].Enabled = true;
                    theVariantsFrame.Controls[i - 1].Visible = true;
                }

                if (fVariants.Count() < cMaxVariants)
                {
                    // Example: with 2 variants, 128 - 56 = 72 pixels of unused radio rows are
                    // trimmed from the frame and the controls below it.
                    int lDelta = theVariantsFrame.Controls[cMaxVariants - 1].Top - theVariantsFrame.Controls[fVariants.Count() - 1].Top;

                    for (int i = fVariants.Count() + 1; i <= cMaxVariants; i++)
                        theVariantsFrame.Controls[i - 1].Visible = false;

                    theVariantsFrame.Height = theVariantsFrame.Height - lDelta;

                    ShiftPartsControls(-lDelta);
                }

                SetSelectedVariant(fVariants.Selected, true);
            }
        } // FillControls

        /// <summary>
        /// Negative aDelta moves the parts frame and the OK and Cancel buttons up and shrinks the
        /// form by the same amount.
        /// </summary>
        private void ShiftPartsControls(int aDelta)
        {
            thePartsFrame.Top = thePartsFrame.Top + aDelta;
            theOK.Top = theOK.Top + aDelta;
            theCancel.Top = theCancel.Top + aDelta;

            this.Height = this.Height + aDelta;
        } // ShiftPartsControls

        /// <summary>
        /// aForce rebuilds the parts list even when aIndex already equals fCurrentSelected, which
        /// FillControls needs on first display.
        /// </summary>
        private void SetSelectedVariant(int aIndex, bool aForce = false)
        {
            if (fVariants == null)
                return;

            if (aIndex < 1)
                return;

            if (aIndex > fVariants.Count())
                return;

            if (!aForce && fCurrentSelected == aIndex)
                return;

            fCurrentSelected = aIndex;

            if (!fIsNoVariants)
            {
                fLockSelection = true;

                ((RadioButton)theVariantsFrame.Controls[fCurrentSelected - 1]).Checked = true;

                fLockSelection = false;
            }

            ReportVariant lCurrentVariant = fVariants.Variants(fCurrentSelected);

            // PDF417 variants offer no sections, so the list is emptied and greyed out;
            // CheckValidate skips the section check for them.
            if (lCurrentVariant.IsPdf417)
            {
                thePartsFrame.ForeColor = System.Drawing.SystemColors.GrayText;
                theParts.Enabled = false;
                theSelectAll.Enabled = false;
                theDeselectAll.Enabled = false;
                theParts.Items.Clear();

                return;
            }

            thePartsFrame.ForeColor = System.Drawing.SystemColors.ControlText;
            theParts.Enabled = true;
            theSelectAll.Enabled = true;
            theDeselectAll.Enabled = true;

            fLockChecking = true;

            theParts.Items.Clear();

            for (int i = 1; i <= lCurrentVariant.Parts.Count(); i++)
            {
                PrintingPart lPart = lCurrentVariant.Parts.Parts(i);

                // Parts not AllowedByProgram are never listed, so their CheckByUser stays
                // untouched and CheckAll cannot reach them.
                if (lPart.AllowedByProgram)
                {
                    int lIndex = theParts.Items.Add(lPart);

                    theParts.SetItemChecked(lIndex, lPart.CheckByUser);
                }                
            }

            fLockChecking = false;
        } // SetSelectedVariant

        /// <summary>
        /// The explicit CheckByUser assignment after SetItemChecked makes the flag end equal to
        /// aValue whatever the ItemCheck handler flipped.
        /// </summary>
        private void CheckAll(bool aValue)
        {
            for (int i = 0; i < theParts.Items.Count; i++)
            {
                theParts.SetItemChecked(i, aValue);
                ((PrintingPart)theParts.Items[i]).CheckByUser = aValue;
            }
        } // CheckAll

        /// <summary>
        /// Shows a warning and returns false when no valid variant is selected, or when a
        /// non-PDF417 variant has no listed part checked.
        /// </summary>
        private bool CheckValidate()
        {
            bool lResult = false;

            if (fCurrentSelected < 1 || fCurrentSelected > fVariants.Count())
            {
                MessageBox.Show("Необходимо указать вариант печатной формы.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return lResult;
            }

            if (!fVariants.Variants(fCurrentSelected).IsPdf417)
            {
                int lCounter = 0;

                foreach (Object lObject in theParts.Items)
                    if (((PrintingPart)lObject).CheckByUser)
                    {
                        lCounter++;

                        break;
                    }

                if (lCounter == 0)
                {
                    MessageBox.Show("Необходимо отметить хотя бы один раздел, который будет помещен в формируемый печатный документ.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return lResult;
                }
            }

            lResult = true;

            return lResult;
        } // CheckValidate

        #endregion

        #region Event handlers

        private void theCancel_Click(object sender, EventArgs e)
        {
            // ModalResult stays false, so Execute returns false and leaves Selected unchanged.
            Hide();
        } // theCancel_Click

        private void theDeselectAll_Click(object sender, EventArgs e)
        {
            CheckAll(false);
        } // theDeselectAll_Click

        private void theSelectAll_Click(object sender, EventArgs e)
        {
            CheckAll(true);
        } // theSelectAll_Click

        private void theOK_Click(object sender, EventArgs e)
        {
            if (CheckValidate())
            {
                fAllowClose = true;
                ModalResult = true;
                Hide();
            }
            else
                fAllowClose = false;
        } // theOK_Click

        private void theVariant_Click(object sender, EventArgs e)
        {
            // The index comes from the last character of the button name plus one: theVariant2
            // gives 2 + 1 = 3.
            if (!fLockSelection && ((RadioButton)sender).Checked)
                SetSelectedVariant(Convert.ToInt32(Microsoft.VisualBasic.Strings.Right(((RadioButton)sender).Name, 1)) + 1);
        } // theVariant_Click

        private void theParts_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (fLockChecking)
                return;

            // ItemCheck fires before the box changes state, so flipping the flag keeps CheckByUser
            // in step with the visible check.
            if (e != null)
                ((PrintingPart)theParts.Items[e.Index]).CheckByUser = !((PrintingPart)theParts.Items[e.Index]).CheckByUser;
        } // theParts_ItemCheck

        #endregion

        private void ChooseVariantForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only one close attempt is blocked per cleared flag; resetting it lets later closes,
            // such as the title-bar button, succeed.
            e.Cancel = !fAllowClose;
            fAllowClose = true;
        } // ChooseVariantForm_FormClosing

        #region Persistent data

        private void RestorePersistent()
        {
            // Overrides the designer's Manual start position so the dialog opens centred on
            // screen.
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        } // RestorePersistent

        private void StorePersistent()
        {
        } // StorePersistent

        #endregion
    } // class ChooseVariantForm
} // namespace DrasaVex.Client.PrintDoc.Visual
