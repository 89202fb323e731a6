/*
 * Shows a modal options dialog for a mass edit of insured-person records and copies the chosen
 * options back into the caller's MEOptions only when the user confirms. IntExecute stores the
 * record, action and document context, derives the correction flag and effective date, then calls
 * Populate, DistributeValues and RefreshControls in that order. Every check box change goes
 * through RefreshControls, whose work is wrapped in a SuspendableAction that is suspended during
 * construction and bulk loading. ValidateForm gathers the controls into a scratch MEOptions, so a
 * rejected confirmation leaves the caller's record untouched.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2026;

public partial class MEOptionsForm : XtraForm
{
	private const string cFormName = "MEOptionsForm";
	/// <summary>
	/// Wraps IntRefreshControls; Suspend and Unsuspend bracket code that sets many controls at
	/// once.
	/// </summary>
	private readonly SuspendableAction fRefreshing;

	private MEOptions fRecord;
	private MassEditAction fAction;
	private PfrDocContext fDocContext;
	/// <summary>
	/// False when there is no document context; it gates both the load and the save of the
	/// cancelling options.
	/// </summary>
	private bool fIsCorrection;

	DxRadioGroupManager<MECitizenshipAction> fRadioCitizenshipAction;
	DxRadioGroupManager<MEManyMainCodesAction> fRadioManyMainAction;
	private int fEffectiveYear;
	/// <summary>
	/// Taken from the document period's begin date, or today without a document; it decides which
	/// main rate codes the two lookups list.
	/// </summary>
	private DateTime fEffectiveDate;


	internal static bool Execute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext)
	{
		using MEOptionsForm f = new MEOptionsForm();
		return f.IntExecute(aRecord, aAction, aDocContext);
	}

	bool IntExecute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext)
	{
		fRecord = aRecord;
		fAction = aAction;
		fDocContext = aDocContext;
		fIsCorrection = fDocContext is not null ? fDocContext.Doc.IsCorrection() : false;
		if (fDocContext is not null)
		{
			fEffectiveYear = fDocContext.Doc.Period.Year;
			fEffectiveDate = fDocContext.Doc.Period.BeginDate.Denull();
		}
		else
		{
			fEffectiveYear = DateTime.Today.Year;
			fEffectiveDate = DateTime.Today;
		}

		Populate();

		// Controls are loaded with refreshing suspended, so visibility is brought up to date by
		// the explicit RefreshControls call that follows.
		DistributeValues(fRecord, fAction);
		RefreshControls();

		if (ShowDialog() is DialogResult.OK)
		{
			// The record is written only on OK; on Cancel the caller's record stays exactly as it
			// was passed in.
			AssembleValues(aRecord);
			return true;
		}

		return false;
	}

	MEOptionsForm()
	{
		// InitializeComponent sets properties on check boxes whose CheckedChanged handlers are
		// already attached. IntRefreshControls reads the radio managers, which are only created
		// later in Populate. Suspending here keeps the refresh from running before they exist.
		fRefreshing = new SuspendableAction(IntRefreshControls);
		fRefreshing.Suspend();

		InitializeComponent();

		fRefreshing.Unsuspend();
	}

	#region Populate

	void Populate()
	{
		// Each manager pairs an enum value with its radio check edit. GetValue and SetValue
		// translate between the enum and whichever radio in that group is checked.
		fRadioCitizenshipAction = new DxRadioGroupManager<MECitizenshipAction>
			(
				MECitizenshipAction.SetToValue, theCitzSetValue,
				MECitizenshipAction.SetForRussianPassport, theCitzRussPassport
			);
		fRadioManyMainAction = new DxRadioGroupManager<MEManyMainCodesAction>
			(
				MEManyMainCodesAction.DontChange, theManyMainCodes_DontChange,
				MEManyMainCodesAction.ChangeFirst, theManyMainCodes_ChangeFirst,
				MEManyMainCodesAction.ChangeFirstDeleteOthers, theManyMainCodes_DeleteOthers
			);


		theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
		theCitizenship.Properties.ValueMember = "Id";
		theCitizenship.Properties.DisplayMember = "ShortName";

		// Code serves as both the stored value and the displayed text. The grid view also shows
		// Name beside it.
		var msetMainCodes = PfrRatesDicts.GetMainRates(fEffectiveDate);
		theSetMainCode.Properties.DataSource = msetMainCodes;
		theSetMainCode.Properties.ValueMember = "Code";
		theSetMainCode.Properties.DisplayMember = "Code";

		var mappendMainCodes = PfrRatesDicts.GetMainRates(fEffectiveDate);
		theAppendMainCode.Properties.DataSource = mappendMainCodes;
		theAppendMainCode.Properties.ValueMember = "Code";
		theAppendMainCode.Properties.DisplayMember = "Code";
	}
	#endregion

	#region DistributeValues, AssembleValues, ChangeActionLayout

	void DistributeValues(MEOptions aRecord, MassEditAction aAction)
	{
		fRefreshing.Suspend();

		ChangeActionLayout(aAction);

		theIsCopyFromAnketa.Checked = aRecord.IsCopyFromAnketa;
		theIsCitizenship.Checked = aRecord.IsCitizenship;
		fRadioCitizenshipAction.SetValue(aRecord.CitizenshipAction, false);
		theCitizenship.EditValue = aRecord.CitizenshipID;

		// For a document that is not a correction, the box is always loaded unchecked, whatever
		// the record holds.
		theIsIsCancelling.Checked = fIsCorrection ? aRecord.IsIsCancelling : false;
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

	void ChangeActionLayout(MassEditAction aAction)
	{
		switch (aAction)
		{
			case MassEditAction.MassEdit:
				Text = "Массовая правка";
				theInfoLabel.Text = "Укажите, какие поля в выделенных сведениях необходимо изменить.";
				break;
			case MassEditAction.CopyFromAnotherDoc:
				Text = "Изменение переносимых сведений";
				theInfoLabel.Text = "Имеется возможность модифицировать переносимые сведения (например, изменить тип сведений с исходных на корректирующие).\r\n" +
					"Если изменение переносимых сведений не требуется, нажмите \"Убрать все отметки\" и \"Далее\".";
				break;
		}

		// Hides OK and shows Далее in its place. Example: theOK2.Right is 435+115=550 and
		// theCancel.Right is 708+115=823, so theOK2 moves by 273 to Left 708. Cancel then moves to
		// theResetAll.Right+16 = 28+192+16 = 236.
		if (aAction == MassEditAction.CopyFromAnotherDoc)
		{
			theOK2.Left += theCancel.Right - theOK2.Right;
			theOK2.Visible = true;
			theOK.Visible = false;
			theCancel.Left = theResetAll.Right + 16;
		}
	}

	void AssembleValues(MEOptions aRecord)
	{
		aRecord.IsCopyFromAnketa = theIsCopyFromAnketa.Checked;
		aRecord.IsCitizenship = theIsCitizenship.Checked;
		aRecord.CitizenshipAction = fRadioCitizenshipAction.GetValue();
		// An empty lookup yields 0, which ValidateForm rejects when SetToValue is chosen.
		aRecord.CitizenshipID = theCitizenship.EditValue_Int32(0);

		// For other documents these two fields are not written, so the record keeps its previous
		// values.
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
	#endregion

	#region RefreshControls

	void RefreshControls()
	{
		fRefreshing.DoAction();
	}

	void IntRefreshControls()
	{
		theCopyFromAnketaFrame.Visible = theIsCopyFromAnketa.Checked;

		theCitizenshipFrame.Visible = theIsCitizenship.Checked;
		// Only the explicit-value radio needs a country; the passport rule picks Russia itself.
		theCitizenship.Enabled = fRadioCitizenshipAction.GetValue() is MECitizenshipAction.SetToValue;

		theIsIsCancelling.Enabled = fIsCorrection;
		// The inner value box is shown only when the document is a correction and the outer option
		// is ticked.
		theIsCancellingFrame.Visible = fIsCorrection && theIsIsCancelling.Checked;

		theSetMainFrame.Visible = theIsSetMainCode.Checked;
		theAppendMainFrame.Visible = theIsAppendMainCode.Checked;
		theAutoCalcFrame.Visible = theIsAutoCalc.Checked;
	}
	#endregion

	#region Event handler-s

	void theOK_Click(object sender, EventArgs e)
	{
		if (ValidateForm())
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	void theOK2_Click(object sender, EventArgs e)
	{
		if (ValidateForm())
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	/// <summary>
	/// Checks each enabled option in order and stops at the first one that fails, showing its error
	/// and returning false. The "nothing chosen" error applies only to MassEdit. For
	/// CopyFromAnotherDoc, clearing every box and pressing Далее is accepted, as theInfoLabel
	/// advises.
	/// </summary>
	bool ValidateForm()
	{
		bool isAnythingChecked = false;
		// A fresh MEOptions is used so that validation never changes the caller's record.
		MEOptions optionsWorkCopy = new MEOptions();
		AssembleValues(optionsWorkCopy);

		if (optionsWorkCopy.IsCopyFromAnketa)
		{
			isAnythingChecked = true;
		}

		if (optionsWorkCopy.IsCitizenship)
		{
			isAnythingChecked = true;
			if (optionsWorkCopy.CitizenshipAction == MECitizenshipAction.SetToValue &&
				optionsWorkCopy.CitizenshipID == 0)
			{
				OiDialogs.ErrorMsgBox("Необходимо указать гражданство.", Text);
				return false;
			}
		}

		if (optionsWorkCopy.IsIsCancelling)
		{
			isAnythingChecked = true;
		}

		if (optionsWorkCopy.IsSetMainCode)
		{
			isAnythingChecked = true;
			if (optionsWorkCopy.SetMainCode.IsNullOrEmpty())
			{
				OiDialogs.ErrorMsgBox("Необходимо указать код категории ЗЛ.", Text);
				return false;
			}
		}

		if (optionsWorkCopy.IsAppendMainCode)
		{
			isAnythingChecked = true;
			if (optionsWorkCopy.AppendMainCode.IsNullOrEmpty())
			{
				OiDialogs.ErrorMsgBox("Необходимо указать код категории ЗЛ.", Text);
				return false;
			}
		}

		if (optionsWorkCopy.IsAutoCalc)
		{
			isAnythingChecked = true;
		}

		if (fAction == MassEditAction.MassEdit && !isAnythingChecked)
		{
			OiDialogs.ErrorMsgBox("Не указан ни один из вариантов изменения сведений.", Text);
			return false;
		}

		return true;
	}

	/// <summary>
	/// Only the outer option boxes are cleared. Radio choices and lookup values stay in place, and
	/// AssembleValues still saves them on OK.
	/// </summary>
	void theResetAll_Click(object sender, EventArgs e)
	{
		theIsCopyFromAnketa.Checked = false;
		theIsCitizenship.Checked = false;
		theIsIsCancelling.Checked = false;
		theIsSetMainCode.Checked = false;
		theIsAppendMainCode.Checked = false;
		theIsAutoCalc.Checked = false;
		RefreshControls();
	}

	void theIsCopyFromAnketa_CheckedChanged(object sender, EventArgs e)
	{
		RefreshControls();
	}

	void theIsCitizenship_CheckedChanged(object sender, EventArgs e)
	{
		RefreshControls();
	}

	void theCitzSetValue_CheckedChanged(object sender, EventArgs e)
	{
		// Switching radios fires this event for both the radio being checked and the one being
		// unchecked. Reacting only to the checked one gives a single refresh per switch.
		if (theCitzSetValue.Checked)
		{
			RefreshControls();
		}
	}

	void theCitzRussPassport_CheckedChanged(object sender, EventArgs e)
	{
		if (theCitzRussPassport.Checked)
		{
			RefreshControls();
		}
	}

	void theManyMainCodes_DontChange_CheckedChanged(object sender, EventArgs e)
	{
		if (theManyMainCodes_DontChange.Checked)
		{
			RefreshControls();
		}
	}

	void theManyMainCodes_ChangeFirst_CheckedChanged(object sender, EventArgs e)
	{
		if (theManyMainCodes_ChangeFirst.Checked)
		{
			RefreshControls();
		}
	}

	void theManyMainCodes_DeleteOthers_CheckedChanged(object sender, EventArgs e)
	{
		if (theManyMainCodes_DeleteOthers.Checked)
		{
			RefreshControls();
		}
	}

	void theIsSetMainCode_CheckedChanged(object sender, EventArgs e)
	{
		RefreshControls();
	}

	void theIsAppendMainCode_CheckedChanged(object sender, EventArgs e)
	{
		RefreshControls();
	}

	void theIsAutoCalc_CheckedChanged(object sender, EventArgs e)
	{
		RefreshControls();
	}

	/// <summary>
	/// Nothing here depends on which radio is chosen. The refresh only keeps these handlers in line
	/// with the other radio groups.
	/// </summary>
	void theAutoCalcOn_CheckedChanged(object sender, EventArgs e)
	{
		if (theAutoCalcOn.Checked)
		{
			RefreshControls();
		}
	}

	void theAutoCalcOff_CheckedChanged(object sender, EventArgs e)
	{
		if (theAutoCalcOff.Checked)
		{
			RefreshControls();
		}
	}

	/// <summary>
	/// The inner frame's visibility depends on this box, so it must trigger a refresh like the
	/// other outer option boxes.
	/// </summary>
	void theIsIsCancelling_CheckedChanged(object sender, EventArgs e)
	{
		RefreshControls();
	}
	#endregion
}
