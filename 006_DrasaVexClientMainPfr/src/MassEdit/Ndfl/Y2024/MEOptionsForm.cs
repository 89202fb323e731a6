/*
 * Shows a modal dialog that collects mass-edit settings into a caller-supplied MEOptions record
 * and reports whether the user confirmed. Execute builds the form, and IntExecute runs the steps
 * in a fixed order: Populate, then DistributeValues, then RefreshControls, then ShowDialog.
 * Populate fills the lookups and creates the radio managers, DistributeValues copies the record
 * into the controls, and RefreshControls sets which panels show. Every check box and radio handler
 * routes through RefreshControls, which shows each option's panel only while its check box is
 * ticked. On OK, ValidateForm checks a scratch copy of the settings, and only then does
 * AssembleValues write the controls back into the caller's record.
 */
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2024
{
	/// <summary>
	/// Форма с настройками выполнения массового редактирования.
	/// </summary>
	public class MEOptionsForm : XtraForm
	{
		/// <summary>
		/// Assigned to the form's Name at the end of InitializeComponent.
		/// </summary>
		private const String cFormName = "MEOptionsForm";

		/// <summary>
		/// Wraps IntRefreshControls. Bulk control updates in the constructor and DistributeValues
		/// are bracketed by Suspend and Unsuspend on this object, so the change handlers they
		/// trigger go through DoAction while it is suspended.
		/// </summary>
		private readonly SuspendableAction fRefreshing;
		private MEOptions fRecord;
		/// <summary>
		/// Read by ValidateForm: the rule that at least one option must be ticked applies only when
		/// this is MassEditAction.MassEdit.
		/// </summary>
		private MassEditAction fAction;
		private PfrDocContext fDocContext;
		/// <summary>
		/// Each manager maps a pair of radio-style CheckEdits to enum values. The managers stay
		/// null until Populate runs, so DistributeValues and IntRefreshControls must not run before
		/// it.
		/// </summary>
		private DxRadioGroupManager<MECitizenshipAction> fRadioCitizenshipAction;
		private DxRadioGroupManager<MECorrInfoAction> fRadioCorrInfoAction;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Точка входа.
		/// </summary>
		internal static Boolean Execute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext)
		{
			// The using block disposes the form once the dialog closes. The return value is true
			// only when the user confirmed and the record was overwritten.
			using (MEOptionsForm form = new MEOptionsForm())
			{
				return form.IntExecute(aRecord, aAction, aDocContext);
			}
		}

		/// <summary>
		/// Выполняет редактирование.
		/// </summary>
		private Boolean IntExecute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext)
		{
			fRecord = aRecord;
			fAction = aAction;
			fDocContext = aDocContext;
			// Populate must come first, because DistributeValues calls the radio managers it
			// creates.
			Populate();
			DistributeValues(fRecord, fAction);
			// Runs after the values are loaded, so each panel's visibility matches the check
			// states just restored from the record.
			RefreshControls();
			var dr = ShowDialog();
			if (dr == DialogResult.OK)
			{
				// The caller's record is changed only on OK. On Cancel, or when the dialog is
				// closed any other way, it keeps its incoming values.
				AssembleValues(aRecord);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Конструктор.
		/// </summary>
		private MEOptionsForm()
		{
			fRefreshing = new SuspendableAction(IntRefreshControls);
			// Refreshing is held back while the designer code runs, because IntRefreshControls
			// reads the radio managers, which are still null at this point.
			fRefreshing.Suspend();
			InitializeComponent();
			fRefreshing.Unsuspend();
		}

		private void Populate()
		{
			// theCitzSetValue stands for SetToValue and theCitzRussPassport for
			// SetForRussianPassport. The same pairing pattern is used for the correction radios
			// below.
			fRadioCitizenshipAction = new DxRadioGroupManager<MECitizenshipAction>(MECitizenshipAction.SetToValue, theCitzSetValue, MECitizenshipAction.SetForRussianPassport, theCitzRussPassport);

			fRadioCorrInfoAction = new DxRadioGroupManager<MECorrInfoAction>(MECorrInfoAction.SetToValue, theCorrSetValue, MECorrInfoAction.IncreaseCorr, theCorrIncrease);

			// The lookup stores the country Id. AssembleValues reads it back with 0 as the
			// default, and ValidateForm treats 0 as no country chosen.
			theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
			theCitizenship.Properties.ValueMember = "Id";
			theCitizenship.Properties.DisplayMember = "ShortName";

			// The first entry has a null key and blank text, giving an empty choice. When a status
			// change is ticked, ValidateForm rejects a status that after Denull equals
			// PfrResidentStatus.None.
			List<KeyValuePair<PfrResidentStatus?, String>> statuses = new List<KeyValuePair<PfrResidentStatus?, String>>
			{
				new KeyValuePair<PfrResidentStatus?, String>(null, ""),
				new KeyValuePair<PfrResidentStatus?, String>(PfrResidentStatus.Resident, "резидент"),
				new KeyValuePair<PfrResidentStatus?, String>(PfrResidentStatus.NonResident, "нерезидент"),
				new KeyValuePair<PfrResidentStatus?, String>(PfrResidentStatus.NRSpecialist, "нерезидент - специалист"),
				new KeyValuePair<PfrResidentStatus?, String>(PfrResidentStatus.NRAssistant, "нерезидент - участник программы содействия"),
				new KeyValuePair<PfrResidentStatus?, String>(PfrResidentStatus.NRRefugee, "нерезидент - беженец"),
				new KeyValuePair<PfrResidentStatus?, String>(PfrResidentStatus.Patent, "иностранный гражданин, работающий по патенту"),
				new KeyValuePair<PfrResidentStatus?, String>(PfrResidentStatus.ResSpecialist, "резидент - высококвалифицированный специалист"),
				new KeyValuePair<PfrResidentStatus?, String>(PfrResidentStatus.Remote, "нерезидент – дистанционный работник / работы в сети Интернет"),
				new KeyValuePair<PfrResidentStatus?, String>(PfrResidentStatus.NREaes, "нерезидент – гражданин ЕАЭС"),
				new KeyValuePair<PfrResidentStatus?, String>(PfrResidentStatus.ForAgent, "иностранный агент")
			};
			theResidentStatus.Properties.DataSource = statuses;
			theResidentStatus.Properties.ValueMember = "Key";
			theResidentStatus.Properties.DisplayMember = "Value";

			// There is no empty entry here. Reads of this lookup pass PfrCorrType.None as the
			// default, and that is the value ValidateForm reports as an unselected type.
			List<KeyValuePair<PfrCorrType, String>> corrTypes = new List<KeyValuePair<PfrCorrType, String>>
			{
				new KeyValuePair<PfrCorrType, String>(PfrCorrType.Source, "исходная"),
				new KeyValuePair<PfrCorrType, String>(PfrCorrType.Correcting, "корректирующая"),
				new KeyValuePair<PfrCorrType, String>(PfrCorrType.Cancelling, "аннулирующая")
			};
			theCorrType.Properties.DataSource = corrTypes;
			theCorrType.Properties.ValueMember = "Key";
			theCorrType.Properties.DisplayMember = "Value";
		}

		/// <summary>
		/// По значениям настроек устанавливает начальные значения на форме.
		/// </summary>
		private void DistributeValues(MEOptions aRecord, MassEditAction aAction)
		{
			SuspendableAction suspend = fRefreshing;
			// Setting Checked and EditValue below fires the change handlers; they are routed
			// through the suspended wrapper until Unsuspend at the end.
			suspend.Suspend();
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

			theIsAutoCalcTax.Checked = aRecord.IsAutoCalcTax;
			// Puts the boolean onto a two-button radio pair; GetBool in AssembleValues reads the
			// same pair back.
			DxRadioGroupManager.SetBool(aRecord.AutoCalcTax, theAutoCalcTaxOn, theAutoCalcTaxOff);

			theIsTakenSameAsCalc.Checked = aRecord.IsTakenTaxSameAsCalc;
			DxRadioGroupManager.SetBool(aRecord.TakenTaxSameAsCalc, theTakenCalcOn, theTakenCalcOff);

			theIsMergeSameRates.Checked = aRecord.IsMergeSameRates;
			theMergeIncomes.Checked = aRecord.MergeIncomes;
			theMergeMDeducts.Checked = aRecord.MergeMDeducts;

			theIsCalcNonTakenIncome.Checked = aRecord.IsCalcNonTakenIncome;
			theKeepNonTakenDelta.Checked = aRecord.KeepNonTakenDelta;
			theIsDeleteZeroIncomes.Checked = aRecord.IsDeleteZeroIncomes;

			fRefreshing.Unsuspend();
		}

		/// <summary>
		/// Sets the caption and hint for the requested action. For CopyFromAnotherDoc it also swaps
		/// the OK button for the Далее button and moves the buttons; other actions keep the
		/// designer layout.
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
				// Slides theOK2 so its right edge meets theCancel's. With designer values,
				// theCancel.Right is 1019+115=1134 and theOK2.Right is 746+115=861, so Left
				// becomes 746+273=1019.
				theOK2.Left = theOK2.Left + (theCancel.Right - theOK2.Right);
				theOK2.Visible = true;
				theOK.Visible = false;
				// With designer values, theResetAll.Right is 28+192=220, so Cancel moves to x=236,
				// next to the reset button.
				theCancel.Left = theResetAll.Right + 16;
			}
		}

		/// <summary>
		/// Загружает значения из формы в структуру с настройками.
		/// </summary>
		private void AssembleValues(MEOptions aRecord)
		{
			// Every control is copied whether or not its option is ticked, so values under
			// unticked options are still written to the record.
			aRecord.IsCopyFromAnketa = theIsCopyFromAnketa.Checked;

			aRecord.IsCitizenship = theIsCitizenship.Checked;
			aRecord.CitizenshipAction = fRadioCitizenshipAction.GetValue();
			// An empty lookup becomes 0, the value ValidateForm reads as no citizenship chosen.
			aRecord.CitizenshipID = theCitizenship.EditValue_Int32(0);

			aRecord.IsStatus = theIsStatus.Checked;
			aRecord.Status = theResidentStatus.EditValue_NuEnum<PfrResidentStatus>();

			aRecord.IsCorrInfo = theIsCorrInfo.Checked;
			aRecord.CorrAction = fRadioCorrInfoAction.GetValue();
			aRecord.CorrType = theCorrType.EditValue_Enum(PfrCorrType.None);
			// XValue is cast to Int32; the editor is configured as SInt32 with an integer mask in
			// InitializeComponent.
			aRecord.CorrNum = (Int32)theCorrNum.XValue;

			aRecord.IsAutoCalcTax = theIsAutoCalcTax.Checked;
			aRecord.AutoCalcTax = DxRadioGroupManager.GetBool(theAutoCalcTaxOn, theAutoCalcTaxOff);

			aRecord.IsTakenTaxSameAsCalc = theIsTakenSameAsCalc.Checked;
			aRecord.TakenTaxSameAsCalc = DxRadioGroupManager.GetBool(theTakenCalcOn, theTakenCalcOff);

			aRecord.IsMergeSameRates = theIsMergeSameRates.Checked;
			aRecord.MergeIncomes = theMergeIncomes.Checked;
			aRecord.MergeMDeducts = theMergeMDeducts.Checked;

			aRecord.IsCalcNonTakenIncome = theIsCalcNonTakenIncome.Checked;
			aRecord.KeepNonTakenDelta = theKeepNonTakenDelta.Checked;
			aRecord.IsDeleteZeroIncomes = theIsDeleteZeroIncomes.Checked;
		}

		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		/// <summary>
		/// Each option's panel is visible only while its top check box is ticked. The value editors
		/// are enabled only when the SetToValue radio is selected.
		/// </summary>
		private void IntRefreshControls()
		{
			theCopyFromAnketaFrame.Visible = theIsCopyFromAnketa.Checked;

			theCitizenshipFrame.Visible = theIsCitizenship.Checked;
			theCitizenship.Enabled = fRadioCitizenshipAction.GetValue() == MECitizenshipAction.SetToValue;

			theStatusFrame.Visible = theIsStatus.Checked;

			theCorrFrame.Visible = theIsCorrInfo.Checked;
			theCorrType.Enabled = fRadioCorrInfoAction.GetValue() == MECorrInfoAction.SetToValue;
			theCorrNum.Enabled = fRadioCorrInfoAction.GetValue() == MECorrInfoAction.SetToValue;
			// The correction number and its label appear only for the Correcting type; for Source,
			// Cancelling or no selection they are hidden.
			theCorrNum.Visible = theCorrType.EditValue_Enum(PfrCorrType.None) == PfrCorrType.Correcting;
			theLCorrNum.Visible = theCorrType.EditValue_Enum(PfrCorrType.None) == PfrCorrType.Correcting;

			theAutoCalcFrame.Visible = theIsAutoCalcTax.Checked;
			theTakenCalcFrame.Visible = theIsTakenSameAsCalc.Checked;
			theMergeSameRatesFrame.Visible = theIsMergeSameRates.Checked;
			theCalcNonTakenIncomeFrame.Visible = theIsCalcNonTakenIncome.Checked;
			theDeleteZeroIncomesFrame.Visible = theIsDeleteZeroIncomes.Checked;
		}

		private void theOK_Click(Object sender, EventArgs e)
		{
			// If validation fails, an error box is shown and the dialog stays open with nothing
			// written back.
			if (ValidateForm())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void theOK2_Click(Object sender, EventArgs e)
		{
			// Same flow as theOK_Click; this button is the one shown for CopyFromAnotherDoc.
			if (ValidateForm())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// Builds a scratch MEOptions through AssembleValues, so the checks see the same
		/// conversions the real record will get, while the caller's record stays untouched. flOne
		/// records whether any option is ticked. The first failing rule shows its message and
		/// returns false.
		/// </summary>
		private Boolean ValidateForm()
		{
			Boolean flOne = false;
			MEOptions record = new MEOptions();
			AssembleValues(record);

			if (record.IsCopyFromAnketa)
			{
				flOne = true;
			}

			if (record.IsCitizenship)
			{
				flOne = true;
				// Only SetToValue needs a country; SetForRussianPassport needs no value.
				if (record.CitizenshipAction == MECitizenshipAction.SetToValue && record.CitizenshipID == 0)
				{
					OiDialogs.ErrorMsgBox("Необходимо указать гражданство.", Text);
					return false;
				}
			}

			if (record.IsStatus)
			{
				flOne = true;
				if (record.Status.Denull() == PfrResidentStatus.None)
				{
					OiDialogs.ErrorMsgBox("Необходимо указать статус.", Text);
					return false;
				}
			}

			if (record.IsCorrInfo)
			{
				flOne = true;
				// IncreaseCorr needs no type or number, so only SetToValue is checked further.
				if (record.CorrAction == MECorrInfoAction.SetToValue)
				{
					if (record.CorrType == PfrCorrType.None)
					{
						OiDialogs.ErrorMsgBox("Необходимо указать тип справки.", Text);
						return false;
					}
					if (record.CorrType == PfrCorrType.Correcting)
					{
						// A blank or zero number gets its own message before the range check. For
						// example, 0 gives the "specify" error, and 99 or -1 give the range error.
						if (record.CorrNum == 0)
						{
							OiDialogs.ErrorMsgBox("Необходимо указать номер корректировки.", Text);
							return false;
						}
						if (record.CorrNum < 1 || record.CorrNum > 98)
						{
							OiDialogs.ErrorMsgBox("Номер корректировки должен быть в пределах от 1 до 98.", Text);
							return false;
						}
					}
				}
			}

			if (record.IsAutoCalcTax)
			{
				flOne = true;
			}

			if (record.IsTakenTaxSameAsCalc)
			{
				flOne = true;
			}

			// Counts as a chosen option even when both merge sub-boxes are unticked.
			if (record.IsMergeSameRates)
			{
				flOne = true;
			}

			if (record.IsCalcNonTakenIncome)
			{
				flOne = true;
			}

			if (record.IsDeleteZeroIncomes)
			{
				flOne = true;
			}

			// In CopyFromAnotherDoc mode, leaving everything unticked is accepted and returns
			// true.
			if (fAction == MassEditAction.MassEdit && !flOne)
			{
				OiDialogs.ErrorMsgBox("Не указан ни один из вариантов изменения сведений.", Text);
				return false;
			}

			return true;
		}

		private void theIsCopyFromAnketa_CheckedChanged(Object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsCitizenship_CheckedChanged(Object sender, EventArgs e)
		{
			RefreshControls();
		}

		/// <summary>
		/// Switching radios fires CheckedChanged on both the button turning off and the one turning
		/// on. Refreshing only for the one now checked gives one refresh per switch.
		/// </summary>
		private void theCitzSetValue_CheckedChanged(Object sender, EventArgs e)
		{
			if (theCitzSetValue.Checked)
			{
				RefreshControls();
			}
		}

		private void theCitzRussPassport_CheckedChanged(Object sender, EventArgs e)
		{
			if (theCitzRussPassport.Checked)
			{
				RefreshControls();
			}
		}

		private void theIsStatus_CheckedChanged(Object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsCorrInfo_CheckedChanged(Object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theCorrSetValue_CheckedChanged(Object sender, EventArgs e)
		{
			if (theCorrSetValue.Checked)
			{
				RefreshControls();
			}
		}

		/// <summary>
		/// The correction type decides whether the number field shows, so a change here must
		/// refresh.
		/// </summary>
		private void theCorrType_EditValueChanged(Object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theCorrIncrease_CheckedChanged(Object sender, EventArgs e)
		{
			if (theCorrIncrease.Checked)
			{
				RefreshControls();
			}
		}

		private void theIsPaymentIndicator_CheckedChanged(Object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsAutoCalcTax_CheckedChanged(Object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsTakenSameAsCalc_CheckedChanged(Object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsTransferredSameAsTaken_CheckedChanged(Object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsMergeSameRates_CheckedChanged(Object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theResetAll_Click(Object sender, EventArgs e)
		{
			// Clears only the top-level check boxes. Radio choices, lookups and sub-options keep
			// their values and reappear when an option is ticked again.
			theIsCopyFromAnketa.Checked = false;
			theIsCitizenship.Checked = false;
			theIsStatus.Checked = false;
			theIsCorrInfo.Checked = false;
			theIsAutoCalcTax.Checked = false;
			theIsTakenSameAsCalc.Checked = false;
			theIsMergeSameRates.Checked = false;
			theIsCalcNonTakenIncome.Checked = false;
			theIsDeleteZeroIncomes.Checked = false;
			// Refreshes once more after all the boxes are cleared.
			RefreshControls();
		}

		private void theIsDeleteZeroIncomes_CheckedChanged(Object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsCalcNonTakenIncome_CheckedChanged(Object sender, EventArgs e)
		{
			RefreshControls();
		}

		protected override void Dispose(Boolean disposing)
		{
			// components may be null when the designer code created no container-held components.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MEOptionsForm));
			theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			theOK2 = new DevExpress.XtraEditors.SimpleButton();
			theResetAll = new DevExpress.XtraEditors.SimpleButton();
			theCancel = new DevExpress.XtraEditors.SimpleButton();
			theOK = new DevExpress.XtraEditors.SimpleButton();
			theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.theCopyFromAnketaFrame = new DevExpress.XtraEditors.PanelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.theIsCopyFromAnketa = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.theCitizenshipFrame = new DevExpress.XtraEditors.PanelControl();
			this.theCitzRussPassport = new DevExpress.XtraEditors.CheckEdit();
			this.theCitizenship = new DevExpress.XtraEditors.SearchLookUpEdit();
			this.theViewOfCitizenship = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.theColOfCitizenship_Id = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColOfCitizenship_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theCitzSetValue = new DevExpress.XtraEditors.CheckEdit();
			this.theIsCitizenship = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
			this.theStatusFrame = new DevExpress.XtraEditors.PanelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
			this.theResidentStatus = new DevExpress.XtraEditors.GridLookUpEdit();
			this.theViewOfResidentStatus = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.theColOfResidentStatus_Key = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColOfResidentStatus_Value = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theIsStatus = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
			this.theCorrFrame = new DevExpress.XtraEditors.PanelControl();
			this.theCorrNum = new DrasaVex.Client.Main.Common.Controls.OiNumberEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.theCorrIncrease = new DevExpress.XtraEditors.CheckEdit();
			this.theLCorrNum = new DevExpress.XtraEditors.LabelControl();
			this.theCorrType = new DevExpress.XtraEditors.GridLookUpEdit();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theCorrSetValue = new DevExpress.XtraEditors.CheckEdit();
			this.theIsCorrInfo = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
			this.theAutoCalcFrame = new DevExpress.XtraEditors.PanelControl();
			this.theAutoCalcTaxOff = new DevExpress.XtraEditors.CheckEdit();
			this.theAutoCalcTaxOn = new DevExpress.XtraEditors.CheckEdit();
			this.theIsAutoCalcTax = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
			this.theTakenCalcFrame = new DevExpress.XtraEditors.PanelControl();
			this.theTakenCalcOff = new DevExpress.XtraEditors.CheckEdit();
			this.theTakenCalcOn = new DevExpress.XtraEditors.CheckEdit();
			this.theIsTakenSameAsCalc = new DevExpress.XtraEditors.CheckEdit();
			this.theInfoLabel = new DevExpress.XtraEditors.LabelControl();
			this.groupControl9 = new DevExpress.XtraEditors.GroupControl();
			this.theMergeSameRatesFrame = new DevExpress.XtraEditors.PanelControl();
			this.theMergeMDeducts = new DevExpress.XtraEditors.CheckEdit();
			this.theMergeIncomes = new DevExpress.XtraEditors.CheckEdit();
			this.theIsMergeSameRates = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl11 = new DevExpress.XtraEditors.GroupControl();
			this.theCalcNonTakenIncomeFrame = new DevExpress.XtraEditors.PanelControl();
			this.theKeepNonTakenDelta = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.theIsCalcNonTakenIncome = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl10 = new DevExpress.XtraEditors.GroupControl();
			this.theDeleteZeroIncomesFrame = new DevExpress.XtraEditors.PanelControl();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.theIsDeleteZeroIncomes = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theCopyFromAnketaFrame)).BeginInit();
			this.theCopyFromAnketaFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theIsCopyFromAnketa.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theCitizenshipFrame)).BeginInit();
			this.theCitizenshipFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theCitzRussPassport.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCitzSetValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsCitizenship.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
			this.groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theStatusFrame)).BeginInit();
			this.theStatusFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theResidentStatus.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theViewOfResidentStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsStatus.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
			this.groupControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theCorrFrame)).BeginInit();
			this.theCorrFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theCorrNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrNum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrIncrease.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrSetValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsCorrInfo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
			this.groupControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcFrame)).BeginInit();
			this.theAutoCalcFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcTaxOff.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcTaxOn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsAutoCalcTax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
			this.groupControl7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theTakenCalcFrame)).BeginInit();
			this.theTakenCalcFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theTakenCalcOff.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTakenCalcOn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsTakenSameAsCalc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl9)).BeginInit();
			this.groupControl9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theMergeSameRatesFrame)).BeginInit();
			this.theMergeSameRatesFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theMergeMDeducts.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theMergeIncomes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsMergeSameRates.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl11)).BeginInit();
			this.groupControl11.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theCalcNonTakenIncomeFrame)).BeginInit();
			this.theCalcNonTakenIncomeFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theKeepNonTakenDelta.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsCalcNonTakenIncome.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl10)).BeginInit();
			this.groupControl10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theDeleteZeroIncomesFrame)).BeginInit();
			this.theDeleteZeroIncomesFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theIsDeleteZeroIncomes.Properties)).BeginInit();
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
			this.theBottomPanel.Location = new System.Drawing.Point(0, 559);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(1146, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theOK2
			// 
			this.theOK2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theOK2.Image = ((System.Drawing.Image)(resources.GetObject("theOK2.Image")));
			this.theOK2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
			this.theOK2.Location = new System.Drawing.Point(746, 15);
			this.theOK2.Name = "theOK2";
			this.theOK2.Size = new System.Drawing.Size(115, 32);
			this.theOK2.TabIndex = 5;
			this.theOK2.Text = "Далее";
			this.theOK2.Visible = false;
			this.theOK2.Click += new System.EventHandler(this.theOK2_Click);
			// 
			// theResetAll
			// 
			this.theResetAll.Location = new System.Drawing.Point(28, 15);
			this.theResetAll.Name = "theResetAll";
			this.theResetAll.Size = new System.Drawing.Size(192, 31);
			this.theResetAll.TabIndex = 4;
			this.theResetAll.Text = "Убрать все отметки";
			this.theResetAll.Click += new System.EventHandler(this.theResetAll_Click);
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(1019, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(115, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Отмена";
			// 
			// theOK
			// 
			this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
			this.theOK.Location = new System.Drawing.Point(889, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(115, 32);
			this.theOK.TabIndex = 0;
			this.theOK.Text = "ОК";
			this.theOK.Click += new System.EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(1146, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.theCopyFromAnketaFrame);
			this.groupControl1.Controls.Add(this.theIsCopyFromAnketa);
			this.groupControl1.Location = new System.Drawing.Point(12, 64);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(494, 85);
			this.groupControl1.TabIndex = 3;
			// 
			// theCopyFromAnketaFrame
			// 
			this.theCopyFromAnketaFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCopyFromAnketaFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theCopyFromAnketaFrame.Controls.Add(this.labelControl1);
			this.theCopyFromAnketaFrame.Location = new System.Drawing.Point(28, 20);
			this.theCopyFromAnketaFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theCopyFromAnketaFrame.Name = "theCopyFromAnketaFrame";
			this.theCopyFromAnketaFrame.Size = new System.Drawing.Size(451, 63);
			this.theCopyFromAnketaFrame.TabIndex = 12;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.labelControl1.Appearance.Options.UseForeColor = true;
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControl1.Location = new System.Drawing.Point(13, 5);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(416, 55);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Для выделенных сведений будут скопированы из справочника сотрудников анкетные дан" +
    "ные сотрудников: ФИО, ИНН, дата рождения, гражданство, статус, сведения об удос" +
    "товерении личности и т.д.";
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
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.theCitizenshipFrame);
			this.groupControl2.Controls.Add(this.theIsCitizenship);
			this.groupControl2.Location = new System.Drawing.Point(12, 155);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(494, 112);
			this.groupControl2.TabIndex = 4;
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
			this.theCitizenshipFrame.Location = new System.Drawing.Point(28, 20);
			this.theCitizenshipFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theCitizenshipFrame.Name = "theCitizenshipFrame";
			this.theCitizenshipFrame.Size = new System.Drawing.Size(451, 90);
			this.theCitizenshipFrame.TabIndex = 12;
			// 
			// theCitzRussPassport
			// 
			this.theCitzRussPassport.Location = new System.Drawing.Point(13, 45);
			this.theCitzRussPassport.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theCitzRussPassport.Name = "theCitzRussPassport";
			this.theCitzRussPassport.Properties.Appearance.Options.UseTextOptions = true;
			this.theCitzRussPassport.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theCitzRussPassport.Properties.Caption = "Если у сотрудника удостоверением личности указан паспорт гражданина РФ, а сведени" +
    "я о гражданстве отсутствуют, установить гражданство \"Россия\"";
			this.theCitzRussPassport.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theCitzRussPassport.Properties.RadioGroupIndex = 1;
			this.theCitzRussPassport.Size = new System.Drawing.Size(427, 30);
			this.theCitzRussPassport.TabIndex = 45;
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
			this.theCitizenship.Size = new System.Drawing.Size(213, 20);
			this.theCitizenship.TabIndex = 44;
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
			this.theCitzSetValue.Location = new System.Drawing.Point(13, 10);
			this.theCitzSetValue.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theCitzSetValue.Name = "theCitzSetValue";
			this.theCitzSetValue.Properties.Appearance.Options.UseTextOptions = true;
			this.theCitzSetValue.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theCitzSetValue.Properties.Caption = "Изменить гражданство на:";
			this.theCitzSetValue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theCitzSetValue.Properties.RadioGroupIndex = 1;
			this.theCitzSetValue.Size = new System.Drawing.Size(170, 19);
			this.theCitzSetValue.TabIndex = 9;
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
			// groupControl3
			// 
			this.groupControl3.Controls.Add(this.theStatusFrame);
			this.groupControl3.Controls.Add(this.theIsStatus);
			this.groupControl3.Location = new System.Drawing.Point(12, 273);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size(494, 99);
			this.groupControl3.TabIndex = 5;
			// 
			// theStatusFrame
			// 
			this.theStatusFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theStatusFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theStatusFrame.Controls.Add(this.labelControl2);
			this.theStatusFrame.Controls.Add(this.labelControl15);
			this.theStatusFrame.Controls.Add(this.theResidentStatus);
			this.theStatusFrame.Location = new System.Drawing.Point(28, 20);
			this.theStatusFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theStatusFrame.Name = "theStatusFrame";
			this.theStatusFrame.Size = new System.Drawing.Size(451, 77);
			this.theStatusFrame.TabIndex = 12;
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.labelControl2.Appearance.Options.UseForeColor = true;
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControl2.Location = new System.Drawing.Point(110, 40);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(319, 34);
			this.labelControl2.TabIndex = 50;
			this.labelControl2.Text = "Изменение статуса может повлечь удаление части или всех сведений о доходах и выче" +
    "тах сотрудника.";
			// 
			// labelControl15
			// 
			this.labelControl15.Appearance.Options.UseTextOptions = true;
			this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl15.Location = new System.Drawing.Point(17, 17);
			this.labelControl15.Name = "labelControl15";
			this.labelControl15.Size = new System.Drawing.Size(87, 13);
			this.labelControl15.TabIndex = 49;
			this.labelControl15.Text = "Новый статус:";
			// 
			// theResidentStatus
			// 
			this.theResidentStatus.Location = new System.Drawing.Point(110, 14);
			this.theResidentStatus.Name = "theResidentStatus";
			this.theResidentStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theResidentStatus.Properties.NullText = "";
			this.theResidentStatus.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
			this.theResidentStatus.Properties.View = this.theViewOfResidentStatus;
			this.theResidentStatus.Size = new System.Drawing.Size(276, 20);
			this.theResidentStatus.TabIndex = 48;
			// 
			// theViewOfResidentStatus
			// 
			this.theViewOfResidentStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfResidentStatus_Key,
            this.theColOfResidentStatus_Value});
			this.theViewOfResidentStatus.DetailHeight = 200;
			this.theViewOfResidentStatus.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.theViewOfResidentStatus.Name = "theViewOfResidentStatus";
			this.theViewOfResidentStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theViewOfResidentStatus.OptionsView.ShowColumnHeaders = false;
			this.theViewOfResidentStatus.OptionsView.ShowGroupPanel = false;
			this.theViewOfResidentStatus.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.theViewOfResidentStatus.OptionsView.ShowIndicator = false;
			// 
			// theColOfResidentStatus_Key
			// 
			this.theColOfResidentStatus_Key.Caption = "ID";
			this.theColOfResidentStatus_Key.FieldName = "Key";
			this.theColOfResidentStatus_Key.Name = "theColOfResidentStatus_Key";
			// 
			// theColOfResidentStatus_Value
			// 
			this.theColOfResidentStatus_Value.Caption = "Наименование";
			this.theColOfResidentStatus_Value.FieldName = "Value";
			this.theColOfResidentStatus_Value.Name = "theColOfResidentStatus_Value";
			this.theColOfResidentStatus_Value.Visible = true;
			this.theColOfResidentStatus_Value.VisibleIndex = 0;
			// 
			// theIsStatus
			// 
			this.theIsStatus.Location = new System.Drawing.Point(16, 0);
			this.theIsStatus.Name = "theIsStatus";
			this.theIsStatus.Properties.Caption = "Изменить статус";
			this.theIsStatus.Size = new System.Drawing.Size(157, 19);
			this.theIsStatus.TabIndex = 0;
			this.theIsStatus.CheckedChanged += new System.EventHandler(this.theIsStatus_CheckedChanged);
			// 
			// groupControl4
			// 
			this.groupControl4.Controls.Add(this.theCorrFrame);
			this.groupControl4.Controls.Add(this.theIsCorrInfo);
			this.groupControl4.Location = new System.Drawing.Point(12, 378);
			this.groupControl4.Name = "groupControl4";
			this.groupControl4.Size = new System.Drawing.Size(494, 164);
			this.groupControl4.TabIndex = 6;
			// 
			// theCorrFrame
			// 
			this.theCorrFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCorrFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theCorrFrame.Controls.Add(this.theCorrNum);
			this.theCorrFrame.Controls.Add(this.labelControl3);
			this.theCorrFrame.Controls.Add(this.theCorrIncrease);
			this.theCorrFrame.Controls.Add(this.theLCorrNum);
			this.theCorrFrame.Controls.Add(this.theCorrType);
			this.theCorrFrame.Controls.Add(this.theCorrSetValue);
			this.theCorrFrame.Location = new System.Drawing.Point(28, 20);
			this.theCorrFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theCorrFrame.Name = "theCorrFrame";
			this.theCorrFrame.Size = new System.Drawing.Size(451, 142);
			this.theCorrFrame.TabIndex = 11;
			// 
			// theCorrNum
			// 
			this.theCorrNum.EditValue = 0;
			this.theCorrNum.Location = new System.Drawing.Point(189, 36);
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
			this.theCorrNum.TabIndex = 63;
			this.theCorrNum.XAlignment = DevExpress.Utils.HorzAlignment.Default;
			this.theCorrNum.XEditType = Common.Controls.OiNumberEdit.EnValueType.SInt32;
			this.theCorrNum.XFormatType = Common.Controls.OiNumberEdit.EnFormatType.Integer;
			this.theCorrNum.XValue = 0;
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.labelControl3.Appearance.Options.UseForeColor = true;
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControl3.Location = new System.Drawing.Point(45, 91);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(402, 44);
			this.labelControl3.TabIndex = 62;
			this.labelControl3.Text = "Исходные справки станут корректирующими с номером корректировки «1»; \r\nкорректир" +
    "ующие справки увеличат номер корректировки; \r\nотменяющие справки не изменятся.";
			// 
			// theCorrIncrease
			// 
			this.theCorrIncrease.Location = new System.Drawing.Point(13, 68);
			this.theCorrIncrease.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theCorrIncrease.Name = "theCorrIncrease";
			this.theCorrIncrease.Properties.Appearance.Options.UseTextOptions = true;
			this.theCorrIncrease.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theCorrIncrease.Properties.Caption = "Увеличить номер корректировки";
			this.theCorrIncrease.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theCorrIncrease.Properties.RadioGroupIndex = 1;
			this.theCorrIncrease.Size = new System.Drawing.Size(201, 19);
			this.theCorrIncrease.TabIndex = 61;
			this.theCorrIncrease.TabStop = false;
			this.theCorrIncrease.CheckedChanged += new System.EventHandler(this.theCorrIncrease_CheckedChanged);
			// 
			// theLCorrNum
			// 
			this.theLCorrNum.Appearance.Options.UseTextOptions = true;
			this.theLCorrNum.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theLCorrNum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theLCorrNum.Location = new System.Drawing.Point(39, 40);
			this.theLCorrNum.Name = "theLCorrNum";
			this.theLCorrNum.Size = new System.Drawing.Size(132, 13);
			this.theLCorrNum.TabIndex = 60;
			this.theLCorrNum.Text = "Номер корректировки:";
			// 
			// theCorrType
			// 
			this.theCorrType.Location = new System.Drawing.Point(189, 10);
			this.theCorrType.Name = "theCorrType";
			this.theCorrType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theCorrType.Properties.NullText = "";
			this.theCorrType.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
			this.theCorrType.Properties.View = this.gridView1;
			this.theCorrType.Size = new System.Drawing.Size(134, 20);
			this.theCorrType.TabIndex = 58;
			this.theCorrType.EditValueChanged += new System.EventHandler(this.theCorrType_EditValueChanged);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
			this.gridView1.DetailHeight = 200;
			this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsView.ShowColumnHeaders = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.OptionsView.ShowIndicator = false;
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "ID";
			this.gridColumn1.FieldName = "Key";
			this.gridColumn1.Name = "gridColumn1";
			// 
			// gridColumn2
			// 
			this.gridColumn2.Caption = "Наименование";
			this.gridColumn2.FieldName = "Value";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 0;
			// 
			// theCorrSetValue
			// 
			this.theCorrSetValue.Location = new System.Drawing.Point(13, 10);
			this.theCorrSetValue.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theCorrSetValue.Name = "theCorrSetValue";
			this.theCorrSetValue.Properties.Appearance.Options.UseTextOptions = true;
			this.theCorrSetValue.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theCorrSetValue.Properties.Caption = "Изменить тип справки на:";
			this.theCorrSetValue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theCorrSetValue.Properties.RadioGroupIndex = 1;
			this.theCorrSetValue.Size = new System.Drawing.Size(170, 19);
			this.theCorrSetValue.TabIndex = 10;
			this.theCorrSetValue.TabStop = false;
			this.theCorrSetValue.CheckedChanged += new System.EventHandler(this.theCorrSetValue_CheckedChanged);
			// 
			// theIsCorrInfo
			// 
			this.theIsCorrInfo.Location = new System.Drawing.Point(16, 0);
			this.theIsCorrInfo.Name = "theIsCorrInfo";
			this.theIsCorrInfo.Properties.Caption = "Тип справки, номер корректировки";
			this.theIsCorrInfo.Size = new System.Drawing.Size(236, 19);
			this.theIsCorrInfo.TabIndex = 0;
			this.theIsCorrInfo.CheckedChanged += new System.EventHandler(this.theIsCorrInfo_CheckedChanged);
			// 
			// groupControl6
			// 
			this.groupControl6.Controls.Add(this.theAutoCalcFrame);
			this.groupControl6.Controls.Add(this.theIsAutoCalcTax);
			this.groupControl6.Location = new System.Drawing.Point(527, 64);
			this.groupControl6.Name = "groupControl6";
			this.groupControl6.Size = new System.Drawing.Size(268, 58);
			this.groupControl6.TabIndex = 8;
			// 
			// theAutoCalcFrame
			// 
			this.theAutoCalcFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.theAutoCalcFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theAutoCalcFrame.Controls.Add(this.theAutoCalcTaxOff);
			this.theAutoCalcFrame.Controls.Add(this.theAutoCalcTaxOn);
			this.theAutoCalcFrame.Location = new System.Drawing.Point(28, 20);
			this.theAutoCalcFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theAutoCalcFrame.Name = "theAutoCalcFrame";
			this.theAutoCalcFrame.Size = new System.Drawing.Size(201, 37);
			this.theAutoCalcFrame.TabIndex = 8;
			// 
			// theAutoCalcTaxOff
			// 
			this.theAutoCalcTaxOff.Location = new System.Drawing.Point(104, 10);
			this.theAutoCalcTaxOff.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theAutoCalcTaxOff.Name = "theAutoCalcTaxOff";
			this.theAutoCalcTaxOff.Properties.Appearance.Options.UseTextOptions = true;
			this.theAutoCalcTaxOff.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theAutoCalcTaxOff.Properties.Caption = "Выключить";
			this.theAutoCalcTaxOff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theAutoCalcTaxOff.Properties.RadioGroupIndex = 1;
			this.theAutoCalcTaxOff.Size = new System.Drawing.Size(95, 19);
			this.theAutoCalcTaxOff.TabIndex = 9;
			this.theAutoCalcTaxOff.TabStop = false;
			// 
			// theAutoCalcTaxOn
			// 
			this.theAutoCalcTaxOn.Location = new System.Drawing.Point(13, 10);
			this.theAutoCalcTaxOn.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theAutoCalcTaxOn.Name = "theAutoCalcTaxOn";
			this.theAutoCalcTaxOn.Properties.Appearance.Options.UseTextOptions = true;
			this.theAutoCalcTaxOn.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theAutoCalcTaxOn.Properties.Caption = "Включить";
			this.theAutoCalcTaxOn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theAutoCalcTaxOn.Properties.RadioGroupIndex = 1;
			this.theAutoCalcTaxOn.Size = new System.Drawing.Size(91, 19);
			this.theAutoCalcTaxOn.TabIndex = 8;
			this.theAutoCalcTaxOn.TabStop = false;
			// 
			// theIsAutoCalcTax
			// 
			this.theIsAutoCalcTax.Location = new System.Drawing.Point(16, 0);
			this.theIsAutoCalcTax.Name = "theIsAutoCalcTax";
			this.theIsAutoCalcTax.Properties.Caption = "Авторасчет общих сумм";
			this.theIsAutoCalcTax.Size = new System.Drawing.Size(157, 19);
			this.theIsAutoCalcTax.TabIndex = 0;
			this.theIsAutoCalcTax.CheckedChanged += new System.EventHandler(this.theIsAutoCalcTax_CheckedChanged);
			// 
			// groupControl7
			// 
			this.groupControl7.Controls.Add(this.theTakenCalcFrame);
			this.groupControl7.Controls.Add(this.theIsTakenSameAsCalc);
			this.groupControl7.Location = new System.Drawing.Point(801, 64);
			this.groupControl7.Name = "groupControl7";
			this.groupControl7.Size = new System.Drawing.Size(278, 58);
			this.groupControl7.TabIndex = 9;
			// 
			// theTakenCalcFrame
			// 
			this.theTakenCalcFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.theTakenCalcFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theTakenCalcFrame.Controls.Add(this.theTakenCalcOff);
			this.theTakenCalcFrame.Controls.Add(this.theTakenCalcOn);
			this.theTakenCalcFrame.Location = new System.Drawing.Point(28, 19);
			this.theTakenCalcFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theTakenCalcFrame.Name = "theTakenCalcFrame";
			this.theTakenCalcFrame.Size = new System.Drawing.Size(201, 37);
			this.theTakenCalcFrame.TabIndex = 9;
			// 
			// theTakenCalcOff
			// 
			this.theTakenCalcOff.Location = new System.Drawing.Point(104, 10);
			this.theTakenCalcOff.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theTakenCalcOff.Name = "theTakenCalcOff";
			this.theTakenCalcOff.Properties.Appearance.Options.UseTextOptions = true;
			this.theTakenCalcOff.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theTakenCalcOff.Properties.Caption = "Выключить";
			this.theTakenCalcOff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theTakenCalcOff.Properties.RadioGroupIndex = 1;
			this.theTakenCalcOff.Size = new System.Drawing.Size(95, 19);
			this.theTakenCalcOff.TabIndex = 9;
			this.theTakenCalcOff.TabStop = false;
			// 
			// theTakenCalcOn
			// 
			this.theTakenCalcOn.Location = new System.Drawing.Point(13, 10);
			this.theTakenCalcOn.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theTakenCalcOn.Name = "theTakenCalcOn";
			this.theTakenCalcOn.Properties.Appearance.Options.UseTextOptions = true;
			this.theTakenCalcOn.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theTakenCalcOn.Properties.Caption = "Включить";
			this.theTakenCalcOn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theTakenCalcOn.Properties.RadioGroupIndex = 1;
			this.theTakenCalcOn.Size = new System.Drawing.Size(91, 19);
			this.theTakenCalcOn.TabIndex = 8;
			this.theTakenCalcOn.TabStop = false;
			// 
			// theIsTakenSameAsCalc
			// 
			this.theIsTakenSameAsCalc.Location = new System.Drawing.Point(5, 0);
			this.theIsTakenSameAsCalc.Name = "theIsTakenSameAsCalc";
			this.theIsTakenSameAsCalc.Properties.Caption = "\"Удержано налога\" равно \"Исчислено налога\"";
			this.theIsTakenSameAsCalc.Size = new System.Drawing.Size(258, 19);
			this.theIsTakenSameAsCalc.TabIndex = 0;
			this.theIsTakenSameAsCalc.CheckedChanged += new System.EventHandler(this.theIsTakenSameAsCalc_CheckedChanged);
			// 
			// theInfoLabel
			// 
			this.theInfoLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theInfoLabel.Appearance.Options.UseForeColor = true;
			this.theInfoLabel.Appearance.Options.UseTextOptions = true;
			this.theInfoLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.theInfoLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theInfoLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.theInfoLabel.Location = new System.Drawing.Point(12, 2);
			this.theInfoLabel.Name = "theInfoLabel";
			this.theInfoLabel.Size = new System.Drawing.Size(1063, 56);
			this.theInfoLabel.TabIndex = 11;
			this.theInfoLabel.Text = ".";
			// 
			// groupControl9
			// 
			this.groupControl9.Controls.Add(this.theMergeSameRatesFrame);
			this.groupControl9.Controls.Add(this.theIsMergeSameRates);
			this.groupControl9.Location = new System.Drawing.Point(527, 128);
			this.groupControl9.Name = "groupControl9";
			this.groupControl9.Size = new System.Drawing.Size(552, 99);
			this.groupControl9.TabIndex = 12;
			// 
			// theMergeSameRatesFrame
			// 
			this.theMergeSameRatesFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theMergeSameRatesFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theMergeSameRatesFrame.Controls.Add(this.theMergeMDeducts);
			this.theMergeSameRatesFrame.Controls.Add(this.theMergeIncomes);
			this.theMergeSameRatesFrame.Location = new System.Drawing.Point(28, 20);
			this.theMergeSameRatesFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theMergeSameRatesFrame.Name = "theMergeSameRatesFrame";
			this.theMergeSameRatesFrame.Size = new System.Drawing.Size(509, 77);
			this.theMergeSameRatesFrame.TabIndex = 12;
			// 
			// theMergeMDeducts
			// 
			this.theMergeMDeducts.Location = new System.Drawing.Point(16, 41);
			this.theMergeMDeducts.Name = "theMergeMDeducts";
			this.theMergeMDeducts.Properties.Caption = "Объединять вычеты с одинаковыми кодами в пределах одного дохода";
			this.theMergeMDeducts.Size = new System.Drawing.Size(431, 19);
			this.theMergeMDeducts.TabIndex = 2;
			// 
			// theMergeIncomes
			// 
			this.theMergeIncomes.Location = new System.Drawing.Point(16, 11);
			this.theMergeIncomes.Name = "theMergeIncomes";
			this.theMergeIncomes.Properties.Caption = "Объединять доходы с одинаковыми кодами";
			this.theMergeIncomes.Size = new System.Drawing.Size(431, 19);
			this.theMergeIncomes.TabIndex = 1;
			// 
			// theIsMergeSameRates
			// 
			this.theIsMergeSameRates.Location = new System.Drawing.Point(16, 0);
			this.theIsMergeSameRates.Name = "theIsMergeSameRates";
			this.theIsMergeSameRates.Properties.Caption = "Объединить одинаковые ставки с одинаковым КБК";
			this.theIsMergeSameRates.Size = new System.Drawing.Size(431, 19);
			this.theIsMergeSameRates.TabIndex = 0;
			this.theIsMergeSameRates.CheckedChanged += new System.EventHandler(this.theIsMergeSameRates_CheckedChanged);
			// 
			// groupControl11
			// 
			this.groupControl11.Controls.Add(this.theCalcNonTakenIncomeFrame);
			this.groupControl11.Controls.Add(this.theIsCalcNonTakenIncome);
			this.groupControl11.Location = new System.Drawing.Point(527, 306);
			this.groupControl11.Name = "groupControl11";
			this.groupControl11.Size = new System.Drawing.Size(552, 85);
			this.groupControl11.TabIndex = 14;
			// 
			// theCalcNonTakenIncomeFrame
			// 
			this.theCalcNonTakenIncomeFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCalcNonTakenIncomeFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theCalcNonTakenIncomeFrame.Controls.Add(this.theKeepNonTakenDelta);
			this.theCalcNonTakenIncomeFrame.Controls.Add(this.labelControl4);
			this.theCalcNonTakenIncomeFrame.Location = new System.Drawing.Point(28, 20);
			this.theCalcNonTakenIncomeFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theCalcNonTakenIncomeFrame.Name = "theCalcNonTakenIncomeFrame";
			this.theCalcNonTakenIncomeFrame.Size = new System.Drawing.Size(509, 63);
			this.theCalcNonTakenIncomeFrame.TabIndex = 12;
			// 
			// theKeepNonTakenDelta
			// 
			this.theKeepNonTakenDelta.Location = new System.Drawing.Point(13, 30);
			this.theKeepNonTakenDelta.Name = "theKeepNonTakenDelta";
			this.theKeepNonTakenDelta.Properties.Appearance.Options.UseTextOptions = true;
			this.theKeepNonTakenDelta.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theKeepNonTakenDelta.Properties.Caption = "Не менять сумму дохода, если после обратного действия (умножения на ставку) и окр" +
    "угления до рублей она даст ту же сумму налога, что уже есть";
			this.theKeepNonTakenDelta.Size = new System.Drawing.Size(484, 30);
			this.theKeepNonTakenDelta.TabIndex = 2;
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.labelControl4.Appearance.Options.UseForeColor = true;
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControl4.Location = new System.Drawing.Point(13, 7);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(484, 19);
			this.labelControl4.TabIndex = 0;
			this.labelControl4.Text = "Формула: сумма дохода = сумма налога разделить на ставку и умножить на 100";
			// 
			// theIsCalcNonTakenIncome
			// 
			this.theIsCalcNonTakenIncome.Location = new System.Drawing.Point(16, 0);
			this.theIsCalcNonTakenIncome.Name = "theIsCalcNonTakenIncome";
			this.theIsCalcNonTakenIncome.Properties.Caption = "Рассчитать сумму дохода, с которой не удержан налог, по сумме неудержанного налога";
			this.theIsCalcNonTakenIncome.Size = new System.Drawing.Size(521, 19);
			this.theIsCalcNonTakenIncome.TabIndex = 0;
			this.theIsCalcNonTakenIncome.CheckedChanged += new System.EventHandler(this.theIsCalcNonTakenIncome_CheckedChanged);
			// 
			// groupControl10
			// 
			this.groupControl10.Controls.Add(this.theDeleteZeroIncomesFrame);
			this.groupControl10.Controls.Add(this.theIsDeleteZeroIncomes);
			this.groupControl10.Location = new System.Drawing.Point(527, 233);
			this.groupControl10.Name = "groupControl10";
			this.groupControl10.Size = new System.Drawing.Size(552, 67);
			this.groupControl10.TabIndex = 13;
			// 
			// theDeleteZeroIncomesFrame
			// 
			this.theDeleteZeroIncomesFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theDeleteZeroIncomesFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theDeleteZeroIncomesFrame.Controls.Add(this.labelControl5);
			this.theDeleteZeroIncomesFrame.Location = new System.Drawing.Point(28, 20);
			this.theDeleteZeroIncomesFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theDeleteZeroIncomesFrame.Name = "theDeleteZeroIncomesFrame";
			this.theDeleteZeroIncomesFrame.Size = new System.Drawing.Size(509, 45);
			this.theDeleteZeroIncomesFrame.TabIndex = 12;
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.labelControl5.Appearance.Options.UseForeColor = true;
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.labelControl5.Location = new System.Drawing.Point(13, 5);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(484, 34);
			this.labelControl5.TabIndex = 0;
			this.labelControl5.Text = "Из помесячного списка доходов будут удалены те строки, при которых сумма дохода и" +
    " вычетов (если есть) равны нулю";
			// 
			// theIsDeleteZeroIncomes
			// 
			this.theIsDeleteZeroIncomes.Location = new System.Drawing.Point(16, 0);
			this.theIsDeleteZeroIncomes.Name = "theIsDeleteZeroIncomes";
			this.theIsDeleteZeroIncomes.Properties.Caption = "Удалить месячные доходы, в которых сумма дохода и вычетов равны нулю";
			this.theIsDeleteZeroIncomes.Size = new System.Drawing.Size(521, 19);
			this.theIsDeleteZeroIncomes.TabIndex = 0;
			this.theIsDeleteZeroIncomes.CheckedChanged += new System.EventHandler(this.theIsDeleteZeroIncomes_CheckedChanged);
			// 
			// MEOptionsForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(1146, 618);
			this.Controls.Add(this.groupControl10);
			this.Controls.Add(this.groupControl11);
			this.Controls.Add(this.groupControl9);
			this.Controls.Add(this.theInfoLabel);
			this.Controls.Add(this.groupControl7);
			this.Controls.Add(this.groupControl6);
			this.Controls.Add(this.groupControl4);
			this.Controls.Add(this.groupControl3);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = cFormName;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Массовая правка - 6-НДФЛ";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theCopyFromAnketaFrame)).EndInit();
			this.theCopyFromAnketaFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theIsCopyFromAnketa.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theCitizenshipFrame)).EndInit();
			this.theCitizenshipFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theCitzRussPassport.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCitzSetValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsCitizenship.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theStatusFrame)).EndInit();
			this.theStatusFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theResidentStatus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theViewOfResidentStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsStatus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
			this.groupControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theCorrFrame)).EndInit();
			this.theCorrFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theCorrNum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrIncrease.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrSetValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsCorrInfo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
			this.groupControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcFrame)).EndInit();
			this.theAutoCalcFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcTaxOff.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcTaxOn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsAutoCalcTax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
			this.groupControl7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theTakenCalcFrame)).EndInit();
			this.theTakenCalcFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theTakenCalcOff.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTakenCalcOn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsTakenSameAsCalc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl9)).EndInit();
			this.groupControl9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theMergeSameRatesFrame)).EndInit();
			this.theMergeSameRatesFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theMergeMDeducts.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theMergeIncomes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsMergeSameRates.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl11)).EndInit();
			this.groupControl11.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theCalcNonTakenIncomeFrame)).EndInit();
			this.theCalcNonTakenIncomeFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theKeepNonTakenDelta.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsCalcNonTakenIncome.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl10)).EndInit();
			this.groupControl10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theDeleteZeroIncomesFrame)).EndInit();
			this.theDeleteZeroIncomesFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theIsDeleteZeroIncomes.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.CheckEdit theIsCopyFromAnketa;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.CheckEdit theIsCitizenship;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private DevExpress.XtraEditors.CheckEdit theIsStatus;
		private DevExpress.XtraEditors.GroupControl groupControl4;
		private DevExpress.XtraEditors.CheckEdit theIsCorrInfo;
		private DevExpress.XtraEditors.GroupControl groupControl6;
		private DevExpress.XtraEditors.CheckEdit theIsAutoCalcTax;
		private DevExpress.XtraEditors.GroupControl groupControl7;
		private DevExpress.XtraEditors.CheckEdit theIsTakenSameAsCalc;
		private DevExpress.XtraEditors.PanelControl theCopyFromAnketaFrame;
		private DevExpress.XtraEditors.PanelControl theCitizenshipFrame;
		private DevExpress.XtraEditors.PanelControl theStatusFrame;
		private DevExpress.XtraEditors.PanelControl theCorrFrame;
		private DevExpress.XtraEditors.PanelControl theAutoCalcFrame;
		private DevExpress.XtraEditors.CheckEdit theAutoCalcTaxOff;
		private DevExpress.XtraEditors.CheckEdit theAutoCalcTaxOn;
		private DevExpress.XtraEditors.PanelControl theTakenCalcFrame;
		private DevExpress.XtraEditors.CheckEdit theTakenCalcOff;
		private DevExpress.XtraEditors.CheckEdit theTakenCalcOn;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.CheckEdit theCitzSetValue;
		private DevExpress.XtraEditors.SearchLookUpEdit theCitizenship;
		private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCitizenship;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_Id;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_ShortName;
		private DevExpress.XtraEditors.CheckEdit theCitzRussPassport;
		private DevExpress.XtraEditors.LabelControl labelControl15;
		private DevExpress.XtraEditors.GridLookUpEdit theResidentStatus;
		private DevExpress.XtraGrid.Views.Grid.GridView theViewOfResidentStatus;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Key;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Value;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.CheckEdit theCorrSetValue;
		private DevExpress.XtraEditors.LabelControl theLCorrNum;
		private DevExpress.XtraEditors.GridLookUpEdit theCorrType;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.CheckEdit theCorrIncrease;
		/// <summary>
		/// Its XValue is what DistributeValues sets and AssembleValues casts to Int32 for CorrNum.
		/// </summary>
		private Common.Controls.OiNumberEdit theCorrNum;
		private DevExpress.XtraEditors.SimpleButton theResetAll;
		private DevExpress.XtraEditors.SimpleButton theOK2;
		private DevExpress.XtraEditors.LabelControl theInfoLabel;
		private DevExpress.XtraEditors.GroupControl groupControl9;
		private DevExpress.XtraEditors.PanelControl theMergeSameRatesFrame;
		private DevExpress.XtraEditors.CheckEdit theIsMergeSameRates;
		private DevExpress.XtraEditors.CheckEdit theMergeMDeducts;
		private DevExpress.XtraEditors.CheckEdit theMergeIncomes;
		private DevExpress.XtraEditors.GroupControl groupControl11;
		private DevExpress.XtraEditors.PanelControl theCalcNonTakenIncomeFrame;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.CheckEdit theIsCalcNonTakenIncome;
		private DevExpress.XtraEditors.CheckEdit theKeepNonTakenDelta;
		private DevExpress.XtraEditors.GroupControl groupControl10;
		private DevExpress.XtraEditors.PanelControl theDeleteZeroIncomesFrame;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.CheckEdit theIsDeleteZeroIncomes;
	}
}
