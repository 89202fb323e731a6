/*
 * Wraps the argument items of a function or macro formula item so each argument is evaluated
 * lazily, at most once, through the supplied FormulaCalculator, and then read back as a typed
 * value. The constructor copies the parent's argument items into Argument records, and every
 * accessor bounds-checks the index and returns a default for an absent argument instead of
 * throwing. Typed getters share the private GetValue overload that reports whether the argument
 * exists. A missing argument therefore yields the caller's default, while a present one is
 * converted by FormulaValue. Some members inspect only the unevaluated item's type or name and
 * never trigger evaluation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DrasaVex.CoreLib;
namespace DrasaVex.Client.Main.Export.Formula
{
	internal class ArgumentsList
	{
		/// <summary>
		/// A null parent, a parent that is neither a Function nor a Macros item, or one with no
		/// arguments leaves Count at zero and fArgs null. Every accessor's bounds check then
		/// rejects all indexes, so fArgs is never read while null.
		/// </summary>
		public ArgumentsList(FormulaItem aParentItem, FormulaCalculator aEvaluator)
		{
			this.fEvaluator = aEvaluator;
			this.fCount = 0;
			this.fArgs = null;
			if (aParentItem == null)
			{
				return;
			}
			if (aParentItem.Type != FormulaItemType.Function && aParentItem.Type != FormulaItemType.Macros)
			{
				return;
			}
			if (aParentItem.Args == null)
			{
				return;
			}
			if (aParentItem.Args.Count == 0)
			{
				return;
			}
			this.fCount = aParentItem.Args.Count;
			this.fArgs = new List<ArgumentsList.Argument>(this.fCount);
			foreach (FormulaItem aItem in aParentItem.Args)
			{
				this.fArgs.Add(new ArgumentsList.Argument(aItem));
			}
		}
		public int Count
		{
			get
			{
				return this.fCount;
			}
		}
		/// <summary>
		/// Evaluates the argument on first access and caches the result in its Argument record, so
		/// evaluation runs once per argument for the life of this list. An out-of-range index
		/// yields a fresh Empty value rather than an exception.
		/// </summary>
		public FormulaValue GetValue(int aIndex)
		{
			if (aIndex < 0 || aIndex >= this.fCount)
			{
				return new FormulaValue();
			}
			if (!this.fArgs[aIndex].IsEvaluated)
			{
				this.fArgs[aIndex].Value = this.fEvaluator.EvaluateItem(this.fArgs[aIndex].Item, false, false);
				this.fArgs[aIndex].IsEvaluated = true;
			}
			return this.fArgs[aIndex].Value;
		}
		/// <summary>
		/// Uses the same caching as the public overload but also reports whether the index was in
		/// range. This lets typed getters tell a missing argument, which gets the caller's default,
		/// from a present one, which gets converted.
		/// </summary>
		private FormulaValue GetValue(int aIndex, out bool rIsArgPresent)
		{
			if (aIndex < 0 || aIndex >= this.fCount)
			{
				rIsArgPresent = false;
				return new FormulaValue();
			}
			rIsArgPresent = true;
			if (!this.fArgs[aIndex].IsEvaluated)
			{
				this.fArgs[aIndex].Value = this.fEvaluator.EvaluateItem(this.fArgs[aIndex].Item, false, false);
				this.fArgs[aIndex].IsEvaluated = true;
			}
			return this.fArgs[aIndex].Value;
		}
		public FormulaValueType GetValueType(int aIndex, FormulaValueType aDefault = FormulaValueType.Empty)
		{
			bool flag;
			FormulaValue value = this.GetValue(aIndex, out flag);
			if (flag)
			{
				return value.Type;
			}
			return aDefault;
		}
		public string GetString(int aIndex, string aDefault = "")
		{
			bool flag;
			FormulaValue value = this.GetValue(aIndex, out flag);
			if (flag)
			{
				return value.AsString();
			}
			return aDefault;
		}
		/// <summary>
		/// A present argument passes the default on to AsDecimal, so a non-numeric string, a date,
		/// a list or a cell key also yields aDefault.
		/// </summary>
		public decimal GetDecimal(int aIndex, decimal aDefault = 0m)
		{
			bool flag;
			FormulaValue value = this.GetValue(aIndex, out flag);
			if (flag)
			{
				return value.AsDecimal(aDefault);
			}
			return aDefault;
		}
		/// <summary>
		/// Works like GetDecimal, except a Date argument becomes its OLE Automation day number,
		/// e.g. noon on 31 Dec 1899 gives 1.5. A Date value holding no date falls through to
		/// AsDecimal, which returns aDefault for the Date type.
		/// </summary>
		public decimal GetVBDecimal(int aIndex, decimal aDefault = 0m)
		{
			bool flag;
			FormulaValue value = this.GetValue(aIndex, out flag);
			if (!flag)
			{
				return aDefault;
			}
			if (value.Type == FormulaValueType.Date)
			{
				DateTime? date = value.AsDate();
				if (date.HasValue)
				{
					double oADate = date.Value.ToOADate();
					decimal result;
					// If the double-to-decimal cast throws, the catch maps the failure to
					// aDefault.
					try
					{
						result = (decimal)oADate;
					}
					catch
					{
						result = aDefault;
					}
					return result;
				}
			}
			return value.AsDecimal(aDefault);
		}
		public int GetInt(int aIndex, int aDefault = 0)
		{
			bool flag;
			FormulaValue value = this.GetValue(aIndex, out flag);
			if (flag)
			{
				return value.AsInt(aDefault);
			}
			return aDefault;
		}
		public DateTime? GetDate(int aIndex)
		{
			bool flag;
			FormulaValue value = this.GetValue(aIndex, out flag);
			if (flag)
			{
				return value.AsDate();
			}
			return null;
		}
		/// <summary>
		/// Literal, string and identifier items return their raw Name without evaluation, so an
		/// identifier is read as its own text rather than its value. All other item types are
		/// evaluated and converted with GetString.
		/// </summary>
		public string GetIdentifier(int aIndex, string aDefault = "")
		{
			if (aIndex < 0 || aIndex >= this.fCount)
			{
				return aDefault;
			}
			switch (this.fArgs[aIndex].Item.Type)
			{
			case FormulaItemType.String:
			case FormulaItemType.Identifier:
			case FormulaItemType.StringLiteral:
			case FormulaItemType.NumberLiteral:
				return this.fArgs[aIndex].Item.Name;
			default:
				return this.GetString(aIndex, aDefault);
			case FormulaItemType.CellKey:
			case FormulaItemType.Function:
				return this.GetString(aIndex, aDefault);
			}
		}
		/// <summary>
		/// With a null default the AsList result is returned directly, and it is null for a
		/// non-list value. With a non-null default, a null list result falls back to that default.
		/// </summary>
		public FormulaArray GetList(int aIndex, FormulaArray aDefault = null)
		{
			bool flag;
			FormulaValue value = this.GetValue(aIndex, out flag);
			if (flag)
			{
				if (aDefault == null)
				{
					return value.AsList();
				}
				FormulaArray formulaArray = value.AsList();
				if (formulaArray == null)
				{
					formulaArray = aDefault;
				}
				return formulaArray;
			}
			return aDefault;
		}
		public FormulaItemType GetItemType(int aIndex)
		{
			if (aIndex < 0 || aIndex >= this.fCount)
			{
				return FormulaItemType.None;
			}
			return this.fArgs[aIndex].Item.Type;
		}
		/// <summary>
		/// An out-of-range index yields a new FormulaItem rather than null, so callers can read
		/// Type and Name without a null check.
		/// </summary>
		public FormulaItem GetItem(int aIndex)
		{
			if (aIndex < 0 || aIndex >= this.fCount)
			{
				return new FormulaItem();
			}
			return this.fArgs[aIndex].Item;
		}
		public bool IsStringConstant(int aIndex)
		{
			if (aIndex < 0 || aIndex >= this.fCount)
			{
				return false;
			}
			FormulaItemType type = this.fArgs[aIndex].Item.Type;
			return type == FormulaItemType.String || type == FormulaItemType.StringLiteral;
		}
		public bool IsCellKey(int aIndex)
		{
			if (aIndex < 0 || aIndex >= this.fCount)
			{
				return false;
			}
			FormulaItemType type = this.fArgs[aIndex].Item.Type;
			return type == FormulaItemType.CellKey;
		}
		/// <summary>
		/// Reads the unevaluated item: only a CellKey item is parsed, from its Name in OldFullKey
		/// format, and the item's PrevDocAccess is copied onto the result. Returns null if the
		/// index is out of range, the item is not a CellKey item, or Assign rejects the text.
		/// </summary>
		public CellKey GetCellKey(int aIndex)
		{
			if (aIndex < 0 || aIndex >= this.fCount)
			{
				return null;
			}
			FormulaItem item = this.fArgs[aIndex].Item;
			FormulaItemType type = item.Type;
			if (type != FormulaItemType.CellKey)
			{
				return null;
			}
			CellKey cellKey = new CellKey();
			if (!cellKey.Assign(item.Name, CellKey.EnKeyStringFormat.OldFullKey))
			{
				return null;
			}
			cellKey.PrevDocAccess = item.PrevDocAccess;
			return cellKey;
		}
		/// <summary>
		/// Unlike GetCellKey, this evaluates the argument and parses the string result. Only a
		/// String-typed value qualifies, and aCanBePartial switches the parse to OldPartialKey
		/// format. A key that parses as empty yields null.
		/// </summary>
		public CellKey GetStrCellKey(int aIndex, bool aCanBePartial = false)
		{
			if (aIndex < 0 || aIndex >= this.fCount)
			{
				return null;
			}
			FormulaValue value = this.GetValue(aIndex);
			if (value.Type == FormulaValueType.String)
			{
				string text = value.AsString();
				if (text == null)
				{
					return null;
				}
				CellKey cellKey;
				if (aCanBePartial)
				{
					cellKey = new CellKey(text, CellKey.EnKeyStringFormat.OldPartialKey);
				}
				else
				{
					cellKey = new CellKey(text, CellKey.EnKeyStringFormat.OldFullKey);
				}
				if (cellKey.IsEmpty())
				{
					return null;
				}
				return cellKey;
			}
			return null;
		}
		/// <summary>
		/// Checks the unevaluated item only: true for a Function item whose name is exactly
		/// "iTable", compared case-sensitively.
		/// </summary>
		public bool IsPostprocessedNN(int aIndex)
		{
			if (aIndex < 0 || aIndex >= this.fCount)
			{
				return false;
			}
			FormulaItem item = this.fArgs[aIndex].Item;
			return item != null && item.Type == FormulaItemType.Function && item.Name == "iTable";
		}
		/// <summary>
		/// Checks the unevaluated item only: true for a Function item whose name is exactly "iRow",
		/// compared case-sensitively.
		/// </summary>
		public bool IsPostprocessedXXX(int aIndex)
		{
			if (aIndex < 0 || aIndex >= this.fCount)
			{
				return false;
			}
			FormulaItem item = this.fArgs[aIndex].Item;
			return item != null && item.Type == FormulaItemType.Function && item.Name == "iRow";
		}
		private FormulaCalculator fEvaluator;
		private List<ArgumentsList.Argument> fArgs;
		private int fCount;
		/// <summary>
		/// Per-argument cache: Value holds the evaluated result of Item and is meaningful only once
		/// IsEvaluated is true.
		/// </summary>
		private class Argument
		{
			public Argument(FormulaItem aItem)
			{
				this.Item = aItem;
				this.Value = new FormulaValue();
				this.IsEvaluated = false;
			}
			public FormulaItem Item;
			public FormulaValue Value;
			public bool IsEvaluated;
		}
	}
}
