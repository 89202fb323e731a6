/*
 * Returns a pattern input dialog's result as one string and as a list.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Module.Interface.PatternInputDialog
{
	public class PatternInputDialogServiceResult
	{
		public string Value { get; set; }
		public List<string> Values { get; set; }
	}
}
