/*
 * Declares lookup of a dictionary element by dictionary name and code.
 */
namespace DrasaVex.Client.Main.Module.Interface 
{
	public interface IB2CalcBaseFunctions
	{
		string GetDictElement(string aDictName, string aDictCode);
	}
}
