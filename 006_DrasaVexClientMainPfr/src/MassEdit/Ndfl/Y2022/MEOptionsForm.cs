/*
 * Runs a modal dialog that edits an MEOptions record describing a bulk change to 6-NDFL data.
 * Execute creates and disposes the form. IntExecute then calls Populate to fill the lookups and
 * build the radio managers, and DistributeValues to copy the record into the controls. Next,
 * RefreshControls shows each option's frame only when its master checkbox is ticked, and the
 * dialog opens. Both OK buttons run ValidateForm on a scratch record built by AssembleValues. Only
 * when the dialog ends with OK does AssembleValues write the controls back into the caller's
 * record; Cancel leaves that record untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using Stuff = DrasaVex.CoreLib.Stuff;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2022 {
  public partial class MEOptionsForm : XtraForm {
    /// <summary>
    /// The designer assigns this constant as the form's Name.
    /// </summary>
    private const string cFormName = "MEOptionsForm";

    #region Fields

    /// <summary>
    /// Every refresh goes through this wrapper around IntRefreshControls. The constructor and
    /// DistributeValues wrap their work in Suspend/Unsuspend; those are the stretches where setting
    /// Checked or EditValue fires the designer-wired handlers that call RefreshControls.
    /// </summary>
    private readonly DrasaVex.CoreLib.SuspendableAction fRefreshing;
    /// <summary>
    /// Set by IntExecute; it is the same object that AssembleValues fills after OK.
    /// </summary>
    private MEOptions            fRecord;
    /// <summary>
    /// Chooses the caption and button layout in ChangeActionLayout, and whether ValidateForm
    /// demands at least one ticked option.
    /// </summary>
    private MassEditAction       fAction;
    private PfrDocContext        fDocContext;
    /// <summary>
    /// Each manager ties an enum value to one radio-style CheckEdit. Both are created in Populate,
    /// so they are null until then, and DistributeValues and IntRefreshControls need them.
    /// </summary>
    DxRadioGroupManager<MECitizenshipAction> fRadioCitizenshipAction;
    DxRadioGroupManager<MECorrInfoAction>    fRadioCorrInfoAction;
    #endregion Fields

    /// <summary>
    /// Returns true only when the user confirmed with a valid set of options and aRecord has been
    /// overwritten from the controls.
    /// </summary>
    internal static bool Execute( MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext ) {
      using ( MEOptionsForm form = new MEOptionsForm() ) {
        return form.IntExecute( aRecord, aAction, aDocContext );
      }
    }

    /// <summary>
    /// The order matters: Populate must run before DistributeValues, because the radio managers and
    /// lookup data sources are created there. RefreshControls runs after DistributeValues so that
    /// frame visibility matches the loaded values before the dialog appears.
    /// </summary>
    private bool IntExecute( MEOptions aRecord, MassEditAction aAction, PfrDocContext aDocContext ) {
      fRecord     = aRecord;
      fAction     = aAction;
      fDocContext = aDocContext;

      Populate();

      DistributeValues( fRecord, fAction );
      RefreshControls();
      // theCancel carries DialogResult.Cancel from the designer. theOK and theOK2 set OK only
      // after ValidateForm passes.
      DialogResult dialogResult = ShowDialog();
      if ( dialogResult == DialogResult.OK ) {
        AssembleValues( aRecord );
        return true;
      }
      return false;
    }

    #region Constructor / Populate(), DistributeValues(), AssembleValues()
    private MEOptionsForm() {
      // Refreshing is suspended across InitializeComponent because the designer code wires
      // CheckedChanged handlers that call RefreshControls before the radio managers exist.
      fRefreshing = new DrasaVex.CoreLib.SuspendableAction( IntRefreshControls );
      fRefreshing.Suspend();

      InitializeComponent();

      fRefreshing.Unsuspend();
    }

    private void Populate() {
      fRadioCitizenshipAction = new DxRadioGroupManager<MECitizenshipAction>(
        MECitizenshipAction.SetToValue,   theCitzSetValue,
        MECitizenshipAction.SetForRussianPassport,     theCitzRussPassport
        );
      fRadioCorrInfoAction = new DxRadioGroupManager<MECorrInfoAction>(
        MECorrInfoAction.SetToValue,   theCorrSetValue,
        MECorrInfoAction.IncreaseCorr,     theCorrIncrease
        );
      
      // Гражданство
      theCitizenship.Properties.DataSource    = CountriesDict.GetAllCountries();
      // Id is the stored value and ShortName the shown text; they match the two columns of
      // theViewOfCitizenship, where only ShortName is visible.
      theCitizenship.Properties.ValueMember   = "Id";
      theCitizenship.Properties.DisplayMember = "ShortName";

      // Статус
      List<KeyValuePair<PfrResidentStatus?, string>> statusList = new List<KeyValuePair<PfrResidentStatus?, string>>() {
          new KeyValuePair<PfrResidentStatus?, string>( null, "" ),
          new KeyValuePair<PfrResidentStatus?, string>( PfrResidentStatus.Resident, "резидент" ),
          new KeyValuePair<PfrResidentStatus?, string>( PfrResidentStatus.NonResident, "нерезидент" ),
          new KeyValuePair<PfrResidentStatus?, string>( PfrResidentStatus.NRSpecialist, "нерезидент - специалист" ),
          new KeyValuePair<PfrResidentStatus?, string>( PfrResidentStatus.NRAssistant, "нерезидент - участник программы содействия" ),
          new KeyValuePair<PfrResidentStatus?, string>( PfrResidentStatus.NRRefugee, "нерезидент - беженец" ),
          new KeyValuePair<PfrResidentStatus?, string>( PfrResidentStatus.Patent, "иностранный гражданин, работающий по патенту" )
        };
      // The first entry has a null key and empty text, so the lookup can show "no status".
      // AssembleValues reads the choice back as a nullable PfrResidentStatus.
      theResidentStatus.Properties.DataSource = statusList;
      theResidentStatus.Properties.ValueMember = "Key";
      theResidentStatus.Properties.DisplayMember = "Value";

      // Тип справки
      List<KeyValuePair<PfrCorrType, string>> corrList = new List<KeyValuePair<PfrCorrType, string>>() {
          new KeyValuePair<PfrCorrType, string>( PfrCorrType.Source, "исходная" ),
          new KeyValuePair<PfrCorrType, string>( PfrCorrType.Correcting, "корректирующая" ),
          new KeyValuePair<PfrCorrType, string>( PfrCorrType.Cancelling, "аннулирующая" )
        };
      // No entry has PfrCorrType.None. An empty editor is read back as None through the default
      // passed to EditValue_Enum, which ValidateForm then rejects.
      theCorrType.Properties.DataSource = corrList;
      theCorrType.Properties.ValueMember = "Key";
      theCorrType.Properties.DisplayMember = "Value";

    }

    // Заполняет вёрстку данными из записи
    private void DistributeValues( MEOptions aRecord, MassEditAction aAction ) {
      // Suspended while many checkboxes and editors change in a row; IntExecute calls
      // RefreshControls once after this method returns.
      fRefreshing.Suspend();

      // Runs first so the caption and buttons match the action before any values are loaded.
      ChangeActionLayout( aAction );

      // Перенести сведения из анкетных данных сотрудника из справочника сотрудников
      theIsCopyFromAnketa.Checked = aRecord.IsCopyFromAnketa;

      // Гражданство
      theIsCitizenship.Checked = aRecord.IsCitizenship;
      fRadioCitizenshipAction.SetValue( aRecord.CitizenshipAction, false );
      theCitizenship.EditValue = aRecord.CitizenshipID;

      // Статус
      theIsStatus.Checked = aRecord.IsStatus;
      theResidentStatus.EditValue = aRecord.Status;

      // Тип справки, номер корректировки
      theIsCorrInfo.Checked = aRecord.IsCorrInfo;
      fRadioCorrInfoAction.SetValue( aRecord.CorrAction, false );
      theCorrType.EditValue = aRecord.CorrType;
      theCorrNum.XValue = aRecord.CorrNum;

      // Авторасчет общих сумм
      theIsAutoCalcTax.Checked = aRecord.IsAutoCalcTax;
      // The nullable-free AutoCalcTax flag is shown as an On/Off pair of radio CheckEdits. The two
      // pairs below follow the same pattern.
      DxRadioGroupManager.SetBool( aRecord.AutoCalcTax, theAutoCalcTaxOn, theAutoCalcTaxOff );

      // Фиксировать сумму в графе «Удержано налога» равной «Исчислено налога»
      theIsTakenSameAsCalc.Checked = aRecord.IsTakenTaxSameAsCalc;
      DxRadioGroupManager.SetBool( aRecord.TakenTaxSameAsCalc, theTakenCalcOn, theTakenCalcOff );

      // Фиксировать сумму в графе «Перечислено налога» равной «Удержано налога»
      theIsTransferredSameAsTaken.Checked = aRecord.IsTransferredSameAsTaken;
      DxRadioGroupManager.SetBool( aRecord.TransferredSameAsTaken, theTranTakenOn, theTranTakenOff );

      // Слияние сумм «Исчислено налога» по одинаковым ставкам с одинаковыми кодами бюджетной классификации
      theIsMergeSameRates.Checked = aRecord.IsMergeSameRates;
      theMergeIncomes.Checked = aRecord.MergeIncomes;
      theMergeMDeducts.Checked = aRecord.MergeMDeducts;

      fRefreshing.Unsuspend();
    }

    /// <summary>
    /// Only MassEdit and CopyFromAnotherDoc change the caption and info text; any other value keeps
    /// the designer caption and the "." placeholder label.
    /// </summary>
    private void ChangeActionLayout( MassEditAction aAction ) {
      switch ( aAction ) {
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

      // Перестановка кнопок
      if ( aAction == MassEditAction.CopyFromAnotherDoc ) {
        // Shifts theOK2 so that its right edge meets theCancel's right edge. With designer sizes,
        // theOK2 spans 702..817 and theCancel ends at 1090, so theOK2 moves by 273 to Left 975.
        // theCancel then moves to 28 + 192 + 16 = 236, just right of theResetAll.
        theOK2.Left += theCancel.Right - theOK2.Right;
        theOK2.Visible = true;
        theOK.Visible = false;
        theCancel.Left = theResetAll.Right + 16;
      }

    }

    // Сравнивает вёрстку с записью, переносит отличия в запись
    private void AssembleValues( MEOptions aRecord ) {
      // Перенести сведения из анкетных данных сотрудника из справочника сотрудников
      aRecord.IsCopyFromAnketa = theIsCopyFromAnketa.Checked;

      // Гражданство
      aRecord.IsCitizenship = theIsCitizenship.Checked;
      aRecord.CitizenshipAction = fRadioCitizenshipAction.GetValue();
      // An empty lookup gives 0, which ValidateForm treats as "no citizenship chosen" when
      // SetToValue is selected.
      aRecord.CitizenshipID =  theCitizenship.EditValue_Int32( 0 );

      // Статус
      aRecord.IsStatus = theIsStatus.Checked;
      // The empty first status entry comes back as null here.
      aRecord.Status = theResidentStatus.EditValue_NuEnum<PfrResidentStatus>();

      // Тип справки, номер корректировки
      aRecord.IsCorrInfo = theIsCorrInfo.Checked;
      aRecord.CorrAction = fRadioCorrInfoAction.GetValue();
      aRecord.CorrType = theCorrType.EditValue_Enum( PfrCorrType.None );
      // XValue is cast to int; the editor is configured as SInt32 with an integer mask.
      aRecord.CorrNum = (int)theCorrNum.XValue;

      // Авторасчет общих сумм
      aRecord.IsAutoCalcTax = theIsAutoCalcTax.Checked;
      aRecord.AutoCalcTax = DxRadioGroupManager.GetBool( theAutoCalcTaxOn, theAutoCalcTaxOff );

      // Фиксировать сумму в графе «Удержано налога» равной «Исчислено налога»
      aRecord.IsTakenTaxSameAsCalc = theIsTakenSameAsCalc.Checked;
      aRecord.TakenTaxSameAsCalc = DxRadioGroupManager.GetBool( theTakenCalcOn, theTakenCalcOff );

      // Фиксировать сумму в графе «Перечислено налога» равной «Удержано налога»
      aRecord.IsTransferredSameAsTaken = theIsTransferredSameAsTaken.Checked;
      aRecord.TransferredSameAsTaken = DxRadioGroupManager.GetBool( theTranTakenOn, theTranTakenOff );

      // Слияние сумм «Исчислено налога» по одинаковым ставкам с одинаковыми кодами бюджетной классификации
      aRecord.IsMergeSameRates = theIsMergeSameRates.Checked;
      aRecord.MergeIncomes = theMergeIncomes.Checked;
      aRecord.MergeMDeducts = theMergeMDeducts.Checked;
    }
    #endregion Constructor / Populate(), DistributeValues(), AssembleValues()

    #region RefreshControls()

    /// <summary>
    /// Every event handler and IntExecute refresh through this call, so all of them pass through
    /// the suspendable wrapper.
    /// </summary>
    private void RefreshControls() {
      fRefreshing.DoAction();
    }

    /// <summary>
    /// Each option's frame is visible only while its master checkbox is ticked. Editors tied to a
    /// radio choice are enabled only when "set to value" is the selected choice.
    /// </summary>
    private void IntRefreshControls() {
      theCopyFromAnketaFrame.Visible = theIsCopyFromAnketa.Checked;

      theCitizenshipFrame.Visible       = theIsCitizenship.Checked;
      theCitizenship.Enabled = fRadioCitizenshipAction.GetValue() == MECitizenshipAction.SetToValue;

      theStatusFrame.Visible            = theIsStatus.Checked;

      theCorrFrame.Visible              = theIsCorrInfo.Checked;
      theCorrType.Enabled        = fRadioCorrInfoAction.GetValue() == MECorrInfoAction.SetToValue;
      theCorrNum.Enabled = fRadioCorrInfoAction.GetValue() == MECorrInfoAction.SetToValue;
      // The correction number and its label appear only for the Correcting type. For example,
      // choosing "исходная" hides them, and choosing "корректирующая" shows them.
      theCorrNum.Visible = theCorrType.EditValue_Enum( PfrCorrType.None ) == PfrCorrType.Correcting;
      theLCorrNum.Visible = theCorrType.EditValue_Enum( PfrCorrType.None ) == PfrCorrType.Correcting;
      
      theAutoCalcFrame.Visible          = theIsAutoCalcTax.Checked;
      theTakenCalcFrame.Visible         = theIsTakenSameAsCalc.Checked;
      theTranTakenFrame.Visible         = theIsTransferredSameAsTaken.Checked;

      
      theMergeSameRatesFrame.Visible    = theIsMergeSameRates.Checked;

    }

    #endregion RefreshControls()

    #region Controls events

    /// <summary>
    /// Performs the same checks as theOK2_Click; which button is visible depends on the action
    /// chosen in ChangeActionLayout.
    /// </summary>
    private void theOK_Click( object sender, EventArgs e ) {
      if ( ValidateForm() ) {
        DialogResult = DialogResult.OK;
        Close();
      }
    }
    private void theOK2_Click( object sender, EventArgs e ) {
      if ( ValidateForm() ) {
        DialogResult = DialogResult.OK;
        Close();
      }
    }

    /// <summary>
    /// Builds a throwaway MEOptions through AssembleValues, so the checks see the same converted
    /// values that would be saved, without touching the caller's record. It shows an error and
    /// returns false at the first failing option; someCheck records whether any master checkbox is
    /// ticked.
    /// </summary>
    bool ValidateForm() {
      bool someCheck = false;

      MEOptions record = new MEOptions();
      AssembleValues( record );

      if ( record.IsCopyFromAnketa ) {
        someCheck = true;
      }

      if ( record.IsCitizenship ) {
        someCheck = true;
        // Only the SetToValue choice needs a country; SetForRussianPassport needs none.
        if ( record.CitizenshipAction == MECitizenshipAction.SetToValue && record.CitizenshipID == 0 ) {
          OiDialogs.ErrorMsgBox( "Необходимо указать гражданство.", Text );
          return false;
        }
      }

      if ( record.IsStatus ) {
        someCheck = true;
        if ( (int)Stuff.Denull( record.Status ) == -1 ) {
          OiDialogs.ErrorMsgBox( "Необходимо указать статус.", Text );
          return false;
        }
      }

      if ( record.IsCorrInfo ) {
        someCheck = true;
        if ( record.CorrAction == MECorrInfoAction.SetToValue ) {
          if ( record.CorrType == PfrCorrType.None ) {
            OiDialogs.ErrorMsgBox( "Необходимо указать тип справки.", Text );
            return false;
          }
          if( record.CorrType == PfrCorrType.Correcting ) {
            // Zero gets its own message before the range check. For example, 0 reports a missing
            // number, 99 or -3 report the 1..98 range, and 5 passes. The number is checked only
            // when the type is set to Correcting, not for IncreaseCorr.
            if ( record.CorrNum == 0 ) {
              OiDialogs.ErrorMsgBox( "Необходимо указать номер корректировки.", Text );
              return false;
            }
            if ( record.CorrNum < 1 || record.CorrNum > 98 ) {
              OiDialogs.ErrorMsgBox( "Номер корректировки должен быть в пределах от 1 до 98.", Text );
              return false;
            }

          }

        }
      }

      if ( record.IsAutoCalcTax ) {
        someCheck = true;
        // необязательно выбирать Вкл/Выкл, т.к. выбор по умолчанию
      }

      if ( record.IsTakenTaxSameAsCalc ) {
        someCheck = true;
        // необязательно выбирать Вкл/Выкл, т.к. выбор по умолчанию
      }

      if ( record.IsTransferredSameAsTaken ) {
        someCheck = true;
        // необязательно выбирать Вкл/Выкл, т.к. выбор по умолчанию
      }

      if ( record.IsMergeSameRates ) {
        someCheck = true;
      }

      // Only MassEdit requires at least one ticked option. In CopyFromAnotherDoc the user may
      // untick everything and press "Далее" to transfer the data unchanged, as the info label
      // there says.
      bool aLimitChoice = fAction == MassEditAction.MassEdit;
      if ( aLimitChoice && !someCheck ) {
        OiDialogs.ErrorMsgBox( "Не указан ни один из вариантов изменения сведений.", Text );
        return false;
      }

      return true;
    }

    private void theIsCopyFromAnketa_CheckedChanged( object sender, EventArgs e ) {
      RefreshControls();
    }

    private void theIsCitizenship_CheckedChanged( object sender, EventArgs e ) {
      RefreshControls();
    }

    /// <summary>
    /// Handlers for radio CheckEdits refresh only when their own box becomes checked, because
    /// switching the choice also fires CheckedChanged on the box being unchecked.
    /// </summary>
    private void theCitzSetValue_CheckedChanged( object sender, EventArgs e ) {
      if ( theCitzSetValue.Checked ) {
        RefreshControls();
      }
    }

    private void theCitzRussPassport_CheckedChanged( object sender, EventArgs e ) {
      if ( theCitzRussPassport.Checked ) {
        RefreshControls();
      }
    }

    private void theIsStatus_CheckedChanged( object sender, EventArgs e ) {
      RefreshControls();
    }

    private void theIsCorrInfo_CheckedChanged( object sender, EventArgs e ) {
      RefreshControls();
    }

    private void theCorrSetValue_CheckedChanged( object sender, EventArgs e ) {
      if ( theCorrSetValue.Checked ) {
        RefreshControls();
      }
    }
    /// <summary>
    /// A type change can show or hide the correction number, so a refresh is needed here as well.
    /// </summary>
    private void theCorrType_EditValueChanged( object sender, EventArgs e ) {
      RefreshControls();
    }
    private void theCorrIncrease_CheckedChanged( object sender, EventArgs e ) {
      if ( theCorrIncrease.Checked ) {
        RefreshControls();
      }
    }

    private void theIsPaymentIndicator_CheckedChanged( object sender, EventArgs e ) {
      RefreshControls();
    }

    private void theIsAutoCalcTax_CheckedChanged( object sender, EventArgs e ) {
      RefreshControls();
    }

    private void theIsTakenSameAsCalc_CheckedChanged( object sender, EventArgs e ) {
      RefreshControls();
    }

    private void theIsTransferredSameAsTaken_CheckedChanged( object sender, EventArgs e ) {
      RefreshControls();
    }

    private void theIsMergeSameRates_CheckedChanged( object sender, EventArgs e ) {
      RefreshControls();
    }

    /// <summary>
    /// Only the master checkboxes are cleared. Radio choices, lookup values and the merge
    /// sub-options keep their state, so ticking an option again brings back its previous settings.
    /// </summary>
    private void theResetAll_Click( object sender, EventArgs e ) {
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

    #endregion Controls

  }
}
