/*
 * Opens a modal dictionary-selection form and, on OK, returns the chosen row; when free input is
 * allowed and no row was chosen, the typed new value is returned instead. Cancel gives null.
 */
using DrasaVex.Client.Main.Module.Interface.SelectFromBDDictionary;

namespace DrasaVex.Client.Main.Controller.InteractionServices.SelectFromBDDictionary
{
    public class SelectFromBdDictionaryService : ISelectFromBdDictionaryService
    {
        public SelectFromBdDictionaryServiceResult ShowDialog(string reportId, string caption, string dictName, string columns = null, string parameters = null, string val = null, string lastKey = null, bool isInputNewValue = false)
        {
            SelectFromBdDictionaryServiceResult result = null;
            var form = new UserInterface.Dialog.SelectFromBDDictionary.SelectFromBdDictionaryForm(reportId, caption,
                dictName, columns, parameters, val, lastKey, isInputNewValue);
            var dialogResult = form.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                result = new SelectFromBdDictionaryServiceResult();
                result.Row = form.GetRow();
                // NewValue is read only when no row came back and isInputNewValue is set, so a
                // selected row always leaves NewValue unset.
                if (result.Row == null && isInputNewValue)
                {
                    result.NewValue = form.GetNewValue();
                }
            }
            return result;
        }
    }
}
