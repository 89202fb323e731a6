/*
 * Builds an ordered list of merge rules in a fluent style. Each factory method creates a rule of
 * one kind, parses its string keys with automatic format detection, adds the rule to this list and
 * returns it so the caller can set more fields. The two append kinds also get an empty child rule
 * list. Callers fill that list to describe how cells inside the appended table or row are merged.
 */
using System.Collections.Generic;


namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.NdsMerge
{
	internal class NdsBMRules : List<NdsBMRule>
	{
		public NdsBMRule MoveCell(string aKey)
		{
			NdsBMRule rule = new NdsBMRule
			{
				RuleType = EnNbmRuleType.MoveCell,
				Key = new CellKey(aKey, CellKey.EnKeyStringFormat.AutoDetect),
			};
			Add(rule);
			return rule;
		}

		public NdsBMRule SumMoney(string aKey)
		{
			NdsBMRule rule = new NdsBMRule
			{
				RuleType = EnNbmRuleType.SumMoney,
				Key = new CellKey(aKey, CellKey.EnKeyStringFormat.AutoDetect),
			};
			Add(rule);
			return rule;
		}

		public NdsBMRule SumInteger(string aKey)
		{
			NdsBMRule rule = new NdsBMRule
			{
				RuleType = EnNbmRuleType.SumInteger,
				Key = new CellKey(aKey, CellKey.EnKeyStringFormat.AutoDetect),
			};
			Add(rule);
			return rule;
		}

		/// <summary>
		/// Both keys are parsed the same way, and the rule carries them as a pair.
		/// </summary>
		public NdsBMRule SumDuoValued(string aKey, string aKey2)
		{
			NdsBMRule rule = new NdsBMRule
			{
				RuleType = EnNbmRuleType.SumDuoValued,
				Key = new CellKey(aKey, CellKey.EnKeyStringFormat.AutoDetect),
				Key2 = new CellKey(aKey2, CellKey.EnKeyStringFormat.AutoDetect),
			};
			Add(rule);
			return rule;
		}

		/// <summary>
		/// SpecialID is stored as given; this list does not interpret it.
		/// </summary>
		public NdsBMRule SpecialAction(string aSpecialID, string aKey)
		{
			NdsBMRule rule = new NdsBMRule
			{
				RuleType = EnNbmRuleType.SpecialAction,
				Key = new CellKey(aKey, CellKey.EnKeyStringFormat.AutoDetect),
				SpecialID = aSpecialID,
			};
			Add(rule);
			return rule;
		}

		/// <summary>
		/// Key is built from the sheet number alone. Each criteria key stays null when its string
		/// is null instead of being parsed.
		/// </summary>
		public NdsBMRule AppendTable(int aSheet, EnNbmAppendType aAppendRule, string aCriteriaKey1 = null, string aCriteriaKey2 = null)
		{
			NdsBMRule rule = new NdsBMRule
			{
				RuleType = EnNbmRuleType.AppendTable,
				Key = new CellKey(aSheet),
				CriteriaType = aAppendRule,
				CriteriaKey1 = aCriteriaKey1 != null ? new CellKey(aCriteriaKey1, CellKey.EnKeyStringFormat.AutoDetect) : null,
				CriteriaKey2 = aCriteriaKey2 != null ? new CellKey(aCriteriaKey2, CellKey.EnKeyStringFormat.AutoDetect) : null,
			};
			// Created here so callers can add child rules through the returned rule's Rules field
			// without a null check.
			rule.Rules = new NdsBMRules();
			Add(rule);
			return rule;
		}

		/// <summary>
		/// The key gets the sheet and row with its middle argument fixed at 0, e.g. sheet 2, row 5
		/// gives new CellKey(2, 0, 5).
		/// </summary>
		public NdsBMRule AppendRow(int aSheet, int aRow, EnNbmAppendType aAppendRule, string aCriteriaKey1 = null, string aCriteriaKey2 = null)
		{
			NdsBMRule rule = new NdsBMRule
			{
				RuleType = EnNbmRuleType.AppendRow,
				Key = new CellKey(aSheet, 0, aRow),
				CriteriaType = aAppendRule,
				CriteriaKey1 = aCriteriaKey1 != null ? new CellKey(aCriteriaKey1, CellKey.EnKeyStringFormat.AutoDetect) : null,
				CriteriaKey2 = aCriteriaKey2 != null ? new CellKey(aCriteriaKey2, CellKey.EnKeyStringFormat.AutoDetect) : null,
			};
			rule.Rules = new NdsBMRules();
			Add(rule);
			return rule;
		}
	}
}
