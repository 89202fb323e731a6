/*
 * Contract for a selection dialog over a dictionary grid, with optional new-value input, initial
 * search text and last key, returning a result object.
 */
namespace DrasaVex.Client.Main.Controller.InteractionServices.SelectFromDictionary
{
    using DrasaVex.Client.Main.ViewModel.DictionaryGrid;

    public interface ISelectFromDictionaryService
    {
        SelectFromDictionaryServiceResult ShowDialog(
            B2DictionaryGrid grid,
            bool isInputNewValue = false,
            string searchText = null,
            string lastKey = null);
    }
}
