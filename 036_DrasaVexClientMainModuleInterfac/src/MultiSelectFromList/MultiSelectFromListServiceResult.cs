/*
 * Carries the list of strings from a multi-select dialog.
 */
using System.Collections.Generic;
namespace DrasaVex.Client.Main.Module.Interface.MultiSelectFromList
{
	public class MultiSelectFromListServiceResult
	{
		public List<string> List;
	}
}
