/*
 * Shows a modal dialog that asks what to do when incomes being added collide with records already
 * in the list: one radio set picks the income action and another picks the deduction action.
 * Execute builds the form, and IntExecute stores the collision flags, restores the last saved
 * choice, puts it into the radio buttons and shows the dialog. On OK the selection is written back
 * into the caller's AddIncomesParams and saved. A lock counter stops RefreshControls from running
 * during batch updates. Which deduction options are enabled depends on the income option currently
 * checked, so every radio change triggers a refresh.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024 {
  public partial class AddIncomesAmbiguityForm : XtraForm {

    /// <summary>
    /// Settings key under which the two chosen actions are kept between runs of the dialog.
    /// </summary>
    private const string cFormName = "NdflAddIncomesAmbiguityForm";

    /// <summary>
    /// Order matters, because GetFirstAllowedIncomeAction returns the first entry that passes
    /// IsIncomeActionAllowed. Only ForceAppend can fail that check, so the scan returns Cancel.
    /// </summary>
    private static readonly EnAddIncomeAbigutyActionForIncome[] cAllIncomeActions = new EnAddIncomeAbigutyActionForIncome[] { 
        EnAddIncomeAbigutyActionForIncome.Cancel,
        EnAddIncomeAbigutyActionForIncome.ForceAppend,
        EnAddIncomeAbigutyActionForIncome.AddSum,
        EnAddIncomeAbigutyActionForIncome.ReplaceSum, 
        EnAddIncomeAbigutyActionForIncome.DontChangeSum,
        EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList
      }; 

    /// <summary>
    /// Scanned in this order by GetFirstAllowedDeductAction. Without a deduction collision, Cancel
    /// is rejected and ForceAppend comes first. With a collision and the income action ignored,
    /// Cancel is returned.
    /// </summary>
    private static readonly EnAddIncomeAbigutyActionForDeduct[] cAllDeductActions = new EnAddIncomeAbigutyActionForDeduct[] {
        EnAddIncomeAbigutyActionForDeduct.Cancel,
        EnAddIncomeAbigutyActionForDeduct.ForceAppend,
        EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList,
        EnAddIncomeAbigutyActionForDeduct.AddSum,
        EnAddIncomeAbigutyActionForDeduct.ReplaceSum,
        EnAddIncomeAbigutyActionForDeduct.DontChangeSum,
        EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList
      };

    /// <summary>
    /// A counter rather than a flag, so nested LockRefresh/UnlockRefresh pairs work.
    /// RefreshControls runs only when the outermost unlock brings it back to zero.
    /// </summary>
    private int fRefreshLocksCount;
    private AddIncomesParams fParams;
    private bool fHasIncomeCollision;
    private bool fHasDeductCollision;
    /// <summary>
    /// Taken from the residentship and rate in the params. It gates only the income ForceAppend
    /// option.
    /// </summary>
    private bool fIsIncomingCollisionsAllowed;
    /// <summary>
    /// Used only to choose the caption of theDedForceAppend when there is no deduction collision.
    /// </summary>
    private bool fIsDeductsEmpty;


    /// <summary>
    /// Returns true only when the user confirms with OK. The chosen actions come back through
    /// aParams.AmbigIncome and aParams.AmbigDeduct, and the form is disposed by the using block.
    /// </summary>
    internal static bool Execute(AddIncomesParams aParams, bool aHasIncomeCollision, bool aHasDeductCollision) {
      using(AddIncomesAmbiguityForm form = new AddIncomesAmbiguityForm())
        return form.IntExecute(aParams, aHasIncomeCollision, aHasDeductCollision);
    } // Execute


    /// <summary>
    /// The fields must be set before RestorePersistent, because the Is*Allowed checks read them.
    /// </summary>
    private bool IntExecute(AddIncomesParams aParams, bool aHasIncomeCollision, bool aHasDeductCollision) {
      fHasIncomeCollision     = aHasIncomeCollision;
      fHasDeductCollision     = aHasDeductCollision;
      fParams = aParams;
      fIsIncomingCollisionsAllowed = Dicts.NdflDicts.IsIncomingCollisionsAllowed(fParams.Residentship, fParams.Rate);
      fIsDeductsEmpty = fParams.Deducts.Count == 0;

      RestorePersistent();
      DistributeValues();

      RefreshControls();

      DialogResult res = ShowDialog();

      // Even when false is returned, aParams already holds the values that RestorePersistent wrote
      // into it.
      if (res == DialogResult.OK) {
        AssembleValues();
        StorePersistent();

        return true;
      } else
        return false;
    } // IntExecute

    
    /// <summary>
    /// Keeps the CheckedChanged events raised while the designer code builds the form from
    /// refreshing before IntExecute has set any state.
    /// </summary>
    private AddIncomesAmbiguityForm() {
      fRefreshLocksCount++;
      InitializeComponent();
      fRefreshLocksCount--;
    } // AddIncomesAmbiguityForm


    private void StorePersistent() {
      using(SettingsStorage st = SettingsStorage.DialogSettings(cFormName)) {
        // Enums are stored as ints, and RestorePersistent casts them back.
        st.SetValue("AmbigIncome", (int)fParams.AmbigIncome);
        st.SetValue("AmbigDeduct", (int)fParams.AmbigDeduct);
      }
    } // StorePersistent


    /// <summary>
    /// Each action falls back in three steps: the saved value, then the caller's value, then the
    /// first allowed one. For example, if ForceAppend is saved but collisions are not allowed, and
    /// the caller also passed ForceAppend, the result is Cancel. Deduction actions are checked
    /// without the income action, because the radio buttons are not set yet at this point.
    /// </summary>
    private void RestorePersistent() {
      LockRefresh();

      using(SettingsStorage st = SettingsStorage.DialogSettings(cFormName)) {
        EnAddIncomeAbigutyActionForIncome ambigIncome = (EnAddIncomeAbigutyActionForIncome)st.GetInt("AmbigIncome", (int)fParams.AmbigIncome);
        if (!IsIncomeActionAllowed(ambigIncome))
          ambigIncome = fParams.AmbigIncome;

        if (!IsIncomeActionAllowed(ambigIncome))
          ambigIncome = GetFirstAllowedIncomeAction();
 
        EnAddIncomeAbigutyActionForDeduct ambigDeduct = (EnAddIncomeAbigutyActionForDeduct)st.GetInt("AmbigDeduct", (int)fParams.AmbigDeduct);
        if (!IsDeductActionAllowed(ambigDeduct, false))
          ambigDeduct = fParams.AmbigDeduct;

        if (!IsDeductActionAllowed(ambigDeduct, false))
          ambigDeduct = GetFirstAllowedDeductAction(false);
 
        fParams.AmbigIncome = ambigIncome;
        fParams.AmbigDeduct = ambigDeduct;
      }

      UnlockRefresh();
    } // RestorePersistent


    private void DistributeValues() {
      LockRefresh();

      // With a deduction collision, the title and the ForceAppend caption mention both codes.
      // Otherwise the ForceAppend caption depends on whether the caller supplied any deductions.
      if (fHasDeductCollision) {
        theTitle.Text = "В списке доходов уже имеются записи, содержащие в том же месяце тот же код дохода и вычета. Что делать с такими записями?";
        theDedForceAppend.Text = "Добавить указанные вычеты в список; при совпадении кодов вычетов - добавлять вычеты, несмотря на совпадение";
      } else {
        theTitle.Text = "В списке доходов уже имеются записи, содержащие в том же месяце тот же код дохода. Что делать с такими записями?";
        if (fIsDeductsEmpty)
          theDedForceAppend.Text = "Не изменять имеющийся список вычетов в этом доходе";
        else
          theDedForceAppend.Text = "Добавить указанные вычеты в список";
      }

      // The income radio must be set first, because the deduction check below reads the checked
      // income option. If that option is Cancel, no deduction action is allowed, and the fallback
      // Cancel gets checked even though its button will be disabled.
      SetIncomeAction(EnsureAllowed(fParams.AmbigIncome));
      SetDeductAction(EnsureAllowed(fParams.AmbigDeduct, true));

      UnlockRefresh();
    } // DistributeValues


    private void AssembleValues() {
      fParams.AmbigIncome = GetIncomeAction();
      fParams.AmbigDeduct = GetDeductAction();
    } // AssembleValues


    /// <summary>
    /// Enables each radio button according to the allow rules. With income Cancel or
    /// DontChangeIncomesList checked, every deduction button is disabled.
    /// </summary>
    private void RefreshControls() {
      if (IsRefreshLocked()) 
        return;

  //  Ambiguity of Incomes
      theIncForceAppend.Enabled  = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.ForceAppend);
      theIncAddSum.Enabled       = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.AddSum);
      theIncCancel.Enabled       = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.Cancel);
      theIncReplaceSum.Enabled   = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.ReplaceSum);
      theIncDontChangeIncomesList.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList);
      theIncDontChangeSum.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.DontChangeSum);

  //  Ambiguity of Deducts
      theDedAddSum.Enabled            = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.AddSum, true);
      theDedCancel.Enabled            = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.Cancel, true);
      theDedDontChangeSum.Enabled     = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.DontChangeSum, true);   
      theDedForceAppend.Enabled       = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.ForceAppend, true);    
      theDedReplaceAllList.Enabled    = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList, true);    
      theDedReplaceSum.Enabled        = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.ReplaceSum, true);    
      theDedSkipAllList.Enabled       = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList, true);    
    } // RefreshControls


    private void LockRefresh() {
      fRefreshLocksCount++;
    } // LockRefresh


    /// <summary>
    /// A refresh happens once, when the last lock is released, not after each individual change
    /// made while locked.
    /// </summary>
    private void UnlockRefresh() {
      fRefreshLocksCount--;
      if (fRefreshLocksCount == 0) 
        RefreshControls();
    } // UnlockRefresh


    private bool IsRefreshLocked() {
      return fRefreshLocksCount > 0;
    } // IsRefreshLocked


    /// <summary>
    /// theOK has no DialogResult in the designer, so the dialog closes with OK only from here,
    /// after validation passes.
    /// </summary>
    private void theOK_Click(object sender, EventArgs e) {

      if (ValidateForm()) {
        DialogResult = DialogResult.OK;
        Close();
      }
    } // theOK_Click


    private bool ValidateForm() {

      if (!IsIncomeActionAllowed(GetIncomeAction())) {
        OiDialogs.ErrorMsgBox("Выбранное действие с записью о доходах не является допустимым.", Text);
        return false;
      }

      // The deduction check applies only if at least one deduction action is allowed. This way a
      // fully disabled deduction group, for example after income Cancel, does not block OK.
      if (!IsDeductActionAllowed(GetDeductAction(), true) && IsAnyDeductActionAllowed(true)) {
        OiDialogs.ErrorMsgBox("Выбранное действие с записями о вычетах не является допустимым.", Text);
        return false;
      }

      return true;
    } // ValidateForm


    /// <summary>
    /// Reads the first checked button in this fixed order. If none is checked, the result is
    /// Cancel.
    /// </summary>
    private EnAddIncomeAbigutyActionForIncome GetIncomeAction() {
      if (theIncForceAppend.Checked) {
        return EnAddIncomeAbigutyActionForIncome.ForceAppend;
      } else
      if (theIncAddSum.Checked) {
        return EnAddIncomeAbigutyActionForIncome.AddSum;
      } else
      if (theIncCancel.Checked) {
        return EnAddIncomeAbigutyActionForIncome.Cancel;
      } else
      if (theIncReplaceSum.Checked) {
        return EnAddIncomeAbigutyActionForIncome.ReplaceSum;
      } else
      if (theIncDontChangeIncomesList.Checked) {
        return EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList;
      } else
      if (theIncDontChangeSum.Checked) {
        return EnAddIncomeAbigutyActionForIncome.DontChangeSum;
      } 

      return EnAddIncomeAbigutyActionForIncome.Cancel;
    } // GetIncomeAction


    private void SetIncomeAction(EnAddIncomeAbigutyActionForIncome aValue) {
      // Assigns every button, so only the one matching aValue stays checked. A value outside the
      // six leaves all of them unchecked.
      theIncAddSum.Checked = (aValue == EnAddIncomeAbigutyActionForIncome.AddSum);
      theIncCancel.Checked = (aValue == EnAddIncomeAbigutyActionForIncome.Cancel);
      theIncDontChangeIncomesList.Checked = (aValue == EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList);
      theIncDontChangeSum.Checked = (aValue == EnAddIncomeAbigutyActionForIncome.DontChangeSum);
      theIncForceAppend.Checked = (aValue == EnAddIncomeAbigutyActionForIncome.ForceAppend);
      theIncReplaceSum.Checked = (aValue == EnAddIncomeAbigutyActionForIncome.ReplaceSum);
    } // SetIncomeAction


    /// <summary>
    /// If no deduction button is checked, the result falls through to Cancel, the same as for
    /// incomes.
    /// </summary>
    private EnAddIncomeAbigutyActionForDeduct GetDeductAction() {
      if (theDedAddSum.Checked) {
        return EnAddIncomeAbigutyActionForDeduct.AddSum;
      } else
      if (theDedCancel.Checked) {
        return EnAddIncomeAbigutyActionForDeduct.Cancel;
      } else
      if (theDedDontChangeSum.Checked) {
        return EnAddIncomeAbigutyActionForDeduct.DontChangeSum;
      } else
      if (theDedForceAppend.Checked) {
        return EnAddIncomeAbigutyActionForDeduct.ForceAppend;
      } else
      if (theDedReplaceAllList.Checked) {
        return EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList;
      } else
      if (theDedReplaceSum.Checked) {
        return EnAddIncomeAbigutyActionForDeduct.ReplaceSum;
      } else
      if (theDedSkipAllList.Checked) {
        return EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList;
      } 

      return EnAddIncomeAbigutyActionForDeduct.Cancel;
    } // GetDeductAction


    private void SetDeductAction(EnAddIncomeAbigutyActionForDeduct aValue) {
      theDedAddSum.Checked              = (aValue == EnAddIncomeAbigutyActionForDeduct.AddSum);
      theDedCancel.Checked              = (aValue == EnAddIncomeAbigutyActionForDeduct.Cancel);
      theDedDontChangeSum.Checked       = (aValue == EnAddIncomeAbigutyActionForDeduct.DontChangeSum);
      theDedForceAppend.Checked         = (aValue == EnAddIncomeAbigutyActionForDeduct.ForceAppend);
      theDedReplaceAllList.Checked      = (aValue == EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList);
      theDedReplaceSum.Checked          = (aValue == EnAddIncomeAbigutyActionForDeduct.ReplaceSum);
      theDedSkipAllList.Checked         = (aValue == EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList);
    } // SetDeductAction
    

    /// <summary>
    /// Only ForceAppend is gated, and only by whether collisions are allowed. Every other value,
    /// including an unknown one, passes.
    /// </summary>
    private bool IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome aAction) {
      switch (aAction) {
        case EnAddIncomeAbigutyActionForIncome.ForceAppend :
          return fIsIncomingCollisionsAllowed;
      }

      return true;
    } // IsIncomeActionAllowed


    private EnAddIncomeAbigutyActionForIncome GetFirstAllowedIncomeAction() {
      foreach(EnAddIncomeAbigutyActionForIncome it in cAllIncomeActions) 
        if (IsIncomeActionAllowed(it)) 
          return it;

      return EnAddIncomeAbigutyActionForIncome.Cancel;
    } // GetFirstAllowedIncomeAction


    private EnAddIncomeAbigutyActionForIncome EnsureAllowed(EnAddIncomeAbigutyActionForIncome aAction) {
      return IsIncomeActionAllowed(aAction) ? aAction : GetFirstAllowedIncomeAction();
    } // EnsureAllowed


    /// <summary>
    /// Rules are applied in order. When the income action is considered, Cancel or
    /// DontChangeIncomesList forbids every deduction action. A deduction collision then allows
    /// every action. Without a collision, only ForceAppend and ReplaceDeductsList pass.
    /// </summary>
    private bool IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct aAction, bool aConsiderIncomeAction) {

      // This default is never read unless aConsiderIncomeAction is true, and in that case it is
      // overwritten.
      EnAddIncomeAbigutyActionForIncome incomeAction = EnAddIncomeAbigutyActionForIncome.Cancel;
      if (aConsiderIncomeAction)
        incomeAction = GetIncomeAction();

      if (aConsiderIncomeAction) {
        switch (incomeAction) {
          case EnAddIncomeAbigutyActionForIncome.Cancel :
          case EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList :
            return false;
        }
      }

      if (fHasDeductCollision) 
        return true;

      switch (aAction) {
        case EnAddIncomeAbigutyActionForDeduct.ForceAppend :
        case EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList : 
          return true;
        default : 
          return false;
      }
    } // IsDeductActionAllowed


    /// <summary>
    /// Used only by ValidateForm to tell "wrong choice" apart from "no choice possible".
    /// </summary>
    private bool IsAnyDeductActionAllowed(bool aConsiderIncomeAction) {
      foreach(EnAddIncomeAbigutyActionForDeduct it in cAllDeductActions) 
        if (IsDeductActionAllowed(it, aConsiderIncomeAction)) 
          return true;

      return false;
    } // IsAnyDeductActionAllowed


    private EnAddIncomeAbigutyActionForDeduct GetFirstAllowedDeductAction(bool aConsiderIncomeAction) {
      foreach(EnAddIncomeAbigutyActionForDeduct it in cAllDeductActions) 
        if (IsDeductActionAllowed(it, aConsiderIncomeAction)) 
          return it;

      // Reached when nothing is allowed, for example when the income action is Cancel and the
      // income action is being considered.
      return EnAddIncomeAbigutyActionForDeduct.Cancel;
    } // GetFirstAllowedDeductAction


    /// <summary>
    /// Overload for deductions. It returns the action unchanged if it is allowed, otherwise the
    /// first allowed one or Cancel.
    /// </summary>
    private EnAddIncomeAbigutyActionForDeduct EnsureAllowed(EnAddIncomeAbigutyActionForDeduct aAction, bool aConsiderIncomeAction) {
      return IsDeductActionAllowed(aAction, aConsiderIncomeAction) ? aAction : GetFirstAllowedDeductAction(aConsiderIncomeAction);
    } // EnsureAllowed

  //  events

    private void IncomesCheckedChanged(object sender, EventArgs e) {
      // Switching radios raises the event for both the button being cleared and the button being
      // checked. Refreshing only for the checked one avoids a second pass.
      CheckEdit edit = sender as CheckEdit;
      if (edit != null && edit.Checked)
        RefreshControls();
    } // IncomesCheckedChanged
    

    private void DeductsCheckedChanged(object sender, EventArgs e) {
      // Deduction choices do not affect any Enabled state, but the same check-only filter keeps
      // the refresh to a single pass.
      CheckEdit edit = sender as CheckEdit;
      if (edit != null && edit.Checked)
        RefreshControls();
    } // DeductsCheckedChanged
    
  
  } // AddIncomesAmbiguityForm
} // DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
