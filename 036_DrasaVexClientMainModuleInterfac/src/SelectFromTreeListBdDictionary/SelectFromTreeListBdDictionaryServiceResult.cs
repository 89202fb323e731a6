/*
 * Returns the row object chosen from a tree list dictionary.
 */
namespace DrasaVex.Client.Main.Module.Interface.SelectFromTreeListBdDictionary
{
	public class SelectFromTreeListBdDictionaryServiceResult
	{
		public object Row;
	}
}
