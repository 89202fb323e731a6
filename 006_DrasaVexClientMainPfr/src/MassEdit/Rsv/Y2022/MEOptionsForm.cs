/*
 * Shows a modal options dialog for bulk-editing selected records and moves the settings between an
 * MEOptions record and the dialog's controls. Execute builds the form, and IntExecute then runs
 * these steps in order: it notes the document context, fills the lookups and radio managers
 * (Populate), copies the record into the controls (DistributeValues), sets which panels are
 * visible (RefreshControls) and shows the dialog. Every checkbox handler goes through the shared
 * fRefreshing action to show or hide each section's panel. When OK passes ValidateForm,
 * AssembleValues writes the controls back into the caller's record.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2022
	{
	public partial class MEOptionsForm : XtraForm
		{
		private const string cFormName = "MEOptionsForm";
		//
		private readonly SuspendableAction fRefreshing;

		// что изменять
		private MEOptions fRecord;
		private MassEditAction fAction;

		// контекст документа
		private PfrDocContext fDocContext;			// текущий документ

		// признак корректирующего документа
		private bool fIsCorrection;

		// группы радиокнопок
		DxRadioGroupManager<MECitizenshipAction> fRadioCitizenshipAction;
		/// <summary>
		/// Connects MEManyMainCodesAction values to three radio-style check edits in radio group 1.
		/// It is created in Populate, so it is null until then.
		/// </summary>
		DxRadioGroupManager<MEManyMainCodesAction> fRadioManyMainAction;
		//
		// эффективная дата
		private int fEffectiveYear;
		/// <summary>
		/// Date that picks the category list in Populate. It is the document's period start, or
		/// today when there is no document.
		/// </summary>
		private DateTime fEffectiveDate;

		// вызов формы
		internal static bool Execute(MEOptions aRecord, MassEditAction aAction,
		                             PfrDocContext aDocContext)
			{
			// Disposes the form when the dialog closes. Returns true only if the user confirmed,
			// and in that case aRecord has already been updated.
			using (MEOptionsForm lForm = new MEOptionsForm())
				return lForm.IntExecute(aRecord, aAction, aDocContext);
			}

		/// <summary>
		/// Call order matters here. DistributeValues and RefreshControls use the radio managers
		/// that Populate creates.
		/// </summary>
		private bool IntExecute(MEOptions aRecord, MassEditAction aAction,
		                        PfrDocContext aDocContext)
			{
			// запомнить параметры
			fRecord = aRecord;
			fAction = aAction;

			// запомнить аргументы
			fDocContext = aDocContext;

			// признак корректирующего
			fIsCorrection = fDocContext != null ? fDocContext.Doc.IsCorrection() : false;

			// эффективный период
			if (fDocContext != null)
				{
				fEffectiveYear = fDocContext.Doc.Period.Year;
				// Denull turns a missing begin date into a DateTime so GetMainRates always gets a
				// value.
				fEffectiveDate = fDocContext.Doc.Period.BeginDate.Denull();
				}
			else
				{
				fEffectiveYear = DateTime.Today.Year;
				fEffectiveDate = DateTime.Today;
				}
			//
			Populate();
			//
			DistributeValues(fRecord, fAction);
			// обновить форму
			RefreshControls();
			//
			DialogResult lResult = ShowDialog();
			//
			if (lResult == DialogResult.OK)
				{
				// наброс значений обратно
				AssembleValues(aRecord);
				//
				return true;
				}
			//
			return false;
			}

		private MEOptionsForm()
			{
			// suspend perform Refreshing
			fRefreshing = new SuspendableAction(IntRefreshControls);
			// Suspended around InitializeComponent so that CheckedChanged handlers wired there do
			// not reach IntRefreshControls before Populate has created the radio managers.
			fRefreshing.Suspend();			// suspend

			// init constructor
			InitializeComponent();

			fRefreshing.Unsuspend();		// unsuspend!!!
			}
		//
		// Начальное заполнение контролов
		//
		private void Populate()
			{
			// Radio buttons
			fRadioCitizenshipAction =
					new DxRadioGroupManager<MECitizenshipAction>(
						MECitizenshipAction.SetToValue, theCitzSetValue,
						MECitizenshipAction.SetForRussianPassport, theCitzRussPassport);

			// Each enum value is paired with the check edit that shows it.
			fRadioManyMainAction =
					new DxRadioGroupManager<MEManyMainCodesAction>(
						MEManyMainCodesAction.DontChange, theManyMainCodes_DontChange,
						MEManyMainCodesAction.ChangeFirst, theManyMainCodes_ChangeFirst,
						MEManyMainCodesAction.ChangeFirstDeleteOthers, theManyMainCodes_DeleteOthers);

			// гражданство
			theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
			// The lookup stores the country Id, which AssembleValues reads as an Int32, and shows
			// ShortName.
			theCitizenship.Properties.ValueMember = "Id";
			theCitizenship.Properties.DisplayMember = "ShortName";

			// категории
			IReadOnlyList<PfrRatesDicts.MainRateItem> lMainRatesList = PfrRatesDicts.GetMainRates(fEffectiveDate);
			//
			theSetMainCode.Properties.DataSource = lMainRatesList;
			// Code is both the stored value and the displayed text. The popup grid also shows
			// Name.
			theSetMainCode.Properties.ValueMember = "Code";
			theSetMainCode.Properties.DisplayMember = "Code";

			IReadOnlyList<PfrRatesDicts.MainRateItem> lMainList = PfrRatesDicts.GetMainRates(fEffectiveDate);
			//
			theAppendMainCode.Properties.DataSource = lMainList;
			theAppendMainCode.Properties.ValueMember = "Code";
			theAppendMainCode.Properties.DisplayMember = "Code";
			}

		// распределить значения между контролами ввода
		private void DistributeValues(MEOptions aRecord, MassEditAction aAction)
			{
			// подавить обновление форм
			fRefreshing.Suspend();
			///////////////////////////

			// фрейм действия в сответствии с полненим формы
			ChangeActionLayout(aAction);

			// копия из анкеты
			theIsCopyFromAnketa.Checked = aRecord.IsCopyFromAnketa;

			// гражданство
			theIsCitizenship.Checked = aRecord.IsCitizenship;
			// The radio choice is restored even when the section checkbox is off, so it reappears
			// if the user turns the section on.
			fRadioCitizenshipAction.SetValue(aRecord.CitizenshipAction, false);
			theCitizenship.EditValue = aRecord.CitizenshipID;

			// признак аннулирования данных
			theIsIsCancelling.Checked = fIsCorrection && aRecord.IsIsCancelling;
			// The cancelling checkbox is forced off for non-corrective documents. The inner flag
			// still loads from the record.
			theIsCancelling.Checked = aRecord.IsCancelling;

			// устанавливать основной код кат. ЗЛ
			theIsSetMainCode.Checked = aRecord.IsSetMainCode;
			theSetMainCode.EditValue = aRecord.SetMainCode;
			fRadioManyMainAction.SetValue(aRecord.ManyMainCodeAction, false);

			// добавить основной код кат. ЗЛ
			theIsAppendMainCode.Checked = aRecord.IsAppendMainCode;
			theAppendMainCode.EditValue = aRecord.AppendMainCode;

			// вкл./выкл. авторасчета
			theIsAutoCalc.Checked = aRecord.IsAutoCalc;
			DxRadioGroupManager.SetBool(aRecord.AutoCalc, theAutoCalcOn, theAutoCalcOff);

			///////////////////////////
			fRefreshing.Unsuspend();			// возобновить обновление форм
			}

		// изменить вид
		private void ChangeActionLayout(MassEditAction aAction)
			{
			// Any action other than these two keeps the designer's title and the "." info text.
			switch (aAction)
				{
				case MassEditAction.MassEdit:
					// заголовок формы
					Text = "Массовая правка";
					// инфо
					theInfoLabel.Text = "Укажите, какие поля в выделенных сведениях необходимо изменить.";
					break;

				case MassEditAction.CopyFromAnotherDoc:
					// заголовок формы
					Text = "Изменение переносимых сведений";
					// инфо
					theInfoLabel.Text =
							"Имеется возможность модифицировать переносимые сведения (например, изменить тип сведений с исходных на корректирующие).\r\n" +
							"Если изменение переносимых сведений не требуется, нажмите \"Убрать все отметки\" и \"Далее\".";
					break;
				}

			// кнопки
			if (aAction == MassEditAction.CopyFromAnotherDoc)
				{
				// OK2
				theOK2.Left += theCancel.Right - theOK2.Right;
				// Aligns theOK2's right edge with theCancel's. With the designer values,
				// theCancel.Right is 708+115=823 and theOK2.Right is 435+115=550, so theOK2.Left
				// moves by 273 to 708. Cancel then moves to 28+192+16=236, just right of the reset
				// button.
				theOK2.Visible = true;
				// OK
				theOK.Visible = false;
				// отменить
				theCancel.Left = theResetAll.Right + 16;
				}
			}

		// распределить заполненные поля в запись
		private void AssembleValues(MEOptions aRecord)
			{
			// копия анкеты
			aRecord.IsCopyFromAnketa = theIsCopyFromAnketa.Checked;

			// гражданство
			aRecord.IsCitizenship = theIsCitizenship.Checked;
			// The inner values are written even when their section is unchecked. The Is... flags
			// decide whether they are used.
			aRecord.CitizenshipAction = fRadioCitizenshipAction.GetValue();
			// EditValue_Int32(0) gives 0 when nothing is selected, and ValidateForm treats 0 as
			// "no citizenship chosen".
			aRecord.CitizenshipID = theCitizenship.EditValue_Int32(0);

			// аннулирование
			if (fIsCorrection)
				{
				// Only corrective documents overwrite these two fields. For other documents the
				// record keeps the values it came in with.
				aRecord.IsIsCancelling = theIsIsCancelling.Checked;
				aRecord.IsCancelling = theIsCancelling.Checked;
				}

			// основной код категоории ЗЛ
			aRecord.IsSetMainCode = theIsSetMainCode.Checked;
			aRecord.SetMainCode = theSetMainCode.EditValue_String();
			aRecord.ManyMainCodeAction = (MEManyMainCodesAction)fRadioManyMainAction.GetValue();

			// основной код категоории ЗЛ
			aRecord.IsAppendMainCode = theIsAppendMainCode.Checked;
			aRecord.AppendMainCode = theAppendMainCode.EditValue_String();

			// авторасчет
			aRecord.IsAutoCalc = theIsAutoCalc.Checked;
			aRecord.AutoCalc = DxRadioGroupManager.GetBool(theAutoCalcOn, theAutoCalcOff);
			}

		// обновить форму
		private void RefreshControls()
			{
			// перевычислить и обновить форму
			fRefreshing.DoAction();
			}

		// перевычислить и обновить форму
		private void IntRefreshControls()
			{
			// копия из анкеты
			theCopyFromAnketaFrame.Visible = theIsCopyFromAnketa.Checked;

			// гражданство
			theCitizenshipFrame.Visible = theIsCitizenship.Checked;
			// The country lookup is editable only for "set to value". The Russian-passport option
			// takes no country.
			theCitizenship.Enabled = fRadioCitizenshipAction.GetValue() == MECitizenshipAction.SetToValue;

			// признак аннулирования
			theIsIsCancelling.Enabled = fIsCorrection;
			// Visible only on corrective documents with the outer flag ticked. On other documents
			// the outer checkbox is also disabled.
			theIsCancellingFrame.Visible = fIsCorrection && theIsIsCancelling.Checked;

			// основной код категоории ЗЛ
			theSetMainFrame.Visible = theIsSetMainCode.Checked;

			// добавить основной код категоории ЗЛ
			theAppendMainFrame.Visible = theIsAppendMainCode.Checked;

			// авторасчет
			theAutoCalcFrame.Visible = theIsAutoCalc.Checked;
			}

		//
		// OK
		//
		private void theOK_Click(object sender, EventArgs e)
			{
			if (ValidateForm())
				{
				DialogResult = DialogResult.OK;
				// Both confirm buttons share this path. Only one of them is visible, depending on
				// the action.
				Close();
				}
			}

		//
		// OK2
		//
		private void theOK2_Click(object sender, EventArgs e)
			{
			if (ValidateForm())
				{
				DialogResult = DialogResult.OK;
				Close();
				}
			}

		//
		// предварительная проверка
		//
		private bool ValidateForm()
			{
			bool lIsAnything = false;
			////////////////
			MEOptions lMEOptions = new MEOptions();
			// Values go into a scratch record so that a failed check leaves the caller's record
			// unchanged. The first failing rule shows its message and stops.
			AssembleValues(lMEOptions);

			// копия анкеты
			if (lMEOptions.IsCopyFromAnketa)
				lIsAnything = true;

			// гражданство
			if (lMEOptions.IsCitizenship)
				{
				lIsAnything = true;
				//
				if (lMEOptions.CitizenshipAction == MECitizenshipAction.SetToValue &&
				    lMEOptions.CitizenshipID == 0)
					{
					OiDialogs.ErrorMsgBox("Необходимо указать гражданство.", Text);
					return false;
					}
				}

			// аннулирование
			if (lMEOptions.IsIsCancelling)
				lIsAnything = true;

			// основной код категоории ЗЛ
			if (lMEOptions.IsSetMainCode)
				{
				lIsAnything = true;
				//
				if (lMEOptions.SetMainCode.IsNullOrEmpty())
					{
					OiDialogs.ErrorMsgBox("Необходимо указать код категории ЗЛ.", Text);
					return false;
					}
				}

			// основной код категоории ЗЛ
			if (lMEOptions.IsAppendMainCode)
				{
				lIsAnything = true;
				//
				if (lMEOptions.AppendMainCode.IsNullOrEmpty())
					{
					OiDialogs.ErrorMsgBox("Необходимо указать код категории ЗЛ.", Text);
					return false;
					}
				}

			// авторасчет
			if (lMEOptions.IsAutoCalc)
				lIsAnything = true;
			//
			// если режим массового исправления, то надо указать хотя чего-нибудь
			if (fAction == MassEditAction.MassEdit && !lIsAnything)
				{
				OiDialogs.ErrorMsgBox("Не указан ни один из вариантов изменения сведений.", Text);
				// Only mass-edit mode needs at least one ticked section. In copy mode an empty
				// selection is accepted, so records can be carried over unchanged.
				return false;
				}

			return true;
			}

		//
		// убрать все отметки
		//
		private void theResetAll_Click(object sender, EventArgs e)
			{
			theIsCopyFromAnketa.Checked = false;
			theIsCitizenship.Checked = false;
			theIsIsCancelling.Checked = false;
			theIsSetMainCode.Checked = false;
			theIsAppendMainCode.Checked = false;
			theIsAutoCalc.Checked = false;
			// Only the six section flags are cleared. Radio choices and lookup values keep their
			// state. Each Checked change also fires its own handler's refresh, and this final call
			// covers any flag that was already false.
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

		private void theCitzSetValue_CheckedChanged(object sender, EventArgs e)
			{
			// For a radio pair, only the newly checked button refreshes, so one switch triggers
			// one refresh instead of two.
			if (theCitzSetValue.Checked)
				RefreshControls();
			}

		private void theCitzRussPassport_CheckedChanged(object sender, EventArgs e)
			{
			if (theCitzRussPassport.Checked)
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

		private void theIsIsCancelling_CheckedChanged(object sender, EventArgs e)
			{
			RefreshControls();
			}
		}

	}
