/*
 * Shows a modal dialog that collects options for a bulk import of 6-NDFL XML files and returns
 * them as a Data object, or null when the user cancels. IntExecute runs a fixed sequence: fill the
 * lookup list, load the last saved options into fData, push them into the controls, then refresh
 * enabled states. On OK the controls are read back into fData and saved again. Every checkbox and
 * file-list event funnels into one refresh routine through the shared fRefreshing object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Export.Controls;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Util;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{

    /// <summary> 
    /// Опции массовой загрузки документов 6-НДФЛ
    /// </summary>
    internal partial class Ndfl6y_MassImportOptionsForm : XtraForm
    {

        /// <summary>
        /// Result of the dialog. It is filled from saved settings before the form is shown and from
        /// the controls after OK.
        /// </summary>
        internal class Data
        {

            /// <summary>
            /// Set only by AssembleValues, so it is populated whenever Execute returns a non-null
            /// result. It is not saved between runs.
            /// </summary>
            public List<string> FileNames; // Список файлов или папка с файлами
            public bool UsePDLinking; // Связывать ли с БД
            public ImMassPDUnlinkableAction UnlinkableAction; // Что делать с несвязываемыми сведениями

            public bool IsAppendingImport; // Использовать дозагрузку данных в существующие документы

            public bool UseInnRestriction; // Использовать ограничение по ИНН
            /// <summary>
            /// Copied from the control whether or not UseInnRestriction is set; ValidateForm checks
            /// it only when that flag is on.
            /// </summary>
            public string RestrictInn; // Ограничить по ИНН.

            public bool UsePeriodRestriction; // Использовать ограничение по периоду
            /// <summary>
            /// Like RestrictInn, copied regardless of its flag. An empty field comes back as 0.
            /// </summary>
            public int RestrictYear; // Ограничить по году.

            public bool MergeDatesInS1; // объединять ли данные в РАЗДЕЛ 1 с одинаковыми Датами удержания налога и Датами перечисления суммы налога в бюджет. 

            public bool ManualMultiLinking; // Связывать вручную при множественном совпадении (иначе произвольный выбор комплекта отчетности)

        }

        #region Открытие
        /// <summary>
        /// Открыть форму и запросить данные у пользователя
        /// </summary>
        public static Data Execute()
        {

            // The using block disposes the form after the modal loop ends, so the returned Data is
            // the only thing that outlives the dialog.
            using (Ndfl6y_MassImportOptionsForm lActionForm = new Ndfl6y_MassImportOptionsForm())
            {
                return lActionForm.IntExecute();
            }

        }

        private Ndfl6y_MassImportOptionsForm.Data fData;
        private Data IntExecute()
        {

            // fData must exist before RestorePersistent, which writes straight into it.
            fData = new Data();
            // The lookup gets its Key/Value rows before DistributeValues assigns the enum, so the
            // chosen action has a matching row to display.
            PopulateDicts();
            RestorePersistent();
            DistributeValues();
            // The values above are pushed while refreshing is suspended, so the enabled states are
            // brought in line here once, explicitly.
            RefreshControls();

            DialogResult lDialogResult = this.ShowDialog();
            if (lDialogResult == DialogResult.OK)
            {
                // Settings are saved only on OK. Cancelling leaves the previously stored options
                // untouched.
                AssembleValues();
                StorePersistent();
                return fData;
            }

            return null;

        }

        private Ndfl6y_MassImportOptionsForm() : base()
        {
            // InitializeComponent wires the CheckedChanged and FilesListChanged handlers, and all
            // of them call through fRefreshing. The Suspend/Unsuspend pair brackets that setup.
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        #endregion

        #region Распределение и сбор данных

        private void PopulateDicts()
        {

            // Each Key is an enum value and each Value is its caption. The grid view shows only
            // the Value column.
            List<KeyValuePair<ImMassPDUnlinkableAction, string>> lIds = new List<KeyValuePair<ImMassPDUnlinkableAction, string>>()
            {
                new KeyValuePair<ImMassPDUnlinkableAction, string>(ImMassPDUnlinkableAction.LoadUnlinkableUnlinked, "Загрузить такие сведения без связывания со справочником сотрудников"),
                new KeyValuePair<ImMassPDUnlinkableAction, string>(ImMassPDUnlinkableAction.LoadAllUnlinked, "Загрузить весь документ без связывания со справочником сотрудников"),
                new KeyValuePair<ImMassPDUnlinkableAction, string>(ImMassPDUnlinkableAction.DontLoadUnlinkable, "Не загружать такие сведения"),
                new KeyValuePair<ImMassPDUnlinkableAction, string>(ImMassPDUnlinkableAction.DontLoadAllDocument, "Не загружать весь документ"),
            };

            theUnlinkableAction.Properties.DataSource = lIds;
            theUnlinkableAction.Properties.ValueMember = "Key";
            theUnlinkableAction.Properties.DisplayMember = "Value";

        }

        private const string cFormName = "NdflMassImportOptionsForm";

        /// <summary>
        /// Writes each option except FileNames under its own key in the dialog settings named by
        /// cFormName. RestorePersistent reads the same keys back.
        /// </summary>
        private void StorePersistent()
        {
            using (DrasaVex.CoreLib.SettingsStorage lSettings = DrasaVex.CoreLib.SettingsStorage.DialogSettings(cFormName))
            {
                lSettings.SetValue("UsePDLinking", fData.UsePDLinking);
                lSettings.SetEnum("UnlinkableAction", fData.UnlinkableAction);
                lSettings.SetValue("IsAppendingImport", fData.IsAppendingImport);
                lSettings.SetValue("UseInnRestriction", fData.UseInnRestriction);
                lSettings.SetValue("RestrictInn", fData.RestrictInn);
                lSettings.SetValue("UsePeriodRestriction", fData.UsePeriodRestriction);
                lSettings.SetValue("RestrictYear", fData.RestrictYear);
                lSettings.SetValue("MergeDatesInS1", fData.MergeDatesInS1);
                lSettings.SetValue("ManualMultiLinking", fData.ManualMultiLinking);
            }
        }

        private void RestorePersistent()
        {
            fRefreshing.Suspend();
            using (DrasaVex.CoreLib.SettingsStorage lSettings = DrasaVex.CoreLib.SettingsStorage.DialogSettings(cFormName))
            {
                fData.UsePDLinking = lSettings.GetBool("UsePDLinking", true); 
                // Whatever was stored is overwritten, so the dialog always opens with linking
                // selected. The opposite radio button is also disabled in the layout.
                fData.UsePDLinking = true; // Больше не разрешаем загружать без связки с БД
                fData.UnlinkableAction = lSettings.GetEnum("UnlinkableAction", ImMassPDUnlinkableAction.LoadUnlinkableUnlinked);
                fData.IsAppendingImport = lSettings.GetBool("IsAppendingImport", false);
                fData.UseInnRestriction = lSettings.GetBool("UseInnRestriction", false);
                fData.RestrictInn = lSettings.GetString("RestrictInn", "");
                fData.UsePeriodRestriction = lSettings.GetBool("UsePeriodRestriction", false);
                // The default is used only when no value was stored. On first use the year field
                // shows the current year.
                fData.RestrictYear = lSettings.GetInt("RestrictYear", DateTime.Today.Year);
                fData.MergeDatesInS1 = lSettings.GetBool("MergeDatesInS1", true);
                fData.ManualMultiLinking = lSettings.GetBool("ManualMultiLinking", false);
            }
            fRefreshing.Unsuspend();
        }

        private void DistributeValues()
        {
            // Suspension covers the assignments below, each of which can fire a CheckedChanged
            // handler.
            fRefreshing.Suspend();
            SetUsePDLinking(fData.UsePDLinking);
            theUnlinkableAction.EditValue = fData.UnlinkableAction;
            theIsAppendingImport.Checked = fData.IsAppendingImport;
            theUseInnRestruction.Checked = fData.UseInnRestriction;
            theRestrInn.EditValue = fData.RestrictInn;
            theUsePeriodRestriction.Checked = fData.UsePeriodRestriction;
            theRestrYear.XValue = fData.RestrictYear;
            theMergeDatesInS1.Checked = fData.MergeDatesInS1;
            theManualMultiLinking.Checked = fData.ManualMultiLinking;
            fRefreshing.Unsuspend();
        }

        private void AssembleValues()
        {
            fData.FileNames = theFiles.GetFiles();
            fData.UsePDLinking = GetUsePDLinking();
            // If nothing is selected, the fallback is LoadUnlinkableUnlinked, the same default
            // RestorePersistent uses.
            fData.UnlinkableAction = theUnlinkableAction.EditValue_Enum(ImMassPDUnlinkableAction.LoadUnlinkableUnlinked);
            fData.IsAppendingImport = theIsAppendingImport.Checked;
            fData.UseInnRestriction = theUseInnRestruction.Checked;
            fData.RestrictInn = theRestrInn.EditValue_String();
            fData.UsePeriodRestriction = theUsePeriodRestriction.Checked;
            fData.RestrictYear = theRestrYear.EditValue_Int32(0);
            fData.MergeDatesInS1 = theMergeDatesInS1.Checked;
            fData.ManualMultiLinking = theManualMultiLinking.Checked;
        }

        private bool GetUsePDLinking()
        {
            return theUsePDLinking.Checked;
        }

        private void SetUsePDLinking(bool aValue)
        {
            // Both buttons share RadioGroupIndex 1, so checking one clears the other. A false
            // value is shown by checking the opposite button, never by unchecking this one.
            if (aValue) theUsePDLinking.Checked = true; else theDontUsePDLinking.Checked = true;
        }

        #endregion

        #region Валидация и действия

        private readonly SuspendableAction fRefreshing;

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        /// <summary>
        /// Recomputes enabled states from the current control values only, without touching fData.
        /// The label and lookup for unlinkable data follow the linking radio, each restriction
        /// field follows its checkbox, and OK needs at least one file.
        /// </summary>
        private void IntRefreshControls()
        {

            bool lUsePDLinking = GetUsePDLinking();

            theLCantLinkAction.Enabled = lUsePDLinking;
            theUnlinkableAction.Enabled = lUsePDLinking;

            theRestrInn.Enabled = theUseInnRestruction.Checked;
            theRestrYear.Enabled = theUsePeriodRestriction.Checked;

            this.theOK.Enabled = theFiles.HasAnyFiles();

        }

        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
               // theOK has no DialogResult of its own, so the dialog closes with OK only after
               // validation passes. theCancel carries DialogResult.Cancel directly.
               this.DialogResult = DialogResult.OK;
               this.Close();
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, showing one message box.
        /// </summary>
        private bool ValidateForm()
        {

            // This repeats the condition that enables OK, so the list is checked again at the
            // moment OK is pressed.
            if (!theFiles.HasAnyFiles())
            {
                OiDialogs.ErrorMsgBox("Необходимо указать файлы для загрузки.", this.Text);
                return false;
            }

            if (theUseInnRestruction.Checked)
            {
                string lInn = theRestrInn.EditValue_String();
                if (Stuff.IsNullOrEmpty(lInn))
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать ИНН, которым ограничивается загрузка.", this.Text);
                    return false;
                }

                string lInnError = null;
                // The INN is checked only when its restriction is on. The validator supplies the
                // message text shown on failure.
                if (!B2Validators.ValidateInn(lInn, out lInnError, B2Validators.InnType.AutoDetect, null, false, true, true))
                {
                    OiDialogs.ErrorMsgBox(lInnError, this.Text);
                    return false;
                }

            }

            if (theUsePeriodRestriction.Checked)
            {
                // An empty year field reads as 0, which is reported as missing rather than out of
                // range.
                int lValue = theRestrYear.EditValue_Int32(0);
                if (lValue == 0)
                {
                    OiDialogs.ErrorMsgBox("Необходимо указать год, которым ограничивается загрузка.", this.Text);
                    return false;
                }

                // The accepted range is 2021 to 2040 inclusive. For example, 2020 and 2041 are
                // rejected, while 2021 and 2040 pass.
                if ((lValue < 2021) || (lValue > 2040))
                {
                    OiDialogs.ErrorMsgBox("Некорректное значение года, которым ограничивается загрузка.", this.Text);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// This and the four handlers below do nothing but refresh enabled states, so file-list and
        /// checkbox changes update the dialog immediately.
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

        private void theUseInnRestruction_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        private void theUsePeriodRestriction_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        #endregion

    }

}
