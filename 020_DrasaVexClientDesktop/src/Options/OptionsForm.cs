/*
 * Shows and edits the client's local settings in a modal dialog: the constructor fills the tabs
 * from LocalSettings, the print-option accessors and the PFR end-form dictionary. btnOk_Click
 * writes everything back, but only after ValidateOptions passes. While LoadData runs, _isLoading
 * keeps the change handlers quiet. After loading, edits to navigator-related controls raise flags
 * in OptionsChangedArgs so the caller can tell which views to rebuild. Print options go through
 * paired load and save methods that map stored enum or integer values to radio-group indexes and
 * back. The skin picker applies a chosen skin at once, while the other settings are stored only on
 * OK.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.Solver;
using DrasaVex.Domain.Enums;
using RENBERIO.Report;

namespace DrasaVex.Client.Desktop.Options
{
    using Options = DrasaVex.Client.PrintDoc.Visual.Options;
    public partial class OptionsForm : XtraForm
    {
        /// <summary>
        /// True only while LoadData fills the controls, so that the CheckedChanged and
        /// SelectedIndexChanged handlers ignore values set by code rather than by the user.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// One instance lives as long as the form. Handlers in this class only ever set its flags
        /// to true, so after the dialog closes it records every kind of refresh that any user edit
        /// asked for.
        /// </summary>
        private readonly OptionsChangedEventArgs _optionsChangedArgs = new OptionsChangedEventArgs();

        /// <summary>
        /// Read by the caller after the dialog closes to decide whether the navigator tree or the
        /// detail list must be rebuilt.
        /// </summary>
        public OptionsChangedEventArgs OptionsChangedArgs
        {
            get { return _optionsChangedArgs; }
        }

        /// <summary>
        /// Holds the list bound to thePfrEndFormsList. Rows edited through the double-click dialog
        /// change in place here and are saved from this same list on OK.
        /// </summary>
        private List<PfrEndFormDicts.TEndFormsListItem> fPfrEndForms;

        public OptionsForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because it writes straight into the designer-created
            // controls.
            LoadData();
        }

        private void LoadData()
        {
            // Raised before any control is set, so the guarded handlers do not treat the initial
            // values as user changes.
            _isLoading = true;
            tabKonturExtern.SelectedPage = tpView;
            // NavigatorFilter is a flag string read by position: 0 is the document view ('1' all,
            // '2' created only), 1 hides monthly reports, 2 hides archived items, 3 shows only
            // four years, and 5 is the sort ('1' alphabetical, '2' by importance). Position 4 is
            // written as '0' on save and not read here.
            String _lFilter = LocalSettings.Instance.NavigatorFilter;
            // An empty or missing setting becomes the default "100001": all documents, no filters
            // and alphabetical sort.
            if (String.IsNullOrEmpty(_lFilter))
                _lFilter = "100001";

            // A five-character value gains a sort flag of '1'. For example, "20110" becomes
            // "201101", which selects created-only documents, hides archived items, shows four
            // years and sorts alphabetically.
            if (_lFilter.Length == 5)
                _lFilter = _lFilter + "1";

            // Any first character other than '1' or '2' leaves rgDocView with no selection.
            if (_lFilter[0] == '1')
                rgDocView.SelectedIndex = 0;
            else if (_lFilter[0] == '2')
                rgDocView.SelectedIndex = 1;

            chWithoutMonthReport.Checked = _lFilter[1] == '1';
            chHideArch.Checked = _lFilter[2] == '1';
            chShow4Years.Checked = _lFilter[3] == '1';
            // Indexing position 5 requires at least six characters, which the two steps above
            // guarantee for empty and five-character values.
            if (_lFilter[5] == '1') rbDocSort.SelectedIndex = 0;
            else if (_lFilter[5] == '2') rbDocSort.SelectedIndex = 1;

            beDir.EditValue = LocalSettings.Instance.SetupDirectory;
            var _lUpdateMode = LocalSettings.Instance.UpdateModeVal;

            // Stored under a generic key as the text "1" or "0"; any other value, including a
            // missing one, leaves the timer box unchecked.
            string use_timer_ke = LocalSettings.GetValue("use_ke_timer");
            if(use_timer_ke == "1")
                chk_timer_ke.Checked = true;
            else
                chk_timer_ke.Checked = false;

            // The three check edits share RadioGroupIndex 0, so checking one clears the others. An
            // unknown mode falls back to web update, the same choice as WebUpd.
            switch (_lUpdateMode)
            {
                case UpdateMode.DoNotUpd:
                    ceDoNotUpd.Checked = true;
                    break;
                case UpdateMode.LocalNetUpd:
                    ceLocalNetUpd.Checked = true;
                    break;
                case UpdateMode.WebUpd:
                    ceInternetUpd.Checked = true;
                    break;
                default:
                    ceInternetUpd.Checked = true;
                    break;
            }

            // The print options, the skin list and the PFR forms are loaded here, still inside the
            // loading guard.
            LoadPrintOptions();
            LoadSkins();
            LoadPfrEndForms();
            // cheShowClosedBranch_CheckedChanged checks _isLoading, so it must be set before the
            // guard is dropped on the next line.
            cheShowClosedBranch.Checked = LocalSettings.Instance.ShowClosedBranches;
            _isLoading = false;

            cePossibleSendToWork.Checked = LocalSettings.Instance.PossibleChangeDocStateFromSendToWork;

            spinEdit1.Value = LocalSettings.Instance.MaxSizeCrsBigData;
            // DocPrevBold holds the radio index, not the item value: index 0 is the item with
            // value 1 (colour), index 1 is value 2 (bold) and index 2 is value 0 (off).
            // btnOk_Click saves the index the same way.
            rgViewBold.SelectedIndex = LocalSettings.Instance.DocPrevBold;
            colorPickEdit1.Color = LocalSettings.Instance.ColorMark;
            cbConstMessageRefId.Checked = LocalSettings.Instance.ConstMessageRefId;

            // beDefaultImportExcelPath is read-only in the designer, so after this it changes only
            // through beDefaultExcelPath_ButtonClick.
            this.beDefaultImportExcelPath.Text = LocalSettings.Instance.DefaultImportExcelPath;
        }

        /// <summary>
        /// Data source of the skin lookup. LoadSkins appends to it and is called once, from
        /// LoadData.
        /// </summary>
        public List<B2NSkinInfo> Skins = new List<B2NSkinInfo>();
        private void LoadSkins()
        {
            // Skins with these names are left out of the list.
            var arr = new List<string>{"Valentine", "Pumpkin", "Whiteprint", "Blueprint"};

            var skinCollection = DevExpress.Skins.SkinManager.Default.Skins;
            foreach (DevExpress.Skins.SkinContainer skin in skinCollection)
            {
                // Skins are checked against the exclusion list before the B2Next check, so an
                // excluded name never reaches either Add.
                if (arr.Contains(skin.SkinName))
                    continue;
                // This skin gets a fixed caption and an icon from the project resources instead of
                // the library's caption and icon.
                if (skin.SkinName == "B2Next")
                {
                    Skins.Add(new B2NSkinInfo
                    {
                        Name = skin.SkinName,
                        Caption = "Баланс-2Н",
                        Icon = Properties.Resources.SkinLogoMini
                    });
                    continue;
                }

                Skins.Add(new B2NSkinInfo
                {
                    Name = skin.SkinName,
                    Caption = DevExpress.XtraBars.Helpers.SkinHelper.GetSkinCaptionBySkinName(skin.SkinName),
                    Icon = DevExpress.Skins.SkinCollectionHelper.GetSkinIcon(skin.SkinName)
                });
            }
            // The lookup shows Caption and uses Name as its value, matching the B2NSkinInfo
            // properties.
            b2NSkinInfoBindingSource.DataSource = Skins;
            // Selects the currently active skin by name. This raises SkinsLookup_EditValueChanged,
            // which re-applies the same skin.
            SkinsLookup.EditValue = LookAndFeel.ActiveSkinName;
        }

        /// <summary>
        /// Row type for the skin lookup. Its property names must match the grid column FieldNames
        /// and the lookup's DisplayMember and ValueMember set in the designer.
        /// </summary>
        public class B2NSkinInfo
        {
            public string Name { get; set; }
            public System.Drawing.Image Icon { get; set; }
            public string Caption { get; set; }
        }

        /// <summary>
        /// btnOk has no DialogResult in the designer, so the dialog stays open when validation
        /// fails. It closes only through the assignment at the end of this method.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!ValidateOptions())
                return;

            LocalSettings.Instance.SetupDirectory = beDir.EditValue.ToString();
            // Builds the six-character filter in the layout LoadData reads. For example,
            // created-only documents, monthly reports hidden, nothing else filtered and sort by
            // importance give "210002".
            LocalSettings.Instance.NavigatorFilter = (rgDocView.SelectedIndex == 0 ? "1" : "2")
                + (chWithoutMonthReport.Checked ? "1" : "0")
                + (chHideArch.Checked ? "1" : "0")
                + (chShow4Years.Checked ? "1" : "0") 
                + "0"
                + (rbDocSort.SelectedIndex == 0 ? "1" : "2");

            // If none of the three update options is checked, UpdateModeVal keeps its previous
            // value.
            if (ceDoNotUpd.Checked)
            {
                LocalSettings.Instance.UpdateModeVal = UpdateMode.DoNotUpd;
            }
            else if (ceLocalNetUpd.Checked)
            {
                LocalSettings.Instance.UpdateModeVal = UpdateMode.LocalNetUpd;
            }
            else if (ceInternetUpd.Checked)
            {
                LocalSettings.Instance.UpdateModeVal = UpdateMode.WebUpd;
            }

            if (this.chk_timer_ke.Checked)
                LocalSettings.SetValue("use_ke_timer", "1");
            else
            {
                LocalSettings.SetValue("use_ke_timer", "0");
                // When the timer is switched off, the KELite attention item is hidden at once; it
                // is not shown again here when the timer is switched on.
                KELite.nav_Attention.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            // Applies the timer choice to the running timer now, not only to the stored setting.
            KELite.timer_out.Enabled = chk_timer_ke.Checked;

            // SavePrintOptions may show message boxes for an invalid swap folder or page count. It
            // replaces such values with defaults and still saves, so it never stops the dialog
            // from closing.
            SavePrintOptions();
            // Only rows marked IsDirty by the double-click editor are expected to change here; the
            // method receives the whole list.
            SavePfrEndFormsOptions();
            LocalSettings.Instance.PossibleChangeDocStateFromSendToWork = cePossibleSendToWork.Checked;
            LocalSettings.Instance.ShowClosedBranches = cheShowClosedBranch.Checked;

            // The spin edit is clamped to 5..50 and set to whole numbers, so the conversion fits
            // an int.
            LocalSettings.Instance.MaxSizeCrsBigData = Convert.ToInt32(spinEdit1.Value);
            LocalSettings.Instance.DocPrevBold = rgViewBold.SelectedIndex;
            LocalSettings.Instance.ColorMark = colorPickEdit1.Color;
            LocalSettings.Instance.ConstMessageRefId = this.cbConstMessageRefId.Checked;
            LocalSettings.Instance.DefaultImportExcelPath = this.beDefaultImportExcelPath.Text;

            // Setting DialogResult closes the modal form and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Checks the update folder, and only when local-network update is chosen. The other modes
        /// pass without any checks.
        /// </summary>
        private bool ValidateOptions()
        {
            if (ceLocalNetUpd.Checked)
            {
                // An empty folder is allowed after the user confirms; answering No returns false
                // and keeps the dialog open.
                if (String.IsNullOrWhiteSpace(beDir.EditValue.ToString()))
                {
                    if (XtraMessageBox.Show(
                                            "Не указана папка с обновлениями в локальной сети. Обновление будет невозможно." +
                                            Environment.NewLine + "Продолжить?",
                                            "Сохранение настроек.", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                        DialogResult.No)
                    {
                        return false;
                    }
                }
                else
                {
                    // A folder that was typed in but does not exist always blocks the save, and
                    // the message offers no way to continue.
                    if (!Directory.Exists(beDir.EditValue.ToString()))
                    {
                        XtraMessageBox.Show("Указанная папка с обновлениями не существует." + Environment.NewLine +
                                            "Введите путь к папке правильно или выберите c помощью диалога выбора папки.",
                                            "Сохранение настроек", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// All three CheckedChanged handlers do the same thing, because changing any radio-style
        /// option can change whether the local-network option is on.
        /// </summary>
        private void ceDoNotUpd_CheckedChanged(object sender, EventArgs e)
        {
            // The folder label and editor are usable only when local-network update is selected.
            lbDir.Enabled = ceLocalNetUpd.Checked;
            beDir.Enabled = ceLocalNetUpd.Checked;
        }

        private void ceInternetUpd_CheckedChanged(object sender, EventArgs e)
        {
            lbDir.Enabled = ceLocalNetUpd.Checked;
            beDir.Enabled = ceLocalNetUpd.Checked;
        }

        private void ceLocalNetUpd_CheckedChanged(object sender, EventArgs e)
        {
            lbDir.Enabled = ceLocalNetUpd.Checked;
            beDir.Enabled = ceLocalNetUpd.Checked;
        }

        /// <summary>
        /// Opens the folder dialog at the current path when one is set. Cancelling leaves beDir
        /// unchanged.
        /// </summary>
        private void btnDir_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            fbd.Description = "Выбор папки с обновлениями";
            fbd.RootFolder = Environment.SpecialFolder.MyComputer;
            if (!String.IsNullOrWhiteSpace(beDir.EditValue.ToString()))
                fbd.SelectedPath = beDir.EditValue.ToString();

            if (fbd.ShowDialog() == DialogResult.OK)
                beDir.EditValue = fbd.SelectedPath;
        }

        /// <summary>
        /// Filter changes such as this one ask for the navigator tree to be rebuilt; sort and
        /// highlight changes ask for the detail list instead.
        /// </summary>
        private void chShow4Years_CheckedChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;
            _optionsChangedArgs.NavTreeMustRefresh = true;
        }

        private void rgDocView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;
            _optionsChangedArgs.NavTreeMustRefresh = true;
        }

        private void rbDocSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;
            // Sort order affects only the document list, so only the detail refresh flag is set.
            _optionsChangedArgs.NavDetailMustRefresh = true;
        }

        private void chHideArch_CheckedChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;
            _optionsChangedArgs.NavTreeMustRefresh = true;
        }

        private void chWithoutMonthReport_CheckedChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;
            _optionsChangedArgs.NavTreeMustRefresh = true;
        }

        // ======================================================
        // Способ печати документов
        // ======================================================
        private void LoadPrintOptions(bool aTemporarilyDisable = false) // Зачитать из реестра
        {
            // Проверить наличие модуля B2Pdf417Print
            bool vModuleIsInstalled = IsTdpLibraryInstalled();

            // Copies the width of the other radio group so that both print groups line up.
            theTdpPrinting.Width = thePrintInWorking.Width;
            // The PDF417 choice is shown only when the module is found; otherwise the install link
            // and button stay enabled and the choice is hidden.
            theTdpPrinting.Visible = vModuleIsInstalled;
            theOpenWebPage.Enabled = !vModuleIsInstalled;
            theURL.Enabled = !vModuleIsInstalled;

            // Every call in this class uses the default false, so the "In work" frame stays
            // visible.
            thePrintInWorkingFrame.Visible = !aTemporarilyDisable;					// Frm2

            // Два способа печати из Тardoc
            switch (Options.Get_TdpPrinting())
            {
                // Stored modes other than never and always, including ask, map to index 2.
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

            // Печать документов в состоянии "В работе"				// Frm2
            switch (Options.Get_PrintWarning_DocumentNotCompleted())
            {
                // Only the stored values 0..2 map to an index; any other value leaves the previous
                // selection.
                case 0:
                    thePrintInWorking.SelectedIndex = 0;
                    break;
                case 1:
                    thePrintInWorking.SelectedIndex = 1;
                    break;
                case 2:
                    thePrintInWorking.SelectedIndex = 2;
                    break;
            }

            // Папка для временных файлов							// Frm3
            thePathSwapFolderRoot.Text = mOIOptions.Get_PathSwapFolderRoot();

            // Когда очищать папку с временными файлами			// Frm3
            switch (mOIOptions.Get_ClearSwapFolderOption())
            {
                // As above, an unlisted value leaves the radio group unchanged.
                case mOIOptions.EnClearSwapFolderOption.ocsfNoClear:
                    theClearSwapFolderOption.SelectedIndex = 0;
                    break;
                case mOIOptions.EnClearSwapFolderOption.ocsfBeforeUsing:
                    theClearSwapFolderOption.SelectedIndex = 1;
                    break;
                case mOIOptions.EnClearSwapFolderOption.ocsfAfterUsing:
                    theClearSwapFolderOption.SelectedIndex = 2;
                    break;
            }

            // Максимальное количество страниц в одном временном файле	// Frm3
            theMaxCountPageInSwapFile.Text = mOIOptions.Get_MaxCountPageInSwapFile().ToString();

            // Разрешения на создание временных файлов				// Frm3	
            switch (mOIOptions.Get_AllowSwappingOption())
            {
                case mOIOptions.EnAllowSwappingOption.oasNotAllow:
                    theAllowSwappingOption.SelectedIndex = 0;
                    break;
                case mOIOptions.EnAllowSwappingOption.oasAllowForTuned:
                    theAllowSwappingOption.SelectedIndex = 1;
                    break;
                case mOIOptions.EnAllowSwappingOption.oasAllowForAll:
                    theAllowSwappingOption.SelectedIndex = 2;
                    break;
            }
        }

        /// <summary>
        /// Reverses the mappings in LoadPrintOptions. Where an index is neither 0 nor 1, including
        /// -1 for no selection, the third option is stored.
        /// </summary>
        private void SavePrintOptions()										// Сохранить в реестре
        {
            // Два способа печати из Тardoc
            Options.EnB2Pdf417Printing vTdpPrinting;
            if (theTdpPrinting.SelectedIndex == 0)
                vTdpPrinting = Options.EnB2Pdf417Printing.pprNeverPrint417;
            else if (theTdpPrinting.SelectedIndex == 1)
                vTdpPrinting = Options.EnB2Pdf417Printing.pprAlwaysPrint417;
            else
                vTdpPrinting = Options.EnB2Pdf417Printing.pprAskToUser417;
            Options.Set_TdpPrinting(vTdpPrinting);

            // Печать документов в состоянии "В работе"				// Frm2
            int vDocNotCompletedPrinting;
            // The indexes equal the stored integers 0, 1 and 2; no selection stores 0.
            if (thePrintInWorking.SelectedIndex == 2)
                vDocNotCompletedPrinting = 2;
            else if (thePrintInWorking.SelectedIndex == 1)
                vDocNotCompletedPrinting = 1;
            else
                vDocNotCompletedPrinting = 0;
            Options.Set_PrintWarning_DocumentNotCompleted(vDocNotCompletedPrinting);

            // Папка для временных файлов							// Frm3
            string vPathSwapFolderRoot = mOIOptions.GetDefault_PathSwapFolderRoot();
            // Uses the typed folder only if it exists; otherwise the default path is stored, after
            // ValidatePathSwapFolderRoot has shown its message.
            if (ValidatePathSwapFolderRoot(thePathSwapFolderRoot.Text, vPathSwapFolderRoot))
                vPathSwapFolderRoot = thePathSwapFolderRoot.Text;
            mOIOptions.Set_PathSwapFolderRoot(vPathSwapFolderRoot);

            // Когда очищать папку с временными файлами			// Frm3
            mOIOptions.EnClearSwapFolderOption vClearSwapFolderOption;
            if (theClearSwapFolderOption.SelectedIndex == 0)
                vClearSwapFolderOption = mOIOptions.EnClearSwapFolderOption.ocsfNoClear;
            else if (theClearSwapFolderOption.SelectedIndex == 1)
                vClearSwapFolderOption = mOIOptions.EnClearSwapFolderOption.ocsfBeforeUsing;
            else
                vClearSwapFolderOption = mOIOptions.EnClearSwapFolderOption.ocsfAfterUsing;
            mOIOptions.Set_ClearSwapFolderOption(vClearSwapFolderOption);

            // Максимальное количество страниц в одном временном файле	// Frm3
            bool vTemp = false;
            uint vMaxCountPageInSwapFile = mOIOptions.GetDefault_MaxCountPageInSwapFile();
            try
            {
                // Convert.ToUInt32 throws on empty, non-numeric or negative text such as "-5". The
                // catch below turns this into the default value.
                uint vValue = Convert.ToUInt32(theMaxCountPageInSwapFile.Text);
                // Accepts 1..9999. For example, "150" is stored; "0" or "12000" fail this test and
                // fall back to the default with a warning.
                if (vValue > 0 && vValue <= 9999)
                {
                    vMaxCountPageInSwapFile = vValue;
                    vTemp = true;
                }
            }
            catch { }
            if (!vTemp)
            {
                XtraMessageBox.Show("Недопустимое значение параметра\n\r" +
                                    "\"Максимальное количество страниц в одном временном файле\".\n\r" +
                                    "Установлено значение по умолчанию " + vMaxCountPageInSwapFile.ToString() + ".",
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            mOIOptions.Set_MaxCountPageInSwapFile(vMaxCountPageInSwapFile);

            // Разрешения на создание временных файлов				// Frm3
            mOIOptions.EnAllowSwappingOption vAllowSwappingOption;
            if (theAllowSwappingOption.SelectedIndex == 0)
                vAllowSwappingOption = mOIOptions.EnAllowSwappingOption.oasNotAllow;
            else if (theAllowSwappingOption.SelectedIndex == 1)
                vAllowSwappingOption = mOIOptions.EnAllowSwappingOption.oasAllowForTuned;
            else
                vAllowSwappingOption = mOIOptions.EnAllowSwappingOption.oasAllowForAll;
            mOIOptions.Set_AllowSwappingOption(vAllowSwappingOption);
        }

        /// <summary>
        /// Проверить указанную папку aPath. 
        ///     Если aPath="" или aPath не указывает на существующую папку то выдать предупреждение
        ///     о том, что будет использоваться папка по умолчанию aDefaultPath.
        /// </summary>
        private bool ValidatePathSwapFolderRoot(string aPath, string aDefaultPath)
        {
            // Returns true only for a non-blank path that exists, and shows a message for each
            // other case except one.
            bool vResult = false;

            if (aPath.Trim() == "")
            {
                XtraMessageBox.Show("Не указана папка для временных файлов печатных форм документов.\n\r\n\r" +
                                    "Будет установлено значение по умолчанию:\n\r\"" + aDefaultPath + "\"",
                                    Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (!Directory.Exists(aPath))
            {
                // The comparison ignores case. For example, a missing "c:\temp\swap" with default
                // "C:\TEMP\SWAP" returns false with no message, and the caller stores the same
                // default path anyway.
                if (aPath.ToUpper() != aDefaultPath.ToUpper())
                {
                    XtraMessageBox.Show("Не найдена папка для временных файлов печатных форм документов\n\r\"" + aPath + "\"\n\r\n\r" +
                                        "Будет установлено значение по умолчанию:\n\r\"" + aDefaultPath + "\"",
                                        Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
                vResult = true;

            return vResult;
        }

        private void cmdSelectFolder_Click(object sender, EventArgs e)		// Frm3
        {
            folderBrowserDialog1.Description = "Выбор папки для временных файлов печатных форм документов";
            // Starts the dialog at the typed path. Cancelling keeps the current text.
            folderBrowserDialog1.SelectedPath = thePathSwapFolderRoot.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                thePathSwapFolderRoot.Text = folderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// Returns true when the PDF417 print module responds. Any exception from the probe counts
        /// as not installed.
        /// </summary>
        private bool IsTdpLibraryInstalled()                                // Frm1
        {
            bool vResult = false;
            dynamic vReport = null;

            try
            {
                // A 32-bit process creates the COM object directly. With throwOnError set to true,
                // a missing ProgID throws and lands in the catch.
                if (!Environment.Is64BitProcess)
                {
                    Type vCOMType = Type.GetTypeFromProgID("TAXDOCPrt.TAXDOCPrint", true);
                    vReport = Activator.CreateInstance(vCOMType);
                    vResult = (vReport != null);
                }
                else
                {
                    // A 64-bit process starts an external helper with "/iscom" and reads exit code
                    // 0 as installed. If the helper cannot be started, Process.Start throws and
                    // the result stays false.
                    using (var p = Process.Start("Pdf417Print.exe", "/iscom"))
                    {
                        // Polls every 300 ms until the helper exits. There is no time limit, so
                        // the form waits on the UI thread for as long as the helper runs.
                        while (!p.WaitForExit(300))
                            ;
                        vResult = p.ExitCode == 0;
                    }
                }
            }
            catch { }
            finally
            {
                // Drops the COM reference whether or not the probe succeeded.
                vReport = null;
            }

            return vResult;
        }

        /// <summary>
        /// Double-clicking the link text does the same as the button next to it.
        /// </summary>
        private void textEdit1_DoubleClick(object sender, EventArgs e)		// Frm1
        {
            OpenWebPage();
        }

        private void theOpenWebPage_Click(object sender, EventArgs e)		// Frm1
        {
            OpenWebPage();
        }

        private void OpenWebPage()											// Frm1
        {
            ProcessStartInfo psi = new ProcessStartInfo("https://www.vendor-site.example/download/?tab=1#print");
            // Load in default browser maximized
            psi.UseShellExecute = true;
            // UseShellExecute must be true so that the system opens the URL with its default
            // handler instead of trying to run it as a program.
            psi.WindowStyle = ProcessWindowStyle.Maximized;

            Process.Start(psi);
        }

        /// <summary>
        /// Puts the default values into the print controls only. Nothing is stored until OK runs
        /// SavePrintOptions.
        /// </summary>
        private void cmdDefault_Click(object sender, EventArgs e)           // Frm1
        {
            // Сброс способа печати документов

            // Два способа печати из Тardoc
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

            // Печать документов в состоянии "В работе"
            switch (Options.GetDefault_PrintWarning_DocumentNotCompleted())
            {
                // The default print-warning value is mapped to indexes in the same order as in
                // LoadPrintOptions.
                case 0:
                    thePrintInWorking.SelectedIndex = 0;
                    break;
                case 1:
                    thePrintInWorking.SelectedIndex = 1;
                    break;
                // Unlike LoadPrintOptions, an unlisted default value selects index 2 rather than
                // leaving the selection unchanged.
                default:
                    thePrintInWorking.SelectedIndex = 2;
                    break;
            }

            // Папка для временных файлов
            thePathSwapFolderRoot.Text = mOIOptions.GetDefault_PathSwapFolderRoot();

            // Когда очищать папку с временными файлами
            switch (mOIOptions.GetDefault_ClearSwapFolderOption())
            {
                case mOIOptions.EnClearSwapFolderOption.ocsfNoClear:
                    theClearSwapFolderOption.SelectedIndex = 0;
                    break;
                case mOIOptions.EnClearSwapFolderOption.ocsfBeforeUsing:
                    theClearSwapFolderOption.SelectedIndex = 1;
                    break;
                case mOIOptions.EnClearSwapFolderOption.ocsfAfterUsing:
                    theClearSwapFolderOption.SelectedIndex = 2;
                    break;
            }

            // Максимальное количество страниц в одном временном файле
            theMaxCountPageInSwapFile.Text = mOIOptions.GetDefault_MaxCountPageInSwapFile().ToString();

            // Разрешения на создание временных файлов
            switch (mOIOptions.GetDefault_AllowSwappingOption())
            {
                case mOIOptions.EnAllowSwappingOption.oasNotAllow:
                    theAllowSwappingOption.SelectedIndex = 0;
                    break;
                case mOIOptions.EnAllowSwappingOption.oasAllowForTuned:
                    theAllowSwappingOption.SelectedIndex = 1;
                    break;
                case mOIOptions.EnAllowSwappingOption.oasAllowForAll:
                    theAllowSwappingOption.SelectedIndex = 2;
                    break;
            }
        }

        // ======================================================
        // Отчетные формы для сдачи в ФПФР
        // ======================================================
        private void LoadPfrEndForms()
        {
            // Loads every end form with its current options; the grid shows the Caption and
            // PerSheafLimit columns.
            fPfrEndForms = PfrEndFormDicts.LoadAllEndFormOptions();
            thePfrEndFormsList.DataSource = fPfrEndForms;
        }

        private void SavePfrEndFormsOptions()
        {
            // Called from btnOk_Click only, so edits made through the double-click dialog are
            // discarded on Cancel.
            PfrEndFormDicts.SaveAllEditedEndFormOptions(fPfrEndForms);
        }

        private void thePfrEndFormsView_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking outside a data row, for example on a header, gives a handle whose
            // GetRow result is not a list item, and the method returns.
            int _lIndex = thePfrEndFormsView.FocusedRowHandle;
            var _lEndForm = thePfrEndFormsView.GetRow(_lIndex) as PfrEndFormDicts.TEndFormsListItem;
            if (_lEndForm == null)
                return;
            // Execute returns true when the user accepts changes. The row is then marked for
            // saving and redrawn to show the new limit and style.
            if (PfrEndFormOptionsForm.Execute(_lEndForm))
            {
                _lEndForm.IsDirty = true;
                thePfrEndFormsView.RefreshRow(_lIndex);
            }
        }

        private void thePfrEndFormsView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            var _lEndForm = thePfrEndFormsView.GetRow(e.RowHandle) as PfrEndFormDicts.TEndFormsListItem;
            if (_lEndForm == null)
                return;
            // Rows whose options differ from the defaults are drawn in bold.
            if (_lEndForm.IsNotDefault)
                e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
        }

        private void SkinsLookup_EditValueChanged(object sender, EventArgs e)
        {
            // Applies the chosen skin to the whole application immediately, before OK is pressed.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle((string)SkinsLookup.EditValue);
        }

        private void cheShowClosedBranch_CheckedChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;
            _optionsChangedArgs.NavTreeMustRefresh = true;
        }


        private void spinEdit1_EditValueChanged(object sender, EventArgs e)
        {

            // Keeps the value within 5..50. For example, 70 becomes 50. The return after each
            // assignment matters because setting Value raises this event again, and that second
            // call finds the value in range.
            if (spinEdit1.Value > spinEdit1.Properties.MaxValue)
            {
                spinEdit1.Value = spinEdit1.Properties.MaxValue;
                return;
            }
            if (spinEdit1.Value < spinEdit1.Properties.MinValue)
            {
                spinEdit1.Value = spinEdit1.Properties.MinValue;
                return;
            }
        }

        private void rgViewBold_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;
            // Highlight mode affects how document rows are drawn, so the detail refresh flag is
            // set.
            _optionsChangedArgs.NavDetailMustRefresh = true;
        }

        private void colorEdit1_EditValueChanged(object sender, EventArgs e)
        {
            if (_isLoading)
                return;
            _optionsChangedArgs.NavDetailMustRefresh = true;
        }

        private void beDefaultExcelPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Creates a new dialog on each click instead of reusing the form's fbd field.
            var fbd = new System.Windows.Forms.FolderBrowserDialog();

            fbd.ShowNewFolderButton = true;
            // Starts in the current folder only if it still exists; otherwise the dialog opens at
            // its own default location.
            if (!string.IsNullOrEmpty(beDefaultImportExcelPath.Text) && Directory.Exists(beDefaultImportExcelPath.Text))
                fbd.SelectedPath = beDefaultImportExcelPath.Text;

            if (fbd.ShowDialog() == DialogResult.OK)
            {
                // An empty selection leaves the current path unchanged. The new path is stored
                // only when OK is pressed.
                if (string.IsNullOrWhiteSpace(fbd.SelectedPath))
                    return;

                var FtpPath = fbd.SelectedPath;
                beDefaultImportExcelPath.Text = FtpPath;
            }
        }
    }
}
