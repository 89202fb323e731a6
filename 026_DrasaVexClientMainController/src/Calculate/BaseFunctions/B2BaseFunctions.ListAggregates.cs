/*
 * Implements list functions for the calculator. Each takes one packed argument string, which
 * GetArgs splits. GetList resolves argument 0 and other list references, and each function either
 * reduces a column to a decimal string or builds a new B2List. The filtering functions share a
 * layout: after the list come pairs of column index and expected value, and the last argument
 * names the column to sum or return. An expected value starting with "Nobject_" is matched by
 * membership in that list. Numeric matches ignore sign. SetVariable and SetVariableInt pass a
 * Variable-typed B2CalculateContext to Cl.AddContextItem, with IsStatic copied from Parent.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Args;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core;
#endregion

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions {
    public partial class B2BaseFunctions {

        /// <summary>
        /// With exactly two arguments, every parseable cell of column args[1] is added. With more,
        /// a row is added only if every pair matches. A missing or empty list gives "" rather than
        /// "0".
        /// </summary>
        public object ListSum(string arg) {
            var args = GetArgs(arg, null,/* forNonEmptyString:*/true);

            var list = GetList(args[0]);
            if (list == null || list.Rows.Count == 0) return "";
            var result = 0M;
            if (args.Count() == 2) {
                foreach (var row in list.Rows) {
                    // The column index goes through Convert.ToInt16, so a non-numeric index throws
                    // instead of skipping the row.
                    var tryParse = row[Convert.ToInt16(args[1], B2Culture.ClientCulture)].Value;
                    decimal decimalValue;

                    if (decimal.TryParse(tryParse, out decimalValue)) {
                        result += decimalValue;
                    }
                }
            }
            else {
                foreach (var row in list.Rows) {
                    var suitRow = true;
                    // The loop stops before the last argument, which is the summed column. For
                    // ("L","2","5","4"), only the pair (2,"5") is checked, and column 4 is summed.
                    for (var i = 1;i < args.Count() - 1;i = i + 2) {
                        // A blank column index rejects the row before Convert.ToInt16 can throw on
                        // it.
                        if (string.IsNullOrWhiteSpace(args[i])) {
                            suitRow = false;
                            break;
                        }
                        var tryParse = row[Convert.ToInt16(args[i], B2Culture.ClientCulture)].Value;
                        // A blank cell counts as "0", so it matches an expected value of 0 or a
                        // blank one.
                        if (string.IsNullOrWhiteSpace(tryParse)) {
                            tryParse = "0";
                        }
                        if (string.IsNullOrWhiteSpace(args[i + 1])) {
                            // This writes back into args, so the "0" replacement also holds for
                            // every later row.
                            args[i + 1] = "0";
                        }
                        // A list-reference value matches when that list contains the cell text. If
                        // the list cannot be resolved, the row is rejected.
                        if (args[i + 1].StartsWith("Nobject_")){
                            var subList = GetList(args[i + 1]);
                            if (subList != null && subList.Contains(tryParse)) {
                                continue;
                            }
                            suitRow = false;
                            break;
                        }
                        decimal decimalValue1;
                        decimal decimalValue2;
                        // When both sides parse as decimals, only their absolute values are
                        // compared, so a cell of "-5" matches an expected "5".
                        if (decimal.TryParse(tryParse, out decimalValue1) &&
                            decimal.TryParse(args[i + 1], out decimalValue2)) {
                            if (Math.Abs(decimalValue1) == Math.Abs(decimalValue2)) {
                                continue;
                            }
                            suitRow = false;
                            break;
                        }
                        // Non-numeric values must match exactly as strings, including case.
                        if (tryParse != args[i + 1]) {
                            suitRow = false;
                            break;
                        }
                    }
                    if (suitRow) {
                        // A blank summed cell adds 0, and a non-numeric one is skipped.
                        var tryParse = row[Convert.ToInt16(args[args.Count() - 1], B2Culture.ClientCulture)].Value;

                        decimal decimal1;

                        if (
                            decimal.TryParse(string.IsNullOrWhiteSpace(tryParse) ? "0" : tryParse, out decimal1)
                        ) {
                            result += decimal1;
                        }
                    }
                }
            }
            return result.ToString(B2Culture.ClientCulture);
        }

        /// <summary>
        /// Keeps each row in which at least one of the columns args[1..] is neither blank nor zero
        /// by IsZeroValue. A missing list yields an empty B2List, not null. With no column
        /// arguments, no row qualifies.
        /// </summary>
        public object ListNotEmpty(string arg) {
            var args = GetArgs(arg, null,/* forNonEmptyString:*/true);

            var list = GetList(args[0]);
            var result = new B2List();
            if (list != null) {
                foreach (var row in list.Rows) {
                    var suitRow = false;
                    for (var i = 1; i < args.Count(); i++) {
                        if (!string.IsNullOrWhiteSpace(row[Convert.ToInt16(args[i])].Value) &&
                            !B2KeyBindingContainer.IsZeroValue(row[Convert.ToInt16(args[i])].Value)) {
                            suitRow = true;
                            break;
                        }
                    }

                    if (suitRow) {
                        result.AddRow(row);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The first row seeds the result, so an all-negative column still gives its true maximum.
        /// An empty list returns null rather than "0".
        /// </summary>
        public object MaxFromList(string arg) {
            var args = GetArgs(arg, null,/* forNonEmptyString:*/true);

            var list = GetList(args[0]);
            var wasAdd = false;
            var result = 0M;
            // A missing list returns null. A non-numeric cell throws through Convert.ToDecimal.
            if (list == null) return null;
            foreach (var r in list.Rows) {
                if (!wasAdd) {
                    wasAdd = true;
                    result = Convert.ToDecimal(r[Convert.ToInt16(args[1], B2Culture.ClientCulture)]);
                    continue;
                }
                if (Convert.ToDecimal(r[Convert.ToInt16(args[1], B2Culture.ClientCulture)]) > result) {
                    result = Convert.ToDecimal(r[Convert.ToInt16(args[1], B2Culture.ClientCulture)]);
                }
            }
            return !wasAdd ? null : result.ToString(B2Culture.ClientCulture);
        }

        /// <summary>
        /// Mirrors MaxFromList with the comparison reversed. A missing or empty list returns null.
        /// </summary>
        public object MinFromList(string arg) {
            var args = GetArgs(arg, null,/* forNonEmptyString:*/true);

            var list = GetList(args[0]);
            var wasAdd = false;
            var result = 0M;
            if (list == null) return null;
            foreach (var r in list.Rows) {
                if (!wasAdd) {
                    wasAdd = true;
                    result = Convert.ToDecimal(r[Convert.ToInt16(args[1], B2Culture.ClientCulture)]);
                    continue;
                }
                if (Convert.ToDecimal(r[Convert.ToInt16(args[1], B2Culture.ClientCulture)]) < result) {
                    result = Convert.ToDecimal(r[Convert.ToInt16(args[1], B2Culture.ClientCulture)]);
                }
            }
            return !wasAdd ? null : result.ToString(B2Culture.ClientCulture);
        }

        /// <summary>
        /// Concatenates the rows of every list named in the arguments. Before appending, each row
        /// is padded with empty cells up to the widest width found. For lists whose first rows have
        /// 3 and 5 cells, each 3-cell row gets 2 more.
        /// </summary>
        public object ListJoin(string arg) {
            var args = GetArgs(arg, null,/* forNonEmptyString:*/true);
            var maxCountColumn = 0;
            // Only the first row of each list sets the width, so a wider later row is not counted.
            foreach (var r in args.ListValue()) {
                var l = GetList(r);
                if (l != null && l.Rows.Count != 0) {
                    maxCountColumn = Math.Max(maxCountColumn, l.Rows[0].Cells.Count);
                }
            }
            var list = new B2List();
            foreach (var arg1 in args.ListValue()) {
                var l = GetList(arg1);
                if (l == null || l.Rows.Count == 0) {
                    continue;
                }
                foreach (var r2 in l.Rows) {
                    for (var i = r2.Cells.Count; i < maxCountColumn; ++i) {
                        r2.AddCell();
                    }
                    list.AddRow(r2);
                }
            }
            return list;
        }

        /// <summary>
        /// Filters rows by column/value pairs and returns a new list of one-cell rows. Each row
        /// holds the value of the last-named column.
        /// </summary>
        public object ListEqual(string arg) {
            var args = GetArgs(arg, null,/* forNonEmptyString:*/true);
            var inputList = GetList(args[0]);
            // An odd count means no result column was given. The last filter column is appended,
            // so ("L","2","7") returns column 2 of the rows whose column 2 is ±7.
            if (args.Count() % 2 != 0) {
                args.Add(args[args.Count() - 2], ArgTypeEnum.All);
            }
            var list = new B2List();
            // Unlike ListNotEmpty, a missing list here returns null.
            if (inputList == null) return null;
            foreach (var row in inputList.Rows) {
                var result = true;
                for (var i = 1; i < args.Count() - 1; i += 2) {
                    try {
                        // A blank index or a blank expected value rejects the row.
                        if (string.IsNullOrWhiteSpace(args[i]) ||
                            string.IsNullOrWhiteSpace(args[i + 1])) {
                            result = false;
                        }
                        else if (args[i + 1].StartsWith("Nobject_")
                                 && !CompareValueAndList(row[Convert.ToInt16(args[i], B2Culture.ClientCulture)].Value, args[i + 1])
                        ) {
                            result = false;
                        }
                        else if (!args[i + 1].StartsWith("Nobject_") &&
                                 Math.Abs(Convert.ToDecimal(row[Convert.ToInt16(args[i], B2Culture.ClientCulture)].Value)) !=
                                 Math.Abs(Convert.ToDecimal(args[i + 1], B2Culture.ClientCulture))) {
                            result = false;
                        }
                    } catch (Exception) {
                        result = row[Convert.ToInt16(args[i], B2Culture.ClientCulture)].Value == args[i + 1];
                    }
                    if (!result) {
                        break;
                    }
                }
                if (result) {
                    var dr = new B2ListRowCell();
                    // The new row has a single cell whose first AddCell argument is empty.
                    dr.AddCell("", row[Convert.ToInt16(args[args.Count() - 1])].Value);
                    list.AddRow(dr);
                }
            }
            return list;
        }

        /// <summary>
        /// A lone argument gets "" added as its value. The stored value comes from GetAllValue, but
        /// the method returns GetList(args[1]).
        /// </summary>
        public object SetVariable(string arg) {
            var args = GetArgs(arg, null,/* forNonEmptyString:*/true);
            if (args.Count() == 1) {
                args.Add("", ArgTypeEnum.All);
            }

            // The (short) cast selects the indexer that returns the argument entry itself, whose
            // ArgType guides GetAllValue.
            var value = GetAllValue(args[1], true, args[(short)1].ArgType);
            // The context key is the name with '$', '#' and '\'' trimmed from both ends in that
            // order, then whitespace, then uppercased. For example, "$total$" becomes "TOTAL". Any
            // value that is not a B2List is tagged Double, even text.
            Cl.AddContextItem(new B2CalculateContext {
                Caption = args[0],
                Context = args[0].Trim('$').Trim('#').Trim('\'').Trim().ToUpper(),
                ContextType = CalculateContextEnum.Variable,
                Value = value,
                ValueType = value is B2List ? FunctionTypeEnum.List : FunctionTypeEnum.Double,
                IsStatic = Parent.IsStatic
            });
            return GetList(args[1]);
        }

        /// <summary>
        /// Unlike SetVariable, the name is only uppercased, not trimmed, and the value is stored
        /// without evaluation.
        /// </summary>
        public void SetVariableInt(string list, object val) {
            Cl.AddContextItem(new B2CalculateContext {
                Caption = list,
                Context = list.ToUpper(),
                ContextType = CalculateContextEnum.Variable,
                Value = val,
                ValueType = val is B2List ? FunctionTypeEnum.List : FunctionTypeEnum.Double,
                IsStatic = Parent.IsStatic
            });
        }

        /// <summary>
        /// Each table maps an integer key to an integer value. Lookups go by key, so the order in
        /// the initializer has no effect, and a repeated key would throw when the class is first
        /// initialized.
        /// </summary>
        public static Dictionary<int, int> ListConformity_3_844 = new Dictionary<int,int> { { 28, 1 }, { 1, 2 }, { 2, 3 }, { 3, 4 }, { 4, 5 }, { 5, 6 }, { 6, 7 }, { 7, 8 }, { 8, 9 }, { 9, 10 }, { 10, 11 }, { 11, 12 }, { 12, 13 }, { 27, 14 }, { 13, 15 }, { 14, 16 }, { 15, 17 }, { 16, 18 }, { 17, 19 }, { 18, 20 }, { 19, 21 }, { 20, 22 }, { 21, 23 }, { 22, 24 }, { 23, 25 }, { 24, 26 }, { 25, 27 }, { 26, 28 } };
        
        public static Dictionary<int, int> ListConformity_31_844 = new Dictionary<int,int> { { 1, 1 }, { 2, 2 }, { 3, 3 }, { 4, 4 }, { 5, 5 }, { 6, 6 }, { 7, 7 }, { 8, 8 }, { 9, 9 }, { 10, 10 }, { 11, 11 }, { 12, 12 }, { 13, 13 }, { 14, 14 }, { 15, 15 }, { 16, 16 }, { 17, 17 }, { 18, 18 }, { 19, 19 }, { 20, 20 }, { 21, 21 }, { 22, 22 }, { 23, 23 }, { 24, 24 }, { 25, 25 }, { 26, 26 }, { 27, 27 }, { 38, 28 }, { 39, 29 }, { 40, 30 }, { 41, 31 }, { 42, 32 }, { 43, 33 }, { 44, 34 }, { 45, 35 } };

        public static Dictionary<int, int> ListConformity_32_990 = new Dictionary<int,int> { { 28, 1 }, { 1, 2 }, { 29, 29 }, { 30, 30 }, { 2, 3 }, { 3, 4 }, { 4, 5 }, { 5, 6 }, { 6, 7 }, { 7, 8 }, { 8, 9 }, { 9, 10 }, { 10, 11 }, { 11, 12 }, { 12, 13 }, { 27, 14 }, { 31, 31 }, { 14, 16 }, { 15, 17 }, { 16, 18 }, { 17, 19 }, { 18, 20 }, { 32, 32 }, { 20, 22 }, { 21, 23 }, { 22, 24 }, { 23, 25 }, { 24, 26 }, { 25, 27 }, { 26, 28 } };

        public static Dictionary<int, int> ListConformity_33_990 = new Dictionary<int,int> { { 1, 1 }, { 2, 2 }, { 3, 3 }, { 4, 4 }, { 5, 5 }, { 6, 6 }, { 7, 7 }, { 8, 8 }, { 9, 9 }, { 10, 10 }, { 11, 11 }, { 12, 12 }, { 13, 13 }, { 14, 14 }, { 15, 15 }, { 16, 16 }, { 17, 17 }, { 18, 18 }, { 19, 19 }, { 20, 20 }, { 21, 21 }, { 22, 22 }, { 23, 23 }, { 24, 24 }, { 25, 25 }, { 26, 26 }, { 27, 27 }, { 38, 28 }, { 39, 29 }, { 40, 30 }, { 41, 31 }, { 42, 32 }, { 43, 33 }, { 44, 34 }, { 45, 35 } };

        public static Dictionary<int, int> ListConformity_42_990 = new Dictionary<int,int> { { 28, 1 }, { 1, 2 }, { 29, 3 }, { 30, 4 }, { 2, 5 }, { 3, 6 }, { 4, 7 }, { 5, 8 }, { 6, 9 }, { 12, 10 }, { 27, 11 }, { 31, 12 }, { 15, 13 }, { 16, 14 } };

        public static Dictionary<int, int> ListConformity_34_1078 = new Dictionary<int,int> { { 1, 1 }, { 2, 2 }, { 3, 3 }, { 4, 4 }, { 5, 5 }, { 6, 6 }, { 7, 7 }, { 8, 8 }, { 9, 9 }, { 10, 10 }, { 11, 11 } };

        /// <summary>
        /// Public methods are keyed by name. ToDictionary throws on a repeated key, so adding an
        /// overload of any public method would break type initialization.
        /// </summary>
        private static readonly Dictionary<string, MethodInfo> _methods = typeof(B2BaseFunctions).GetMethods().ToDictionary(m => m.Name, m => m);
    }
}
