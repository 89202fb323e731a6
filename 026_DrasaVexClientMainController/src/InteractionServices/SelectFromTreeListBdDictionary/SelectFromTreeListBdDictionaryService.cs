/*
 * Opens a modal tree-list dictionary form seeded with a code and search text and returns the
 * selected row when the user presses OK, or null otherwise.
 */
using DrasaVex.Client.Main.Module.Interface.SelectFromTreeListBdDictionary;

namespace DrasaVex.Client.Main.Controller.InteractionServices.SelectFromTreeListBdDictionary
{
    public class SelectFromTreeListBdDictionaryService : ISelectFromTreeListBdDictionaryService
    {
        public SelectFromTreeListBdDictionaryServiceResult ShowDialog(string caption, string code, string searchText, string lastKey = null, bool dictInput = false)
        {
            SelectFromTreeListBdDictionaryServiceResult result = null;
            var form = new UserInterface.Dialog.SelectFromTreeListBdDictionary.SelectFromTreeListBdDictionaryForm(caption, code, searchText, lastKey, dictInput);
            var dialogResult = form.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = new SelectFromTreeListBdDictionaryServiceResult();
                // GetRow's value is stored unchecked, so an OK result does not by itself guarantee
                // a non-null Row.
                result.Row = form.GetRow();
            }
            return result;
        }
    }
}
