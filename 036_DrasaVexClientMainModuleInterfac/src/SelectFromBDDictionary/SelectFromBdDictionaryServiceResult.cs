/*
 * Returns the new value chosen from a database dictionary plus its row object.
 */
namespace DrasaVex.Client.Main.Module.Interface.SelectFromBDDictionary
{
	public class SelectFromBdDictionaryServiceResult
	{
		public string NewValue { get; set; }
		public object Row;
	}
}
