
/*
 * Declares a dialog service that takes a report id, caption and dictionary name, plus optional
 * strings and a new-value flag, and returns its result.
 */
namespace DrasaVex.Client.Main.Module.Interface.SelectFromBDDictionary
{
    public interface ISelectFromBdDictionaryService
    {
        SelectFromBdDictionaryServiceResult ShowDialog(string reportId, string caption, string dictName,
            string columns = null, string parameters = null, string val = null, string lastKey = null, bool isInputNewValue = false);
    }
}
