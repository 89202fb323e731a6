/*
 * Shows a modal dialog where the user ticks which of the given documents to export to disk and
 * picks a target folder, a schema-check option and sender settings. Execute creates the form, and
 * IntExecute fills the list and the sender control, restores saved settings and shows the dialog.
 * Only on OK are the control values gathered into Options and the settings saved. The OK handler
 * validates a throwaway Options built by the same AssembleValues, so the checks see exactly what
 * will be returned. Control refreshes go through a SuspendableAction that is suspended while the
 * form is built and while settings are restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Controls;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.Forms
{
    /// <summary>
    /// Форма с опциями выгрузки документа.
    /// </summary>
    public partial class ExportManyOptionsForm : XtraForm
    {
        #region Константы

        /// <summary>
        /// cFormName becomes the form's Name in InitializeComponent, while cPersistentStorageName
        /// selects the dialog-settings section, so the two keys are kept separate.
        /// </summary>
        private const string cFormName = "ExportManyOptionsForm";
        private const string cPersistentStorageName = "ExportOptionsForm";

        #endregion Константы
        /// <summary>
        /// Параметры выгрузки.
        /// </summary>
        public class Options
        {
            /// <summary>
            /// Список документов.
            /// </summary>
            public List<DocSlot> Docs;

            /// <summary>
            /// Папка для экспорта.
            /// </summary>
            public string ExportFolder = "";

            /// <summary>
            /// Очищать папку перед выгрузкой?
            /// </summary>
            public bool CleanupFolder;

            /// <summary>
            /// Производить контроль выгружаемого файла?
            /// </summary>
            public bool CheckSchema;

            /// <summary>
            /// Свойства для отправителя.
            /// </summary>
            public SenderProperties Sender = new SenderProperties();
        }

        /// <summary>
        /// Выполнить диалог.
        /// </summary>
        public static bool Execute(List<DocSlot> aDocs, out Options rOptions)
        {
            // The form is disposed once the dialog returns; rOptions is filled before that, so the
            // caller receives it after disposal.
            using (var dlg = new ExportManyOptionsForm())
            {
                return dlg.IntExecute(aDocs, out rOptions);
            }
        }

        /// <summary>
        /// Wraps IntRefreshControls so that refreshes can be held off with Suspend while many
        /// controls change at once.
        /// </summary>
        private readonly SuspendableAction fRefreshing;
        private List<DocSlot> fDocs;

        private ExportManyOptionsForm()
        {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();

            InitializeComponent();

            fRefreshing.Unsuspend();
        }

        /// <summary>
        /// Gates the schema-check checkbox in several places: whether it is enabled, whether its
        /// state is saved, what value is restored, and the flag that is returned.
        /// </summary>
        private bool fIsSchemaCheckingAllowed = true;

        private bool IntExecute(List<DocSlot> aDocs, out Options rOptions)
        {
            // A new Options is created even when the user cancels, so on a false result the caller
            // gets defaults with Docs still null.
            rOptions = new Options();
            fDocs = aDocs;

            theCheckSchema.Enabled = fIsSchemaCheckingAllowed;
            // Outside development mode the cleanup checkbox is hidden, and AssembleValues forces
            // the flag to false as well.
            theCleanupFolder.Visible = B2Stuff.IsDevelopmentMode();

            theList.SetItems(CreateAndInitiallyCheckDocItems(), true, OiDocListControl.EnColumnSet.None);
            theSender.PrepareForOperation(SenderControl.EnHostOperation.ExportToDisk);
            theSender.PrepareForManyDocs(fDocs);

            // Settings are restored before the refresh so that the control states reflect the
            // saved values.
            RestorePersistent();
            RefreshControls();

            var res = ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                // Values are saved only on OK, so cancelling leaves the stored settings unchanged.
                AssembleValues(rOptions);
                StorePersistent();
                return true;
            }
            return false;
        }

        private void StorePersistent()
        {
            using (var st = SettingsStorage.DialogSettings(cPersistentStorageName))
            {
                st.SetValue("ExportFolder", theExportFolder.Text);

                st.SetValue("CleanupFolder", theCleanupFolder.Checked);

                // When schema checking is not allowed, the stored preference is left untouched
                // rather than overwritten by the disabled checkbox.
                if (fIsSchemaCheckingAllowed)
                {
                    st.SetValue("CheckSchema", theCheckSchema.Checked);
                }

                theSender.StorePersistent(st, null);
            }
        }

        private void RestorePersistent()
        {
            fRefreshing.Suspend();
            using (SettingsStorage st = SettingsStorage.DialogSettings(cPersistentStorageName))
            {
                theExportFolder.Text = st.GetString("ExportFolder", "");

                // Outside development mode the cleanup box keeps its designer default of
                // unchecked.
                if (B2Stuff.IsDevelopmentMode())
                {
                    theCleanupFolder.Checked = st.GetBool("CleanupFolder", false);
                }

                // With no saved value this defaults to checked; it is forced off when checking is
                // not allowed.
                theCheckSchema.Checked = fIsSchemaCheckingAllowed && st.GetBool("CheckSchema", true);

                theSender.RestorePersistent(st, null);
            }
            fRefreshing.Unsuspend();
        }

        private void AssembleValues(Options v)
        {
            // Only the documents the user left checked are returned, not the full input list.
            v.Docs = theList.GetCheckedDocs().ToList();
            v.ExportFolder = theExportFolder.Text;

            if ((B2Stuff.IsDevelopmentMode()))
            {
                v.CleanupFolder = theCleanupFolder.Checked;
            }
            else
            {
                v.CleanupFolder = false;
            }

            v.CheckSchema = fIsSchemaCheckingAllowed && theCheckSchema.Checked;

            theSender.AssembleValues(v.Sender);
        }

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
            theCheckSchema.Enabled = fIsSchemaCheckingAllowed;
        }

        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: at least one document, then
        /// sender properties, then the warrant situation, and last the export folder, which also
        /// receives the cleanup flag.
        /// </summary>
        private bool ValidateForm()
        {
            var caption = Text;
            String error;

            var v = new Options();
            AssembleValues(v);


            if (v.Docs.Count == 0)
            {
                OiDialogs.ErrorMsgBox("Не указаны документы, которые необходимо выгрузить.", caption);
                return false;
            }

            if (!v.Sender.Validate(out error))
            {
                OiDialogs.ErrorMsgBox(error, null);
                return false;
            }

            if (!theSender.ValidateWarrantSituation(false))
            {
                return false;
            }

            if (!ExportOptionsUtils.ValidateAndCleanupExportFolder(v.ExportFolder, v.CleanupFolder, caption))
            {
                return false;
            }
            return true;
        }

        private void theBrowseExportFolder_Click(object sender, EventArgs e)
        {
            var folder = OiDialogs.AskFolderName("Укажите папку для выгрузки", theExportFolder.Text, "ExportFolder", true, null);
            // An empty or null result keeps the folder text the user already had.
            if (folder.NotNullOrEmpty())
            {
                theExportFolder.Text = folder;
            }
        }
        private List<OiDocListItem> CreateAndInitiallyCheckDocItems()
        {
            // Delivered documents start unchecked; for example, with three documents of which one
            // is Delivered, two are checked initially.
            var xRes = fDocs.Select(x => new OiDocListItem
            {
                Doc = x,
                Checked = x.Status != EnDocStatus.Delivered
            }).ToList();

            return xRes;
        }
    }
}
