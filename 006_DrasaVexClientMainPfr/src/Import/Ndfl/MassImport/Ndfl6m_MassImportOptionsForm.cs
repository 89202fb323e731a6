/*
 * Shows a modal dialog that collects options for loading several 6-NDFL XML files. It works either
 * as a bulk import of many documents or as a load into one document already open in an editor. A
 * static entry point creates the form and calls IntExecute, which seeds a Data record, reads saved
 * settings, copies them into the controls and shows the dialog. On OK it reads the controls back,
 * saves them and returns the record; otherwise it returns null. In the one-document mode the INN,
 * year and quarter come from the document, their editors stay disabled, and settings live under a
 * separate dialog key. Control enabling goes through a SuspendableAction that is suspended around
 * bulk updates of the record and the controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Controls;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport {
    /// <summary>Диалог массовой загрузки файлов 6-НДФЛ</summary>
    internal class Ndfl6m_MassImportOptionsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Result of the dialog: the chosen files, the import options and the optional INN and
        /// period restrictions. The Use* flags say whether the matching restriction values are
        /// meant to apply.
        /// </summary>
        internal class Data
        {
            public List<string> FileNames;
            public bool IsAppendingImport;
            public bool UseInnRestriction;
            public string RestrictInn;
            public bool UsePeriodRestriction;
            public int RestrictYear;
            public B2WMonth RestrictPeriod;
            public bool MergeDatesInS1;
            public bool ManualMultiLinking;
        }
        /// <summary>
        /// Settings key for the bulk mode; the one-document mode uses cFormNameEd, so each mode
        /// keeps its own saved options.
        /// </summary>
        private const string cFormName = "NdflMassImportOptionsForm";
        private const string cFormNameEd = "NdflMassImportToDocOptionsForm";
        /// <summary>
        /// Wraps IntRefreshControls; Suspend/Unsuspend pairs bracket code that sets many fields or
        /// controls at once.
        /// </summary>
        private readonly SuspendableAction fRefreshing;
        /// <summary>
        /// Set once in IntExecute and read by the store, restore, refresh and validation steps to
        /// choose their mode-specific branches.
        /// </summary>
        private bool fIsOneDoc;
        private DocSlot fDoc;
        private Data fData;

        /// <summary>Execute the form for bulk import mode</summary>
        public static Data Execute()
        {
            // The using block disposes the form once IntExecute returns; the Data object it
            // returns is held by the caller and outlives the form.
            using (var form = new Ndfl6m_MassImportOptionsForm())
                return form.IntExecute(false, null);
        }
        /// <summary>Execute the form for the single-document import mode</summary>
        public static Data ExecuteAsOneDocInEditor(DocSlot aDoc)
        {
            using (var form = new Ndfl6m_MassImportOptionsForm())
                return form.IntExecute(true, aDoc);
        }
        private Data IntExecute(bool aOneDoc, DocSlot aDoc)
        {
            fIsOneDoc = aOneDoc;
            fDoc = aDoc;
            fData = new Data();
            // In the one-document mode the INN comes from the document stream's sender, and the
            // year and quarter come from the document period; their editors are locked and the
            // manual-linking checkbox is hidden.
            if (fIsOneDoc)
            {
                Text = "Загрузка нескольких XML-файлов в документ";
                theRestrInn.Enabled = false;
                fData.RestrictInn = aDoc.Stream.Sender.Inn;
                theRestrYear.Enabled = false;
                theRestrPeriod.Enabled = false;
                fData.RestrictYear = aDoc.Period.Year;
                fData.RestrictPeriod = aDoc.Period.Month;
                theManualMultiLinking.Visible = false;
            }
            // Order matters: the quarter lookup needs its data source before DistributeValues
            // assigns a period, and RestorePersistent runs after the seeding above, so in the
            // one-document mode it keeps the document's INN and year.
            PopulateDicts();
            RestorePersistent();
            DistributeValues();
            RefreshControls();
            // OK is set only by theOK_Click after validation passes; the Cancel button carries
            // DialogResult.Cancel, so closing it returns null.
            DialogResult lResult = ShowDialog();
            if (lResult == DialogResult.OK)
            {
                AssembleValues();
                StorePersistent();
                return fData;
            }
            return null;
        }
        /// <summary>
        /// Refreshing is suspended while the designer code builds the controls, since
        /// IntRefreshControls reads several of them.
        /// </summary>
        private Ndfl6m_MassImportOptionsForm()
        {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        private void PopulateDicts()
        {
            // Only the first three quarters are offered; the enum value is the lookup key and the
            // Russian text is what the user sees.
            List<KeyValuePair<B2WMonth, string>> lMonthsList = new List<KeyValuePair<B2WMonth, string>>
            {
                new KeyValuePair<B2WMonth, string>(B2WMonth.Quartal1, "1-й квартал"),
                new KeyValuePair<B2WMonth, string>(B2WMonth.Quartal2, "2-й квартал"),
                new KeyValuePair<B2WMonth, string>(B2WMonth.Quartal3, "3-й квартал")

            };
            theRestrPeriod.Properties.DataSource = lMonthsList;
            theRestrPeriod.Properties.ValueMember = "Key";
            theRestrPeriod.Properties.DisplayMember = "Value";
        }

        private void StorePersistent()
        {
            // The one-document branch stores only four flags, because the INN, year and period
            // come from the document and the manual-linking box is hidden in that mode.
            if (fIsOneDoc)
            {
                using (var lStorage = SettingsStorage.DialogSettings(cFormNameEd))
                {
                    lStorage.SetValue("IsAppendingImport", fData.IsAppendingImport);
                    lStorage.SetValue("UseInnRestriction", fData.UseInnRestriction);
                    lStorage.SetValue("UsePeriodRestriction", fData.UsePeriodRestriction);
                    lStorage.SetValue("MergeDatesInS1", fData.MergeDatesInS1);
                }
            }
            else
            {
                using (var lStorage = SettingsStorage.DialogSettings(cFormName))
                {
                    lStorage.SetValue("IsAppendingImport", fData.IsAppendingImport);
                    lStorage.SetValue("UseInnRestriction", fData.UseInnRestriction);
                    lStorage.SetValue("RestrictInn", fData.RestrictInn);
                    lStorage.SetValue("UsePeriodRestriction", fData.UsePeriodRestriction);
                    lStorage.SetValue("RestrictYear", fData.RestrictYear);
                    lStorage.SetValue("RestrictPeriod", (int)fData.RestrictPeriod);
                    lStorage.SetValue("MergeDatesInS1", fData.MergeDatesInS1);
                    lStorage.SetValue("ManualMultiLinking", fData.ManualMultiLinking);
                }
            }
        }

        private void RestorePersistent()
        {
            fRefreshing.Suspend();
            if (fIsOneDoc)
            {
                using (var lStorage = SettingsStorage.DialogSettings(cFormNameEd))
                {
                    fData.IsAppendingImport = lStorage.GetBool("IsAppendingImport", false);
                    fData.UseInnRestriction = lStorage.GetBool("UseInnRestriction", false);
                    fData.UsePeriodRestriction = lStorage.GetBool("UsePeriodRestriction", false);
                    // Here RestrictPeriod already holds the document's month; any value other than
                    // the three quarters is replaced with Quartal1 before it reaches the lookup
                    // editor.
                    if (fData.RestrictPeriod != B2WMonth.Quartal1 && fData.RestrictPeriod != B2WMonth.Quartal2 && fData.RestrictPeriod != B2WMonth.Quartal3)
                        fData.RestrictPeriod = B2WMonth.Quartal1;

                    // MergeDatesInS1 defaults to true when nothing is saved, unlike the other
                    // flags.
                    fData.MergeDatesInS1 = lStorage.GetBool("MergeDatesInS1", true);
                }
            }
            else
            {
                using (var lStorage = SettingsStorage.DialogSettings(cFormName))
                {
                    fData.IsAppendingImport = lStorage.GetBool("IsAppendingImport", false);
                    fData.UseInnRestriction = lStorage.GetBool("UseInnRestriction", false);
                    fData.RestrictInn = lStorage.GetString("RestrictInn", "");
                    fData.UsePeriodRestriction = lStorage.GetBool("UsePeriodRestriction", false);
                    // With no saved values, the year defaults to the current year and the period
                    // to Quartal1; a saved period outside the three quarters also falls back to
                    // Quartal1.
                    fData.RestrictYear = lStorage.GetInt("RestrictYear", DateTime.Today.Year);
                    fData.RestrictPeriod = (B2WMonth)lStorage.GetInt("RestrictPeriod", (int)B2WMonth.Quartal1);
                    if (fData.RestrictPeriod != B2WMonth.Quartal1 && fData.RestrictPeriod != B2WMonth.Quartal2 && fData.RestrictPeriod != B2WMonth.Quartal3)
                        fData.RestrictPeriod = B2WMonth.Quartal1;
                    fData.MergeDatesInS1 = lStorage.GetBool("MergeDatesInS1", true);
                    fData.ManualMultiLinking = lStorage.GetBool("ManualMultiLinking", false);
                }
            }
            fRefreshing.Unsuspend();
        }

        /// <summary>
        /// Restriction values are pushed even when their checkbox is off; the editors just stay
        /// disabled after the refresh.
        /// </summary>
        private void DistributeValues()
        {
            fRefreshing.Suspend();
            theIsAppendingImport.Checked = fData.IsAppendingImport;
            theUseInnRestruction.Checked = fData.UseInnRestriction;
            theRestrInn.EditValue = fData.RestrictInn;
            theUsePeriodRestriction.Checked = fData.UsePeriodRestriction;
            theRestrYear.XValue = fData.RestrictYear;
            theRestrPeriod.EditValue = fData.RestrictPeriod;
            theMergeDatesInS1.Checked = fData.MergeDatesInS1;
            theManualMultiLinking.Checked = fData.ManualMultiLinking;
            fRefreshing.Unsuspend();
        }

        /// <summary>
        /// In the one-document mode the disabled editors still hold the document's INN, year and
        /// quarter from DistributeValues, so those values reach the result. An empty year reads as
        /// 0 and an empty quarter as (B2WMonth)0. FileNames is filled only here.
        /// </summary>
        private void AssembleValues()
        {
            fData.FileNames = theFiles.GetFiles();
            fData.IsAppendingImport = theIsAppendingImport.Checked;
            fData.UseInnRestriction = theUseInnRestruction.Checked;
            fData.RestrictInn = DxTextEditUtils.EditValue_String(theRestrInn);
            fData.UsePeriodRestriction = theUsePeriodRestriction.Checked;
            fData.RestrictYear = DxTextEditUtils.EditValue_Int32(theRestrYear, 0);
            fData.RestrictPeriod = DxTextEditUtils.EditValue_Enum<B2WMonth>(theRestrPeriod, (B2WMonth)0);
            fData.MergeDatesInS1 = theMergeDatesInS1.Checked;
            fData.ManualMultiLinking = theManualMultiLinking.Checked;
        }

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        /// <summary>
        /// In the bulk mode, the INN editor follows its checkbox, and the year and quarter editors
        /// follow the period checkbox; in the one-document mode they keep the disabled state set in
        /// IntExecute. OK is enabled only while the file list is non-empty.
        /// </summary>
        private void IntRefreshControls()
        {
            theIsAppendingImport.Enabled = true;
            if (!fIsOneDoc)
            {
                theRestrInn.Enabled = theUseInnRestruction.Checked;
                theRestrYear.Enabled = theUsePeriodRestriction.Checked;
                theRestrPeriod.Enabled = theUsePeriodRestriction.Checked;
            }

            theOK.Enabled = theFiles.HasAnyFiles();
        }

        /// <summary>
        /// On a failed validation the form stays open with the message shown; on success the dialog
        /// closes with OK.
        /// </summary>
        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        /// <summary>
        /// Checks run in order, and the first failure shows its message and returns false. The INN
        /// and period checks are skipped in the one-document mode. For example, an empty year reads
        /// as 0 and asks for a year, 2009 fails the 2010–2040 range, and 2025 passes on to the
        /// quarter check.
        /// </summary>
        private bool ValidateForm()
        {
            String lMsg;
            if (!theFiles.HasAnyFiles())
            {
                OiDialogs.ErrorMsgBox("Необходимо указать файлы для загрузки.", Text);
                return false;
            }
            if (theUseInnRestruction.Checked && !fIsOneDoc)
            {
                String lInn = DxTextEditUtils.EditValue_String(theRestrInn);
                if (Stuff.IsNullOrEmpty(lInn))
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать ИНН, которым ограничивается загрузка.", Text);
                    return false;
                }
                if (!B2Validators.ValidateInn(lInn, out lMsg))
                {
                    OiDialogs.ErrorMsgBox(lMsg, Text);
                    return false;
                }
            }

            if (theUsePeriodRestriction.Checked && !fIsOneDoc)
            {
                int lYear = DxTextEditUtils.EditValue_Int32(theRestrYear, 0);
                if (lYear == 0)
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать год, которым ограничивается загрузка.", Text);
                    return false;
                }
                if (lYear < 2010 || lYear > 2040)
                {
                    OiDialogs.ErrorMsgBox("Некорректное значение года, которым ограничивается загрузка.", Text);
                    return false;
                }
                // A missing selection reads as (B2WMonth)0; only the three quarter values get past
                // the switch.
                B2WMonth lPeriod = DxTextEditUtils.EditValue_Enum<B2WMonth>(theRestrPeriod, 0);
                switch (lPeriod)
                {
                    case B2WMonth.Quartal1: case B2WMonth.Quartal2: case B2WMonth.Quartal3:
                        break;
                    default:
                        OiDialogs.ErrorMsgBox("Необходимо указать квартал, которым ограничивается загрузка.", Text);
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Adding or removing files re-evaluates whether OK can be pressed.
        /// </summary>
        private void theFiles_FilesListChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        private void theUsePDLinking_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        private void theDontUsePDLinking_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        /// <summary>
        /// Toggling the INN restriction enables or disables the INN editor in the bulk mode.
        /// </summary>
        private void theUseInnRestruction_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        /// <summary>
        /// Toggling the period restriction enables or disables the year and quarter editors in the
        /// bulk mode.
        /// </summary>
        private void theUsePeriodRestriction_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the file list on top, the option and restriction groups below, and
        /// OK/Cancel at the bottom. The quarter lookup shows only the Value column of its grid
        /// view. OK and Cancel are also the form's Accept and Cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ndfl6m_MassImportOptionsForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theFiles = new ImportFilesListControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.theMergeDatesInS1 = new DevExpress.XtraEditors.CheckEdit();
            this.theIsAppendingImport = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.theManualMultiLinking = new DevExpress.XtraEditors.CheckEdit();
            this.theRestrPeriod = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theViewOfResidentStatus = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfResidentStatus_Key = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfResidentStatus_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.theRestrYear = new OiNumberEdit();
            this.theUsePeriodRestriction = new DevExpress.XtraEditors.CheckEdit();
            this.theRestrInn = new DevExpress.XtraEditors.TextEdit();
            this.theUseInnRestruction = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theMergeDatesInS1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsAppendingImport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theManualMultiLinking.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRestrPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfResidentStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRestrYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRestrYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theUsePeriodRestriction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRestrInn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theUseInnRestruction.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 578);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(1064, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Location = new System.Drawing.Point(937, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 8;
            this.theCancel.Text = "Отменить";
            // 
            // theOK
            // 
            this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOK.Location = new System.Drawing.Point(782, 15);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(140, 32);
            this.theOK.TabIndex = 7;
            this.theOK.Text = "Загрузить";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(1064, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theFiles
            // 
            this.theFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theFiles.FileAskTitle = "Укажите файл(ы) 6-НДФЛ для загрузки:";
            this.theFiles.FileAskTitleForAppendFolder = "Укажите папку с файлами 6-НДФЛ:";
            this.theFiles.FileLastFolderName = "NdflImport";
            this.theFiles.FileMasks = "Файлы сведений 6-НДФЛ (NO_NDFL6.2_*.xml)|NO_NDFL6.2_*.xml|Файлы XML|(*.xml)|Все файлы|*";
            this.theFiles.FileMasksForAppendFolder = "NO_NDFL6.2_*.xml";
            this.theFiles.Location = new System.Drawing.Point(12, 31);
            this.theFiles.Name = "theFiles";
            this.theFiles.Size = new System.Drawing.Size(1040, 375);
            this.theFiles.TabIndex = 0;
            this.theFiles.FilesListChanged += new System.EventHandler(this.theFiles_FilesListChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(214, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Будут загружены следующие xml-файлы:";
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.theMergeDatesInS1);
            this.groupControl1.Controls.Add(this.theIsAppendingImport);
            this.groupControl1.Location = new System.Drawing.Point(12, 412);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(1040, 96);
            this.groupControl1.TabIndex = 5;
            this.groupControl1.Text = "Опции загрузки";
            // 
            // theMergeDatesInS1
            // 
            this.theMergeDatesInS1.Location = new System.Drawing.Point(14, 58);
            this.theMergeDatesInS1.Name = "theMergeDatesInS1";
            this.theMergeDatesInS1.Properties.Caption = "Для документов до 2024 года: при объединении файлов объединять строки с одинаковыми датами в Разделе 1 (складывая суммы)";
            this.theMergeDatesInS1.Size = new System.Drawing.Size(719, 19);
            this.theMergeDatesInS1.TabIndex = 2;
            // 
            // theIsAppendingImport
            // 
            this.theIsAppendingImport.Location = new System.Drawing.Point(14, 33);
            this.theIsAppendingImport.Name = "theIsAppendingImport";
            this.theIsAppendingImport.Properties.Caption = "Дозагружать (добавлять) сведения из файлов к имеющимся в документе (вместо полной замены текущего содержимого документа)";
            this.theIsAppendingImport.Size = new System.Drawing.Size(806, 19);
            this.theIsAppendingImport.TabIndex = 1;
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Controls.Add(this.theManualMultiLinking);
            this.groupControl2.Controls.Add(this.theRestrPeriod);
            this.groupControl2.Controls.Add(this.labelControl2);
            this.groupControl2.Controls.Add(this.theRestrYear);
            this.groupControl2.Controls.Add(this.theUsePeriodRestriction);
            this.groupControl2.Controls.Add(this.theRestrInn);
            this.groupControl2.Controls.Add(this.theUseInnRestruction);
            this.groupControl2.Location = new System.Drawing.Point(12, 514);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(1040, 58);
            this.groupControl2.TabIndex = 6;
            this.groupControl2.Text = "groupControl2";
            // 
            // theManualMultiLinking
            // 
            this.theManualMultiLinking.Location = new System.Drawing.Point(14, 32);
            this.theManualMultiLinking.Name = "theManualMultiLinking";
            this.theManualMultiLinking.Properties.Caption = "Если имеется несколько подходящих комплектов отчетности, требовать обязательно уточнять вручную";
            this.theManualMultiLinking.Size = new System.Drawing.Size(658, 19);
            this.theManualMultiLinking.TabIndex = 7;
            // 
            // theRestrPeriod
            // 
            this.theRestrPeriod.Location = new System.Drawing.Point(874, 7);
            this.theRestrPeriod.Name = "theRestrPeriod";
            this.theRestrPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theRestrPeriod.Properties.NullText = "";
            this.theRestrPeriod.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.theRestrPeriod.Properties.View = this.theViewOfResidentStatus;
            this.theRestrPeriod.Size = new System.Drawing.Size(146, 20);
            this.theRestrPeriod.TabIndex = 6;
            // 
            // theViewOfResidentStatus
            // 
            this.theViewOfResidentStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfResidentStatus_Key,
            this.theColOfResidentStatus_Value});
            this.theViewOfResidentStatus.DetailHeight = 200;
            this.theViewOfResidentStatus.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfResidentStatus.Name = "theViewOfResidentStatus";
            this.theViewOfResidentStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfResidentStatus.OptionsView.ShowColumnHeaders = false;
            this.theViewOfResidentStatus.OptionsView.ShowGroupPanel = false;
            this.theViewOfResidentStatus.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theViewOfResidentStatus.OptionsView.ShowIndicator = false;
            // 
            // theColOfResidentStatus_Key
            // 
            this.theColOfResidentStatus_Key.Caption = "ID";
            this.theColOfResidentStatus_Key.FieldName = "Key";
            this.theColOfResidentStatus_Key.Name = "theColOfResidentStatus_Key";
            // 
            // theColOfResidentStatus_Value
            // 
            this.theColOfResidentStatus_Value.Caption = "Наименование";
            this.theColOfResidentStatus_Value.FieldName = "Value";
            this.theColOfResidentStatus_Value.Name = "theColOfResidentStatus_Value";
            this.theColOfResidentStatus_Value.Visible = true;
            this.theColOfResidentStatus_Value.VisibleIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(783, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(22, 13);
            this.labelControl2.TabIndex = 54;
            this.labelControl2.Text = "год:";
            // 
            // theRestrYear
            // 
            this.theRestrYear.Location = new System.Drawing.Point(811, 7);
            this.theRestrYear.Name = "theRestrYear";
            this.theRestrYear.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.theRestrYear.Properties.Appearance.Options.UseTextOptions = true;
            this.theRestrYear.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theRestrYear.Properties.DisplayFormat.FormatString = "d";
            this.theRestrYear.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theRestrYear.Properties.EditFormat.FormatString = "d";
            this.theRestrYear.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theRestrYear.Properties.Mask.EditMask = "d";
            this.theRestrYear.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theRestrYear.Size = new System.Drawing.Size(46, 20);
            this.theRestrYear.TabIndex = 5;
            this.theRestrYear.XAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theRestrYear.XEditType = OiNumberEdit.EnValueType.SInt32;
            this.theRestrYear.XFormatType = OiNumberEdit.EnFormatType.Integer;
            this.theRestrYear.XUseThousandsDelimiter = DevExpress.Utils.DefaultBoolean.False;
            this.theRestrYear.XValue = null;
            // 
            // theUsePeriodRestriction
            // 
            this.theUsePeriodRestriction.Location = new System.Drawing.Point(511, 7);
            this.theUsePeriodRestriction.Name = "theUsePeriodRestriction";
            this.theUsePeriodRestriction.Properties.Caption = "Ограничить загрузку следующим периодом:";
            this.theUsePeriodRestriction.Size = new System.Drawing.Size(260, 19);
            this.theUsePeriodRestriction.TabIndex = 4;
            this.theUsePeriodRestriction.CheckedChanged += new System.EventHandler(this.theUsePeriodRestriction_CheckedChanged);
            // 
            // theRestrInn
            // 
            this.theRestrInn.Location = new System.Drawing.Point(355, 7);
            this.theRestrInn.Name = "theRestrInn";
            this.theRestrInn.Size = new System.Drawing.Size(135, 20);
            this.theRestrInn.TabIndex = 3;
            // 
            // theUseInnRestruction
            // 
            this.theUseInnRestruction.Location = new System.Drawing.Point(14, 7);
            this.theUseInnRestruction.Name = "theUseInnRestruction";
            this.theUseInnRestruction.Properties.Caption = "Ограничить загрузку следующим ИНН налогоплательщика:";
            this.theUseInnRestruction.Size = new System.Drawing.Size(335, 19);
            this.theUseInnRestruction.TabIndex = 2;
            this.theUseInnRestruction.CheckedChanged += new System.EventHandler(this.theUseInnRestruction_CheckedChanged);
            // 
            // Ndfl6m_MassImportOptionsForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(1064, 637);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.theFiles);
            this.Controls.Add(this.theBottomPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1080, 600);
            this.Name = "Ndfl6m_MassImportOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Загрузка нескольких документов из xml-файлов 6-НДФЛ (1-3 квартал)";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theMergeDatesInS1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsAppendingImport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theManualMultiLinking.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRestrPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfResidentStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRestrYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRestrYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theUsePeriodRestriction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRestrInn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theUseInnRestruction.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created in InitializeComponent; the constructor calls it before any other
        /// method touches them.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private ImportFilesListControl theFiles;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit theIsAppendingImport;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit theUseInnRestruction;
        private DevExpress.XtraEditors.CheckEdit theUsePeriodRestriction;
        private DevExpress.XtraEditors.TextEdit theRestrInn;
        private OiNumberEdit theRestrYear;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GridLookUpEdit theRestrPeriod;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfResidentStatus;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Key;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Value;
        private DevExpress.XtraEditors.CheckEdit theMergeDatesInS1;
        private DevExpress.XtraEditors.CheckEdit theManualMultiLinking;
    }
}
