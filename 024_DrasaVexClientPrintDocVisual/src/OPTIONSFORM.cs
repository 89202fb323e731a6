/*
 * Loads the print options into the dialog's controls, lets the user edit them or reset them to
 * defaults, and writes them back only when OK is pressed. The options come from two stores:
 * `Options` for the PDF417 and "in work" printing settings, and `RENBERIO.Report.mOIOptions` for
 * the swap-folder settings. `Execute` must run first: it fills the controls and then opens the
 * form modally. OK and Cancel both end the dialog with `Hide`, but only OK saves. Each radio
 * group's index-to-value mapping is written out three times, in `Execute`, `cmdDefault_Click` and
 * `cmdOK_Click`, so reordering the items means changing all three.
 */
namespace DrasaVex.Client.PrintDoc.Visual
{
  internal partial class OptionsForm : DevExpress.XtraEditors.XtraForm
  {
    public OptionsForm()
    {
      InitializeComponent();
      // Replaces the designer caption with one prefixed by the application's product name.
      Text = System.Windows.Forms.Application.ProductName + ": Настройка печати";
    }

    /// <summary>
    /// When aTemporarilyDisable is true, the "in work" frame is hidden, but its stored value is
    /// still loaded and saved on OK. The library check runs again on every call, and in a 64-bit
    /// process it starts an external program.
    /// </summary>
    internal void Execute(bool aTemporarilyDisable = false)
    {
      var lIsTdpLibraryInstalled = IsTdpLibraryInstalled();

      // Widens the PDF417 radio group from its designer width of 224 to 514. When the library is
      // installed, it then spans the frame where the install hint labels, the address and the link
      // button sit.
      theTdpPrinting.Width = thePrintInWorking.Width;
      theTdpPrinting.Visible = lIsTdpLibraryInstalled;

      // The download link and the address are usable only when the library was not found.
      theOpenWebPage.Enabled = !lIsTdpLibraryInstalled;
      theURL.Enabled = !lIsTdpLibraryInstalled;

      thePrintInWorkingFrame.Visible = !aTemporarilyDisable;

      // Any stored value other than the two named ones selects index 2, the "ask when printing"
      // item.
      switch (Options.Get_TdpPrinting())
      {
        case Options.EnB2Pdf417Printing.pprNeverPrint417:
          theTdpPrinting.SelectedIndex = 0;
          break;
        case Options.EnB2Pdf417Printing.pprAlwaysPrint417:
          theTdpPrinting.SelectedIndex = 1;
          break;
        default:
          theTdpPrinting.SelectedIndex = 2;
          break;
      }

      // The stored numbers run opposite to the item order: 2 gives index 0, 1 gives index 1, and 0
      // or any other value gives index 2.
      switch ( Options.Get_PrintWarning_DocumentNotCompleted() )
      {
        case 2:
          thePrintInWorking.SelectedIndex = 0;
          break;
        case 1:
          thePrintInWorking.SelectedIndex = 1;
          break;
        default:
          thePrintInWorking.SelectedIndex = 2;
          break;
      }

      thePathSwapFolderRoot.Text = RENBERIO.Report.mOIOptions.Get_PathSwapFolderRoot();

      // This switch has no default branch, so an unlisted value leaves whatever index the control
      // already had. The same holds for the allow-swapping switch below.
      switch ( RENBERIO.Report.mOIOptions.Get_ClearSwapFolderOption() )
      {
        case RENBERIO.Report.mOIOptions.EnClearSwapFolderOption.ocsfNoClear:
          theClearSwapFolderOption.SelectedIndex = 0;
          break;
        case RENBERIO.Report.mOIOptions.EnClearSwapFolderOption.ocsfBeforeUsing:
          theClearSwapFolderOption.SelectedIndex = 1;
          break;
        case RENBERIO.Report.mOIOptions.EnClearSwapFolderOption.ocsfAfterUsing:
          theClearSwapFolderOption.SelectedIndex = 2;
          break;
      }

      // The page count is shown as plain decimal text. It is parsed and range-checked only in
      // `cmdOK_Click`.
      theMaxCountPageInSwapFile.Text = RENBERIO.Report.mOIOptions.Get_MaxCountPageInSwapFile().ToString();

      switch ( RENBERIO.Report.mOIOptions.Get_AllowSwappingOption() )
      {
        case RENBERIO.Report.mOIOptions.EnAllowSwappingOption.oasNotAllow:
          theAllowSwappingOption.SelectedIndex = 0;
          break;
        case RENBERIO.Report.mOIOptions.EnAllowSwappingOption.oasAllowForTuned:
          theAllowSwappingOption.SelectedIndex = 1;
          break;
        case RENBERIO.Report.mOIOptions.EnAllowSwappingOption.oasAllowForAll:
          theAllowSwappingOption.SelectedIndex = 2;
          break;
      }

      // Blocks until OK or Cancel calls `Hide`, which ends the modal loop.
      ShowDialog();
    }

    /// <summary>
    /// Closes the dialog without storing anything. Edits left in the controls are overwritten the
    /// next time `Execute` loads them.
    /// </summary>
    private void cmdCancel_Click(object sender, System.EventArgs e)
    {
      Hide();
    }

    /// <summary>
    /// Only refills the controls with the stores' default values. Nothing is saved until OK is
    /// pressed.
    /// </summary>
    private void cmdDefault_Click(object sender, System.EventArgs e)
    {
      switch (Options.GetDefault_TdpPrinting())
      {
        case Options.EnB2Pdf417Printing.pprNeverPrint417:
          theTdpPrinting.SelectedIndex = 0;
          break;
        case Options.EnB2Pdf417Printing.pprAlwaysPrint417:
          theTdpPrinting.SelectedIndex = 1;
          break;
        default:
          theTdpPrinting.SelectedIndex = 2;
          break;
      }

      switch ( Options.GetDefault_PrintWarning_DocumentNotCompleted() )
      {
        case 2:
          thePrintInWorking.SelectedIndex = 0;
          break;
        case 1:
          thePrintInWorking.SelectedIndex = 1;
          break;
        default:
          thePrintInWorking.SelectedIndex = 2;
          break;
      }

      thePathSwapFolderRoot.Text = RENBERIO.Report.mOIOptions.GetDefault_PathSwapFolderRoot();

      switch ( RENBERIO.Report.mOIOptions.GetDefault_ClearSwapFolderOption() )
      {
        case RENBERIO.Report.mOIOptions.EnClearSwapFolderOption.ocsfNoClear:
          theClearSwapFolderOption.SelectedIndex = 0;
          break;
        case RENBERIO.Report.mOIOptions.EnClearSwapFolderOption.ocsfBeforeUsing:
          theClearSwapFolderOption.SelectedIndex = 1;
          break;
        case RENBERIO.Report.mOIOptions.EnClearSwapFolderOption.ocsfAfterUsing:
          theClearSwapFolderOption.SelectedIndex = 2;
          break;
      }

      theMaxCountPageInSwapFile.Text = RENBERIO.Report.mOIOptions.GetDefault_MaxCountPageInSwapFile().ToString();

      switch ( RENBERIO.Report.mOIOptions.GetDefault_AllowSwappingOption() )
      {
        case RENBERIO.Report.mOIOptions.EnAllowSwappingOption.oasNotAllow:
          theAllowSwappingOption.SelectedIndex = 0;
          break;
        case RENBERIO.Report.mOIOptions.EnAllowSwappingOption.oasAllowForTuned:
          theAllowSwappingOption.SelectedIndex = 1;
          break;
        case RENBERIO.Report.mOIOptions.EnAllowSwappingOption.oasAllowForAll:
          theAllowSwappingOption.SelectedIndex = 2;
          break;
      }
    }

    private void cmdOK_Click(object sender, System.EventArgs e)
    {
      Options.EnB2Pdf417Printing lTdpPrinting;

      if (theTdpPrinting.SelectedIndex == 0)
      {
        lTdpPrinting = Options.EnB2Pdf417Printing.pprNeverPrint417;
      }
      else if (theTdpPrinting.SelectedIndex == 1)
      {
        lTdpPrinting = Options.EnB2Pdf417Printing.pprAlwaysPrint417;
      }
      else
      {
        // Index 2, and also -1 when nothing is selected, saves `pprZzzMin`.
        lTdpPrinting = Options.EnB2Pdf417Printing.pprZzzMin;
      }

      Options.Set_TdpPrinting(lTdpPrinting);

      int lPrintWarning_DocumentNotCompleted; 

      // The inverse of the mapping in `Execute`. Index 0 stores 2, index 1 stores 1, and index 2
      // stores 0. An index of -1 falls into the else branch and stores 2.
      if (thePrintInWorking.SelectedIndex == 2)
      {
        lPrintWarning_DocumentNotCompleted = 0;
      }
      else if (thePrintInWorking.SelectedIndex == 1)
      {
        lPrintWarning_DocumentNotCompleted = 1;
      }
      else
      {
        lPrintWarning_DocumentNotCompleted = 2;
      }

      Options.Set_PrintWarning_DocumentNotCompleted(lPrintWarning_DocumentNotCompleted);

      // Starts from the default path and keeps the typed path only if `ValidatePathSwapFolderRoot`
      // accepts it. On rejection the default is saved.
      string lPathSwapFolderRoot = RENBERIO.Report.mOIOptions.GetDefault_PathSwapFolderRoot();

      if ( ValidatePathSwapFolderRoot(thePathSwapFolderRoot.Text , lPathSwapFolderRoot ) )
      {
        lPathSwapFolderRoot = thePathSwapFolderRoot.Text;
      }

      RENBERIO.Report.mOIOptions.Set_PathSwapFolderRoot(lPathSwapFolderRoot);

      RENBERIO.Report.mOIOptions.EnClearSwapFolderOption lClearSwapFolderOption;

      if (theClearSwapFolderOption.SelectedIndex == 0)
      {
        lClearSwapFolderOption = RENBERIO.Report.mOIOptions.EnClearSwapFolderOption.ocsfNoClear;
      }
      else if (theClearSwapFolderOption.SelectedIndex == 1)
      {
        lClearSwapFolderOption = RENBERIO.Report.mOIOptions.EnClearSwapFolderOption.ocsfBeforeUsing;
      }
      else
      {
        lClearSwapFolderOption = RENBERIO.Report.mOIOptions.EnClearSwapFolderOption.ocsfAfterUsing;
      }

      RENBERIO.Report.mOIOptions.Set_ClearSwapFolderOption(lClearSwapFolderOption);

      // Starts from the default count and replaces it only with a parsed value from 1 to 9999. For
      // example, "250" saves 250. "0" and "12000" fail the range check. "abc" throws
      // `FormatException` and "-5" throws `OverflowException`; both are caught. Every failure
      // leaves `lSuccess` false, so a warning appears and the default is saved.
      uint lMaxCountPageInSwapFile = RENBERIO.Report.mOIOptions.GetDefault_MaxCountPageInSwapFile();
      bool lSuccess = false;
      uint lValue;

      try
      {
        lValue = System.Convert.ToUInt32(theMaxCountPageInSwapFile.Text);

        if (0 < lValue && lValue <= 9999)
        {
          lMaxCountPageInSwapFile = lValue;
          lSuccess = true;
        }
      }
      catch
      {
      }

      if ( ! lSuccess )
      {
        System.Windows.Forms.MessageBox.Show(
          "Недопустимое значение параметра\n\r" +
          "\"Максимальное количество страниц в одном временном файле\".\n\r" +
          "Установлено значение по умолчанию " +
          lMaxCountPageInSwapFile.ToString() + ".",
          Text, 
          System.Windows.Forms.MessageBoxButtons.OK, 
          System.Windows.Forms.MessageBoxIcon.Warning);
      }

      RENBERIO.Report.mOIOptions.Set_MaxCountPageInSwapFile(lMaxCountPageInSwapFile);

      RENBERIO.Report.mOIOptions.EnAllowSwappingOption lAllowSwappingOption;

      if (theAllowSwappingOption.SelectedIndex == 0)
      {
        lAllowSwappingOption = RENBERIO.Report.mOIOptions.EnAllowSwappingOption.oasNotAllow;
      }
      else if (theAllowSwappingOption.SelectedIndex == 1)
      {
        lAllowSwappingOption = RENBERIO.Report.mOIOptions.EnAllowSwappingOption.oasAllowForTuned;
      }
      else
      {
        lAllowSwappingOption = RENBERIO.Report.mOIOptions.EnAllowSwappingOption.oasAllowForAll;
      }

      RENBERIO.Report.mOIOptions.Set_AllowSwappingOption(lAllowSwappingOption);

      Hide();
    }

    /// <summary>
    /// Returns true only for a non-blank path naming an existing directory. A blank path always
    /// shows a message. A missing directory shows one only when its text differs from the default
    /// path ignoring case; if it is the default itself, the method returns false silently and the
    /// caller saves that same default anyway.
    /// </summary>
    private bool ValidatePathSwapFolderRoot(string aPath , string aDefaultPath )
    {
      bool lResult = false;

      if ( aPath.Trim() == "")
      {
        System.Windows.Forms.MessageBox.Show(
          "Не указана папка для временных файлов печатных форм документов.\n\r" +
          "\n\r" +
          "Будет установлено значение по умолчанию:\n\r" +
          "\"" + aDefaultPath + "\"",
          Text,
          System.Windows.Forms.MessageBoxButtons.OK,
          System.Windows.Forms.MessageBoxIcon.Information);
      }
      else if ( ! System.IO.Directory.Exists(aPath))
      {
        if ( aPath.ToUpper() != aDefaultPath.ToUpper() )
        {
          System.Windows.Forms.MessageBox.Show(
            "Не найдена папка для временных файлов печатных форм документов\n\r" +
            "\"" + aPath + "\"\n\r" +
            "\n\r" +
            "Будет установлено значение по умолчанию:\n\r" +
            "\"" + aDefaultPath + "\"",
            Text,
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Information);
        }
      }
      else
      {
        lResult = true;
      }

      return lResult;
    }


    /// <summary>
    /// The folder browser opens at the path currently typed, and the text changes only when the
    /// user confirms with OK.
    /// </summary>
    private void cmdSelectFolder_Click(object sender, System.EventArgs e)
    {
      folderBrowserDialog1.Description = "Выбор папки для временных файлов печатных форм документов";
      folderBrowserDialog1.SelectedPath = thePathSwapFolderRoot.Text;

      if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
      {
        thePathSwapFolderRoot.Text = folderBrowserDialog1.SelectedPath;
      }
    }

    /// <summary>
    /// Uses different probes for 64-bit and 32-bit processes. In a 64-bit process it runs
    /// `Pdf417Print.exe` with `/iscom` and treats exit code 0 as installed. Otherwise it creates
    /// the COM object by its ProgID. Passing true to `GetTypeFromProgID` makes an unregistered
    /// ProgID throw. Any exception, such as a missing executable, is swallowed, so the result stays
    /// false.
    /// </summary>
    private bool IsTdpLibraryInstalled()
    {
      bool lResult = false;
      dynamic lTaxDOCPrint1 = null;

      try
      {
        if ( System.Environment.Is64BitProcess )
        {
          using ( var lProcess1 = System.Diagnostics.Process.Start("Pdf417Print.exe" , "/iscom"))
          {
            // The empty loop just waits in 300 ms steps until the helper exits. The UI thread is
            // blocked meanwhile, and the loop never ends if the helper never exits.
            do
            { 
            } 
            while ( ! lProcess1.WaitForExit(300));

            lResult = lProcess1.ExitCode == 0;
          }
        }
        else
        {
          System.Type lTypeTaxDOCPrint = System.Type.GetTypeFromProgID("TAXDOCPrt.TAXDOCPrint", true);

          lTaxDOCPrint1 = System.Activator.CreateInstance(lTypeTaxDOCPrint);
          lResult = lTaxDOCPrint1 != null;
        }
      }
      catch
      {
      }
      finally
      {
        // Drops the reference to the COM object whether or not creation succeeded.
        lTaxDOCPrint1 = null;
      }

      return lResult;
    }

    /// <summary>
    /// Double-clicking the address box and clicking the button both call the same method.
    /// </summary>
    private void textEdit1_DoubleClick(object sender, System.EventArgs e)
    {
      OpenWebPage();
    }

    private void theOpenWebPage_Click(object sender, System.EventArgs e)
    {
      OpenWebPage();
    }

    /// <summary>
    /// `UseShellExecute` must be true for the address to open in the default browser instead of
    /// being run as an executable. The address is fixed here, so editing `theURL` does not change
    /// where the link goes.
    /// </summary>
    private void OpenWebPage()
    {
      System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo()
      {
        FileName = "https://www.downloads.example/print",
        UseShellExecute = true,
        WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized
      });
    }
  }
}
