/*
 * Passes the caption, dictionary, isSelected list and read-only flag to a modal form and returns
 * the form's result list only when the user presses OK; otherwise it returns null.
 */
using DrasaVex.Client.Main.Module.Interface.MultiSelectFromList;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Controller.InteractionServices.MultiSelectFromList
{
    public class MultiSelectFromListService : IMultiSelectFromListService
    {
        public MultiSelectFromListServiceResult ShowDialog(string caption, Dictionary<string, string> list,
            List<string> isSelected, bool readOnly = false)
        {
            MultiSelectFromListServiceResult result = null;
            var form = new UserInterface.Dialog.MultiSelectFromList.MultiSelectFromListForm(caption, list, isSelected, readOnly);
            // Callers must treat null as cancellation, since no empty result object is built.
            var dialogResult = form.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                result = new MultiSelectFromListServiceResult {List = form.GetResult()};
            }
            return result;
        }
    }
}
