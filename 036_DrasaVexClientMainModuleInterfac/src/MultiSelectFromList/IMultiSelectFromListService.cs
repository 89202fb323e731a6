/*
 * Declares a dialog service that receives a caption, a string-to-string dictionary, a list of
 * selected strings and a read-only flag, and returns a MultiSelectFromListServiceResult.
 */
using System.Collections.Generic;


namespace DrasaVex.Client.Main.Module.Interface.MultiSelectFromList
{
    public interface IMultiSelectFromListService
    {
        MultiSelectFromListServiceResult ShowDialog(string caption, Dictionary<string, string> list, List<string> isSelected, bool readOnly);
    }
}
