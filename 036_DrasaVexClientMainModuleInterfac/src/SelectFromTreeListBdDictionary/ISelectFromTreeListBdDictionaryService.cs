
/*
 * Declares a dialog service that takes a caption, code and search text, plus optional lastKey and
 * dictInput, and returns its result.
 */
namespace DrasaVex.Client.Main.Module.Interface.SelectFromTreeListBdDictionary
{
    public interface ISelectFromTreeListBdDictionaryService
    {
        SelectFromTreeListBdDictionaryServiceResult ShowDialog(string caption, string code, string searchText, string lastKey = null, bool dictInput = false);
    }
}
