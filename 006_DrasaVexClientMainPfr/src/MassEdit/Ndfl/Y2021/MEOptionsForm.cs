/*
 * Lets the user choose which mass-edit operations to apply to selected records, then writes the
 * choices back into an MEOptions record. Execute creates the form, and IntExecute runs Populate,
 * DistributeValues and RefreshControls in that order before showing the dialog. The radio managers
 * must exist before values are loaded or refreshed. Each master checkbox shows or hides its own
 * frame through IntRefreshControls, which runs through the SuspendableAction. On OK, ValidateForm
 * checks a temporary copy, and only then does AssembleValues overwrite the caller's record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

// ReSharper disable once CheckNamespace
namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2021
{
	public partial class MEOptionsForm : XtraForm
	{
	#region ПОЛЯ
		private const string cFormName = "MEOptionsForm";
		/// <summary>
		/// Wraps IntRefreshControls. It is suspended while many controls are set at once, so their
		/// CheckedChanged handlers do not each trigger a refresh.
		/// </summary>
		private readonly SuspendableAction fRefreshing;
		private MEOptions fRecord;
		private MassEditAction fAction;
		private PfrDocContext fDocContext;
		/// <summary>
		/// Both managers are null until Populate creates them. Refresh, load and assemble code all
		/// read them, so Populate has to come first.
		/// </summary>
		private DxRadioGroupManager<MECitizenshipAction> fRadioCitizenshipAction;
		private DxRadioGroupManager<MECorrInfoAction> fRadioCorrInfoAction;
	#endregion ПОЛЯ

	#region ОБЩИЕ МЕТОДЫ
		/// <summary>
		/// Returns true only when the dialog ends with OK; in that case aRecord has been changed in
		/// place. The using block disposes the form after ShowDialog returns.
		/// </summary>
		internal static bool Execute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext)
		{
			using (MEOptionsForm form = new MEOptionsForm())
				return form.IntExecute(aRecord, aAction, aDocContext);
		}

		private bool IntExecute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext)
		{
			fRecord = aRecord;
			fAction = aAction;
			fDocContext = aDocContext;

			// Order matters: Populate binds the lists and creates the radio managers, then
			// DistributeValues sets the controls while refresh is suspended, and one explicit
			// refresh then sets frame visibility.
			Populate();
			DistributeValues(fRecord, fAction);
			RefreshControls();

			DialogResult dr = ShowDialog();
			if (dr == DialogResult.OK)
			{
				// Only reached after ValidateForm has passed. On Cancel the caller's record is
				// never touched, because validation works on its own temporary MEOptions.
				AssembleValues(aRecord);
				return true;
			}
			else
			{
				return false;
			}
		}
	#endregion ОБЩИЕ МЕТОДЫ

	#region КОНСТРУКТОР
		private MEOptionsForm()
		{
			// приостановить действие на начало конструирования (после конструирования будет запущено)
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();

			// IntRefreshControls dereferences the radio managers, which stay null until Populate.
			// Designer-triggered change events therefore must not reach it while the form is being
			// built.
			InitializeComponent();

			// разрешить действие после конструирования
			fRefreshing.Unsuspend();
		}
	#endregion КОНСТРУКТОР

	#region ЗАПОЛНЕНИЕ
		/// <summary>
		/// Pairs each radio value with its check editor and binds the lookup editors to key/value
		/// lists. The designer columns bind to the fields named "Key"/"Value" and "Id"/"ShortName".
		/// </summary>
		private void Populate()
		{
			// Создание вспомогательных объектов (после InitializeComponent)
			fRadioCitizenshipAction = new DxRadioGroupManager<MECitizenshipAction>(MECitizenshipAction.SetToValue, theCitzSetValue, MECitizenshipAction.SetForRussianPassport, theCitzRussPassport);
			fRadioCorrInfoAction = new DxRadioGroupManager<MECorrInfoAction>(MECorrInfoAction.SetToValue, theCorrSetValue, MECorrInfoAction.IncreaseCorr, theCorrIncrease);

			// заполнение выпадающих списков
			theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
			theCitizenship.Properties.ValueMember = "Id";
			theCitizenship.Properties.DisplayMember = "ShortName";

			// резидентность и статус
			List<KeyValuePair<PfrResidentStatus?, string>> dictRStatus = new List<KeyValuePair<PfrResidentStatus?, string>> {
			                                                               new KeyValuePair<PfrResidentStatus?, string>(null, ""),
			                                                               new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Resident, "резидент"),
			                                                               new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NonResident, "нерезидент"),
			                                                               new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRSpecialist, "нерезидент - специалист"),
			                                                               new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRAssistant, "нерезидент - участник программы содействия"),
			                                                               new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRRefugee, "нерезидент - беженец"),
			                                                               new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Patent, "иностранный гражданин, работающий по патенту")
			};
			// The first entry has a null key and empty text, so the editor can show no status.
			// ValidateForm rejects that case when the status checkbox is ticked.
			theResidentStatus.Properties.DataSource = dictRStatus;
			theResidentStatus.Properties.ValueMember = "Key";
			theResidentStatus.Properties.DisplayMember = "Value";

			// типы справок
			List<KeyValuePair<PfrCorrType, string>> dictCorrType = new List<KeyValuePair<PfrCorrType, string>> {
			                                                               new KeyValuePair<PfrCorrType, string>(PfrCorrType.Source, "исходная"),
			                                                               new KeyValuePair<PfrCorrType, string>(PfrCorrType.Correcting, "корректирующая"),
			                                                               new KeyValuePair<PfrCorrType, string>(PfrCorrType.Cancelling, "аннулирующая")
			};
			theCorrType.Properties.DataSource = dictCorrType;
			theCorrType.Properties.ValueMember = "Key";
			theCorrType.Properties.DisplayMember = "Value";
		}
	#endregion ЗАПОЛНЕНИЕ

	#region РАСПРЕДЕЛЕНИЕ ЗНАЧЕНИЙ ПО КОНТРОЛАМ ИЗ ЗАПИСИ
		private void DistributeValues(MEOptions aRecord, MassEditAction aAction)
		{
			// Every Checked or EditValue assignment below can fire a handler that calls
			// RefreshControls. Suspending avoids refreshing against half-loaded values.
			fRefreshing.Suspend();
			ChangeActionLayout(aAction);
			theIsCopyFromAnketa.Checked = aRecord.IsCopyFromAnketa;
			theIsCitizenship.Checked = aRecord.IsCitizenship;
			fRadioCitizenshipAction.SetValue(aRecord.CitizenshipAction);
			theCitizenship.EditValue = aRecord.CitizenshipID;
			theIsStatus.Checked = aRecord.IsStatus;
			theResidentStatus.EditValue = aRecord.Status;
			theIsCorrInfo.Checked = aRecord.IsCorrInfo;
			fRadioCorrInfoAction.SetValue(aRecord.CorrAction);
			theCorrType.EditValue = aRecord.CorrType;
			theCorrNum.XValue = aRecord.CorrNum;
			theIsAutoCalcTax.Checked = aRecord.IsAutoCalcTax;
			// Maps one bool onto an On/Off pair of radio-style check editors; GetBool in
			// AssembleValues reads the pair back.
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
		/// Sets the caption and info text for the two actions. For CopyFromAnotherDoc it also swaps
		/// the OK button for the "Далее" button.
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
				theInfoLabel.Text = "Имеется возможность модифицировать переносимые сведения (например, изменить тип сведений с исходных на корректирующие)." +
				                    "\r\nЕсли изменение переносимых сведений не требуется, нажмите \"Убрать все отметки\" и \"Далее\".";
				break;
			}
			if (aAction == MassEditAction.CopyFromAnotherDoc)
			{
				// Moves theOK2 so its right edge meets theCancel's right edge. With the designer
				// sizes, theOK2.Right = 702+115 = 817 and theCancel.Right = 975+115 = 1090, so
				// Left becomes 702+273 = 975. Cancel then moves to 28+192+16 = 236, just right of
				// the reset button.
				theOK2.Left += theCancel.Right - theOK2.Right;
				theOK2.Visible = true;
				theOK.Visible = false;
				theCancel.Left = theResetAll.Right + 16;
			}
		}
	#endregion РАСПРЕДЕЛЕНИЕ ЗНАЧЕНИЙ ПО КОНТРОЛАМ ИЗ ЗАПИСИ
	
	#region НАЗНАЧЕНИЕ ЗНАЧЕНИЙ ИЗ КОНТРОЛОВ В ЗАПИСЬ
		/// <summary>
		/// Copies every control, including hidden frames, so sub-options keep their last values
		/// even when their master checkbox is off. ValidateForm also uses this method to fill a
		/// temporary record.
		/// </summary>
		private void AssembleValues(MEOptions aRecord)
		{
			aRecord.IsCopyFromAnketa = theIsCopyFromAnketa.Checked;
			aRecord.IsCitizenship = theIsCitizenship.Checked;
			aRecord.CitizenshipAction = fRadioCitizenshipAction.GetValue();
			aRecord.CitizenshipID = theCitizenship.EditValue_Int32();
			aRecord.IsStatus = theIsStatus.Checked;
			aRecord.Status = theResidentStatus.EditValue_NuEnum<PfrResidentStatus>();
			aRecord.IsCorrInfo = theIsCorrInfo.Checked;
			aRecord.CorrAction = fRadioCorrInfoAction.GetValue();
			aRecord.CorrType = theCorrType.EditValue_Enum<PfrCorrType>();
			// Unboxes XValue as int. This relies on the designer setting the editor to SInt32 with
			// null input disallowed.
			aRecord.CorrNum = (int)theCorrNum.XValue;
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
	#endregion НАЗНАЧЕНИЕ ЗНАЧЕНИЙ ИЗ КОНТРОЛОВ В ЗАПИСЬ

	#region ОБРАТНЫЙ ВЫЗОВ ДЛЯ ОБНОВЛЕНИЯ
		/// <summary> Вызвать обновление активно только из этой формы </summary>
		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		/// <summary> Обновление контролов согласно значениям из формы </summary>
		private void IntRefreshControls()
		{
			// Each frame's visibility follows its master checkbox. Inside a frame, the value
			// editors are enabled only when the radio choice is SetToValue.
			theCopyFromAnketaFrame.Visible = theIsCopyFromAnketa.Checked;
			theCitizenshipFrame.Visible = theIsCitizenship.Checked;
			theCitizenship.Enabled = (fRadioCitizenshipAction.GetValue() == MECitizenshipAction.SetToValue);
			theStatusFrame.Visible = theIsStatus.Checked;
			theCorrFrame.Visible = theIsCorrInfo.Checked;
			theCorrType.Enabled = (fRadioCorrInfoAction.GetValue() == MECorrInfoAction.SetToValue);
			theCorrNum.Enabled = (fRadioCorrInfoAction.GetValue() == MECorrInfoAction.SetToValue);
			// Visibility follows the selected type alone, so with IncreaseCorr and type Correcting
			// the number is shown but disabled.
			theCorrNum.Visible = theCorrType.EditValue_Enum<PfrCorrType>() == PfrCorrType.Correcting;
			theLCorrNum.Visible = theCorrType.EditValue_Enum<PfrCorrType>() == PfrCorrType.Correcting;
			theAutoCalcFrame.Visible = theIsAutoCalcTax.Checked;
			theTakenCalcFrame.Visible = theIsTakenSameAsCalc.Checked;
			theTranTakenFrame.Visible = theIsTransferredSameAsTaken.Checked;
			theMergeSameRatesFrame.Visible = theIsMergeSameRates.Checked;
		}
	#endregion ОБРАТНЫЙ ВЫЗОВ ДЛЯ ОБНОВЛЕНИЯ

	#region ОТВЕТЫ НА СОБЫТИЯ ФОРМЫ
		/// <summary>
		/// Closes with OK only after validation passes; on failure the form stays open after the
		/// error message.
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
		/// Checks the ticked groups in a fixed order and stops at the first error. Sub-option
		/// checks run only for groups whose master checkbox is ticked.
		/// </summary>
		private bool ValidateForm()
		{
			bool anyChecked = false;
			MEOptions curRecord = new MEOptions();
			AssembleValues(curRecord);

			// -- Одна из отметок должна быть поставлена
			if (curRecord.IsCopyFromAnketa) { anyChecked = true; }
			if (curRecord.IsCitizenship) { anyChecked = true;
				// A CitizenshipID of 0 is treated as no country chosen; the SetForRussianPassport
				// choice needs no country.
				if (curRecord.CitizenshipAction == MECitizenshipAction.SetToValue && curRecord.CitizenshipID == 0)
				{
					OiDialogs.ErrorMsgBox("Необходимо указать гражданство.", Text);
					return false;
				}}
			if (curRecord.IsStatus) { anyChecked = true;
				if (Stuff.Denull(curRecord.Status) == PfrResidentStatus.None)
				{
					OiDialogs.ErrorMsgBox("Необходимо указать статус.", Text);
					return false;
				}}
			if (curRecord.IsCorrInfo) { anyChecked = true;
				if (curRecord.CorrAction == MECorrInfoAction.SetToValue)
				{
					if (curRecord.CorrType == PfrCorrType.None)
					{
						OiDialogs.ErrorMsgBox("Необходимо указать тип справки.", Text);
						return false;
					}
					// Number checks apply only when SetToValue is chosen and the type is
					// Correcting. For example, 0 gives the "must specify" message, while 99 or -3
					// give the 1..98 range message.
					if (curRecord.CorrType == PfrCorrType.Correcting)
					{
						if (curRecord.CorrNum == 0)
						{
							OiDialogs.ErrorMsgBox("Необходимо указать номер корректировки.", Text);
							return false;
						}
						if (curRecord.CorrNum < 1 || curRecord.CorrNum > 98)
						{
							OiDialogs.ErrorMsgBox("Номер корректировки должен быть в пределах от 1 до 98.", Text);
							return false;
						}
					}
				}}
			if (curRecord.IsAutoCalcTax) { anyChecked = true; }
			if (curRecord.IsTakenTaxSameAsCalc) { anyChecked = true; }
			if (curRecord.IsTransferredSameAsTaken) { anyChecked = true; }
			if (curRecord.IsMergeSameRates) { anyChecked = true; }

			// In CopyFromAnotherDoc mode an empty selection is allowed, matching the info text
			// that tells the user to clear all marks and press "Далее".
			if (fAction == MassEditAction.MassEdit && !anyChecked)
			{
				OiDialogs.ErrorMsgBox("Не указан ни один из вариантов изменения сведений.", Text);
				return false;
			}

			return true;
		}

		private void theIsCopyFromAnketa_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsCitizenship_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theCitzSetValue_CheckedChanged(object sender, EventArgs e)
		{
			// A switch between paired radios changes both Checked values. Only the newly checked
			// one triggers the refresh, which then sees the final state.
			if (theCitzSetValue.Checked) RefreshControls();
		}

		private void theCitzRussPassport_CheckedChanged(object sender, EventArgs e)
		{
			if (theCitzRussPassport.Checked) RefreshControls();
		}

		private void theIsStatus_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsCorrInfo_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theCorrSetValue_CheckedChanged(object sender, EventArgs e)
		{
			if (theCorrSetValue.Checked) RefreshControls();
		}

		private void theCorrType_EditValueChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theCorrIncrease_CheckedChanged(object sender, EventArgs e)
		{
			if (theCorrIncrease.Checked) RefreshControls();
		}

		private void theIsPaymentIndicator_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsAutoCalcTax_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsTakenSameAsCalc_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsTransferredSameAsTaken_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theIsMergeSameRates_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		/// <summary>
		/// Clears only the master checkboxes. Radio choices, lookups and the number keep their
		/// values and are still written back, though hidden. The final explicit refresh makes sure
		/// all frames end up hidden.
		/// </summary>
		private void theResetAll_Click(object sender, EventArgs e)
		{
			theIsCopyFromAnketa.Checked = false;
			theIsCitizenship.Checked = false;
			theIsStatus.Checked = false;
			theIsCorrInfo.Checked = false;
			theIsAutoCalcTax.Checked = false;
			theIsTakenSameAsCalc.Checked = false;
			theIsTransferredSameAsTaken.Checked = false;
			theIsMergeSameRates.Checked = false;
			RefreshControls();
		}
	#endregion ОТВЕТЫ НА СОБЫТИЯ ФОРМЫ
	}
}
