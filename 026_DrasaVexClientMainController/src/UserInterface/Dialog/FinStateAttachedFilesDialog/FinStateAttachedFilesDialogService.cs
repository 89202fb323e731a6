using System;
using System.Windows.Forms;
using DrasaVex.Client.Main.Module.Interface.FinStateAttachedFilesDialog;

namespace DrasaVex.Client.Main.Controller.UserInterface.Dialog.FinStateAttachedFilesDialog
{
    /// <summary> Služba pro práci s dialogem pro náhledy souborů uložených pro účetní závěrku </summary>
    public class FinStateAttachedFilesDialogService : IFinStateAttachedFilesDialog
    {
        /// <summary>
        /// Blocks until the user closes the dialog, because the form is shown modally; the
        /// parameters pass unchanged to the form constructor.
        /// </summary>
        public void ShowDialog(Guid docId, bool isReadonly, int attachmentSet)
        {
            FinStateAttachedFilesForm frm = new FinStateAttachedFilesForm(docId, isReadonly, attachmentSet);
            // The form is never disposed after closing, even though modal forms are not disposed
            // automatically.
            frm.ShowDialog();
        }
    }
}
