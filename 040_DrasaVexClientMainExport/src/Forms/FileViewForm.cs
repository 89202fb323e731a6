/*
 * Shows a text file in a modal, read-only window after checking that the file exists and, when it
 * is large, asking the user first. Execute checks the path with IsFileViewable, builds the form,
 * and IntExecute loads the decoded text, refreshes the controls and blocks in ShowDialog until the
 * window closes. A refresh-lock counter is shared by the constructor and the
 * LockRefresh/UnlockRefresh pair, and RefreshControls does nothing while that counter is above
 * zero.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Export.Recognizing;

namespace DrasaVex.Client.Main.Export.Forms
{
  public partial class FileViewForm : XtraForm
  {
    const string cFormName = "FileViewForm";

    int fRefreshLocksCount;


    public static void Execute(string aFileName)
    {
      if (!IsFileViewable(aFileName))
      {
        return;
      }

      using (var aForm = new FileViewForm())
      {
        aForm.IntExecute(aFileName);
      }
    }

    static bool IsFileViewable(string aFileName)
    {
      if (!System.IO.File.Exists(aFileName))
      {
        OiDialogs.ErrorMsgBox("Файл " + aFileName + " не найден.", null);
        return false;
      }

      var aLength = (new System.IO.FileInfo(aFileName)).Length;

      // Files over 256 MiB are refused outright; this check comes first, so the confirmation below
      // is never offered for them.
      if (aLength > (long)256 * 1024 * 1024)
      {
        OiDialogs.ErrorMsgBox("Размер файла превышает 256 мегабайт. Используйте специализированные средства просмотра.", null);
        return false;
      }

      if (aLength > (long)16 * 1024 * 1024)
      {
        // Between 16 and 256 MiB the user must confirm; for 17,301,504 bytes the size is shown as
        // 16.5 MB, and answering No cancels the viewing.
        if (!OiDialogs.YesNoMsgBox("Размер файла составляет " + Math.Round(aLength / (1024.0 * 1024.0), 1).ToString() + " МБ. Вы хотите открыть его для просмотра?", null, MessageBoxDefaultButton.Button1))
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Holding a refresh lock while the designer code runs keeps any RefreshControls call from
    /// acting on half-built controls.
    /// </summary>
    FileViewForm()
    {
      fRefreshLocksCount++;
      InitializeComponent();
      fRefreshLocksCount--;
    }

    void IntExecute(string aFileName)
    {
      this.Text = "Файл: " + aFileName;
      LoadFileContent(aFileName);

      RefreshControls();
      // ShowDialog returns only after the window closes, and the form is disposed by the using
      // block in Execute once this method returns.
      this.ShowDialog();

      AssembleValues();
    }

    void LoadFileContent(string aFileName)
    {
      theText.Text = FileEncodingDetector.ReadFileToString(aFileName);
    }

    #region Setup persistent, distribute values, assemble values, refresh controls

    void StorePersistent()
    {
      using (var aDialog = SettingsStorage.DialogSettings(cFormName))
      {
      }
    }

    void RestorePersistent()
    {
      LockRefresh();
      using (var aDialog = SettingsStorage.DialogSettings(cFormName))
      {
      }
      UnlockRefresh();
    }

    void DistributeValues()
    {
      LockRefresh();


      UnlockRefresh();
    }

    void AssembleValues()
    {

    }

    void RefreshControls()
    {
      if (IsRefreshLocked())
      {
        return;
      }
    }

    #endregion

    private void LockRefresh()
    {
      fRefreshLocksCount++;
    }

    /// <summary>
    /// Locks nest, so controls are refreshed once, when the last outstanding lock is released and
    /// the count is back to zero.
    /// </summary>
    private void UnlockRefresh()
    {
      fRefreshLocksCount--;
      if (fRefreshLocksCount == 0)
      {
        RefreshControls();
      }
    }

    private bool IsRefreshLocked()
    {
      return fRefreshLocksCount > 0;
    }

    private void theOK_Click(object sender, EventArgs e)
    {
      if (ValidateForm())
      {
        this.DialogResult = DialogResult.OK;
        Close();
      }
    }

    bool ValidateForm()
    {


      return true;
    }

  }
}
