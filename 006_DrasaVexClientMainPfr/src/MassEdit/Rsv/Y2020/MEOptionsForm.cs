/*
 * Runs a modal dialog where the user picks which mass edits to apply to the selected records, then
 * writes those choices back into an MEOptions record. Execute creates the form, and IntExecute
 * then works in a fixed order: it stores the document context, Populate fills the lookups and
 * radio managers, DistributeValues copies the record into the controls, RefreshControls sets which
 * frames are shown, and ShowDialog runs. Each top-level check box shows or hides its detail frame
 * through CheckedChanged, RefreshControls and IntRefreshControls. The OK buttons check a temporary
 * copy of the choices before closing. The record itself is written only when the dialog ends with
 * OK.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Core;


namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2020
{
    public partial class MEOptionsForm : XtraForm
    {
        private const string cFormName = "MEOptionsForm";

        /// <summary>
        /// Wraps IntRefreshControls so that bulk updates of the controls can be bracketed with
        /// Suspend and Unsuspend while their CheckedChanged handlers still call RefreshControls.
        /// </summary>
        private readonly SuspendableAction fRefreshing;

        private MEOptions fRecord;
        private MassEditAction fAction;
        private PfrDocContext fDocContext;
        /// <summary>
        /// Set only when a document context exists and its document is a correction. It gates the
        /// cancelling-flag group in loading, saving and display.
        /// </summary>
        private bool fIsCorrection;

        private DxRadioGroupManager<MECitizenshipAction> fRadioCitizenshipAction;
        private DxRadioGroupManager<MEManyMainCodesAction> fRadioManyMainAction;

        private int fEffectiveYear;
        /// <summary>
        /// Date used to select the category-code list in Populate: the start of the document
        /// period, or today when there is no document.
        /// </summary>
        private DateTime fEffectiveDate;

        //==============================================================================

        internal static bool Execute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext)
        {
            // The using block disposes the form whether it closed with OK or Cancel.
            using (var form = new MEOptionsForm())
            {
                // Returns true only on OK, and only in that case is aRecord changed.
                return form.IntExecute(aRecord, aAction, aDocContext);
            }
        }

        private bool IntExecute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext)
        {
            fRecord = aRecord;
            fAction = aAction;
            fDocContext = aDocContext;
            // With no document context this is false, so the cancelling-flag group stays disabled
            // and hidden.
            fIsCorrection = fDocContext?.Doc.IsCorrection() ?? false;

            if (fDocContext != null)
            {
                fEffectiveYear = fDocContext.Doc.Period.Year;
                fEffectiveDate = fDocContext.Doc.Period.BeginDate.Denull();
            }
            else
            {
                fEffectiveYear = DateTime.Today.Year;
                fEffectiveDate = DateTime.Today;
            }

            // The order matters: the radio managers that DistributeValues and IntRefreshControls
            // use are created in Populate. Also, DistributeValues does not refresh by itself, so
            // RefreshControls has to follow it.
            Populate();
            DistributeValues(fRecord, fAction);
            RefreshControls();
            var result = ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                // Writes into the caller's record only after OK. ValidateForm has already checked
                // the same values on a scratch copy.
                AssembleValues(aRecord);
                return true;
            }
            return false;
        }

        private MEOptionsForm()
            : base()
        {
            // IntRefreshControls reads fRadioCitizenshipAction, which exists only after Populate.
            // The suspension therefore covers InitializeComponent, where the CheckedChanged
            // handlers are wired up.
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();

            InitializeComponent();

            fRefreshing.Unsuspend();
        }

        /// <summary>
        /// Binds the lookups and builds the radio managers. Each manager maps one enum value to one
        /// radio CheckEdit, and all three radios in a frame share RadioGroupIndex 1.
        /// </summary>
        private void Populate()
        {
            fRadioCitizenshipAction = new DxRadioGroupManager<MECitizenshipAction>(
                MECitizenshipAction.SetToValue, theCitzSetValue,
                MECitizenshipAction.SetForRussianPassport, theCitzRussPassport);

            fRadioManyMainAction = new DxRadioGroupManager<MEManyMainCodesAction>(
                MEManyMainCodesAction.DontChange, theManyMainCodes_DontChange,
                MEManyMainCodesAction.ChangeFirst, theManyMainCodes_ChangeFirst,
                MEManyMainCodesAction.ChangeFirstDeleteOthers, theManyMainCodes_DeleteOthers);

            // Гражданства
            theCitizenship.Properties.DataSource = Main.Common.Dicts.CountriesDict.GetAllCountries();
            // Citizenship is stored by numeric Id. AssembleValues reads it back as an Int32, and
            // ValidateForm treats 0 as not chosen.
            theCitizenship.Properties.ValueMember = "Id";
            theCitizenship.Properties.DisplayMember = "ShortName";

            // Коды основных отчитывающихся плательщиков.
            var rates = PfrRatesDicts.GetMainRates(fEffectiveDate);
            theSetMainCode.Properties.DataSource = rates;
            theSetMainCode.Properties.ValueMember = "Code";
            theSetMainCode.Properties.DisplayMember = "Code";

            // Коды основных отчитывающихся плательщиков.
            var rates2 = PfrRatesDicts.GetMainRates(fEffectiveDate);
            theAppendMainCode.Properties.DataSource = rates2;
            theAppendMainCode.Properties.ValueMember = "Code";
            theAppendMainCode.Properties.DisplayMember = "Code";

        }

        private void DistributeValues(MEOptions aRecord, MassEditAction aAction)
        {
            SuspendableAction refreshing = fRefreshing;

            // Every Checked assignment below fires its handler, so refreshing is suspended until
            // all values are in place.
            refreshing.Suspend();

            ChangeActionLayout(aAction);

            theIsCopyFromAnketa.Checked = aRecord.IsCopyFromAnketa;

            theIsCitizenship.Checked = aRecord.IsCitizenship;
            fRadioCitizenshipAction.SetValue(aRecord.CitizenshipAction, false);
            theCitizenship.EditValue = aRecord.CitizenshipID;

            // For a non-correction document the stored flag is ignored and the box starts
            // unchecked.
            theIsIsCancelling.Checked = fIsCorrection && aRecord.IsIsCancelling;
            theIsCancelling.Checked = aRecord.IsCancelling;
         
            theIsSetMainCode.Checked = aRecord.IsSetMainCode;            
            theSetMainCode.EditValue = aRecord.SetMainCode;
            fRadioManyMainAction.SetValue(aRecord.ManyMainCodeAction, false);
            
            theIsAppendMainCode.Checked = aRecord.IsAppendMainCode;
            theAppendMainCode.EditValue = aRecord.AppendMainCode;
            
            theIsAutoCalc.Checked = aRecord.IsAutoCalc;
            DxRadioGroupManager.SetBool(aRecord.AutoCalc, theAutoCalcOn, theAutoCalcOff);

            fRefreshing.Unsuspend();
        }

        /// <summary>
        /// Only MassEdit and CopyFromAnotherDoc change the caption and hint. Any other action keeps
        /// the designer title and the placeholder label.
        /// </summary>
        private void ChangeActionLayout(MassEditAction aAction)
        {
            switch (aAction)
            {
                case MassEditAction.MassEdit:
                    Text = "Массовая правка";
                    theInfoLabel.Text = "Укажите, какие поля в выделенных сведениях необходимо изменить.";
                    break;

                case MassEditAction.CopyFromAnotherDoc:
                    Text = "Изменение переносимых сведений";
                    theInfoLabel.Text = "Имеется возможность модифицировать переносимые сведения (например, изменить тип сведений с исходных на корректирующие).\r\nЕсли изменение переносимых сведений не требуется, нажмите \"Убрать все отметки\" и \"Далее\".";
                    break;
            }

            if (aAction == MassEditAction.CopyFromAnotherDoc)
            {
                // Slides theOK2 so its right edge lines up with theCancel's. With the designer
                // sizes, theOK2 right is 435+115=550 and theCancel right is 708+115=823, so theOK2
                // moves by 273 to Left 708.
                theOK2.Left += theCancel.Right - theOK2.Right;
                theOK2.Visible = true;
                theOK.Visible = false;

                // Puts Cancel just after the reset button: 28+192+16 = 236.
                theCancel.Left = theResetAll.Right + 16;
            }
        }

        private void AssembleValues(MEOptions aRecord)
        {
            aRecord.IsCopyFromAnketa = theIsCopyFromAnketa.Checked;

            aRecord.IsCitizenship = theIsCitizenship.Checked;
            aRecord.CitizenshipAction = fRadioCitizenshipAction.GetValue();
            aRecord.CitizenshipID = theCitizenship.EditValue_Int32(0);

            // For non-correction documents these two fields are not written, so the record keeps
            // whatever values it already had.
            if (fIsCorrection)
            {
                aRecord.IsIsCancelling = theIsIsCancelling.Checked;
                aRecord.IsCancelling = theIsCancelling.Checked;
            }
           
            aRecord.IsSetMainCode = theIsSetMainCode.Checked;
            aRecord.SetMainCode = theSetMainCode.EditValue_String();            
            aRecord.ManyMainCodeAction = fRadioManyMainAction.GetValue();
            
            aRecord.IsAppendMainCode = theIsAppendMainCode.Checked;
            aRecord.AppendMainCode = theAppendMainCode.EditValue_String();
            
            aRecord.IsAutoCalc = theIsAutoCalc.Checked;
            aRecord.AutoCalc = DxRadioGroupManager.GetBool(theAutoCalcOn, theAutoCalcOff);
        }

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        /// <summary>
        /// Visibility follows each top-level check box. theCitizenship is editable only for the
        /// set-to-value choice, because the Russian-passport rule needs no country.
        /// </summary>
        private void IntRefreshControls()
        {
            theCopyFromAnketaFrame.Visible = theIsCopyFromAnketa.Checked;
            theCitizenshipFrame.Visible = theIsCitizenship.Checked;
            theCitizenship.Enabled = fRadioCitizenshipAction.GetValue() == MECitizenshipAction.SetToValue;
            theIsIsCancelling.Enabled = fIsCorrection;
            theIsCancellingFrame.Visible = fIsCorrection && theIsIsCancelling.Checked;
            theSetMainFrame.Visible = theIsSetMainCode.Checked;
            theAppendMainFrame.Visible = theIsAppendMainCode.Checked;
            theAutoCalcFrame.Visible = theIsAutoCalc.Checked;
        }

        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        private void theOK2_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }


        /// <summary>
        /// Collects the choices into a fresh MEOptions so the caller's record stays untouched if
        /// validation fails. It checks each option group in turn and stops at the first problem,
        /// after showing a message box.
        /// </summary>
        private bool ValidateForm()
        {
            bool any = false;

            var opts = new MEOptions();
            AssembleValues(opts);

            if (opts.IsCopyFromAnketa)
            {
                any = true;
            }

            if (opts.IsCitizenship)
            {
                any = true;
                // The Russian-passport choice needs no country, so a missing Id is an error only
                // for SetToValue.
                if (opts.CitizenshipAction == MECitizenshipAction.SetToValue && opts.CitizenshipID == 0)
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать гражданство.", Text);
                    return false;
                }
            }

            if (opts.IsIsCancelling)
            {
                any = true;
            }

            if (opts.IsSetMainCode)
            {
                any = true;
                // For example, if the change-category box is checked but no code is picked, the
                // message appears and the dialog stays open.
                if (opts.SetMainCode.IsNullOrEmpty())
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать код категории ЗЛ.", Text);
                    return false;
                }
            }

            if (opts.IsAppendMainCode)
            {
                any = true;
                if (opts.AppendMainCode.IsNullOrEmpty())
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать код категории ЗЛ.", Text);
                    return false;
                }
            }

            if (opts.IsAutoCalc)
            {
                any = true;
            }

            // Requiring at least one option applies only to MassEdit. In CopyFromAnotherDoc the
            // user may clear everything and press Next to copy the records as they are.
            if (fAction == MassEditAction.MassEdit && !any)
            {
                OiDialogs.ErrorMsgBox("Не указан ни один из вариантов изменения сведений.", Text);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears only the top-level boxes. Radio choices and lookup values stay, so checking a box
        /// again brings back its previous settings.
        /// </summary>
        private void theResetAll_Click(object sender, EventArgs e)
        {
            theIsCopyFromAnketa.Checked = false;
            theIsCitizenship.Checked = false;
            theIsIsCancelling.Checked = false;
            theIsSetMainCode.Checked = false;
            theIsAppendMainCode.Checked = false;
            theIsAutoCalc.Checked = false;

            // Needed when every box was already unchecked, because then no CheckedChanged fires.
            RefreshControls();
        }

        private void theIsCopyFromAnketa_CheckedChanged(object aSender, EventArgs e)
        {
            RefreshControls();
        }

        private void theIsCitizenship_CheckedChanged(object aSender, EventArgs e)
        {
            RefreshControls();
        }

        private void theCitzSetValue_CheckedChanged(object aSender, EventArgs e)
        {
            // Checking one radio unchecks the other and both raise CheckedChanged. Reacting only
            // to the newly checked one keeps it to a single refresh.
            if (theCitzSetValue.Checked)
            {
                RefreshControls();
            }
        }

        private void theCitzRussPassport_CheckedChanged(object aSender, EventArgs e)
        {
            if (theCitzRussPassport.Checked)
            {
                RefreshControls();
            }
        }


        private void theManyMainCodes_DontChange_CheckedChanged(object sender, EventArgs e)
        {
            // Like the other radio handlers, this one refreshes only on the radio that becomes
            // checked.
            if (theManyMainCodes_DontChange.Checked)
            {
                RefreshControls();
            }
        }

        private void theManyMainCodes_ChangeFirst_CheckedChanged(object sender, EventArgs e)
        {
            if (theManyMainCodes_ChangeFirst.Checked)
            {
                RefreshControls();
            }
        }

        private void theManyMainCodes_DeleteOthers_CheckedChanged(object sender, EventArgs e)
        {
            if (theManyMainCodes_DeleteOthers.Checked)
            {
                RefreshControls();
            }
        }

        private void theIsSetMainCode_CheckedChanged(object aSender, EventArgs e)
        {
            RefreshControls();
        }

        private void theIsAppendMainCode_CheckedChanged(object aSender, EventArgs e)
        {
            RefreshControls();
        }

        private void theIsAutoCalc_CheckedChanged(object aSender, EventArgs e)
        {
            RefreshControls();
        }

        private void theAutoCalcOn_CheckedChanged(object aSender, EventArgs e)
        {
            // The On/Off radios change no visibility themselves. Refreshing here only re-applies
            // the current state.
            if (theAutoCalcOn.Checked)
            {
                RefreshControls();
            }
        }

        private void theAutoCalcOff_CheckedChanged(object aSender, EventArgs e)
        {
            if (theAutoCalcOff.Checked)
            {
                RefreshControls();
            }
        }

        /// <summary>
        /// Showing theIsCancellingFrame depends on both this box and fIsCorrection.
        /// </summary>
        private void theIsIsCancelling_CheckedChanged(object aSender, EventArgs e)
        {
            RefreshControls();
        }
    }
}
