/*
 * Models the values a formula works with. FormulaValue is a tagged union whose fType selects which
 * of its string, int, decimal, date, list or cell-key fields is meaningful. FormulaArray is a
 * growable row-by-column table of such values used for list results, and FormulaErrorException
 * carries the details of a formula error. The conversion methods return a caller default or an
 * empty result for a type they cannot handle instead of throwing. Lists are shared by reference
 * unless Duplicate or an aDuplicate flag asks for a deep copy, so a list reached through one value
 * can change under another.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using DrasaVex.CoreLib;
namespace DrasaVex.Client.Main.Export.Formula
{
	/// <summary>
	/// Fields not selected by fType can keep leftover contents from earlier assignments, so readers
	/// switch on the type before touching them.
	/// </summary>
	internal class FormulaValue
	{
		public FormulaValueType Type
		{
			get
			{
				return this.fType;
			}
		}
		/// <summary>
		/// Produces debugging text with a type tag. Lists print either their full contents or only
		/// their size, depending on aDumpLists, and cell keys get one or two dashes for PrevDoc or
		/// ForcedPrevDoc access.
		/// </summary>
		public string Dump(bool aDumpLists = false)
		{
			switch (this.fType)
			{
			case FormulaValueType.Empty:
				return "(Empty)";
			case FormulaValueType.String:
				return "(String) " + ((this.fString == null) ? "(null)" : ("[" + this.fString + "]"));
			case FormulaValueType.Int:
				return "(Int) " + Stable.IntToStr(this.fInt);
			case FormulaValueType.Decimal:
				return "(Decimal) " + Stable.DecimalToStr(this.fDecimal);
			case FormulaValueType.Date:
				return "(Date) " + (this.fDate.HasValue ? ("[" + Stable.DateToStr(this.fDate, null) + "]") : "(null)");
			case FormulaValueType.List:
				if (this.IsListEmpty())
				{
					return "(Empty list)";
				}
				if (aDumpLists)
				{
					return this.fArray.Dump();
				}
				return this.fArray.DumpShortly();
			case FormulaValueType.CellKey:
				switch (this.fPrevDocAccess)
				{
				case PrevDocAccess.PrevDoc:
					return "(Key) -[" + this.fString + "]";
				case PrevDocAccess.ForcedPrevDoc:
					return "(Key) --[" + this.fString + "]";
				default:
					return "(Key) [" + this.fString + "]";
				}
			}
			// Reached only for a type value outside the cases above, and prints its numeric code.
			return string.Concat(new string[]
			{
				"(? type=",
				((int)this.fType).ToString(),
				")"
			});
		}
		/// <summary>
		/// Deep copy: a list is duplicated row by row instead of being shared, while strings, being
		/// immutable, are shared. PrevDocAccess is copied whatever the type.
		/// </summary>
		public FormulaValue Duplicate()
		{
			FormulaValue formulaValue = new FormulaValue();
			formulaValue.fType = this.fType;
			formulaValue.fPrevDocAccess = this.fPrevDocAccess;
			switch (this.fType)
			{
			case FormulaValueType.String:
				formulaValue.fString = this.fString;
				break;
			case FormulaValueType.Int:
				formulaValue.fInt = this.fInt;
				break;
			case FormulaValueType.Decimal:
				formulaValue.fDecimal = this.fDecimal;
				break;
			case FormulaValueType.Date:
				if (this.fDate.HasValue)
				{
					formulaValue.fDate = new DateTime?(this.fDate.Value);
				}
				else
				{
					formulaValue.fDate = null;
				}
				break;
			case FormulaValueType.List:
				if (this.fArray != null)
				{
					formulaValue.fArray = this.fArray.Duplicate();
				}
				break;
			case FormulaValueType.CellKey:
				formulaValue.fString = this.fString;
				break;
			}
			return formulaValue;
		}
		/// <summary>
		/// Cell keys get the same dash prefixes as Dump, e.g. key K with PrevDoc access gives "-K".
		/// A non-empty list collapses to the placeholder "(List)", and an empty one to "".
		/// </summary>
		public string AsString()
		{
			switch (this.fType)
			{
			case FormulaValueType.Empty:
				return "";
			case FormulaValueType.String:
				return this.fString ?? "";
			case FormulaValueType.Int:
				return Stable.IntToStr(this.fInt);
			case FormulaValueType.Decimal:
				return Stable.DecimalToStr(this.fDecimal);
			case FormulaValueType.Date:
				return Stable.DateToStr(this.fDate, null);
			case FormulaValueType.List:
				if (!this.IsListEmpty())
				{
					return "(List)";
				}
				return "";
			case FormulaValueType.CellKey:
				switch (this.fPrevDocAccess)
				{
				case PrevDocAccess.CurrentDoc:
					return this.fString;
				case PrevDocAccess.PrevDoc:
					return "-" + this.fString;
				case PrevDocAccess.ForcedPrevDoc:
					return "--" + this.fString;
				default:
					return this.fString;
				}
			default:
				return "";
			}
		}
		/// <summary>
		/// The cast truncates a decimal toward zero, e.g. 2.9 gives 2 and -2.9 gives -2. A decimal
		/// outside int range throws OverflowException, which is caught to return aDefault. Dates,
		/// lists and cell keys give aDefault.
		/// </summary>
		public int AsInt(int aDefault = 0)
		{
			switch (this.fType)
			{
			case FormulaValueType.Empty:
				return aDefault;
			case FormulaValueType.String:
				return Stable.StrToInt(this.fString, aDefault);
			case FormulaValueType.Int:
				return this.fInt;
			case FormulaValueType.Decimal:
				int result;
				try
				{
					result = (int)this.fDecimal;
				}
				catch
				{
					result = aDefault;
				}
				return result;
			default:
				return aDefault;
			}
		}
		/// <summary>
		/// Only Empty, String, Int and Decimal values convert; dates, lists and cell keys return
		/// aDefault.
		/// </summary>
		public decimal AsDecimal(decimal aDefault = 0m)
		{
			switch (this.fType)
			{
			case FormulaValueType.Empty:
				return aDefault;
			case FormulaValueType.String:
				return Stable.StrToDecimal(this.fString, aDefault);
			case FormulaValueType.Int:
				return this.fInt;
			case FormulaValueType.Decimal:
				return this.fDecimal;
			}
			return aDefault;
		}
		/// <summary>
		/// Separates "empty" from "not a number". rValue starts as aDefault, and an Empty value or
		/// a null or empty string succeeds only when aAllowEmpty is true. A non-numeric string
		/// fails through TryStrToDecimal, and dates, lists and cell keys always fail.
		/// </summary>
		public bool TryDecimal(out decimal rValue, bool aAllowEmpty = true, decimal aDefault = 0m)
		{
			rValue = aDefault;
			switch (this.fType)
			{
			case FormulaValueType.Empty:
				return aAllowEmpty;
			case FormulaValueType.String:
				if (Stuff.IsNullOrEmpty(this.fString))
				{
					return aAllowEmpty;
				}
				return Stable.TryStrToDecimal(this.fString, out rValue, aDefault);
			case FormulaValueType.Int:
				rValue = (decimal)this.fInt;
				return true;
			case FormulaValueType.Decimal:
				rValue = this.fDecimal;
				return true;
			default:
				return false;
			}
		}
		/// <summary>
		/// Numbers are not read as dates here; FromNumToVBDate does that conversion.
		/// </summary>
		public DateTime? AsDate()
		{
			switch (this.fType)
			{
			case FormulaValueType.Empty:
				return null;
			case FormulaValueType.String:
				return Stable.StrToDate(this.fString);
			case FormulaValueType.Int:
			case FormulaValueType.Decimal:
				return null;
			case FormulaValueType.Date:
				return this.fDate;
			}
			return null;
		}
		/// <summary>
		/// Strings and keys are false when null, empty, or "0" after trimming, e.g. " 0 " is false
		/// but "0.0" is true. A Date is true whenever it holds a value.
		/// </summary>
		public bool AsBool()
		{
			switch (this.fType)
			{
			case FormulaValueType.Empty:
				return false;
			case FormulaValueType.String:
			case FormulaValueType.CellKey:
				return !Stuff.IsNullOrEmpty(this.fString) && !(this.fString.Trim() == "0");
			case FormulaValueType.Int:
				return this.fInt != 0;
			case FormulaValueType.Decimal:
				return this.fDecimal != 0m;
			case FormulaValueType.Date:
				return this.fDate.HasValue;
			default:
				return false;
			}
		}
		/// <summary>
		/// Returns the raw key text without the dash prefix that AsString adds; any non-key type
		/// gives an empty string.
		/// </summary>
		public string AsCellKey_Key()
		{
			switch (this.fType)
			{
			case FormulaValueType.Empty:
			case FormulaValueType.String:
			case FormulaValueType.Int:
			case FormulaValueType.Decimal:
			case FormulaValueType.Date:
			case FormulaValueType.List:
				return "";
			case FormulaValueType.CellKey:
				return this.fString ?? "";
			default:
				return "";
			}
		}
		public PrevDocAccess AsCellKey_PrevDocAccess()
		{
			if (this.fType != FormulaValueType.CellKey)
			{
				return PrevDocAccess.CurrentDoc;
			}
			return this.fPrevDocAccess;
		}
		/// <summary>
		/// Parses the key text in AutoDetect format with the stored access mode. Any non-key value
		/// yields a default-constructed CellKey.
		/// </summary>
		public CellKey AsCellKey()
		{
			switch (this.fType)
			{
			case FormulaValueType.CellKey:
				return new CellKey(this.fString, this.fPrevDocAccess, CellKey.EnKeyStringFormat.AutoDetect);
			}
			return new CellKey();
		}
		public FormulaArray AsList()
		{
			if (this.fType == FormulaValueType.List)
			{
				return this.fArray;
			}
			return null;
		}
		public bool IsList()
		{
			return this.Type == FormulaValueType.List;
		}
		/// <summary>
		/// Requires both the CellKey type and that CellKeys.RecognizeCellKey recognizes the stored
		/// text as a key.
		/// </summary>
		public bool IsKey()
		{
			return this.Type == FormulaValueType.CellKey && CellKeys.RecognizeCellKey(this.fString) != RecognizeCellKeyResult.None;
		}
		/// <summary>
		/// Numbers are never empty, even zero, and an unknown type counts as empty.
		/// </summary>
		public bool IsEmpty()
		{
			switch (this.fType)
			{
			case FormulaValueType.Empty:
				return true;
			case FormulaValueType.String:
				return Stuff.IsNullOrEmpty(this.fString);
			case FormulaValueType.Int:
			case FormulaValueType.Decimal:
				return false;
			case FormulaValueType.Date:
				return !this.fDate.HasValue;
			case FormulaValueType.List:
				return this.IsListEmpty();
			case FormulaValueType.CellKey:
				return Stuff.IsNullOrEmpty(this.fString);
			default:
				return true;
			}
		}
		private bool IsListEmpty()
		{
			return this.fType != FormulaValueType.List || this.fArray == null || this.fArray.IsEmpty();
		}
		public FormulaValue()
		{
			this.fType = FormulaValueType.Empty;
		}
		public FormulaValue(string aValue)
		{
			this.fType = FormulaValueType.String;
			this.fString = aValue;
		}
		/// <summary>
		/// Parses aValue into the requested type, using zero for text that is not a number. For
		/// List the text is ignored and a new empty array is created; an unsupported type falls
		/// back to Empty.
		/// </summary>
		public FormulaValue(string aValue, FormulaValueType aType)
		{
			this.fType = aType;
			switch (aType)
			{
			case FormulaValueType.String:
				this.fString = aValue;
				return;
			case FormulaValueType.Int:
				this.fInt = Stable.StrToInt(aValue, 0);
				return;
			case FormulaValueType.Decimal:
				this.fDecimal = Stable.StrToDecimal(aValue, 0.0m);
				return;
			case FormulaValueType.Date:
				this.fDate = Stable.StrToDate(aValue);
				return;
			case FormulaValueType.List:
				this.fArray = new FormulaArray();
				return;
			case FormulaValueType.CellKey:
				this.fString = aValue;
				this.fPrevDocAccess = PrevDocAccess.CurrentDoc;
				return;
			}
			this.fType = FormulaValueType.Empty;
		}
		public FormulaValue(int aValue)
		{
			this.fType = FormulaValueType.Int;
			this.fInt = aValue;
		}
		public FormulaValue(decimal aValue)
		{
			this.fType = FormulaValueType.Decimal;
			this.fDecimal = aValue;
		}
		public FormulaValue(DateTime? aValue)
		{
			this.fType = FormulaValueType.Date;
			this.fDate = aValue;
		}
		public FormulaValue(string aKey, PrevDocAccess aPrevDocAccess)
		{
			this.fType = FormulaValueType.CellKey;
			this.fString = aKey;
			this.fPrevDocAccess = aPrevDocAccess;
		}
		/// <summary>
		/// aDuplicate chooses between a deep copy and sharing the caller's array. A null array is
		/// stored as it is and reads as an empty list.
		/// </summary>
		public FormulaValue(FormulaArray aValue, bool aDuplicate)
		{
			this.fType = FormulaValueType.List;
			if (aDuplicate && aValue != null)
			{
				this.fArray = aValue.Duplicate();
				return;
			}
			this.fArray = aValue;
		}
		/// <summary>
		/// Drops the string and the list reference before a value is retyped, so an earlier list is
		/// no longer reachable through this value.
		/// </summary>
		private void Cleanup()
		{
			if (!Stuff.IsNullOrEmpty(this.fString))
			{
				this.fString = "";
			}
			this.fArray = null;
		}
		/// <summary>
		/// For List this sets the type to Empty rather than allocating an array, unlike the
		/// matching constructor.
		/// </summary>
		public void Assign(string aValue, FormulaValueType aType)
		{
			this.Cleanup();
			this.fType = aType;
			switch (aType)
			{
			case FormulaValueType.String:
				this.fString = aValue;
				return;
			case FormulaValueType.Int:
				this.fInt = Stable.StrToInt(aValue, 0);
				return;
			case FormulaValueType.Decimal:
				this.fDecimal = Stable.StrToDecimal(aValue, 0.0m);
				return;
			case FormulaValueType.Date:
				this.fDate = Stable.StrToDate(aValue);
				return;
			case FormulaValueType.List:
				this.fType = FormulaValueType.Empty;
				return;
			case FormulaValueType.CellKey:
				this.fString = aValue;
				this.fPrevDocAccess = PrevDocAccess.CurrentDoc;
				return;
			}
			this.fType = FormulaValueType.Empty;
		}
		/// <summary>
		/// Shallow copy: a list array is shared with aValue rather than duplicated, so later cell
		/// changes are seen through both values. A null source resets this value to Empty.
		/// </summary>
		public void Assign(FormulaValue aValue)
		{
			if (aValue != null)
			{
				this.fType = aValue.fType;
				this.fString = aValue.fString;
				this.fInt = aValue.fInt;
				this.fDecimal = aValue.fDecimal;
				this.fDate = aValue.fDate;
				this.fPrevDocAccess = aValue.fPrevDocAccess;
				if (aValue.fArray != null && aValue.fType == FormulaValueType.List)
				{
					this.fArray = aValue.fArray;
					return;
				}
				this.fArray = null;
				return;
			}
			else
			{
				this.Cleanup();
				this.fType = FormulaValueType.Empty;
			}
		}
		public void AssignString(string aValue)
		{
			this.fType = FormulaValueType.String;
			this.fString = aValue;
		}
		public void AssignDecimal(decimal aValue)
		{
			this.Cleanup();
			this.fType = FormulaValueType.Decimal;
			this.fDecimal = aValue;
		}
		public void AssignInt(int aValue)
		{
			this.Cleanup();
			this.fType = FormulaValueType.Int;
			this.fInt = aValue;
		}
		public void AssignDate(DateTime? aValue)
		{
			this.Cleanup();
			this.fType = FormulaValueType.Date;
			this.fDate = aValue;
		}
		/// <summary>
		/// With aDuplicate false, the caller's array is stored by reference.
		/// </summary>
		public void AssignList(FormulaArray aValue, bool aDuplicate = false)
		{
			this.Cleanup();
			this.fType = FormulaValueType.List;
			if (aDuplicate && aValue != null)
			{
				this.fArray = aValue.Duplicate();
				return;
			}
			this.fArray = aValue;
		}
		public void AssignCellKey(string aKey, PrevDocAccess aPrevDocAccess = PrevDocAccess.CurrentDoc)
		{
			this.fType = FormulaValueType.CellKey;
			this.fString = aKey;
			this.fPrevDocAccess = aPrevDocAccess;
		}
		public void AssignEmpty()
		{
			this.fType = FormulaValueType.Empty;
			this.fString = "";
		}
		/// <summary>
		/// Same-type values compare by content: strings and keys are compared case-insensitively
		/// under the invariant culture, null matches empty, and two lists never match. Mixed types
		/// compare numerically when both are Empty, String, Int or Decimal, e.g. Int 5 equals
		/// String "5", and Empty equals Int 0 because both read as 0. Any other pair matches only
		/// if both values are empty.
		/// </summary>
		internal static bool ListCompareValue(FormulaValue aV1, FormulaValue aV2)
		{
			if (aV1.Type == aV2.Type)
			{
				switch (aV1.Type)
				{
				case FormulaValueType.String:
				case FormulaValueType.CellKey:
					if (Stuff.IsNullOrEmpty(aV1.fString))
					{
						return Stuff.IsNullOrEmpty(aV2.fString);
					}
					return !Stuff.IsNullOrEmpty(aV2.fString) && string.Equals(aV1.fString, aV2.fString, StringComparison.InvariantCultureIgnoreCase);
				case FormulaValueType.Int:
					return aV1.fInt == aV2.fInt;
				case FormulaValueType.Decimal:
					return aV1.fDecimal == aV2.fDecimal;
				case FormulaValueType.Date:
					if (!aV1.fDate.HasValue)
					{
						return !aV2.fDate.HasValue;
					}
					return aV2.fDate.HasValue && aV1.fDate.Value == aV2.fDate.Value;
				case FormulaValueType.Empty:
					return true;
				case FormulaValueType.List:
					return false;
				}
				return false;
			}
			if (!FormulaValue.PossibleNumberic(aV1) || !FormulaValue.PossibleNumberic(aV2))
			{
				return aV1.IsEmpty() && aV2.IsEmpty();
			}
			decimal d;
			decimal d2;
			return aV1.TryDecimal(out d, true, 0m) && aV2.TryDecimal(out d2, true, 0m) && d == d2;
		}
		/// <summary>
		/// Empty and String are included because TryDecimal can read both as numbers.
		/// </summary>
		private static bool PossibleNumberic(FormulaValue aValue)
		{
			switch (aValue.Type)
			{
			case FormulaValueType.Empty:
			case FormulaValueType.String:
			case FormulaValueType.Int:
			case FormulaValueType.Decimal:
				return true;
			default:
				return false;
			}
		}
		public bool IsDateInString()
		{
			return this.Type == FormulaValueType.String && Stable.IsRusDate(this.fString);
		}
		/// <summary>
		/// Reads a number as an OLE Automation date, e.g. 1.5 gives noon on 31 Dec 1899, and a
		/// string is parsed as a double first. FromOADate throws for values outside its range,
		/// which is caught so the method falls through to null. A Date is returned unchanged, and
		/// other types give null.
		/// </summary>
		public DateTime? FromNumToVBDate()
		{
			if (this.Type == FormulaValueType.Decimal)
			{
				try
				{
					return new DateTime?(DateTime.FromOADate((double)this.fDecimal));
				}
				catch
				{
				}
			}
			if (this.Type == FormulaValueType.Int)
			{
				try
				{
					return new DateTime?(DateTime.FromOADate((double)this.fInt));
				}
				catch
				{
				}
			}
			if (this.Type == FormulaValueType.Date)
			{
				return this.fDate;
			}
			if (this.Type == FormulaValueType.String)
			{
				double value = 0.0;
				if (Stable.TryStrToDbl(this.fString, out value, 0.0))
				{
					try
					{
						return new DateTime?(DateTime.FromOADate(value));
					}
					catch
					{
					}
				}
			}
			return null;
		}
		/// <summary>
		/// This single static instance is mutable, so an Assign call on it would change it for
		/// every holder of EmptyValue.
		/// </summary>
		public static readonly FormulaValue EmptyValue = new FormulaValue();
		private FormulaValueType fType;
		private int fInt;
		private decimal fDecimal;
		private FormulaArray fArray;
		private PrevDocAccess fPrevDocAccess;
		private string fString = "";
		private DateTime? fDate = null;
	}
	/// <summary>
	/// Stores rows row-major with a fixed column count: fCapacity rows are allocated, and the first
	/// fRowsCount of them are in use. Cells stay null until set through the indexer.
	/// </summary>
	internal class FormulaArray
	{
		public int ColsCount
		{
			get
			{
				return this.fColsCount;
			}
		}
		public int RowsCount
		{
			get
			{
				return this.fRowsCount;
			}
		}
		/// <summary>
		/// The column count can change only while no row storage is allocated, because ResizeRows
		/// copies rows assuming a fixed width. Clear resets the capacity, so the count can change
		/// again after it.
		/// </summary>
		public void SetColsCount(int aValue)
		{
			if (this.fCapacity != 0)
			{
				throw new InvalidOperationException("FormulaArray can't change cols count while any row present.");
			}
			this.fColsCount = aValue;
		}
		/// <summary>
		/// Indexes are checked only against the allocated array, not fRowsCount, so spare capacity
		/// rows can be read; an index beyond the capacity throws IndexOutOfRangeException.
		/// </summary>
		public FormulaValue this[int aRow, int aCol]
		{
			get
			{
				return this.fValues[aRow, aCol];
			}
			set
			{
				this.fValues[aRow, aCol] = value;
			}
		}
		/// <summary>
		/// Grows storage when needed and returns the index of the new row, whose cells are null
		/// until assigned.
		/// </summary>
		public int AddRow()
		{
			this.NeedCapacity(this.fRowsCount + 1);
			this.fRowsCount++;
			return this.fRowsCount - 1;
		}
		public void Reserve(int aRowsCountDelta)
		{
			if (this.fRowsCount + aRowsCountDelta > this.fCapacity)
			{
				this.NeedCapacity(this.fRowsCount + aRowsCountDelta);
			}
		}
		public void Accuratize()
		{
			if (this.fRowsCount != this.fCapacity)
			{
				this.NeedCapacity(this.fRowsCount);
			}
		}
		public bool IsEmpty()
		{
			return this.fRowsCount <= 0;
		}
		/// <summary>
		/// Reserves capacity first so the copied rows fit, then duplicates each non-null cell and
		/// leaves null cells null. A source with no rows leaves the copy with no storage.
		/// </summary>
		public FormulaArray Duplicate()
		{
			FormulaArray formulaArray = new FormulaArray();
			formulaArray.SetColsCount(this.fColsCount);
			formulaArray.Reserve(this.fRowsCount);
			formulaArray.fRowsCount = this.fRowsCount;
			for (int i = 0; i < this.fRowsCount; i++)
			{
				for (int j = 0; j < this.fColsCount; j++)
				{
					if (this.fValues[i, j] != null)
					{
						formulaArray.fValues[i, j] = this.fValues[i, j].Duplicate();
					}
				}
			}
			return formulaArray;
		}
		public void Clear()
		{
			this.fCapacity = 0;
			this.fRowsCount = 0;
			this.fValues = null;
		}
		/// <summary>
		/// Searches linearly, comparing the string form of each cell in column aCol with
		/// case-sensitive ordinal equality. Returns the first matching row, or aDefault.
		/// </summary>
		public int FindItem(string aKey, int aCol, int aDefault = -1)
		{
			if (this.fValues == null)
			{
				return aDefault;
			}
			if (aCol >= this.fColsCount)
			{
				return aDefault;
			}
			if (this.fRowsCount <= 0)
			{
				return aDefault;
			}
			for (int i = 0; i < this.fRowsCount; i++)
			{
				if (this.fValues[i, aCol].AsString() == aKey)
				{
					return i;
				}
			}
			return aDefault;
		}
		/// <summary>
		/// Capacities below 4 jump to 4, and larger ones grow by half with integer division, e.g. 4
		/// → 6 → 9 → 13.
		/// </summary>
		private int GetNextCapacity(int aCapacity)
		{
			if (aCapacity >= 4)
			{
				return aCapacity * 3 / 2;
			}
			return 4;
		}
		private void NeedCapacity(int aRequiredCapacity)
		{
			if (this.fCapacity >= aRequiredCapacity)
			{
				return;
			}
			int i;
			// Walks the growth sequence from the current capacity until it covers the request,
			// e.g. capacity 6 needing 10 goes 6 → 9 → 13.
			for (i = this.fCapacity; i < aRequiredCapacity; i = this.GetNextCapacity(i))
			{
			}
			this.ResizeRows(i);
		}
		/// <summary>
		/// Allocates a new block and copies the rows in use. A rectangular array is stored
		/// row-major, so copying num * fColsCount elements from index 0 moves exactly the first num
		/// whole rows. A non-positive capacity frees the storage and clears the row count.
		/// </summary>
		private void ResizeRows(int aNewCapacity)
		{
			if (aNewCapacity == this.fCapacity)
			{
				return;
			}
			if (aNewCapacity <= 0)
			{
				this.fCapacity = 0;
				this.fRowsCount = 0;
				this.fValues = null;
				return;
			}
			FormulaValue[,] array = new FormulaValue[aNewCapacity, this.fColsCount];
			int num = (this.fRowsCount < aNewCapacity) ? this.fRowsCount : aNewCapacity;
			if (num > 0)
			{
				Array.ConstrainedCopy(this.fValues, 0, array, 0, num * this.fColsCount);
			}
			this.fValues = array;
			this.fCapacity = aNewCapacity;
			if (this.fRowsCount > this.fCapacity)
			{
				this.fRowsCount = this.fCapacity;
			}
		}
		internal string Dump()
		{
			StringBuilder stringBuilder = new StringBuilder();
			// The multi-line layout is used only with at least two rows and more than two columns;
			// otherwise rows are joined on one line with commas.
			bool flag = this.fRowsCount > 1 && this.fColsCount > 2;
			stringBuilder.Append(string.Concat(new string[]
			{
				"(List ",
				this.fRowsCount.ToString(),
				" rows x ",
				this.fColsCount.ToString(),
				" cols) {"
			}));
			for (int i = 0; i < this.fRowsCount; i++)
			{
				if (i > 0)
				{
					if (flag)
					{
						stringBuilder.AppendLine(",");
					}
					else
					{
						stringBuilder.Append(", ");
					}
				}
				else if (flag)
				{
					stringBuilder.AppendLine();
				}
				stringBuilder.Append("Row " + i.ToString() + ": {");
				for (int j = 0; j < this.fColsCount; j++)
				{
					if (j > 0)
					{
						stringBuilder.Append(", ");
					}
					stringBuilder.Append(this.fValues[i, j].Dump(false));
				}
				stringBuilder.Append("}");
			}
			stringBuilder.Append("}");
			return stringBuilder.ToString();
		}
		internal string DumpShortly()
		{
			return string.Concat(new string[]
			{
				"(List ",
				this.fRowsCount.ToString(),
				" rows x ",
				this.fColsCount.ToString(),
				" cols)"
			});
		}
		private int fColsCount;
		private int fRowsCount;
		private int fCapacity;
		private FormulaValue[,] fValues;
	}
	/// <summary>
	/// Carries the formula text, a zero-based position (-1 when unknown), the function name and
	/// flags along with the message.
	/// </summary>
	public class FormulaErrorException : InvalidOperationException
	{
		public FormulaErrorException(string aMessage, string aFormulaText, int aPosition = -1, string aFunctionName = "", ErrorFlags aFlags = ErrorFlags.None) : base(aMessage)
		{
			this.FormulaText = aFormulaText;
			this.Position = aPosition;
			this.FunctionName = aFunctionName;
			this.Flags = aFlags;
		}
		/// <summary>
		/// Builds a prefix from the details present: the formula text in brackets, then the
		/// function name, then the position shown one-based, so position 4 displays as 5. The base
		/// message follows a colon.
		/// </summary>
		public string FullErrorMessage()
		{
			return ((Stuff.IsNullOrEmpty(this.FormulaText) ? "Ошибка" : ("Ошибка в формуле [" + this.FormulaText + "]")) + (Stuff.IsNullOrEmpty(this.FunctionName) ? "" : (", функция " + this.FunctionName))) + ((this.Position < 0) ? "" : (", позиция " + (this.Position + 1).ToString())) + ": " + base.Message;
		}
		public string FormulaText;
		public int Position;
		public string FunctionName;
		public ErrorFlags Flags;
	}
}
