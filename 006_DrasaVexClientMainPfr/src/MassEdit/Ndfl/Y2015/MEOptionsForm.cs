/*
 * A modal options dialog for mass-editing 2-NDFL records. Execute builds the form and IntExecute
 * fills it from an MEOptions record. After OK, it copies the edited values back into that same
 * record. Refreshes of visibility and enabled state all go through one SuspendableAction,
 * fRefreshing, which is suspended while controls are created or loaded in bulk. ValidateForm runs
 * AssembleValues on a new MEOptions, so validation reads the same values that would be saved
 * without touching the caller's record. The MassEditAction chosen by the caller changes the title,
 * the help text, the buttons and the rule that at least one option must be checked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2015 {
    public partial class MEOptionsForm : XtraForm {
        const string cFormName = "MEOptionsForm";

        /// <summary>
        /// The refresh action wraps IntRefreshControls, and the constructor and DistributeValues
        /// suspend it around bulk changes.
        /// </summary>
        readonly SuspendableAction fRefreshing;
        MEOptions fRecord;
        MassEditAction fAction;
        PfrDocContext fDocContext;
        DxRadioGroupManager<MECitizenshipAction> fRadioCitizenshipAction;
        DxRadioGroupManager<MECorrInfoAction> fRadioCorrInfoAction;

        /// <summary>
        /// Returns true only when the dialog closed with OK, and only then is aRecord overwritten.
        /// The using block disposes the form on both outcomes.
        /// </summary>
        internal static bool Execute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext) {
            using (MEOptionsForm anOptionsDlg = new MEOptionsForm()) {
                return anOptionsDlg.IntExecute(aRecord, aAction, aDocContext);
            }
        }
        /// <summary>
        /// The order of steps matters: Populate creates the radio managers and lookup sources,
        /// DistributeValues reads and writes through them, and RefreshControls is called last
        /// because DistributeValues runs with refresh suspended. On Cancel or close, aRecord keeps
        /// its incoming values.
        /// </summary>
        private bool IntExecute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext) {
            fRecord = aRecord;
            fAction = aAction;
            fDocContext = aDocContext;
            Populate();
            DistributeValues(fRecord, fAction);
            RefreshControls();
            DialogResult aResult = ShowDialog();
            if (aResult == DialogResult.OK) {
                AssembleValues(aRecord);
                return true;
            }
            return false;
        }

        private MEOptionsForm() {
            // The refresh stays suspended during InitializeComponent, which attaches the
            // CheckedChanged and EditValueChanged handlers. IntRefreshControls reads
            // fRadioCitizenshipAction and fRadioCorrInfoAction, which stay null until Populate
            // runs.
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }
        void Populate() {
            // Each manager maps one enum value to one radio-style CheckEdit. In the designer, each
            // pair shares RadioGroupIndex 1 inside its own frame.
            fRadioCitizenshipAction = new DxRadioGroupManager<MECitizenshipAction>(
                MECitizenshipAction.SetToValue, theCitzSetValue,
                MECitizenshipAction.SetForRussianPassport, theCitzRussPassport);
            fRadioCorrInfoAction = new DxRadioGroupManager<MECorrInfoAction>(
                MECorrInfoAction.SetToValue, theCorrSetValue,
                MECorrInfoAction.IncreaseCorr, theCorrIncrease);
            theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
            theCitizenship.Properties.ValueMember = "Id";
            theCitizenship.Properties.DisplayMember = "ShortName";
            // The first entry has a null key and empty text, so the status lookup can show "no
            // status". ValidateForm rejects that choice when status change is on.
            List<KeyValuePair<PfrResidentStatus?, string>> aListOfResidentStatus = new List<KeyValuePair<PfrResidentStatus?, string>> {
                    new KeyValuePair<PfrResidentStatus?, string>(null, ""),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Resident, "резидент"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NonResident, "нерезидент"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRSpecialist, "нерезидент - специалист"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRAssistant, "нерезидент - участник программы содействия"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRRefugee, "нерезидент - беженец"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Patent, "иностранный гражданин, работающий по патенту"),
                };
            theResidentStatus.Properties.DataSource = aListOfResidentStatus;
            theResidentStatus.Properties.ValueMember = "Key";
            theResidentStatus.Properties.DisplayMember = "Value";
            // This list has no entry for PfrCorrType.None. An empty lookup is turned into None by
            // EditValue_Enum in AssembleValues and IntRefreshControls.
            List<KeyValuePair<PfrCorrType, string>> aListOfCorrType = new List<KeyValuePair<PfrCorrType, string>> {
                    new KeyValuePair<PfrCorrType, string>(PfrCorrType.Source, "исходная"),
                    new KeyValuePair<PfrCorrType, string>(PfrCorrType.Correcting, "корректирующая"),
                    new KeyValuePair<PfrCorrType, string>(PfrCorrType.Cancelling, "аннулирующая"),
                };
            theCorrType.Properties.DataSource = aListOfCorrType;
            theCorrType.Properties.ValueMember = "Key";
            theCorrType.Properties.DisplayMember = "Value";
            // There is no empty entry here. When nothing is selected, AssembleValues saves
            // EnPaymentIndicator.Taken, and ValidateForm never checks this field.
            List<KeyValuePair<EnPaymentIndicator, string>> aListOfPaymentIndicator = new List<KeyValuePair<EnPaymentIndicator, string>> {
                    new KeyValuePair<EnPaymentIndicator, string>(EnPaymentIndicator.Taken, "1 - Сумма налога исчислена и удержана (п.2 ст.230 НК РФ)"),
                    new KeyValuePair<EnPaymentIndicator, string>(EnPaymentIndicator.NonTaken, "2 - Сумма налога исчислена, но не удержана (п.5 ст.226 НК РФ)"),
                    new KeyValuePair<EnPaymentIndicator, string>(EnPaymentIndicator.ReorgTaken, "3 - Сумма налога исчислена и удержана правопреемником нал. агента (п.2 ст.230 НК РФ)"),
                    new KeyValuePair<EnPaymentIndicator, string>(EnPaymentIndicator.ReorgNonTaken, "4 - Сумма налога исчислена, но не удержана правопреемником нал. агента (п.5 ст.226 НК РФ)"),
                };
            thePaymentIndicator.Properties.DataSource = aListOfPaymentIndicator;
            thePaymentIndicator.Properties.ValueMember = "Key";
            thePaymentIndicator.Properties.DisplayMember = "Value";
        }
        void DistributeValues(MEOptions aRecord, MassEditAction aAction) {
            // aGuard is the same object as fRefreshing. Setting Checked and EditValue below fires
            // handlers that call RefreshControls, and the suspension covers those calls until
            // IntExecute refreshes once at the end.
            SuspendableAction aGuard = fRefreshing;
            aGuard.Suspend();

            // This sets the title, the info text and the button layout before the values are
            // loaded.
            ChangeActionLayout(aAction);

            theIsCopyFromAnketa.Checked = aRecord.IsCopyFromAnketa;

            theIsCitizenship.Checked = aRecord.IsCitizenship;
            fRadioCitizenshipAction.SetValue(aRecord.CitizenshipAction, false);
            theCitizenship.EditValue = aRecord.CitizenshipID;

            theIsStatus.Checked = aRecord.IsStatus;
            theResidentStatus.EditValue = aRecord.Status;

            theIsCorrInfo.Checked = aRecord.IsCorrInfo;
            fRadioCorrInfoAction.SetValue(aRecord.CorrAction, false);
            theCorrType.EditValue = aRecord.CorrType;
            theCorrNum.XValue = aRecord.CorrNum;

            theIsPaymentIndicator.Checked = aRecord.IsPaymentIndicator;
            thePaymentIndicator.EditValue = aRecord.PaymentIndicator;

            theIsAutoCalcTax.Checked = aRecord.IsAutoCalcTax;
            DxRadioGroupManager.SetBool(aRecord.AutoCalcTax, theAutoCalcTaxOn, theAutoCalcTaxOff);

            theIsTakenSameAsCalc.Checked = aRecord.IsTakenTaxSameAsCalc;
            DxRadioGroupManager.SetBool(aRecord.TakenTaxSameAsCalc, theTakenCalcOn, theTakenCalcOff);

            theIsTransferredSameAsTaken.Checked = aRecord.IsTransferredSameAsTaken;
            DxRadioGroupManager.SetBool(aRecord.TransferredSameAsTaken, theTranTakenOn, theTranTakenOff);

            theIsMergeSameRates.Checked = aRecord.IsMergeSameRates;
            theMergeIncomes.Checked = aRecord.MergeIncomes;
            theMergeMDeducts.Checked = aRecord.MergeMDeducts;

            fRefreshing.Unsuspend();
        }
        /// <summary>
        /// The switch has no default branch. Any other MassEditAction keeps the designer's title
        /// and the placeholder "." in theInfoLabel.
        /// </summary>
        void ChangeActionLayout(MassEditAction aAction) {
            switch (aAction) {
                case MassEditAction.MassEdit: {
                        this.Text = "Массовая правка";
                        theInfoLabel.Text = "Укажите, какие поля в выделенных сведениях необходимо изменить.";
                        break;
                    }
                case MassEditAction.CopyFromAnotherDoc: {
                        this.Text = "Изменение переносимых сведений";
                        theInfoLabel.Text = "Имеется возможность модифицировать переносимые сведения (например, изменить тип сведений с исходных на корректирующие).\r\nЕсли изменение переносимых сведений не требуется, нажмите \"Убрать все отметки\" и \"Далее\".";
                        break;
                    }
            }
            if (aAction == MassEditAction.CopyFromAnotherDoc) {
                // This moves theOK2 so its right edge lines up with theCancel's right edge, so it
                // takes the place of the hidden theOK. With the designer values, theOK2 spans
                // 702–817 and theCancel spans 975–1090, so theOK2 shifts by 273 to Left 975.
                // theCancel then moves to theResetAll.Right + 16 = 28 + 192 + 16 = 236.
                theOK2.Left += theCancel.Right - theOK2.Right;
                theOK2.Visible = true;
                theOK.Visible = false;
                theCancel.Left = theResetAll.Right + 16;
            }

        }
        /// <summary>
        /// Every field is written, including sub-options whose master checkbox is off. The caller's
        /// record therefore also keeps the radio choices and values of sections that are unchecked.
        /// This method is called twice: on a scratch record in ValidateForm and on the caller's
        /// record after OK.
        /// </summary>
        void AssembleValues(MEOptions aRecord) {
            aRecord.IsCopyFromAnketa = theIsCopyFromAnketa.Checked;
            aRecord.IsCitizenship = theIsCitizenship.Checked;
            aRecord.CitizenshipAction = fRadioCitizenshipAction.GetValue();
            // ValidateForm treats 0 here as "no country selected" when the citizenship action is
            // SetToValue.
            aRecord.CitizenshipID = theCitizenship.EditValue_Int32();
            aRecord.IsStatus = theIsStatus.Checked;
            aRecord.Status = theResidentStatus.EditValue_NuEnum<PfrResidentStatus>();
            aRecord.IsCorrInfo = theIsCorrInfo.Checked;
            aRecord.CorrAction = fRadioCorrInfoAction.GetValue();
            // An empty type becomes PfrCorrType.None, which ValidateForm rejects when the type
            // must be set.
            aRecord.CorrType = theCorrType.EditValue_Enum<PfrCorrType>(PfrCorrType.None);
            // The cast is needed because XValue is not typed as int here. ValidateForm checks the
            // range only when the type is Correcting.
            aRecord.CorrNum = (int)theCorrNum.XValue;
            aRecord.IsPaymentIndicator = theIsPaymentIndicator.Checked;
            aRecord.PaymentIndicator = thePaymentIndicator.EditValue_Enum<EnPaymentIndicator>(EnPaymentIndicator.Taken);
            aRecord.IsAutoCalcTax = theIsAutoCalcTax.Checked;
            aRecord.AutoCalcTax = DxRadioGroupManager.GetBool(theAutoCalcTaxOn, theAutoCalcTaxOff);
            aRecord.IsTakenTaxSameAsCalc = theIsTakenSameAsCalc.Checked;
            aRecord.TakenTaxSameAsCalc = DxRadioGroupManager.GetBool(theTakenCalcOn, theTakenCalcOff);
            aRecord.IsTransferredSameAsTaken = theIsTransferredSameAsTaken.Checked;
            aRecord.TransferredSameAsTaken = DxRadioGroupManager.GetBool(theTranTakenOn, theTranTakenOff);
            aRecord.IsMergeSameRates = theIsMergeSameRates.Checked;
            aRecord.MergeIncomes = theMergeIncomes.Checked;
            aRecord.MergeMDeducts = theMergeMDeducts.Checked;
        }
        void RefreshControls() {
            fRefreshing.DoAction();
        }
        /// <summary>
        /// Each section's frame is shown only while its master checkbox is checked. The citizenship
        /// lookup, the correction type and the correction number are enabled only while their
        /// SetToValue radio is selected. Hiding a frame does not clear its values.
        /// </summary>
        void IntRefreshControls() {
            theCopyFromAnketaFrame.Visible = theIsCopyFromAnketa.Checked;
            theCitizenshipFrame.Visible = theIsCitizenship.Checked;
            theCitizenship.Enabled = fRadioCitizenshipAction.GetValue() == MECitizenshipAction.SetToValue;
            theStatusFrame.Visible = theIsStatus.Checked;
            theCorrFrame.Visible = theIsCorrInfo.Checked;
            theCorrType.Enabled = fRadioCorrInfoAction.GetValue() == MECorrInfoAction.SetToValue;
            theCorrNum.Enabled = fRadioCorrInfoAction.GetValue() == MECorrInfoAction.SetToValue;
            // The number field and its label appear only for an adjustment certificate. An empty
            // type maps to PfrCorrType.None and hides them.
            theCorrNum.Visible = theCorrType.EditValue_Enum<PfrCorrType>(PfrCorrType.None) == PfrCorrType.Correcting;
            theLCorrNum.Visible = theCorrType.EditValue_Enum<PfrCorrType>(PfrCorrType.None) == PfrCorrType.Correcting;
            thePaymentIndicatorFrame.Visible = theIsPaymentIndicator.Checked;
            theAutoCalcFrame.Visible = theIsAutoCalcTax.Checked;
            theTakenCalcFrame.Visible = theIsTakenSameAsCalc.Checked;
            theTranTakenFrame.Visible = theIsTransferredSameAsTaken.Checked;
            theMergeSameRatesFrame.Visible = theIsMergeSameRates.Checked;
        }

        /// <summary>
        /// The dialog closes only after validation passes. On failure, ValidateForm has already
        /// shown its message and the dialog stays open. theOK2_Click below does the same for the
        /// button shown in CopyFromAnotherDoc mode.
        /// </summary>
        private void theOK_Click(object sender, EventArgs e) {
            if (ValidateForm()) {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        private void theOK2_Click(object sender, EventArgs e) {
            if (ValidateForm()) {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        /// <summary>
        /// Checks run in section order, and the first failure shows its message and returns false,
        /// so the user sees one error at a time. Sections whose master checkbox is off are not
        /// checked at all.
        /// </summary>
        bool ValidateForm() {
            bool aIsOneItemChecked = false;
            MEOptions aRecord = new MEOptions();
            AssembleValues(aRecord);
            if (aRecord.IsCopyFromAnketa) {
                aIsOneItemChecked = true;
            }
            if (aRecord.IsCitizenship) {
                aIsOneItemChecked = true;
                // The SetForRussianPassport radio needs no country, so only SetToValue demands a
                // non-zero CitizenshipID.
                if (aRecord.CitizenshipAction == MECitizenshipAction.SetToValue && aRecord.CitizenshipID == 0) {
                    OiDialogs.ErrorMsgBox("Необходимо указать гражданство.", Text);
                    return false;
                }
            }
            if (aRecord.IsStatus) {
                aIsOneItemChecked = true;
                // The empty status entry has a null key, and this check uses Denull and -1 to
                // refuse it.
                if ((int)aRecord.Status.Denull() == -1) {
                    OiDialogs.ErrorMsgBox("Необходимо указать статус.", Text);
                    return false;
                }
            }
            if (aRecord.IsCorrInfo) {
                aIsOneItemChecked = true;
                // With IncreaseCorr nothing is checked, because the type and number lookups are
                // disabled in that mode.
                if (aRecord.CorrAction == MECorrInfoAction.SetToValue) {
                    if (aRecord.CorrType == PfrCorrType.None) {
                        OiDialogs.ErrorMsgBox("Необходимо указать тип справки.", Text);
                        return false;
                    }
                    if (aRecord.CorrType == PfrCorrType.Correcting) {
                        // Zero is reported as a missing number before the range check. For
                        // example, 0 gives the "specify number" message, while 99 or −3 give the
                        // 1–98 range message.
                        if (aRecord.CorrNum == 0) {
                            OiDialogs.ErrorMsgBox("Необходимо указать номер корректировки.", Text);
                            return false;
                        }
                        if (aRecord.CorrNum < 1 || aRecord.CorrNum > 98) {
                            OiDialogs.ErrorMsgBox("Номер корректировки должен быть в пределах от 1 до 98.", Text);
                            return false;
                        }
                    }
                }
            }
            if (aRecord.IsPaymentIndicator) {
                aIsOneItemChecked = true;
            }
            if (aRecord.IsAutoCalcTax) {
                aIsOneItemChecked = true;
            }
            if (aRecord.IsTakenTaxSameAsCalc) {
                aIsOneItemChecked = true;
            }
            if (aRecord.IsTransferredSameAsTaken) {
                aIsOneItemChecked = true;
            }
            if (aRecord.IsMergeSameRates) {
                aIsOneItemChecked = true;
            }

            // The "at least one option" rule applies only to MassEdit. In CopyFromAnotherDoc, all
            // options may be unchecked, which the info text set in ChangeActionLayout tells the
            // user to do when no changes are needed.
            if (fAction == MassEditAction.MassEdit && !aIsOneItemChecked) {
                OiDialogs.ErrorMsgBox("Не указан ни один из вариантов изменения сведений.", Text);
                return false;
            }

            return true;
        }

        private void theIsCopyFromAnketa_CheckedChanged(object sender, EventArgs e) {
            RefreshControls();
        }
        private void theIsCitizenship_CheckedChanged(object sender, EventArgs e) {
            RefreshControls();
        }
        /// <summary>
        /// Switching between radios in a group raises CheckedChanged on both the old and the new
        /// radio. Refreshing only for the one that became checked gives one refresh per switch. The
        /// same applies to the other radio handlers below.
        /// </summary>
        private void theCitzSetValue_CheckedChanged(object sender, EventArgs e) {
            if (theCitzSetValue.Checked)
                RefreshControls();
        }
        private void theCitzRussPassport_CheckedChanged(object sender, EventArgs e) {
            if (theCitzRussPassport.Checked)
                RefreshControls();
        }
        private void theIsStatus_CheckedChanged(object sender, EventArgs e) {
            RefreshControls();
        }
        private void theIsCorrInfo_CheckedChanged(object sender, EventArgs e) {
            RefreshControls();
        }
        private void theCorrSetValue_CheckedChanged(object sender, EventArgs e) {
            if (theCorrSetValue.Checked)
                RefreshControls();
        }
        /// <summary>
        /// A change of type can show or hide the correction number field and its label.
        /// </summary>
        private void theCorrType_EditValueChanged(object sender, EventArgs e) {
            RefreshControls();
        }
        private void theCorrIncrease_CheckedChanged(object sender, EventArgs e) {
            if (theCorrIncrease.Checked)
                RefreshControls();
        }
        private void theIsPaymentIndicator_CheckedChanged(object sender, EventArgs e) {
            RefreshControls();
        }
        private void theIsAutoCalcTax_CheckedChanged(object sender, EventArgs e) {
            RefreshControls();
        }
        private void theIsTakenSameAsCalc_CheckedChanged(object sender, EventArgs e) {
            RefreshControls();
        }
        private void theIsTransferredSameAsTaken_CheckedChanged(object sender, EventArgs e) {
            RefreshControls();
        }
        private void theIsMergeSameRates_CheckedChanged(object sender, EventArgs e) {
            RefreshControls();
        }
        /// <summary>
        /// Only the master checkboxes are cleared. The radio choices, lookups and merge sub-options
        /// keep their values and are still saved by AssembleValues. Each change triggers its own
        /// refresh, and the final call also covers the case where every box was already unchecked.
        /// </summary>
        private void theResetAll_Click(object sender, EventArgs e) {
            theIsCopyFromAnketa.Checked = false;
            theIsCitizenship.Checked = false;
            theIsStatus.Checked = false;
            theIsCorrInfo.Checked = false;
            theIsPaymentIndicator.Checked = false;
            theIsAutoCalcTax.Checked = false;
            theIsTakenSameAsCalc.Checked = false;
            theIsTransferredSameAsTaken.Checked = false;
            theIsMergeSameRates.Checked = false;
            RefreshControls();
        }
    }
}
