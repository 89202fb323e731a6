/*
 * Wraps a modal memo editing form: the text, size limit and flags go to the form, and the edited
 * text comes back only on OK, otherwise the result is null.
 */
using DrasaVex.Client.Main.Module.Interface.MemoDialog;

namespace DrasaVex.Client.Main.Controller.InteractionServices.MemoDialog
{
    public class MemoDialogService : IMemoDialogService
    {
        public MemoDialogServiceResult ShowDialog(string text, int maxSize, bool isX, bool isReadOnly = false, string caption = null, string lastKey = null)
        {
            MemoDialogServiceResult result = null;
            var form = new UserInterface.Dialog.MemoDialog.MemoDialogForm(text, maxSize, isX, isReadOnly, caption, lastKey);
            // Any outcome other than OK, such as Cancel or closing the window, leaves result null.
            var dialogResult = form.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
               result = new MemoDialogServiceResult { MemoText = form.GetResultText() };
            }
            return result;
        }
    }
}
