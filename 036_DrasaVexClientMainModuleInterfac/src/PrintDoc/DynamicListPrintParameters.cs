/*
 * Identifies a dynamic list to print by key template, sheet number and sub-document ids.
 */
using System.Collections.Generic;
namespace DrasaVex.Client.Main.Module.Interface.PrintDoc
{
	public class DynamicListPrintParameters
	{
		public string KeyTemplate { get; set; }
		public int SheetNumber { get; set; }
		public List<long> SubdocumetIdList { get; set; }
	}
}
