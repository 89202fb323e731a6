/*
 * Shows a modal dialog with a code fetched from SolverRequest and accepts the answer the user
 * types for it. Execute creates and disposes the form inside OiDialogs.ExecuteDialogSafe, and
 * IntExecute fills in the message, the optional title and the code before showing the dialog.
 * IntExecute returns true only when the dialog closes with OK, and theOK_Click closes it with OK
 * only after ValidateForm has had the answer accepted by CheckASUAnswer. fRefreshing routes every
 * refresh through IntRefreshControls.
 */
using System;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DevExpress.XtraEditors;


namespace DrasaVex.Client.Solver.Common
{
  internal partial class ASUCodeForm : XtraForm
  {
    private const string cFormName = "ASUCodeForm";

    private readonly SuspendableAction fRefreshing;
    /// <summary>
    /// Holds the code shown in theCode, so that ValidateForm checks the answer against the same
    /// code the user read out.
    /// </summary>
    private string fCode;


    public static bool Execute(string aMessage, string aTitle = null)
    {
      return OiDialogs.ExecuteDialogSafe<bool>(() => 
      { 
        using (ASUCodeForm tForm = new ASUCodeForm()) 
          return tForm.IntExecute(aMessage, aTitle); 
      });
    }


    bool IntExecute(string aMessage, string aTitle)
    {
      this.RestorePersistent();

      theMessage.Text = aMessage;

      if (Stuff.NotNullOrEmpty(aTitle))
      {
        this.Text = aTitle;
      }

      // A new code is requested each time the dialog is opened.
      fCode = new SolverRequest().GetASUCode();
      theCode.EditValue = fCode;
      
      RefreshControls();
      DialogResult tResult = ShowDialog();

      if (tResult == DialogResult.OK)
      {
        AssembleValues();
        this.StorePersistent();
        return true;
      }
      else
      {
        return false;
      }
    }


    //
    // Restore and Store Persistent Values of Form State
    //


    ASUCodeForm()
    {
      // The action is created suspended and only unsuspended after InitializeComponent has built
      // the controls.
      fRefreshing = new SuspendableAction(IntRefreshControls);
      fRefreshing.Suspend();

      InitializeComponent();

      fRefreshing.Unsuspend();
    }


    void StorePersistent()
    {
      using (SettingsStorage tStorage = SettingsStorage.DialogSettings(cFormName))
      {
      }
    }

    void RestorePersistent()
    {
      fRefreshing.Suspend();

      using (SettingsStorage tStorage = SettingsStorage.DialogSettings(cFormName))
      {
      }

      fRefreshing.Unsuspend();
    }


    void DistributeValues()
    {
      fRefreshing.Suspend();

      fRefreshing.Unsuspend();
    }


    void AssembleValues()
    {
    }


    //
    // Refresh Controls
    //


    void RefreshControls()
    {
      fRefreshing.DoAction();
    }


    void IntRefreshControls()
    {
    }


    private void theOK_Click(object sender, EventArgs e)
    {
      if (this.ValidateForm())
      {
        // Setting OK here makes ShowDialog in IntExecute return OK.
        DialogResult = DialogResult.OK;
        Close();
      }
    }


    bool ValidateForm()
    {
      // The answer is trimmed first, so input made only of spaces is treated as empty.
      string tAnswer = Stuff.XTrim(theAnswer.Text);
      if (Stuff.IsNullOrEmpty(tAnswer))
      {
        OiDialogs.ErrorMsgBox("Необходимо ввести ответ на приведенный код.", this.Text);
        return false;
      }

      // A rejected answer leaves the dialog open with fCode unchanged, so the user can try again
      // against the same code.
      if (!new SolverRequest().CheckASUAnswer(fCode, tAnswer))
      {
        OiDialogs.ErrorMsgBox("Введенный ответ содержит ошибку или не соответствует коду.", this.Text);
        return false;
      }

      return true;
    }
  }
}
