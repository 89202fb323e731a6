/*
 * Shows a modal dialog where the user ticks which rate and КБК steps to recalculate under the
 * progressive scale, and returns the choice as an EnThresholdSteps flag set inside
 * ThresholdIncomesParams. Execute creates the form and calls IntExecute. IntExecute loads the last
 * saved ticks, shows the dialog, and on OK builds the result and saves the ticks back.
 * GetStepsValue and SetStepsValue map each of the seven check boxes to one flag, and OK closes the
 * dialog only when at least one box is ticked.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
  internal partial class ThresholdIncomesOptionsForm : XtraForm
  {
    #region Create
    public static ThresholdIncomesParams Execute()
    {
      // The form is created and shown inside ExecuteDialogSafe, and the using block disposes it
      // once IntExecute returns.
      return UserInterface.OiDialogs.ExecuteDialogSafe(() =>
                                                       {
                                                         using (var aForm = new ThresholdIncomesOptionsForm())
                                                         {
                                                           ThresholdIncomesParams aResult = aForm.IntExecute();
                                                           return aResult;
                                                         }
                                                       });
    }


    private ThresholdIncomesParams IntExecute()
    {
      // Restoring happens before ShowDialog so the boxes open with the saved choice. Storing
      // happens only after OK, so Cancel leaves the saved setting unchanged and returns null.
      RestorePersistent();
      DistributeValues();
      RefreshControls();
      DialogResult aHint = ShowDialog();
      if (aHint == DialogResult.OK)
      {
        ThresholdIncomesParams aResult = AssembleValues();
        StorePersistent();
        return aResult;
      }
      else
        return null;
    }


    /// <summary>
    /// IntRefreshControls is wrapped in a SuspendableAction, which is held suspended while
    /// InitializeComponent builds the controls.
    /// </summary>
    private ThresholdIncomesOptionsForm()
    {
      fRefreshing = new SuspendableAction(IntRefreshControls);
      fRefreshing.Suspend();
      InitializeComponent();
      fRefreshing.Unsuspend();
    }
    #endregion Create

    #region Constants
    /// <summary>
    /// Key of the dialog's settings storage, where the ticked steps are kept between runs.
    /// </summary>
    private const string cFormName = "NdflThresholdIncomesOptions2025Form";
    #endregion Constants

    #region Methods
    private void StorePersistent()
    {
      using (var aStorage = SettingsStorage.DialogSettings(cFormName))
      {
        aStorage.SetEnum<EnThresholdSteps>("Steps", GetStepsValue());
      }
    }


    private void RestorePersistent()
    {
      fRefreshing.Suspend();
      using (var aStorage = SettingsStorage.DialogSettings(cFormName))
      {
        // If no Steps value is stored, the default given here is used, and the stored int is cast
        // straight to the flag type.
        var aSteps = aStorage.GetInt("Steps", 127);
        SetStepsValue((EnThresholdSteps)aSteps);
      }
      fRefreshing.Unsuspend();
    }


    private void DistributeValues()
    {
      fRefreshing.Suspend();
      fRefreshing.Unsuspend();
    }


    private ThresholdIncomesParams AssembleValues()
    {
      return new ThresholdIncomesParams
               {
                 Steps = GetStepsValue()
               };
    }


    /// <summary>
    /// Starts from 0 and ORs in one flag per ticked box. For example, with only theTd13 and theDivs
    /// ticked the result is Regular_13to15 | Divs_13to15; with nothing ticked it stays 0.
    /// </summary>
    private EnThresholdSteps GetStepsValue()
    {
      EnThresholdSteps aValues = 0;

      if (theTd13.Checked)
        aValues |= EnThresholdSteps.Regular_13to15;

      if (theTd15.Checked)
        aValues |= EnThresholdSteps.Regular_15to18;

      if (theTd18.Checked)
        aValues |= EnThresholdSteps.Regular_18to20;

      if (theTd20.Checked)
        aValues |= EnThresholdSteps.Regular_20to22;

      if (theDivs.Checked)
        aValues |= EnThresholdSteps.Divs_13to15;

      if (theLh61.Checked)
        aValues |= EnThresholdSteps.Lhota61_13to15;

      if (theLh62.Checked)
        aValues |= EnThresholdSteps.Lhota62_13to15;

      return aValues;
    }


    /// <summary>
    /// Ticks each box whose flag is set in aValue and clears every other box, so bits with no
    /// matching box are ignored.
    /// </summary>
    private void SetStepsValue(EnThresholdSteps aValue)
    {
      theTd13.Checked = ((aValue & EnThresholdSteps.Regular_13to15) != 0);
      theTd15.Checked = ((aValue & EnThresholdSteps.Regular_15to18) != 0);
      theTd18.Checked = ((aValue & EnThresholdSteps.Regular_18to20) != 0);
      theTd20.Checked = ((aValue & EnThresholdSteps.Regular_20to22) != 0);

      theDivs.Checked = ((aValue & EnThresholdSteps.Divs_13to15) != 0);

      theLh61.Checked = ((aValue & EnThresholdSteps.Lhota61_13to15) != 0);
      theLh62.Checked = ((aValue & EnThresholdSteps.Lhota62_13to15) != 0);
    }


    private void RefreshControls()
    {
      fRefreshing.DoAction();
    }


    private void IntRefreshControls()
    {
    }


    /// <summary>
    /// An empty selection fails here with an error box, so the dialog stays open.
    /// </summary>
    private bool ValidateForm()
    {
      EnThresholdSteps aSteps = GetStepsValue();
      if (aSteps == 0)
      {
        UserInterface.OiDialogs.ErrorMsgBox("Необходимо указать хотя бы одну ставку-КБК для перерасчета превышения.", Text);
        return false;
      }

      return true;
    }
    #endregion Methods

    #region Event Handlers
    /// <summary>
    /// theOK has no DialogResult of its own, so the dialog closes as OK only through this handler
    /// after validation passes. Cancel closes through the DialogResult set on its button.
    /// </summary>
    private void theOK_Click(object sender, EventArgs e)
    {
      if (ValidateForm())
      {
        DialogResult = DialogResult.OK;
        Close();
      }
    }


    /// <summary>
    /// Both select-all and deselect-all go through SetStepsValue, so only the seven mapped flags
    /// change the boxes.
    /// </summary>
    private void theSelectAll_Click(object sender, EventArgs e)
    {
      SetStepsValue(EnThresholdSteps.All);
    }


    private void theDeselectAll_Click(object sender, EventArgs e)
    {
      SetStepsValue(EnThresholdSteps.None);
    }
    #endregion Event Handlers

    #region Fields
    private readonly SuspendableAction fRefreshing;
    #endregion Fields
  }
}
