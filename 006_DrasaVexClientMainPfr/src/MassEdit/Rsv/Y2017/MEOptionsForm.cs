/*
 * Shows a modal dialog in which the user picks which bulk changes to apply to selected records,
 * and copies the choices into an MEOptions object only when the dialog is accepted. Execute
 * creates the form, and IntExecute works out the correction flag and the effective date from the
 * document context. It then fills the lookups and radio managers (Populate), loads the record into
 * the controls (DistributeValues), sets visibility (RefreshControls) and shows the dialog. On OK,
 * ValidateForm checks a scratch copy of the choices, and AssembleValues then writes them into the
 * caller's record. Every checkbox and radio handler routes through RefreshControls, which runs
 * IntRefreshControls via the fRefreshing wrapper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2017
{
    public class MEOptionsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns true only when the user confirms and the values have been written back into
        /// aRecord; on Cancel aRecord is left as it was. The using block disposes the form after
        /// either outcome. aDocContext may be null.
        /// </summary>
        internal static bool Execute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext)
        {
            using (var dialog = new MEOptionsForm())
            {
                return dialog.IntExecute(aRecord, aAction, aDocContext);
            }
        }

        /// <summary>
        /// The order matters: the effective date must be set before Populate, which loads the rate
        /// codes for that date, and Populate must run before DistributeValues, which calls SetValue
        /// on the radio managers that Populate creates.
        /// </summary>
        private bool IntExecute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext)
        {
            {
                fRecord = aRecord;
                fAction = aAction;
                fDocContext = aDocContext;
                // Without a document context the form treats the document as not a correction, so
                // the correction-number section stays disabled.
                fIsCorrection = fDocContext != null ? fDocContext.Doc.IsCorrection() : false;
                if (fDocContext != null)
                {
                    fEffectiveYear = fDocContext.Doc.Period.Year;
                    fEffectiveDate = fDocContext.Doc.Period.BeginDate.Denull();
                }
                else
                {
                    // With no document, today's date stands in for the period start, so the rate
                    // codes offered are those valid today.
                    fEffectiveYear = DateTime.Today.Year;
                    fEffectiveDate = DateTime.Today;
                }

                Populate();
                DistributeValues(fRecord, fAction);
                RefreshControls();

                DialogResult dlgRes = ShowDialog();
                if (dlgRes == DialogResult.OK)
                {
                    // Validation already ran in the OK handlers, so this only copies the accepted
                    // control values into the caller's record.
                    AssembleValues(aRecord);
                    return true;
                }
                return false;
            }
        }

        #region Внутренняя механика формы
        private const string cFormName = "MEOptionsForm";
        /// <summary>
        /// Wraps IntRefreshControls so that visibility updates can be held back in bulk through
        /// Suspend and Unsuspend.
        /// </summary>
        private readonly SuspendableAction fRefreshing;
        private MEOptions fRecord;
        private MassEditAction fAction;
        private PfrDocContext fDocContext;
        /// <summary>
        /// True only for correction documents; it gates both the display and the write-back of the
        /// correction-number fields.
        /// </summary>
        private bool fIsCorrection;

        /// <summary>
        /// Each manager maps one enum value to one radio-style CheckEdit; they stay null until
        /// Populate runs.
        /// </summary>
        DxRadioGroupManager<MECitizenshipAction> fRadioCitizenshipAction;
        DxRadioGroupManager<MECorrInfoAction> fRadioCorrInfoAction;
        DxRadioGroupManager<MEManyMainCodesAction> fRadioManyMainAction;

        private int fEffectiveYear;
        private DateTime fEffectiveDate;

        private MEOptionsForm()
        {
            // Этот конструктор предназначен для использования только формой
            // статического метода Execute.
            //
            fRefreshing = new SuspendableAction(IntRefreshControls);
            // The handlers wired in InitializeComponent call RefreshControls, and
            // IntRefreshControls reads the radio managers, which do not exist until Populate. The
            // Suspend/Unsuspend pair brackets that setup.
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        private void Populate()
        {
            fRadioCitizenshipAction = new DxRadioGroupManager<MECitizenshipAction>(
                MECitizenshipAction.SetToValue, theCitzSetValue,
                MECitizenshipAction.SetForRussianPassport, theCitzRussPassport);

            fRadioCorrInfoAction = new DxRadioGroupManager<MECorrInfoAction>(
                MECorrInfoAction.SetToValue, theCorrSetValue,
                MECorrInfoAction.IncreaseCorr, theCorrIncrease,
                MECorrInfoAction.FindSuitable, theCorrFindSuitable);

            fRadioManyMainAction = new DxRadioGroupManager<MEManyMainCodesAction>(
                MEManyMainCodesAction.DontChange, theManyMainCodes_DontChange,
                MEManyMainCodesAction.ChangeFirst, theManyMainCodes_ChangeFirst,
                MEManyMainCodesAction.ChangeFirstDeleteOthers, theManyMainCodes_DeleteOthers);
            
            // ValueMember "Id" makes EditValue the country Id, which AssembleValues reads as an
            // Int32 with 0 as the fallback; ValidateForm treats that 0 as "nothing chosen".
            theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
            theCitizenship.Properties.ValueMember = "Id";
            theCitizenship.Properties.DisplayMember = "ShortName";

            // Both code lookups use "Code" as value and display member, so EditValue is the code
            // string read back by EditValue_String; an unselected lookup yields a null or empty
            // string, which ValidateForm rejects when its checkbox is ticked.
            var mainCodes = PfrRatesDicts.GetMainRates(fEffectiveDate);
            theSetMainCode.Properties.DataSource = mainCodes;
            theSetMainCode.Properties.ValueMember = "Code";
            theSetMainCode.Properties.DisplayMember = "Code";

            var appendcodes = PfrRatesDicts.GetMainRates(fEffectiveDate);
            theAppendMainCode.Properties.DataSource = appendcodes;
            theAppendMainCode.Properties.ValueMember = "Code";
            theAppendMainCode.Properties.DisplayMember = "Code";

        }

        private void DistributeValues(MEOptions aRecord, MassEditAction aAction)
        {
            // Требуется, чтобы событийный механизм хранил молчание:
            //
            SuspendableAction refreshing = fRefreshing;

            // Suspended while many checkboxes change at once, since each change fires a handler
            // that calls RefreshControls; IntExecute calls RefreshControls explicitly afterwards.
            refreshing.Suspend();

            ChangeActionLayout(aAction);

            #region Распределить значения из aRecord по контролам

            theIsCopyFromAnketa.Checked = aRecord.IsCopyFromAnketa;

            theIsCitizenship.Checked = aRecord.IsCitizenship;
            fRadioCitizenshipAction.SetValue(aRecord.CitizenshipAction, false);
            theCitizenship.EditValue = aRecord.CitizenshipID;

            // On a non-correction document the box always shows as unchecked, whatever the record
            // holds.
            theIsCorrInfo.Checked = fIsCorrection && aRecord.IsCorrInfo;
            fRadioCorrInfoAction.SetValue(aRecord.CorrAction, false);
            theCorrNum.XValue = aRecord.CorrNum;

            theIsSetMainCode.Checked = aRecord.IsSetMainCode;
            theSetMainCode.EditValue = aRecord.SetMainCode;
            fRadioManyMainAction.SetValue(aRecord.ManyMainCodeAction, false);

            theIsAppendMainCode.Checked = aRecord.IsAppendMainCode;
            theAppendMainCode.EditValue = aRecord.AppendMainCode;

            theIsAutoCalc.Checked = aRecord.IsAutoCalc;
            DxRadioGroupManager.SetBool(aRecord.AutoCalc, theAutoCalcOn, theAutoCalcOff);
            #endregion

            refreshing.Unsuspend();
        }

        /// <summary>
        /// If the action is neither value, the switch has no default branch, so the designer title
        /// and the placeholder "." label text remain.
        /// </summary>
        private void ChangeActionLayout(MassEditAction aAction)
        {
            switch (aAction)
            {
                case MassEditAction.MassEdit:
                    this.Text = "Массовая правка";
                    theInfoLabel.Text = "Укажите, какие поля в выделенных сведениях необходимо изменить.";
                    break;
                case MassEditAction.CopyFromAnotherDoc:
                    this.Text = "Изменение переносимых сведений";
                    theInfoLabel.Text = "Имеется возможность модифицировать переносимые сведения (например, изменить тип сведений с исходных на корректирующие).\r\nЕсли изменение переносимых сведений не требуется, нажмите \"Убрать все отметки\" и \"Далее\".";
                    break;
            }
            if (aAction == MassEditAction.CopyFromAnotherDoc)
            {
                // Moves theOK2 into the Cancel button's slot: with the designer layout theOK2
                // spans 435..550 and theCancel 708..823, so Left grows by 273 to 708. Cancel is
                // then moved to theResetAll.Right + 16 = 28 + 192 + 16 = 236.
                theOK2.Left += theCancel.Right - theOK2.Right;
                theOK2.Visible = true;
                theOK.Visible = false;
                theCancel.Left = theResetAll.Right + 16;

            }
        }

        /// <summary>
        /// Writes into whatever record is passed in; ValidateForm also calls it with a fresh
        /// MEOptions, so it must not have side effects on the form.
        /// </summary>
        private void AssembleValues(MEOptions aRecord)
        {
            #region Собрать значения из контролов в aRecord

            aRecord.IsCopyFromAnketa = theIsCopyFromAnketa.Checked;

            aRecord.IsCitizenship = theIsCitizenship.Checked;
            aRecord.CitizenshipAction = fRadioCitizenshipAction.GetValue();
            aRecord.CitizenshipID = DxTextEditUtils.EditValue_Int32(theCitizenship, 0);

            // For non-correction documents the correction fields of aRecord are left untouched
            // rather than overwritten.
            if (fIsCorrection)
            {
                aRecord.IsCorrInfo = theIsCorrInfo.Checked;
                aRecord.CorrAction = fRadioCorrInfoAction.GetValue();
                // XValue is cast to int; the editor is configured as a signed 32-bit integer
                // field.
                aRecord.CorrNum = (int)theCorrNum.XValue;
            }

            aRecord.IsSetMainCode = theIsSetMainCode.Checked;
            aRecord.SetMainCode = DxTextEditUtils.EditValue_String(theSetMainCode);
            aRecord.ManyMainCodeAction = fRadioManyMainAction.GetValue();

            aRecord.IsAppendMainCode = theIsAppendMainCode.Checked;
            aRecord.AppendMainCode = DxTextEditUtils.EditValue_String(theAppendMainCode);

            aRecord.IsAutoCalc = theIsAutoCalc.Checked;
            aRecord.AutoCalc = DxRadioGroupManager.GetBool(theAutoCalcOn, theAutoCalcOff);
            #endregion
        }

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        /// <summary>
        /// Hiding a frame only hides the sub-options; their values are still collected by
        /// AssembleValues regardless of visibility.
        /// </summary>
        private void IntRefreshControls()
        {
            theCopyFromAnketaFrame.Visible = theIsCopyFromAnketa.Checked;

            theCitizenshipFrame.Visible = theIsCitizenship.Checked;
            theCitizenship.Enabled = fRadioCitizenshipAction.GetValue() == MECitizenshipAction.SetToValue;

            theIsCorrInfo.Enabled = fIsCorrection;
            theCorrFrame.Visible = fIsCorrection && theIsCorrInfo.Checked;
            // The number box is enabled for "set to" and "increase by" and disabled only for the
            // find-suitable choice, which needs no number.
            theCorrNum.Enabled = fRadioCorrInfoAction.GetValue() == MECorrInfoAction.SetToValue || fRadioCorrInfoAction.GetValue() == MECorrInfoAction.IncreaseCorr;

            theSetMainFrame.Visible = theIsSetMainCode.Checked;
            theAppendMainFrame.Visible = theIsAppendMainCode.Checked;

            theAutoCalcFrame.Visible = theIsAutoCalc.Checked;
        }
        #endregion

        #region Обработчики событий (контролов и пр.)
        /// <summary>
        /// theOK and theOK2 do the same thing; which one is visible depends on ChangeActionLayout.
        /// Without a successful validation the dialog stays open.
        /// </summary>
        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void theOK2_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Checks the choices on a scratch record so the caller's record is not changed by a failed
        /// attempt. Sections are checked top to bottom and the first failure shows a message and
        /// returns false. For example, with only citizenship ticked, "set to value" chosen and no
        /// country picked, CitizenshipID comes back as 0 and the check fails.
        /// </summary>
        private bool ValidateForm()
        {
            bool isAnything = false;
            MEOptions record = new MEOptions();
            AssembleValues(record);

            if (record.IsCopyFromAnketa)
            {
                isAnything = true;
            }

            if (record.IsCitizenship)
            {
                isAnything = true;
                if (record.CitizenshipAction == MECitizenshipAction.SetToValue)
                {
                    if (record.CitizenshipID == 0)
                    {
                        OiDialogs.ErrorMsgBox("Необходимо указать гражданство.", this.Text);
                        return false;
                    }
                }
            }

            if (record.IsCorrInfo)
            {
                isAnything = true;
                // A zero value is rejected only for the increase choice; setting the number to 0
                // is allowed.
                if (record.CorrAction == MECorrInfoAction.IncreaseCorr)
                {
                    if (record.CorrNum == 0)
                    {
                        OiDialogs.ErrorMsgBox("Необходимо указать величину изменения номера корректировки.", this.Text);
                        return false;
                    }
                }
            }

            if (record.IsSetMainCode)
            {
                isAnything = true;
                if (record.SetMainCode.IsNullOrEmpty())
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать код категории ЗЛ.", this.Text);
                    return false;
                }
            }

            if (record.IsAppendMainCode)
            {
                isAnything = true;
                if (record.AppendMainCode.IsNullOrEmpty())
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать код категории ЗЛ.", this.Text);
                    return false;
                }
            }

            if (record.IsAutoCalc)
            {
                isAnything = true;
            }

            // Requiring at least one ticked section applies to MassEdit only; in
            // CopyFromAnotherDoc an empty selection is accepted and passes through unchanged.
            if (fAction == MassEditAction.MassEdit)
            {
                if (!isAnything)
                {
                    OiDialogs.ErrorMsgBox("Не указан ни один из вариантов изменения сведений.", this.Text);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Clears only the six top-level checkboxes; radio choices, lookups and the correction
        /// number keep their values and come back if a box is ticked again. Each uncheck already
        /// fires a handler, so the final RefreshControls only repeats the update.
        /// </summary>
        private void theResetAll_Click(object sender, EventArgs e)
        {
            theIsCopyFromAnketa.Checked = false;

            theIsCitizenship.Checked = false;

            theIsCorrInfo.Checked = false;

            theIsSetMainCode.Checked = false;

            theIsAppendMainCode.Checked = false;

            theIsAutoCalc.Checked = false;

            RefreshControls();
        }

        private void theIsCopyFromAnketa_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        private void theIsCitizenship_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        /// <summary>
        /// Switching a radio choice fires CheckedChanged on both the old and the new button;
        /// reacting only to the one that became checked refreshes once per switch.
        /// </summary>
        private void theCitzSetValue_CheckedChanged(object sender, EventArgs e)
        {
            if (theCitzSetValue.Checked)
                RefreshControls();
        }

        private void theCitzRussPassport_CheckedChanged(object sender, EventArgs e)
        {
            if (theCitzRussPassport.Checked)
                RefreshControls();
        }

        private void theIsCorrInfo_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        private void theCorrSetValue_CheckedChanged(object sender, EventArgs e)
        {
            if (theCorrSetValue.Checked)
                RefreshControls();
        }

        private void theCorrIncrease_CheckedChanged(object sender, EventArgs e)
        {
            if (theCorrIncrease.Checked)
                RefreshControls();
        }

        private void theCorrFindSuitable_CheckedChanged(object sender, EventArgs e)
        {
            if (theCorrFindSuitable.Checked)
                RefreshControls();
        }

        private void theManyMainCodes_DontChange_CheckedChanged(object sender, EventArgs e)
        {
            if (theManyMainCodes_DontChange.Checked)
                RefreshControls();
        }

        private void theManyMainCodes_ChangeFirst_CheckedChanged(object sender, EventArgs e)
        {
            if (theManyMainCodes_ChangeFirst.Checked)
                RefreshControls();
        }

        private void theManyMainCodes_DeleteOthers_CheckedChanged(object sender, EventArgs e)
        {
            if (theManyMainCodes_DeleteOthers.Checked)
                RefreshControls();
        }

        private void theIsSetMainCode_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        private void theIsAppendMainCode_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        private void theIsAutoCalc_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        private void theAutoCalcOn_CheckedChanged(object sender, EventArgs e)
        {
            if (theAutoCalcOn.Checked)
                RefreshControls();
        }

        private void theAutoCalcOff_CheckedChanged(object sender, EventArgs e)
        {
            if (theAutoCalcOff.Checked)
                RefreshControls();
        }
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard designer disposal of the components container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. theOK2 starts hidden and theOK is the AcceptButton; theCancel carries
        /// DialogResult.Cancel, so it closes the form without running validation.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MEOptionsForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theOK2 = new DevExpress.XtraEditors.SimpleButton();
            this.theResetAll = new DevExpress.XtraEditors.SimpleButton();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theInfoLabel = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.theCitizenshipFrame = new DevExpress.XtraEditors.PanelControl();
            this.theCitzRussPassport = new DevExpress.XtraEditors.CheckEdit();
            this.theCitizenship = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfCitizenship = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfCitizenship_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfCitizenship_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theCitzSetValue = new DevExpress.XtraEditors.CheckEdit();
            this.theIsCitizenship = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.theCopyFromAnketaFrame = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theIsCopyFromAnketa = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.theCorrFrame = new DevExpress.XtraEditors.PanelControl();
            this.theCorrFindSuitable = new DevExpress.XtraEditors.CheckEdit();
            this.theCorrNum = new DrasaVex.Client.Main.Common.Controls.OiNumberEdit();
            this.theCorrIncrease = new DevExpress.XtraEditors.CheckEdit();
            this.theCorrSetValue = new DevExpress.XtraEditors.CheckEdit();
            this.theIsCorrInfo = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.theSetMainFrame = new DevExpress.XtraEditors.PanelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.theManyMainCodes_DeleteOthers = new DevExpress.XtraEditors.CheckEdit();
            this.theManyMainCodes_ChangeFirst = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.theSetMainCode = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theManyMainCodes_DontChange = new DevExpress.XtraEditors.CheckEdit();
            this.theIsSetMainCode = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl5 = new DevExpress.XtraEditors.GroupControl();
            this.theAppendMainFrame = new DevExpress.XtraEditors.PanelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.theAppendMainCode = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theIsAppendMainCode = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
            this.theAutoCalcFrame = new DevExpress.XtraEditors.PanelControl();
            this.theAutoCalcOff = new DevExpress.XtraEditors.CheckEdit();
            this.theAutoCalcOn = new DevExpress.XtraEditors.CheckEdit();
            this.theIsAutoCalc = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theCitizenshipFrame)).BeginInit();
            this.theCitizenshipFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theCitzRussPassport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCitzSetValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsCitizenship.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theCopyFromAnketaFrame)).BeginInit();
            this.theCopyFromAnketaFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theIsCopyFromAnketa.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
            this.groupControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrFrame)).BeginInit();
            this.theCorrFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrFindSuitable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrIncrease.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrSetValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsCorrInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
            this.groupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theSetMainFrame)).BeginInit();
            this.theSetMainFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theManyMainCodes_DeleteOthers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theManyMainCodes_ChangeFirst.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSetMainCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theManyMainCodes_DontChange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsSetMainCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAppendMainFrame)).BeginInit();
            this.theAppendMainFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAppendMainCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsAppendMainCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
            this.groupControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAutoCalcFrame)).BeginInit();
            this.theAutoCalcFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAutoCalcOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAutoCalcOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsAutoCalc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theOK2);
            this.theBottomPanel.Controls.Add(this.theResetAll);
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 647);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(835, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theOK2
            // 
            this.theOK2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK2.Image = ((System.Drawing.Image)(resources.GetObject("theOK2.Image")));
            this.theOK2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.theOK2.Location = new System.Drawing.Point(435, 15);
            this.theOK2.Name = "theOK2";
            this.theOK2.Size = new System.Drawing.Size(115, 32);
            this.theOK2.TabIndex = 6;
            this.theOK2.Text = "Далее";
            this.theOK2.Visible = false;
            this.theOK2.Click += new System.EventHandler(this.theOK2_Click);
            // 
            // theResetAll
            // 
            this.theResetAll.Location = new System.Drawing.Point(28, 15);
            this.theResetAll.Name = "theResetAll";
            this.theResetAll.Size = new System.Drawing.Size(192, 31);
            this.theResetAll.TabIndex = 9;
            this.theResetAll.Text = "Убрать все отметки";
            this.theResetAll.Click += new System.EventHandler(this.theResetAll_Click);
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(708, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 8;
            this.theCancel.Text = "Отмена";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(578, 15);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(115, 32);
            this.theOK.TabIndex = 7;
            this.theOK.Text = "OK";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(835, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theInfoLabel
            // 
            this.theInfoLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.theInfoLabel.Appearance.Options.UseForeColor = true;
            this.theInfoLabel.Appearance.Options.UseTextOptions = true;
            this.theInfoLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theInfoLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theInfoLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theInfoLabel.Location = new System.Drawing.Point(12, 2);
            this.theInfoLabel.Name = "theInfoLabel";
            this.theInfoLabel.Size = new System.Drawing.Size(811, 56);
            this.theInfoLabel.TabIndex = 14;
            this.theInfoLabel.Text = ".";
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Controls.Add(this.theCitizenshipFrame);
            this.groupControl2.Controls.Add(this.theIsCitizenship);
            this.groupControl2.Location = new System.Drawing.Point(12, 139);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(811, 112);
            this.groupControl2.TabIndex = 1;
            // 
            // theCitizenshipFrame
            // 
            this.theCitizenshipFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCitizenshipFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theCitizenshipFrame.Controls.Add(this.theCitzRussPassport);
            this.theCitizenshipFrame.Controls.Add(this.theCitizenship);
            this.theCitizenshipFrame.Controls.Add(this.theCitzSetValue);
            this.theCitizenshipFrame.Location = new System.Drawing.Point(69, 20);
            this.theCitizenshipFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theCitizenshipFrame.Name = "theCitizenshipFrame";
            this.theCitizenshipFrame.Size = new System.Drawing.Size(727, 90);
            this.theCitizenshipFrame.TabIndex = 1;
            // 
            // theCitzRussPassport
            // 
            this.theCitzRussPassport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCitzRussPassport.Location = new System.Drawing.Point(13, 45);
            this.theCitzRussPassport.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            this.theCitzRussPassport.Name = "theCitzRussPassport";
            this.theCitzRussPassport.Properties.Appearance.Options.UseTextOptions = true;
            this.theCitzRussPassport.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCitzRussPassport.Properties.Caption = "Если у сотрудника удостоверением личности указан паспорт гражданина РФ, а сведения о гражданстве отсутствуют, установить гражданство \"Россия\"";
            this.theCitzRussPassport.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theCitzRussPassport.Properties.RadioGroupIndex = 1;
            this.theCitzRussPassport.Size = new System.Drawing.Size(651, 30);
            this.theCitzRussPassport.TabIndex = 2;
            this.theCitzRussPassport.TabStop = false;
            this.theCitzRussPassport.CheckedChanged += new System.EventHandler(this.theCitzRussPassport_CheckedChanged);
            // 
            // theCitizenship
            // 
            this.theCitizenship.Location = new System.Drawing.Point(189, 10);
            this.theCitizenship.Name = "theCitizenship";
            this.theCitizenship.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCitizenship.Properties.NullText = "";
            this.theCitizenship.Properties.ShowClearButton = false;
            this.theCitizenship.Properties.ShowFooter = false;
            this.theCitizenship.Properties.View = this.theViewOfCitizenship;
            this.theCitizenship.Size = new System.Drawing.Size(276, 20);
            this.theCitizenship.TabIndex = 1;
            // 
            // theViewOfCitizenship
            // 
            this.theViewOfCitizenship.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCitizenship_Id,
            this.theColOfCitizenship_ShortName});
            this.theViewOfCitizenship.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfCitizenship.Name = "theViewOfCitizenship";
            this.theViewOfCitizenship.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfCitizenship.OptionsView.ShowColumnHeaders = false;
            this.theViewOfCitizenship.OptionsView.ShowGroupPanel = false;
            this.theViewOfCitizenship.OptionsView.ShowIndicator = false;
            // 
            // theColOfCitizenship_Id
            // 
            this.theColOfCitizenship_Id.Caption = "Id";
            this.theColOfCitizenship_Id.FieldName = "Id";
            this.theColOfCitizenship_Id.Name = "theColOfCitizenship_Id";
            // 
            // theColOfCitizenship_ShortName
            // 
            this.theColOfCitizenship_ShortName.Caption = "ShortName";
            this.theColOfCitizenship_ShortName.FieldName = "ShortName";
            this.theColOfCitizenship_ShortName.Name = "theColOfCitizenship_ShortName";
            this.theColOfCitizenship_ShortName.Visible = true;
            this.theColOfCitizenship_ShortName.VisibleIndex = 0;
            // 
            // theCitzSetValue
            // 
            this.theCitzSetValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCitzSetValue.Location = new System.Drawing.Point(13, 10);
            this.theCitzSetValue.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            this.theCitzSetValue.Name = "theCitzSetValue";
            this.theCitzSetValue.Properties.Appearance.Options.UseTextOptions = true;
            this.theCitzSetValue.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCitzSetValue.Properties.Caption = "Изменить гражданство на:";
            this.theCitzSetValue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theCitzSetValue.Properties.RadioGroupIndex = 1;
            this.theCitzSetValue.Size = new System.Drawing.Size(170, 19);
            this.theCitzSetValue.TabIndex = 0;
            this.theCitzSetValue.TabStop = false;
            this.theCitzSetValue.CheckedChanged += new System.EventHandler(this.theCitzSetValue_CheckedChanged);
            // 
            // theIsCitizenship
            // 
            this.theIsCitizenship.Location = new System.Drawing.Point(16, 0);
            this.theIsCitizenship.Name = "theIsCitizenship";
            this.theIsCitizenship.Properties.Caption = "Изменить гражданство";
            this.theIsCitizenship.Size = new System.Drawing.Size(157, 19);
            this.theIsCitizenship.TabIndex = 0;
            this.theIsCitizenship.CheckedChanged += new System.EventHandler(this.theIsCitizenship_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.theCopyFromAnketaFrame);
            this.groupControl1.Controls.Add(this.theIsCopyFromAnketa);
            this.groupControl1.Location = new System.Drawing.Point(12, 64);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(811, 69);
            this.groupControl1.TabIndex = 0;
            // 
            // theCopyFromAnketaFrame
            // 
            this.theCopyFromAnketaFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCopyFromAnketaFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theCopyFromAnketaFrame.Controls.Add(this.labelControl1);
            this.theCopyFromAnketaFrame.Location = new System.Drawing.Point(69, 20);
            this.theCopyFromAnketaFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theCopyFromAnketaFrame.Name = "theCopyFromAnketaFrame";
            this.theCopyFromAnketaFrame.Size = new System.Drawing.Size(727, 47);
            this.theCopyFromAnketaFrame.TabIndex = 12;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(13, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(700, 38);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Для выделенных сведений будут скопированы из справочника сотрудников анкетные данные сотрудников: ФИО, ИНН, дата рождения, гражданство, статус, сведения об удостоверении личности и т.д.";
            // 
            // theIsCopyFromAnketa
            // 
            this.theIsCopyFromAnketa.Location = new System.Drawing.Point(16, 0);
            this.theIsCopyFromAnketa.Name = "theIsCopyFromAnketa";
            this.theIsCopyFromAnketa.Properties.Caption = "Скопировать анкетные данные сотрудника из справочника сотрудников";
            this.theIsCopyFromAnketa.Size = new System.Drawing.Size(431, 19);
            this.theIsCopyFromAnketa.TabIndex = 0;
            this.theIsCopyFromAnketa.CheckedChanged += new System.EventHandler(this.theIsCopyFromAnketa_CheckedChanged);
            // 
            // groupControl4
            // 
            this.groupControl4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl4.Controls.Add(this.labelControl6);
            this.groupControl4.Controls.Add(this.theCorrFrame);
            this.groupControl4.Controls.Add(this.theIsCorrInfo);
            this.groupControl4.Location = new System.Drawing.Point(12, 257);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new System.Drawing.Size(811, 116);
            this.groupControl4.TabIndex = 2;
            // 
            // theCorrFrame
            // 
            this.theCorrFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCorrFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theCorrFrame.Controls.Add(this.theCorrFindSuitable);
            this.theCorrFrame.Controls.Add(this.theCorrNum);
            this.theCorrFrame.Controls.Add(this.theCorrIncrease);
            this.theCorrFrame.Controls.Add(this.theCorrSetValue);
            this.theCorrFrame.Location = new System.Drawing.Point(69, 20);
            this.theCorrFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theCorrFrame.Name = "theCorrFrame";
            this.theCorrFrame.Size = new System.Drawing.Size(727, 94);
            this.theCorrFrame.TabIndex = 1;
            // 
            // theCorrFindSuitable
            // 
            this.theCorrFindSuitable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCorrFindSuitable.Location = new System.Drawing.Point(13, 65);
            this.theCorrFindSuitable.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            this.theCorrFindSuitable.Name = "theCorrFindSuitable";
            this.theCorrFindSuitable.Properties.Appearance.Options.UseTextOptions = true;
            this.theCorrFindSuitable.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCorrFindSuitable.Properties.Caption = "Подобрать следующий номер по имеющимся в базе данных сведениям";
            this.theCorrFindSuitable.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theCorrFindSuitable.Properties.RadioGroupIndex = 1;
            this.theCorrFindSuitable.Size = new System.Drawing.Size(429, 19);
            this.theCorrFindSuitable.TabIndex = 3;
            this.theCorrFindSuitable.TabStop = false;
            this.theCorrFindSuitable.CheckedChanged += new System.EventHandler(this.theCorrFindSuitable_CheckedChanged);
            // 
            // theCorrNum
            // 
            this.theCorrNum.EditValue = 0;
            this.theCorrNum.Location = new System.Drawing.Point(262, 24);
            this.theCorrNum.Name = "theCorrNum";
            this.theCorrNum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.theCorrNum.Properties.Appearance.Options.UseTextOptions = true;
            this.theCorrNum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.theCorrNum.Properties.DisplayFormat.FormatString = "d";
            this.theCorrNum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theCorrNum.Properties.EditFormat.FormatString = "d";
            this.theCorrNum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theCorrNum.Properties.Mask.EditMask = "d";
            this.theCorrNum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theCorrNum.Size = new System.Drawing.Size(84, 20);
            this.theCorrNum.TabIndex = 1;
            this.theCorrNum.XAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.theCorrNum.XEditType = DrasaVex.Client.Main.Common.Controls.OiNumberEdit.EnValueType.SInt32;
            this.theCorrNum.XFormatType = DrasaVex.Client.Main.Common.Controls.OiNumberEdit.EnFormatType.Integer;
            this.theCorrNum.XValue = 0;
            // 
            // theCorrIncrease
            // 
            this.theCorrIncrease.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCorrIncrease.Location = new System.Drawing.Point(13, 36);
            this.theCorrIncrease.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            this.theCorrIncrease.Name = "theCorrIncrease";
            this.theCorrIncrease.Properties.Appearance.Options.UseTextOptions = true;
            this.theCorrIncrease.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCorrIncrease.Properties.Caption = "Добавить это число к имеющемуся номеру:";
            this.theCorrIncrease.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theCorrIncrease.Properties.RadioGroupIndex = 1;
            this.theCorrIncrease.Size = new System.Drawing.Size(255, 19);
            this.theCorrIncrease.TabIndex = 2;
            this.theCorrIncrease.TabStop = false;
            this.theCorrIncrease.CheckedChanged += new System.EventHandler(this.theCorrIncrease_CheckedChanged);
            // 
            // theCorrSetValue
            // 
            this.theCorrSetValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCorrSetValue.Location = new System.Drawing.Point(13, 10);
            this.theCorrSetValue.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            this.theCorrSetValue.Name = "theCorrSetValue";
            this.theCorrSetValue.Properties.Appearance.Options.UseTextOptions = true;
            this.theCorrSetValue.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theCorrSetValue.Properties.Caption = "Установить равным этому числу:";
            this.theCorrSetValue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theCorrSetValue.Properties.RadioGroupIndex = 1;
            this.theCorrSetValue.Size = new System.Drawing.Size(233, 19);
            this.theCorrSetValue.TabIndex = 0;
            this.theCorrSetValue.TabStop = false;
            this.theCorrSetValue.CheckedChanged += new System.EventHandler(this.theCorrSetValue_CheckedChanged);
            // 
            // theIsCorrInfo
            // 
            this.theIsCorrInfo.Location = new System.Drawing.Point(16, 0);
            this.theIsCorrInfo.Name = "theIsCorrInfo";
            this.theIsCorrInfo.Properties.Caption = "Номер корректировки";
            this.theIsCorrInfo.Size = new System.Drawing.Size(236, 19);
            this.theIsCorrInfo.TabIndex = 0;
            this.theIsCorrInfo.CheckedChanged += new System.EventHandler(this.theIsCorrInfo_CheckedChanged);
            // 
            // groupControl3
            // 
            this.groupControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl3.Controls.Add(this.theSetMainFrame);
            this.groupControl3.Controls.Add(this.theIsSetMainCode);
            this.groupControl3.Location = new System.Drawing.Point(12, 379);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new System.Drawing.Size(811, 133);
            this.groupControl3.TabIndex = 3;
            // 
            // theSetMainFrame
            // 
            this.theSetMainFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theSetMainFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theSetMainFrame.Controls.Add(this.labelControl3);
            this.theSetMainFrame.Controls.Add(this.theManyMainCodes_DeleteOthers);
            this.theSetMainFrame.Controls.Add(this.theManyMainCodes_ChangeFirst);
            this.theSetMainFrame.Controls.Add(this.labelControl2);
            this.theSetMainFrame.Controls.Add(this.theSetMainCode);
            this.theSetMainFrame.Controls.Add(this.theManyMainCodes_DontChange);
            this.theSetMainFrame.Location = new System.Drawing.Point(69, 20);
            this.theSetMainFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theSetMainFrame.Name = "theSetMainFrame";
            this.theSetMainFrame.Size = new System.Drawing.Size(727, 111);
            this.theSetMainFrame.TabIndex = 1;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(13, 12);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(83, 13);
            this.labelControl3.TabIndex = 49;
            this.labelControl3.Text = "Изменить на:";
            // 
            // theManyMainCodes_DeleteOthers
            // 
            this.theManyMainCodes_DeleteOthers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theManyMainCodes_DeleteOthers.Location = new System.Drawing.Point(347, 84);
            this.theManyMainCodes_DeleteOthers.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            this.theManyMainCodes_DeleteOthers.Name = "theManyMainCodes_DeleteOthers";
            this.theManyMainCodes_DeleteOthers.Properties.Appearance.Options.UseTextOptions = true;
            this.theManyMainCodes_DeleteOthers.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theManyMainCodes_DeleteOthers.Properties.Caption = "Изменить первую категорию, остальные удалить";
            this.theManyMainCodes_DeleteOthers.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theManyMainCodes_DeleteOthers.Properties.RadioGroupIndex = 1;
            this.theManyMainCodes_DeleteOthers.Size = new System.Drawing.Size(314, 19);
            this.theManyMainCodes_DeleteOthers.TabIndex = 3;
            this.theManyMainCodes_DeleteOthers.TabStop = false;
            this.theManyMainCodes_DeleteOthers.CheckedChanged += new System.EventHandler(this.theManyMainCodes_DeleteOthers_CheckedChanged);
            // 
            // theManyMainCodes_ChangeFirst
            // 
            this.theManyMainCodes_ChangeFirst.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theManyMainCodes_ChangeFirst.Location = new System.Drawing.Point(347, 59);
            this.theManyMainCodes_ChangeFirst.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            this.theManyMainCodes_ChangeFirst.Name = "theManyMainCodes_ChangeFirst";
            this.theManyMainCodes_ChangeFirst.Properties.Appearance.Options.UseTextOptions = true;
            this.theManyMainCodes_ChangeFirst.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theManyMainCodes_ChangeFirst.Properties.Caption = "Изменить только первую категорию, остальные не трогать";
            this.theManyMainCodes_ChangeFirst.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theManyMainCodes_ChangeFirst.Properties.RadioGroupIndex = 1;
            this.theManyMainCodes_ChangeFirst.Size = new System.Drawing.Size(366, 19);
            this.theManyMainCodes_ChangeFirst.TabIndex = 2;
            this.theManyMainCodes_ChangeFirst.TabStop = false;
            this.theManyMainCodes_ChangeFirst.CheckedChanged += new System.EventHandler(this.theManyMainCodes_ChangeFirst_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(347, 12);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(314, 13);
            this.labelControl2.TabIndex = 46;
            this.labelControl2.Text = "Если в разделе 3.2.1 присутствует несколько категорий, то:";
            // 
            // theSetMainCode
            // 
            this.theSetMainCode.Location = new System.Drawing.Point(102, 9);
            this.theSetMainCode.Name = "theSetMainCode";
            this.theSetMainCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theSetMainCode.Properties.NullText = "";
            this.theSetMainCode.Properties.ShowClearButton = false;
            this.theSetMainCode.Properties.ShowFooter = false;
            this.theSetMainCode.Properties.View = this.gridView1;
            this.theSetMainCode.Size = new System.Drawing.Size(208, 20);
            this.theSetMainCode.TabIndex = 0;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Code";
            this.gridColumn1.FieldName = "Code";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 50;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Name";
            this.gridColumn2.FieldName = "Name";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 350;
            // 
            // theManyMainCodes_DontChange
            // 
            this.theManyMainCodes_DontChange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theManyMainCodes_DontChange.Location = new System.Drawing.Point(347, 33);
            this.theManyMainCodes_DontChange.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            this.theManyMainCodes_DontChange.Name = "theManyMainCodes_DontChange";
            this.theManyMainCodes_DontChange.Properties.Appearance.Options.UseTextOptions = true;
            this.theManyMainCodes_DontChange.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theManyMainCodes_DontChange.Properties.Caption = "Не менять категорию ЗЛ в разделе 3.2.1";
            this.theManyMainCodes_DontChange.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theManyMainCodes_DontChange.Properties.RadioGroupIndex = 1;
            this.theManyMainCodes_DontChange.Size = new System.Drawing.Size(314, 19);
            this.theManyMainCodes_DontChange.TabIndex = 1;
            this.theManyMainCodes_DontChange.TabStop = false;
            this.theManyMainCodes_DontChange.CheckedChanged += new System.EventHandler(this.theManyMainCodes_DontChange_CheckedChanged);
            // 
            // theIsSetMainCode
            // 
            this.theIsSetMainCode.Location = new System.Drawing.Point(16, 0);
            this.theIsSetMainCode.Name = "theIsSetMainCode";
            this.theIsSetMainCode.Properties.Caption = "Изменить категорию ЗЛ в разделе 3.2.1";
            this.theIsSetMainCode.Size = new System.Drawing.Size(308, 19);
            this.theIsSetMainCode.TabIndex = 0;
            this.theIsSetMainCode.CheckedChanged += new System.EventHandler(this.theIsSetMainCode_CheckedChanged);
            // 
            // groupControl5
            // 
            this.groupControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl5.Controls.Add(this.theAppendMainFrame);
            this.groupControl5.Controls.Add(this.theIsAppendMainCode);
            this.groupControl5.Location = new System.Drawing.Point(12, 518);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new System.Drawing.Size(811, 59);
            this.groupControl5.TabIndex = 4;
            // 
            // theAppendMainFrame
            // 
            this.theAppendMainFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theAppendMainFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theAppendMainFrame.Controls.Add(this.labelControl4);
            this.theAppendMainFrame.Controls.Add(this.labelControl5);
            this.theAppendMainFrame.Controls.Add(this.theAppendMainCode);
            this.theAppendMainFrame.Location = new System.Drawing.Point(69, 20);
            this.theAppendMainFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theAppendMainFrame.Name = "theAppendMainFrame";
            this.theAppendMainFrame.Size = new System.Drawing.Size(727, 37);
            this.theAppendMainFrame.TabIndex = 1;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Location = new System.Drawing.Point(13, 12);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(83, 13);
            this.labelControl4.TabIndex = 49;
            this.labelControl4.Text = "Добавить:";
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.labelControl5.Location = new System.Drawing.Point(347, 12);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(327, 13);
            this.labelControl5.TabIndex = 46;
            this.labelControl5.Text = "Если такая категория у ЗЛ уже есть, ничего изменено не будет";
            // 
            // theAppendMainCode
            // 
            this.theAppendMainCode.Location = new System.Drawing.Point(102, 9);
            this.theAppendMainCode.Name = "theAppendMainCode";
            this.theAppendMainCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theAppendMainCode.Properties.NullText = "";
            this.theAppendMainCode.Properties.ShowClearButton = false;
            this.theAppendMainCode.Properties.ShowFooter = false;
            this.theAppendMainCode.Properties.View = this.gridView2;
            this.theAppendMainCode.Size = new System.Drawing.Size(208, 20);
            this.theAppendMainCode.TabIndex = 0;
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3,
            this.gridColumn4});
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.ShowColumnHeaders = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.OptionsView.ShowIndicator = false;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Code";
            this.gridColumn3.FieldName = "Code";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            this.gridColumn3.Width = 50;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Name";
            this.gridColumn4.FieldName = "Name";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 1;
            this.gridColumn4.Width = 350;
            // 
            // theIsAppendMainCode
            // 
            this.theIsAppendMainCode.Location = new System.Drawing.Point(16, 0);
            this.theIsAppendMainCode.Name = "theIsAppendMainCode";
            this.theIsAppendMainCode.Properties.Caption = "Добавить категорию ЗЛ в раздел 3.2.1";
            this.theIsAppendMainCode.Size = new System.Drawing.Size(308, 19);
            this.theIsAppendMainCode.TabIndex = 0;
            this.theIsAppendMainCode.CheckedChanged += new System.EventHandler(this.theIsAppendMainCode_CheckedChanged);
            // 
            // groupControl6
            // 
            this.groupControl6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl6.Controls.Add(this.theAutoCalcFrame);
            this.groupControl6.Controls.Add(this.theIsAutoCalc);
            this.groupControl6.Location = new System.Drawing.Point(12, 584);
            this.groupControl6.Name = "groupControl6";
            this.groupControl6.Size = new System.Drawing.Size(811, 58);
            this.groupControl6.TabIndex = 5;
            // 
            // theAutoCalcFrame
            // 
            this.theAutoCalcFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.theAutoCalcFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theAutoCalcFrame.Controls.Add(this.theAutoCalcOff);
            this.theAutoCalcFrame.Controls.Add(this.theAutoCalcOn);
            this.theAutoCalcFrame.Location = new System.Drawing.Point(33, 20);
            this.theAutoCalcFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theAutoCalcFrame.Name = "theAutoCalcFrame";
            this.theAutoCalcFrame.Size = new System.Drawing.Size(227, 37);
            this.theAutoCalcFrame.TabIndex = 1;
            // 
            // theAutoCalcOff
            // 
            this.theAutoCalcOff.Location = new System.Drawing.Point(112, 10);
            this.theAutoCalcOff.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            this.theAutoCalcOff.Name = "theAutoCalcOff";
            this.theAutoCalcOff.Properties.Appearance.Options.UseTextOptions = true;
            this.theAutoCalcOff.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theAutoCalcOff.Properties.Caption = "Выключить";
            this.theAutoCalcOff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theAutoCalcOff.Properties.RadioGroupIndex = 1;
            this.theAutoCalcOff.Size = new System.Drawing.Size(97, 19);
            this.theAutoCalcOff.TabIndex = 1;
            this.theAutoCalcOff.TabStop = false;
            this.theAutoCalcOff.CheckedChanged += new System.EventHandler(this.theAutoCalcOff_CheckedChanged);
            // 
            // theAutoCalcOn
            // 
            this.theAutoCalcOn.Location = new System.Drawing.Point(13, 10);
            this.theAutoCalcOn.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            this.theAutoCalcOn.Name = "theAutoCalcOn";
            this.theAutoCalcOn.Properties.Appearance.Options.UseTextOptions = true;
            this.theAutoCalcOn.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theAutoCalcOn.Properties.Caption = "Включить";
            this.theAutoCalcOn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theAutoCalcOn.Properties.RadioGroupIndex = 1;
            this.theAutoCalcOn.Size = new System.Drawing.Size(91, 19);
            this.theAutoCalcOn.TabIndex = 0;
            this.theAutoCalcOn.TabStop = false;
            this.theAutoCalcOn.CheckedChanged += new System.EventHandler(this.theAutoCalcOn_CheckedChanged);
            // 
            // theIsAutoCalc
            // 
            this.theIsAutoCalc.Location = new System.Drawing.Point(16, 0);
            this.theIsAutoCalc.Name = "theIsAutoCalc";
            this.theIsAutoCalc.Properties.Caption = "Авторасчет сумм исчисленных взносов";
            this.theIsAutoCalc.Size = new System.Drawing.Size(308, 19);
            this.theIsAutoCalc.TabIndex = 0;
            this.theIsAutoCalc.CheckedChanged += new System.EventHandler(this.theIsAutoCalc_CheckedChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.labelControl6.Appearance.Options.UseForeColor = true;
            this.labelControl6.Location = new System.Drawing.Point(195, 3);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(199, 13);
            this.labelControl6.TabIndex = 47;
            this.labelControl6.Text = "(только для уточняющих документов)";
            // 
            // MEOptionsForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(835, 706);
            this.Controls.Add(this.groupControl6);
            this.Controls.Add(this.groupControl5);
            this.Controls.Add(this.groupControl3);
            this.Controls.Add(this.groupControl4);
            this.Controls.Add(this.theInfoLabel);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.theBottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MEOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Массовая правка - РСВ";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theCitizenshipFrame)).EndInit();
            this.theCitizenshipFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theCitzRussPassport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCitzSetValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsCitizenship.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theCopyFromAnketaFrame)).EndInit();
            this.theCopyFromAnketaFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theIsCopyFromAnketa.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.groupControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrFrame)).EndInit();
            this.theCorrFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theCorrFindSuitable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrIncrease.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrSetValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsCorrInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
            this.groupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theSetMainFrame)).EndInit();
            this.theSetMainFrame.ResumeLayout(false);
            this.theSetMainFrame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theManyMainCodes_DeleteOthers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theManyMainCodes_ChangeFirst.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSetMainCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theManyMainCodes_DontChange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsSetMainCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theAppendMainFrame)).EndInit();
            this.theAppendMainFrame.ResumeLayout(false);
            this.theAppendMainFrame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theAppendMainCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsAppendMainCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
            this.groupControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theAutoCalcFrame)).EndInit();
            this.theAutoCalcFrame.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theAutoCalcOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theAutoCalcOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsAutoCalc.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-created controls. The the-prefixed editors and frames are read or toggled by
        /// the form's logic, while the groupControl, labelControl, gridView and gridColumn fields
        /// only take part in layout.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraEditors.SimpleButton theOK2;
        private DevExpress.XtraEditors.SimpleButton theResetAll;
        private DevExpress.XtraEditors.LabelControl theInfoLabel;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.PanelControl theCitizenshipFrame;
        private DevExpress.XtraEditors.CheckEdit theCitzRussPassport;
        private DevExpress.XtraEditors.SearchLookUpEdit theCitizenship;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCitizenship;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_ShortName;
        private DevExpress.XtraEditors.CheckEdit theCitzSetValue;
        private DevExpress.XtraEditors.CheckEdit theIsCitizenship;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.PanelControl theCopyFromAnketaFrame;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit theIsCopyFromAnketa;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.PanelControl theCorrFrame;
        private DrasaVex.Client.Main.Common.Controls.OiNumberEdit theCorrNum;
        private DevExpress.XtraEditors.CheckEdit theCorrIncrease;
        private DevExpress.XtraEditors.CheckEdit theCorrSetValue;
        private DevExpress.XtraEditors.CheckEdit theIsCorrInfo;
        private DevExpress.XtraEditors.CheckEdit theCorrFindSuitable;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.PanelControl theSetMainFrame;
        private DevExpress.XtraEditors.CheckEdit theManyMainCodes_DontChange;
        private DevExpress.XtraEditors.CheckEdit theIsSetMainCode;
        private DevExpress.XtraEditors.CheckEdit theManyMainCodes_DeleteOthers;
        private DevExpress.XtraEditors.CheckEdit theManyMainCodes_ChangeFirst;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SearchLookUpEdit theSetMainCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.XtraEditors.PanelControl theAppendMainFrame;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SearchLookUpEdit theAppendMainCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.CheckEdit theIsAppendMainCode;
        private DevExpress.XtraEditors.GroupControl groupControl6;
        private DevExpress.XtraEditors.PanelControl theAutoCalcFrame;
        private DevExpress.XtraEditors.CheckEdit theAutoCalcOff;
        private DevExpress.XtraEditors.CheckEdit theAutoCalcOn;
        private DevExpress.XtraEditors.CheckEdit theIsAutoCalc;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        #endregion
    }
}
