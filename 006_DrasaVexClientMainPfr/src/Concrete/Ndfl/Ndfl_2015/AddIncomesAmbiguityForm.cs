/*
 * Runs a modal dialog that asks how to resolve collisions when new income records match existing
 * ones: one radio set picks the income action, the other the deduct action. IntExecute restores
 * the last saved choice, falls back to the values already in fParams and then to the first allowed
 * action, checks the matching radios and enables only the allowed ones. Which deduct actions are
 * allowed depends on the income radio currently checked, so checking any radio re-runs
 * RefreshControls. On OK the form is validated, the choices are written back into fParams and
 * saved to dialog settings. A counter suspends RefreshControls while several radios are being
 * changed together.
 */
#region Using directives
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
#endregion

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
  {
  public partial class AddIncomesAmbiguityForm : XtraForm
    {
    /// <summary>
    /// Key passed to SettingsStorage.DialogSettings; the chosen actions are saved under it and read
    /// back on the next run.
    /// </summary>
    private const String cFormName = "NdflAddIncomesAmbiguityForm";
    /// <summary>
    /// Order matters for GetFirstAllowedIncomeAction. Cancel comes first and IsIncomeActionAllowed
    /// accepts it in every case, so the income fallback is always Cancel.
    /// </summary>
    private static readonly EnAddIncomeAbigutyActionForIncome[] cAllIncomeActions = {
      EnAddIncomeAbigutyActionForIncome.Cancel,
      EnAddIncomeAbigutyActionForIncome.ForceAppend,
      EnAddIncomeAbigutyActionForIncome.AddSum,
      EnAddIncomeAbigutyActionForIncome.ReplaceSum,
      EnAddIncomeAbigutyActionForIncome.DontChangeSum,
      EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList,
      };

    /// <summary>
    /// Order matters for GetFirstAllowedDeductAction. With a deduct collision, Cancel comes first
    /// and is picked. Without one, only ForceAppend and ReplaceDeductsList are allowed, so
    /// ForceAppend is picked.
    /// </summary>
    private static readonly EnAddIncomeAbigutyActionForDeduct[] cAllDeductActions = {
      EnAddIncomeAbigutyActionForDeduct.Cancel,
      EnAddIncomeAbigutyActionForDeduct.ForceAppend,
      EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList,
      EnAddIncomeAbigutyActionForDeduct.AddSum,
      EnAddIncomeAbigutyActionForDeduct.ReplaceSum,
      EnAddIncomeAbigutyActionForDeduct.DontChangeSum,
      EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList,
      };

    /// <summary>
    /// Nesting counter for LockRefresh/UnlockRefresh; RefreshControls does nothing while it is
    /// above zero.
    /// </summary>
    private Int32 fRefreshLocksCount;

    /// <summary>
    /// Supplies Residentship, Rate, Deducts and the starting actions, and receives the chosen
    /// AmbigIncome and AmbigDeduct on OK.
    /// </summary>
    private AddIncomesParams fParams;
    private Boolean fHasIncomeCollision;
    private Boolean fHasDeductCollision;
    /// <summary>
    /// When false, the income ForceAppend option is disabled and rejected on OK.
    /// </summary>
    private Boolean fIsIncomingCollisionsAllowed;
    /// <summary>
    /// Used only to choose the label of theDedForceAppend when there is no deduct collision.
    /// </summary>
    private Boolean fIsDeductsEmpty;

    /// <summary>
    /// Returns true only when the user confirmed a valid choice; the using block disposes the form
    /// either way.
    /// </summary>
    internal static Boolean Execute(AddIncomesParams aParams, Boolean aHasIncomeCollision, Boolean aHasDeductCollision)
      {
      using (var c = new AddIncomesAmbiguityForm())
        {
        return c.IntExecute(aParams, aHasIncomeCollision, aHasDeductCollision);
        }
      }

    /// <summary>
    /// The fields must be set before RestorePersistent, because the allowance checks it calls read
    /// fIsIncomingCollisionsAllowed and fHasDeductCollision.
    /// </summary>
    private Boolean IntExecute(AddIncomesParams aParams, Boolean aHasIncomeCollision, Boolean aHasDeductCollision)
      {
      fHasIncomeCollision = aHasIncomeCollision;
      fHasDeductCollision = aHasDeductCollision;
      fParams = aParams;
      fIsIncomingCollisionsAllowed = NdflDicts.IsIncomingCollisionsAllowed(fParams.Residentship, fParams.Rate);
      fIsDeductsEmpty = fParams.Deducts.Count == 0;
      RestorePersistent();
      DistributeValues();
      RefreshControls();

      // The Cancel button returns DialogResult.Cancel directly, so neither fParams nor the stored
      // settings change on cancel.
      var c = ShowDialog();
      if (c == DialogResult.OK)
        {
        AssembleValues();
        StorePersistent();
        return true;
        }
      return false;
      }

    /// <summary>
    /// Private, so the form is only created through Execute. The counter stays raised while
    /// InitializeComponent wires the CheckedChanged handlers, which keeps RefreshControls from
    /// running on half-built controls.
    /// </summary>
    private AddIncomesAmbiguityForm()
      {
      fRefreshLocksCount++;
      InitializeComponent();
      fRefreshLocksCount--;
      }

    private void StorePersistent()
      {
      using (var c = SettingsStorage.DialogSettings(cFormName))
        {
        c.SetValue("AmbigIncome", (Int32) fParams.AmbigIncome);
        c.SetValue("AmbigDeduct", (Int32) fParams.AmbigDeduct);
        }
      }

    /// <summary>
    /// Fallback chain per action: stored value, then the value in fParams, then the first allowed
    /// one. Deducts are checked with aConsiderIncomeAction false because no radio is set yet.
    /// Example: a stored deduct AddSum with no deduct collision is rejected; if fParams also holds
    /// AddSum, the result is ForceAppend.
    /// </summary>
    private void RestorePersistent()
      {
      LockRefresh();
      using (var c = SettingsStorage.DialogSettings(cFormName))
        {
        // GetInt defaults to the current fParams value, so a missing setting falls straight
        // through to it.
        var a1 = (EnAddIncomeAbigutyActionForIncome) c.GetInt("AmbigIncome", (Int32) fParams.AmbigIncome);
        if (!IsIncomeActionAllowed(a1))
          a1 = fParams.AmbigIncome;
        if (!IsIncomeActionAllowed(a1))
          a1 = GetFirstAllowedIncomeAction();

        var a2 = (EnAddIncomeAbigutyActionForDeduct) c.GetInt("AmbigDeduct", (Int32) fParams.AmbigDeduct);
        if (!IsDeductActionAllowed(a2, false))
          a2 = fParams.AmbigDeduct;
        if (!IsDeductActionAllowed(a2, false))
          a2 = GetFirstAllowedDeductAction(false);

        fParams.AmbigIncome = a1;
        fParams.AmbigDeduct = a2;
        }
      UnlockRefresh();
      }

    /// <summary>
    /// Sets the title and the ForceAppend deduct label from the collision state, then checks the
    /// radios.
    /// </summary>
    private void DistributeValues()
      {
      LockRefresh();
      if (fHasDeductCollision)
        {
        theTitle.Text = "В списке доходов уже имеются записи, содержащие в том же месяце тот же код дохода и вычета. " +
          "Что делать с такими записями?";
        theDedForceAppend.Text = "Добавить указанные вычеты в список; при совпадении кодов вычетов - добавлять вычеты, несмотря на совпадение";
        }
      else
        {
        theTitle.Text = "В списке доходов уже имеются записи, содержащие в том же месяце тот же код дохода. " +
          "Что делать с такими записями?";
        if (fIsDeductsEmpty)
          theDedForceAppend.Text = "Не изменять имеющийся список вычетов в этом доходе";
        else
          theDedForceAppend.Text = "Добавить указанные вычеты в список";
        }

      // Income must be set first: EnsureAllowed for deducts with true reads the income radios
      // through GetIncomeAction. If income is Cancel, no deduct action passes and the deduct
      // fallback also ends as Cancel.
      SetIncomeAction(EnsureAllowed(fParams.AmbigIncome));
      SetDeductAction(EnsureAllowed(fParams.AmbigDeduct, true));
      UnlockRefresh();
      }

    private void AssembleValues()
      {
      fParams.AmbigIncome = GetIncomeAction();
      fParams.AmbigDeduct = GetDeductAction();
      }

    /// <summary>
    /// Only toggles Enabled and never changes Checked, so a checked radio can end up disabled.
    /// ValidateForm catches that case on OK.
    /// </summary>
    private void RefreshControls()
      {
      if (!IsRefreshLocked())
        {
        theIncForceAppend.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.ForceAppend);
        theIncAddSum.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.AddSum);
        theIncCancel.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.Cancel);
        theIncReplaceSum.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.ReplaceSum);
        theIncDontChangeIncomesList.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList);
        theIncDontChangeSum.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.DontChangeSum);

        theDedAddSum.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.AddSum, true);
        theDedCancel.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.Cancel, true);
        theDedDontChangeSum.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.DontChangeSum, true);
        theDedForceAppend.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.ForceAppend, true);
        theDedReplaceAllList.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList, true);
        theDedReplaceSum.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.ReplaceSum, true);
        theDedSkipAllList.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList, true);
        }
      }

    private void LockRefresh()
      {
      fRefreshLocksCount++;
      }

    /// <summary>
    /// Each LockRefresh must be paired with one call here; the refresh runs once, when the
    /// outermost lock is released.
    /// </summary>
    private void UnlockRefresh()
      {
      fRefreshLocksCount--;
      if (fRefreshLocksCount == 0)
        RefreshControls();
      }

    private Boolean IsRefreshLocked()
      {
      return fRefreshLocksCount > 0;
      }

    /// <summary>
    /// The dialog closes with OK only after validation passes; otherwise it stays open and shows
    /// the error.
    /// </summary>
    private void theOK_Click(Object sender, EventArgs e)
      {
      if (ValidateForm())
        {
        DialogResult = DialogResult.OK;
        Close();
        }
      }

    /// <summary>
    /// The deduct check fails only if some deduct action is allowed at all. When income is Cancel
    /// or DontChangeIncomesList, none are allowed, so any deduct radio passes.
    /// </summary>
    private Boolean ValidateForm()
      {
      if (!IsIncomeActionAllowed(GetIncomeAction()))
        {
        OiDialogs.ErrorMsgBox("Выбранное действие с записью о доходах не является допустимым.", Text);
        return false;
        }
      if (!IsDeductActionAllowed(GetDeductAction(), true) && IsAnyDeductActionAllowed(true))
        {
        OiDialogs.ErrorMsgBox("Выбранное действие с записями о вычетах не является допустимым.", Text);
        return false;
        }
      return true;
      }

    /// <summary>
    /// Returns the first checked radio in this order; if none is checked, it returns Cancel.
    /// </summary>
    private EnAddIncomeAbigutyActionForIncome GetIncomeAction()
      {
      if (theIncForceAppend.Checked)
        return EnAddIncomeAbigutyActionForIncome.ForceAppend;
      if (theIncAddSum.Checked)
        return EnAddIncomeAbigutyActionForIncome.AddSum;
      if (theIncCancel.Checked)
        return EnAddIncomeAbigutyActionForIncome.Cancel;
      if (theIncReplaceSum.Checked)
        return EnAddIncomeAbigutyActionForIncome.ReplaceSum;
      if (theIncDontChangeIncomesList.Checked)
        return EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList;
      if (theIncDontChangeSum.Checked)
        return EnAddIncomeAbigutyActionForIncome.DontChangeSum;

      return EnAddIncomeAbigutyActionForIncome.Cancel;
      }

    /// <summary>
    /// Assigns every radio, so exactly one is checked when aValue matches one of the six.
    /// </summary>
    private void SetIncomeAction(EnAddIncomeAbigutyActionForIncome aValue)
      {
      theIncAddSum.Checked = aValue == EnAddIncomeAbigutyActionForIncome.AddSum;
      theIncCancel.Checked = aValue == EnAddIncomeAbigutyActionForIncome.Cancel;
      theIncDontChangeIncomesList.Checked = aValue == EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList;
      theIncDontChangeSum.Checked = aValue == EnAddIncomeAbigutyActionForIncome.DontChangeSum;
      theIncForceAppend.Checked = aValue == EnAddIncomeAbigutyActionForIncome.ForceAppend;
      theIncReplaceSum.Checked = aValue == EnAddIncomeAbigutyActionForIncome.ReplaceSum;
      }

    private EnAddIncomeAbigutyActionForDeduct GetDeductAction()
      {
      if (theDedAddSum.Checked)
        return EnAddIncomeAbigutyActionForDeduct.AddSum;
      if (theDedCancel.Checked)
        return EnAddIncomeAbigutyActionForDeduct.Cancel;
      if (theDedDontChangeSum.Checked)
        return EnAddIncomeAbigutyActionForDeduct.DontChangeSum;
      if (theDedForceAppend.Checked)
        return EnAddIncomeAbigutyActionForDeduct.ForceAppend;
      if (theDedReplaceAllList.Checked)
        return EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList;
      if (theDedReplaceSum.Checked)
        return EnAddIncomeAbigutyActionForDeduct.ReplaceSum;
      if (theDedSkipAllList.Checked)
        return EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList;

      return EnAddIncomeAbigutyActionForDeduct.Cancel;
      }

    private void SetDeductAction(EnAddIncomeAbigutyActionForDeduct aValue)
      {
      theDedAddSum.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.AddSum;
      theDedCancel.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.Cancel;
      theDedDontChangeSum.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.DontChangeSum;
      theDedForceAppend.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.ForceAppend;
      theDedReplaceAllList.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList;
      theDedReplaceSum.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.ReplaceSum;
      theDedSkipAllList.Checked = aValue == EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList;
      }

    /// <summary>
    /// Only ForceAppend is conditional; every other income action is always allowed.
    /// </summary>
    private Boolean IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome aAction)
      {
      switch (aAction)
        {
        case EnAddIncomeAbigutyActionForIncome.ForceAppend:
          return fIsIncomingCollisionsAllowed;
        default:
          return true;
        }
      }

    private EnAddIncomeAbigutyActionForIncome GetFirstAllowedIncomeAction()
      {
      foreach (var xAction in cAllIncomeActions)
        {
        if (IsIncomeActionAllowed(xAction))
          return xAction;
        }
      return EnAddIncomeAbigutyActionForIncome.Cancel;
      }

    private EnAddIncomeAbigutyActionForIncome EnsureAllowed(EnAddIncomeAbigutyActionForIncome aAction)
      {
      if (IsIncomeActionAllowed(aAction))
        return aAction;

      return GetFirstAllowedIncomeAction();
      }

    /// <summary>
    /// With aConsiderIncomeAction, an income choice of Cancel or DontChangeIncomesList blocks every
    /// deduct action. Otherwise, a deduct collision allows all seven actions. Without a collision,
    /// only ForceAppend and ReplaceDeductsList are allowed.
    /// </summary>
    private Boolean IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct aAction, Boolean aConsiderIncomeAction)
      {
      // The Cancel default is only a placeholder; it is never read when aConsiderIncomeAction is
      // false.
      var incomeAction = EnAddIncomeAbigutyActionForIncome.Cancel;
      if(aConsiderIncomeAction)
        incomeAction = GetIncomeAction();

      if (aConsiderIncomeAction)
        {
        switch (incomeAction)
          {
          case EnAddIncomeAbigutyActionForIncome.Cancel:
          case EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList:
            return false;
          default:
            break;
          }
        }

      if (fHasDeductCollision)
        return true;

      switch (aAction)
        {
        case EnAddIncomeAbigutyActionForDeduct.ForceAppend:
        case EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList:
          return true;
        default:
          return false;
        }
      }

    /// <summary>
    /// Lets ValidateForm tell a wrong deduct choice apart from a state in which no deduct choice
    /// matters.
    /// </summary>
    private Boolean IsAnyDeductActionAllowed(Boolean aConsiderIncomeAction)
      {
      foreach (var xAction in cAllDeductActions)
        {
        if (IsDeductActionAllowed(xAction, aConsiderIncomeAction))
          return true;
        }
      return false;
      }

    /// <summary>
    /// Returns Cancel when nothing is allowed, e.g. when the income radio is Cancel and
    /// aConsiderIncomeAction is true.
    /// </summary>
    private EnAddIncomeAbigutyActionForDeduct GetFirstAllowedDeductAction(Boolean aConsiderIncomeAction)
      {
      foreach (var xAction in cAllDeductActions)
        {
        if (IsDeductActionAllowed(xAction, aConsiderIncomeAction))
          return xAction;
        }
      return EnAddIncomeAbigutyActionForDeduct.Cancel;
      }

    /// <summary>
    /// Keeps aAction if it passes the same test used for enabling; otherwise substitutes the first
    /// allowed action.
    /// </summary>
    private EnAddIncomeAbigutyActionForDeduct EnsureAllowed(EnAddIncomeAbigutyActionForDeduct aAction, Boolean aConsiderIncomeAction)
      {
      if (IsDeductActionAllowed(aAction, aConsiderIncomeAction))
        return aAction;

      return GetFirstAllowedDeductAction(aConsiderIncomeAction);
      }

    /// <summary>
    /// Reacts only to the radio becoming checked. The previously checked radio also raises
    /// CheckedChanged when it clears, so this gives one refresh per switch.
    /// </summary>
    private void IncomesCheckedChanged(Object sender, EventArgs e)
      {
      var a1 = sender as CheckEdit;
      if (a1 != null && a1.Checked)
        RefreshControls();
      }

    /// <summary>
    /// Same filter as for incomes. The deduct allowance rules do not read the deduct choice, so
    /// this refresh only repeats the current state.
    /// </summary>
    private void DeductsCheckedChanged(Object sender, EventArgs e)
      {
      var a1 = sender as CheckEdit;
      if (a1 != null && a1.Checked)
        RefreshControls();
      }
    }
  }
