// Stand-in for DevExpress WinForms (not served): data event args and enums, filter criteria with an evaluator, find-panel parsing; written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DevExpress.Data.Filtering;

namespace DevExpress.Data
{
	public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
	public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
	public enum ColumnSortOrder { None, Ascending, Descending }
	public enum CustomSummaryProcess { Start, Calculate, Finalize }

	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs() : this(CollectionChangeAction.Refresh, int.MinValue) { }
		public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
		public CollectionChangeAction Action { get; }
		public int ControllerRow { get; }
	}
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

	public class CustomSummaryEventArgs : EventArgs
	{
		public CustomSummaryEventArgs() { }
		public CustomSummaryEventArgs(int rowHandle, bool isTotal, CustomSummaryProcess process, object item, object fieldValue)
		{ RowHandle = rowHandle; IsTotalSummary = isTotal; SummaryProcess = process; Item = item; FieldValue = fieldValue; }
		public int RowHandle { get; }
		public bool IsTotalSummary { get; }
		public CustomSummaryProcess SummaryProcess { get; }
		public object Item { get; }
		public object FieldValue { get; }
		public object TotalValue { get; set; }
		public bool TotalValueReady { get; set; }
		public int GroupRowHandle { get; set; }
	}
	public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
	/// <summary>Row handles the grid views share (as GridControl.InvalidRowHandle / NewItemRowHandle).</summary>
	public class CurrencyDataController { public const int InvalidRow = int.MinValue; public const int NewItemRow = -2147483647; }
}

namespace DevExpress.Data.Filtering
{
	public enum FilterCondition { Contains, StartsWith, Like, Default, Equals }
	public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }
	public enum UnaryOperatorType { BitwiseNot, Plus, Minus, Not, IsNull }
	public enum GroupOperatorType { And, Or }
	public enum FunctionOperatorType { Contains, StartsWith, EndsWith, IsNullOrEmpty, Upper, Lower }

	/// <summary>A filter condition over an object's properties.</summary>
	public abstract class CriteriaOperator
	{
		public static CriteriaOperator Or(params CriteriaOperator[] operands) => Join(GroupOperatorType.Or, operands);
		public static CriteriaOperator And(params CriteriaOperator[] operands) => Join(GroupOperatorType.And, operands);
		static CriteriaOperator Join(GroupOperatorType t, CriteriaOperator[] ops)
		{
			var l = ops.Where(o => !ReferenceEquals(o, null)).ToArray();
			return l.Length == 0 ? null : l.Length == 1 ? l[0] : new GroupOperator(t, l);
		}
		public static bool ReferenceEqualsNull(CriteriaOperator c) => ReferenceEquals(c, null);
		/// <summary>Evaluates the condition for a row (properties read through the descriptors).</summary>
		public abstract object Evaluate(Func<string, object> property);
		public override bool Equals(object obj) => obj is CriteriaOperator c && c.ToString() == ToString();
		public override int GetHashCode() => ToString().GetHashCode();
		public static string ToString(CriteriaOperator c) => ReferenceEquals(c, null) ? "" : c.ToString();
		/// <summary>
		/// MemberwiseClone copies only this node, so a cloned BinaryOperator, UnaryOperator or
		/// FunctionOperator shares its operand objects with the source, and a FunctionOperator
		/// clone even shares the same Operands list. DevExpress clones the whole operand tree.
		/// </summary>
		public virtual CriteriaOperator Clone() => (CriteriaOperator)MemberwiseClone();
	}

	public class OperandProperty : CriteriaOperator
	{
		public OperandProperty(string name) { PropertyName = name; }
		public string PropertyName { get; set; }
		public override object Evaluate(Func<string, object> p) => p(PropertyName);
		public override string ToString() => "[" + PropertyName + "]";
	}

	public class OperandValue : CriteriaOperator
	{
		public OperandValue(object value) { Value = value; }
		public object Value { get; set; }
		public override object Evaluate(Func<string, object> p) => Value;
		public override string ToString() => Value is string s ? "'" + s.Replace("'", "''") + "'" : Value is DateTime d ? "#" + d.ToString("yyyy-MM-dd") + "#" : Value == null ? "null" : Convert.ToString(Value, CultureInfo.InvariantCulture);
	}

	static class Cmp
	{
		public static int Compare(object a, object b)
		{
			if (a == null || a is DBNull) return b == null || b is DBNull ? 0 : -1;
			if (b == null || b is DBNull) return 1;
			if (a.GetType() != b.GetType() && a is IConvertible && b is IConvertible)
				try { b = Convert.ChangeType(b, a.GetType(), CultureInfo.InvariantCulture); } catch (Exception) { return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture); }
			return a is IComparable c ? c.CompareTo(b) : string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
		}
		public static bool True(object o) => o is bool b && b;
	}

	public class BinaryOperator : CriteriaOperator
	{
		public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type) { LeftOperand = left; RightOperand = right; OperatorType = type; }
		public BinaryOperator(string propertyName, object value, BinaryOperatorType type) : this(new OperandProperty(propertyName), new OperandValue(value), type) { }
		public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal) { }
		public CriteriaOperator LeftOperand { get; set; }
		public CriteriaOperator RightOperand { get; set; }
		public BinaryOperatorType OperatorType { get; set; }
		public override object Evaluate(Func<string, object> p)
		{
			object l = LeftOperand.Evaluate(p), r = RightOperand.Evaluate(p);
			switch (OperatorType)
			{
				case BinaryOperatorType.Equal: return Cmp.Compare(l, r) == 0;
				case BinaryOperatorType.NotEqual: return Cmp.Compare(l, r) != 0;
				case BinaryOperatorType.Greater: return l != null && Cmp.Compare(l, r) > 0;
				case BinaryOperatorType.Less: return l != null && Cmp.Compare(l, r) < 0;
				case BinaryOperatorType.LessOrEqual: return l != null && Cmp.Compare(l, r) <= 0;
				case BinaryOperatorType.GreaterOrEqual: return l != null && Cmp.Compare(l, r) >= 0;
				default:
					var pattern = "^" + System.Text.RegularExpressions.Regex.Escape(Convert.ToString(r)).Replace("%", ".*").Replace("_", ".") + "$";
					return System.Text.RegularExpressions.Regex.IsMatch(Convert.ToString(l) ?? "", pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			}
		}
		static readonly string[] ops = { "=", "<>", ">", "<", "<=", ">=", "Like" };
		public override string ToString() => LeftOperand + " " + ops[(int)OperatorType] + " " + RightOperand;
	}

	public class UnaryOperator : CriteriaOperator
	{
		public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
		public UnaryOperator(UnaryOperatorType type, string propertyName) : this(type, new OperandProperty(propertyName)) { }
		public UnaryOperatorType OperatorType { get; set; }
		public CriteriaOperator Operand { get; set; }
		public override object Evaluate(Func<string, object> p)
		{
			var v = Operand.Evaluate(p);
			switch (OperatorType)
			{
				case UnaryOperatorType.IsNull: return v == null || v is DBNull;
				case UnaryOperatorType.Not: return !Cmp.True(v);
				case UnaryOperatorType.Minus: return v == null ? null : (object)(-Convert.ToDecimal(v));
				default: return v;
			}
		}
		public override string ToString() => OperatorType == UnaryOperatorType.IsNull ? "IsNull(" + Operand + ")" : OperatorType + "(" + Operand + ")";
	}

	public class FunctionOperator : CriteriaOperator
	{
		public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands) { OperatorType = type; Operands = operands.ToList(); }
		public FunctionOperatorType OperatorType { get; set; }
		public List<CriteriaOperator> Operands { get; }
		public override object Evaluate(Func<string, object> p)
		{
			var a = Operands.Select(o => o.Evaluate(p)).ToArray();
			string s0 = a.Length > 0 ? Convert.ToString(a[0]) ?? "" : "", s1 = a.Length > 1 ? Convert.ToString(a[1]) ?? "" : "";
			switch (OperatorType)
			{
				case FunctionOperatorType.Contains: return s0.IndexOf(s1, StringComparison.CurrentCultureIgnoreCase) >= 0;
				case FunctionOperatorType.StartsWith: return s0.StartsWith(s1, StringComparison.CurrentCultureIgnoreCase);
				case FunctionOperatorType.EndsWith: return s0.EndsWith(s1, StringComparison.CurrentCultureIgnoreCase);
				case FunctionOperatorType.IsNullOrEmpty: return s0.Length == 0;
				case FunctionOperatorType.Upper: return s0.ToUpper();
				default: return s0.ToLower();
			}
		}
		public override string ToString() => OperatorType + "(" + string.Join(", ", Operands) + ")";
	}

	public class CriteriaOperatorCollection : List<CriteriaOperator> { }

	public class GroupOperator : CriteriaOperator
	{
		public GroupOperator() { }
		public GroupOperator(params CriteriaOperator[] operands) : this(GroupOperatorType.And, operands) { }
		public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) { OperatorType = type; Operands.AddRange(operands.Where(o => !ReferenceEquals(o, null))); }
		public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands) : this(type, operands.ToArray()) { }
		public GroupOperatorType OperatorType { get; set; }
		public CriteriaOperatorCollection Operands { get; private set; } = new CriteriaOperatorCollection();
		public override object Evaluate(Func<string, object> p)
			=> OperatorType == GroupOperatorType.And ? Operands.All(o => Cmp.True(o.Evaluate(p))) : Operands.Any(o => Cmp.True(o.Evaluate(p)));
		/// <summary>
		/// The new group gets the same operand objects as the source, not copies, so changing a
		/// child changes both groups. DevExpress clones the operands as well.
		/// </summary>
		public override CriteriaOperator Clone() { var g = new GroupOperator(OperatorType); g.Operands.AddRange(Operands); return g; }
		public override string ToString() => "(" + string.Join(OperatorType == GroupOperatorType.And ? " And " : " Or ", Operands) + ")";
		public override bool Equals(object obj) => base.Equals(obj);
		public override int GetHashCode() => base.GetHashCode();
	}
}

namespace DevExpress.Data.Filtering.Helpers
{
	/// <summary>Evaluates criteria against objects whose properties the descriptors read.</summary>
	public class ExpressionEvaluator
	{
		readonly PropertyDescriptorCollection properties;
		readonly CriteriaOperator criteria;
		/// <summary>
		/// The caseSensitive argument is dropped here, whereas DevExpress uses it to choose
		/// case-sensitive string matching. In this stub Like and the string functions always ignore
		/// case, while Equal and the ordering operators compare strings through CompareTo, which
		/// respects case.
		/// </summary>
		public ExpressionEvaluator(PropertyDescriptorCollection properties, CriteriaOperator criteria, bool caseSensitive) { this.properties = properties; this.criteria = criteria; }
		public ExpressionEvaluator(PropertyDescriptorCollection properties, CriteriaOperator criteria) : this(properties, criteria, false) { }
		public bool Fit(object row) => ReferenceEquals(criteria, null) || Cmp(Evaluate(row));
		public object Evaluate(object row) => criteria?.Evaluate(name => Read(row, name));
		object Read(object row, string name)
		{
			var p = properties?.Find(name, true) ?? TypeDescriptor.GetProperties(row).Find(name, true);
			try { return p?.GetValue(row); } catch (Exception) { return null; }
		}
		static bool Cmp(object o) => o is bool b && b;
	}
}

namespace DevExpress.Data.Helpers
{
	/// <summary>The find-panel text split into words (quoted phrases kept whole), with the columns to search.</summary>
	public class FindSearchParserResults
	{
		public FindSearchParserResults(string[] words, string[] columns) { Words = words; ColumnNames = columns; }
		public string[] Words { get; }
		public string[] ColumnNames { get; private set; }
		public void AppendColumnFieldPrefixes() { }
	}

	public class FindSearchParser
	{
		public FindSearchParserResults Parse(string text, ICollection columns)
		{
			var words = new List<string>();
			var m = System.Text.RegularExpressions.Regex.Matches(text ?? "", "\"([^\"]*)\"|(\\S+)");
			foreach (System.Text.RegularExpressions.Match x in m) words.Add(x.Groups[1].Success ? x.Groups[1].Value : x.Groups[2].Value);
			var cols = new List<string>();
			if (columns != null)
				foreach (var c in columns)
					cols.Add(c as string ?? Convert.ToString(c?.GetType().GetProperty("FieldName")?.GetValue(c)));
			return new FindSearchParserResults(words.Where(w => w.Length > 0).ToArray(), cols.Where(c => !string.IsNullOrEmpty(c)).ToArray());
		}
	}

	public static class DxFtsContainsHelperAlt
	{
		/// <summary>Each word must be contained in one of the columns.</summary>
		public static CriteriaOperator Create(FindSearchParserResults info, FilterCondition condition, bool isServerMode)
		{
			var type = condition == FilterCondition.StartsWith ? FunctionOperatorType.StartsWith : FunctionOperatorType.Contains;
			var perWord = info.Words.Select(w => (CriteriaOperator)new GroupOperator(GroupOperatorType.Or, info.ColumnNames.Select(c => (CriteriaOperator)new FunctionOperator(type, new OperandProperty(c), new OperandValue(w))))).ToArray();
			return perWord.Length == 0 ? null : perWord.Length == 1 ? perWord[0] : new GroupOperator(GroupOperatorType.And, perWord);
		}
	}
}
