/*
 * Runs a modal dialog that edits an MEOptions record holding the mass-edit choices for a document.
 * Execute builds and disposes the form, and IntExecute drives the whole pass. It stores the
 * record, the action and the document context, then derives the effective date. Populate fills the
 * lookups and radio managers, DistributeValues copies the record into the controls, and the form
 * is refreshed and shown. Only after OK are the control values written back into the same record.
 * Every check-box and radio handler funnels into RefreshControls, which runs IntRefreshControls
 * through fRefreshing; that action is bracketed by Suspend/Unsuspend during construction and
 * during value distribution.
 */
using System;

using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2025
{
  public partial class MEOptionsForm : DevExpress.XtraEditors.XtraForm
  {
    private const string cFormName = "MEOptionsForm";

    private readonly SuspendableAction fRefreshing; // флаг перерисовки
    /// <summary>
    /// Set from the caller's record, but the dialog result is assembled into the aRecord parameter
    /// directly.
    /// </summary>
    private MEOptions fRecord;
    private MassEditAction fAction;
    private PfrDocContext fDocContext;
    /// <summary>
    /// False whenever there is no document context; it gates both the display and the saving of the
    /// cancelling option.
    /// </summary>
    private bool fIsCorrection;

    /// <summary>
    /// Created in Populate, so they are null until then; IntRefreshControls and DistributeValues
    /// both dereference them.
    /// </summary>
    private DxRadioGroupManager<MECitizenshipAction> fRadioCitizenshipAction;
    private DxRadioGroupManager<MEManyMainCodesAction> fRadioManyMainAction;

    private int fEffectiveYear;
    /// <summary>
    /// Selects which main-rate dictionary Populate loads for both category lookups.
    /// </summary>
    private DateTime fEffectiveDate;

    /// <summary>
    /// Returns true only when the user confirmed and validation passed; the caller's record is
    /// modified only in that case.
    /// </summary>
    internal static bool Execute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext)
    {
      using (var form = new MEOptionsForm())
        return form.IntExecute(aRecord, aAction, aDocContext);
    }

    private bool IntExecute(MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext)
    {
      fRecord = aRecord;
      fAction = aAction;
      fDocContext = aDocContext;

      fIsCorrection = (fDocContext != null) ? fDocContext.Doc.IsCorrection() : false;

      // расчет переменных
      if (fDocContext != null)
      {
        // Populate reads fEffectiveDate, so this must be computed before Populate is called.
        fEffectiveYear = fDocContext.Doc.Period.Year;
        fEffectiveDate = fDocContext.Doc.Period.BeginDate.Denull();
      }
      else
      {
        // Without a document, the rate lists are taken as of today.
        fEffectiveYear = DateTime.Today.Year;
        fEffectiveDate = DateTime.Today;
      }

      // инициализация основных данных формы
      Populate();

      // раскладка значений из записи по элементам управления
      DistributeValues(fRecord, fAction);

      // перерисовка интерфейса
      RefreshControls();

      // Cancel closes with DialogResult.Cancel through theCancel.DialogResult, so the method
      // returns false and leaves the record unchanged.
      var dr = ShowDialog();
      if (dr == System.Windows.Forms.DialogResult.OK)
      {
        // сборка в запись данных из формы
        AssembleValues(aRecord);
        return true;
      }

      return false;
    }

    private MEOptionsForm()
    {
      // IntRefreshControls uses fRadioCitizenshipAction, which stays null until Populate, so
      // refreshes must be held off while the designer code wires the handlers.
      fRefreshing = new SuspendableAction(IntRefreshControls);

      fRefreshing.Suspend();
      InitializeComponent();
      fRefreshing.Unsuspend();
    }



    /// <summary>
    /// Инициализация данных формы, необходимых не для раскладки записи.
    /// </summary>
    private void Populate()
    {
      // радиокнопки
      fRadioCitizenshipAction = new DxRadioGroupManager<MECitizenshipAction>(
        MECitizenshipAction.SetToValue, theCitzSetValue,
        MECitizenshipAction.SetForRussianPassport, theCitzRussPassport);
      // Each enum value is paired with the check edit that represents it; GetValue maps the
      // checked edit back to its enum value.
      fRadioManyMainAction = new DxRadioGroupManager<MEManyMainCodesAction>(
        MEManyMainCodesAction.DontChange, theManyMainCodes_DontChange,
        MEManyMainCodesAction.ChangeFirst, theManyMainCodes_ChangeFirst,
        MEManyMainCodesAction.ChangeFirstDeleteOthers, theManyMainCodes_DeleteOthers);

      // заполнение выпадающих списков

      // страны
      theCitizenship.Properties.DataSource = Common.Dicts.CountriesDict.GetAllCountries();
      // The lookup's EditValue is the country Id; AssembleValues reads it as Int32, defaulting to
      // 0, and ValidateForm treats 0 as "no citizenship chosen".
      theCitizenship.Properties.ValueMember = "Id";
      theCitizenship.Properties.DisplayMember = "ShortName";

      var mainDict = PfrRatesDicts.GetMainRates(fEffectiveDate);
      theSetMainCode.Properties.DataSource = mainDict;
      theSetMainCode.Properties.ValueMember = "Code";
      // Value and display are both Code, so EditValue holds the code string that EditValue_String
      // reads back.
      theSetMainCode.Properties.DisplayMember = "Code";

      theAppendMainCode.Properties.DataSource = PfrRatesDicts.GetMainRates(fEffectiveDate);
      theAppendMainCode.Properties.ValueMember = "Code";
      theAppendMainCode.Properties.DisplayMember = "Code";
    }

    /// <summary>
    /// Раскладка значений из записи в элементы управления.
    /// </summary>
    private void DistributeValues(MEOptions aRecord, MassEditAction aAction)
    {
      fRefreshing.Suspend();

      ChangeActionLayout(aAction);

      theIsCopyFromAnketa.Checked = aRecord.IsCopyFromAnketa;
      theIsCitizenship.Checked = aRecord.IsCitizenship;
      fRadioCitizenshipAction.SetValue(aRecord.CitizenshipAction, false);
      theCitizenship.EditValue = aRecord.CitizenshipID;
      // Outside correction documents the option is always shown unchecked, whatever the record
      // holds.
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

      // For copying from another document, "Далее" replaces OK. Both buttons share one click
      // logic, so only the visible button and the layout differ.
      if (aAction == MassEditAction.CopyFromAnotherDoc)
      {
        // Кнопка "Далее" - скрыть основную OK и показать "Далее"
        theOK2.Visible = true;
        theOK.Visible = false;

        // сдвинуть кнопки
        theOK2.Left = theOK2.Left + (theCancel.Right - theOK2.Right);
        // With designer sizes, theOK2 moves by 823-550=273 to Left 708, taking Cancel's old place;
        // Cancel moves to 28+192+16=236.
        theCancel.Left = theResetAll.Right + 16;
      }
    }

    /// <summary>
    /// Сборка в запись значений формы.
    /// </summary>
    private void AssembleValues(MEOptions aRecord)
    {
      aRecord.IsCopyFromAnketa = theIsCopyFromAnketa.Checked;
      aRecord.IsCitizenship = theIsCitizenship.Checked;
      aRecord.CitizenshipAction = fRadioCitizenshipAction.GetValue();
      aRecord.CitizenshipID = theCitizenship.EditValue_Int32(0);
      // In non-correction documents these two fields keep whatever the target record already had.
      // When ValidateForm builds a fresh MEOptions, they stay at their defaults.
      if(fIsCorrection)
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
      aRecord.AutoCalc= DxRadioGroupManager.GetBool(theAutoCalcOn, theAutoCalcOff);
    }

    /// <summary>
    /// Перерисовка форму - должна быть вызвана в случае любого конфликтующего изменения данных.
    /// </summary>
    private void RefreshControls()
    {
      fRefreshing.DoAction();
    }

    private void IntRefreshControls()
    {
      theCopyFromAnketaFrame.Visible = theIsCopyFromAnketa.Checked;

      theCitizenshipFrame.Visible = theIsCitizenship.Checked;
      // The country lookup is editable only for the "set to value" choice; the Russian-passport
      // choice needs no country.
      theCitizenship.Enabled = (fRadioCitizenshipAction.GetValue() == MECitizenshipAction.SetToValue);

      theIsIsCancelling.Enabled = fIsCorrection;
      // The cancelling frame appears only in correction documents and only when its outer check
      // box is ticked.
      theIsCancellingFrame.Visible = fIsCorrection && theIsIsCancelling.Checked;

      theSetMainFrame.Visible = theIsSetMainCode.Checked;
      theAppendMainFrame.Visible = theIsAppendMainCode.Checked;
      theAutoCalcFrame.Visible = theIsAutoCalc.Checked;
    }

    /// <summary>
    /// Обработка событий на форме.
    /// </summary>
    private void theOK_Click(object sender, EventArgs e)
    {
      // A failed validation has already shown its message, and the dialog stays open.
      if(ValidateForm())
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
    /// Проверка корректности данных при сохранении формы.
    /// </summary>
    private bool ValidateForm()
    {
      var b = false;
      // Validation works on a throwaway record, so a rejected OK never alters the caller's record.
      var rec = new MEOptions();
      AssembleValues(rec);

      if (rec.IsCopyFromAnketa)
      {
        b = true;
      }

      if(rec.IsCitizenship)
      {
        b = true;
        // Only the "set to value" action needs a country; the passport-based action passes with
        // CitizenshipID 0.
        if(rec.CitizenshipAction == MECitizenshipAction.SetToValue && rec.CitizenshipID == 0)
        {
          OiDialogs.ErrorMsgBox("Необходимо указать гражданство.", Text);
          return false;
        }
      }

      // This is true only in correction documents, because AssembleValues copies it only when
      // fIsCorrection.
      if(rec.IsIsCancelling)
      {
        b = true;
      }

      if(rec.IsSetMainCode)
      {
        b = true;

        if(rec.SetMainCode.IsNullOrEmpty())
        {
          OiDialogs.ErrorMsgBox("Необходимо указать код категории ЗЛ.", Text);
          return false;
        }
      }

      if(rec.IsAppendMainCode)
      {
        b = true;

        if(rec.AppendMainCode.IsNullOrEmpty())
        {
          OiDialogs.ErrorMsgBox("Необходимо указать код категории ЗЛ.", Text);
          return false;
        }
      }

      if (rec.IsAutoCalc)
      {
        b = true;
      }

      // The "nothing selected" check applies only to MassEdit. For CopyFromAnotherDoc, resetting
      // all marks and pressing "Далее" is accepted and copies the data unchanged.
      if (fAction == MassEditAction.MassEdit && !b)
      {
        OiDialogs.ErrorMsgBox("Не указан ни один из вариантов изменения сведений.", Text);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Only the top-level check boxes are cleared. Lookup values and radio choices remain, and
    /// AssembleValues still copies them into the record.
    /// </summary>
    private void theResetAll_Click(object sender, EventArgs e)
    {
      theIsCopyFromAnketa.Checked = false;
      theIsCitizenship.Checked = false;
      theIsIsCancelling.Checked = false;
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

    private void theCitzSetValue_CheckedChanged(object sender, EventArgs e)
    {
      // Only the radio being turned on triggers a refresh, so one switch between options refreshes
      // once rather than for both edits.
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
      // Same pattern as the other radios: the edit being unchecked does not refresh.
      if (theAutoCalcOn.Checked)
        RefreshControls();
    }

    private void theAutoCalcOff_CheckedChanged(object sender, EventArgs e)
    {
      if (theAutoCalcOff.Checked)
        RefreshControls();
    }

    /// <summary>
    /// The refresh shows or hides the frame with the cancelling check box to be applied.
    /// </summary>
    private void theIsIsCancelling_CheckedChanged(object sender, EventArgs e)
    {
      RefreshControls();
    }
  }
}
