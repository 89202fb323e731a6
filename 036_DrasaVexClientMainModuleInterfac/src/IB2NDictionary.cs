using System.Collections.Generic;

namespace DrasaVex.Client.Main.Module.Interface
{
	/// <summary>
	/// Calculation dictionary as a table of string rows. Columns are chosen by number.
	/// </summary>
	public interface IB2NDictionary
	{
		string Name { get; }
		List<string[]> items { get; }

		/// <summary>
		/// Finds the row whose column codeColumnNo equals code.
		/// </summary>
		string[] rowByCode(string code, int codeColumnNo);

		/// <summary>
		/// Returns column valueColumnNo of the row found by code.
		/// </summary>
		string valueByCode(string code, int codeColumnNo, int valueColumnNo);


	}
}
