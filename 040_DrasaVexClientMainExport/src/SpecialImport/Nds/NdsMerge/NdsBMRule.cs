/*
 * Holds one merge rule as plain fields: its kind, target cell keys, optional special ID, append
 * criteria and a child rule list.
 */
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.NdsMerge
{
	internal class NdsBMRule
	{
		public EnNbmRuleType RuleType;
		public string SpecialID;

		public CellKey Key;
		public CellKey Key2;

		public EnNbmAppendType CriteriaType;
		public CellKey CriteriaKey1;
		public CellKey CriteriaKey2;

		public NdsBMRules Rules; // Для AppendTable/AppendRow
	}
}
