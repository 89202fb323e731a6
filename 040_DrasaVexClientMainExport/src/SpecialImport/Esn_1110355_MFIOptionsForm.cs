/*
 * Shows a modal dialog where the user picks XML files to import and decides whether to append
 * their data to what the document already holds. Execute opens the form and returns a Data result,
 * or null on cancel. Before showing, the append flag is read from dialog settings and put into the
 * checkbox. After OK, the file list and flag are read back from the controls, and only the flag is
 * saved again. The OK button stays disabled while the file list is empty, and the list's change
 * event re-evaluates this.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Export.Controls;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Export.SpecialImport
{
    internal partial class Esn_1110355_MFIOptionsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Result handed to the caller; FileNames is filled only after the user confirms, so it
        /// stays null until AssembleValues runs.
        /// </summary>
        internal class Data
        {
            public List<string> FileNames;
            public bool IsAppendingImport;
        }
        /// <summary>
        /// Settings key shared by StorePersistent and RestorePersistent, so the append flag is kept
        /// between runs of the dialog.
        /// </summary>
        private const string cFormName = "NdflMassImportOptionsForm";

        private readonly SuspendableAction fRefreshing;

        private Data fData = null;

        public static Data Execute()
        {
            // The using block disposes the form once the dialog closes; the returned Data object
            // is separate from the form and stays usable.
            using (Esn_1110355_MFIOptionsForm lfrm = new Esn_1110355_MFIOptionsForm())
                return lfrm.IntExecute();
        }

        private Data IntExecute()
        {
            fData = new Data();

            PopulateDicts();

            RestorePersistent();

            DistributeValues();
            RefreshControls();

            DialogResult lresult = this.ShowDialog();
            if (lresult == DialogResult.OK)
            {
                AssembleValues();

                StorePersistent();

                return fData;
            }
            return null;
        }

        private Esn_1110355_MFIOptionsForm()
        {
            //Проинициализируем SuspendableAction довольно рано, чтобы не подлетало событие загрузки не
            //проинициализированного ещё класса. RefreshControls далее будет вызван позже
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        private void PopulateDicts()
        {
        }

        private void StorePersistent()
        {
            using (SettingsStorage lst = SettingsStorage.DialogSettings(cFormName))
            {
                lst.SetValue("IsAppendingImport", fData.IsAppendingImport);
            }
        }

        private void RestorePersistent()
        {
            fRefreshing.Suspend();
            using (SettingsStorage lst = SettingsStorage.DialogSettings(cFormName))
            {
                fData.IsAppendingImport = lst.GetBool("IsAppendingImport", false);
            }
            fRefreshing.Unsuspend();
        }

        private void DistributeValues()
        {
            fRefreshing.Suspend();
            theIsAppendingImport.Checked = fData.IsAppendingImport;
            fRefreshing.Unsuspend();
        }

        private void AssembleValues()
        {
            fData.FileNames = theFiles.GetFiles();
            fData.IsAppendingImport = theIsAppendingImport.Checked;
        }

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
            theIsAppendingImport.Enabled = true;

            theOK.Enabled = theFiles.HasAnyFiles();
        }

        private void theOK_Click(object sender, EventArgs e)
        {
            // The OK button has no DialogResult of its own, so the dialog result is set here only
            // after validation passes.
            if (ValidateForm())
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool ValidateForm()
        {
            if (!theFiles.HasAnyFiles())
            {
                OiDialogs.ErrorMsgBox("Необходимо указать файлы для загрузки.", Text);
                return false;
            }
            return true;
        }

        private void theFiles_FilesListChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }
    }
}
