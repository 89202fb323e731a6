/*
 * Orders CellKeys field by field and supports prefix searches over them. Two full keys compare
 * Sheet, SheetIndex, Row, RowIndex and Column in turn; otherwise only the fields both keys use are
 * compared, and on a tie the longer key sorts after the shorter. StartsWith and IncreasePrefix
 * build on that order: a prefix key matches the keys sharing its used fields, and the increased
 * prefix bounds them from above. PrevDocAccess never takes part.
 */
using System;
using DrasaVex.CoreLib.Collections;

namespace DrasaVex.Client.Main.Export {
	public class CellKeyComparer: IPrefixComparer<CellKey>, IKeysComparer<CellKey> {
		/// <summary>
		/// Shared instance that CellKey's CompareTo uses.
		/// </summary>
		public static readonly CellKeyComparer StaticComparer = new CellKeyComparer();

		public int Compare(CellKey aKey1, CellKey aKey2) {
			// Neither argument may be null. Fields are compared as plain integers, so placeholders
			// (-1, -2) sort before every real index.
			if (aKey1.Length >= 5 && aKey2.Length >= 5) {
				// Full information

				// Sheet
				if (aKey1.Sheet != aKey2.Sheet) {
					if (aKey1.Sheet < aKey2.Sheet) {
						return -1;
					} else {
						return 1;
					}
				}

				// Sheet index
				if (aKey1.SheetIndex != aKey2.SheetIndex) {
					if (aKey1.SheetIndex < aKey2.SheetIndex) {
						return -1;
					} else {
						return 1;
					}
				}
			
				// Row
				if (aKey1.Row != aKey2.Row) {
					if (aKey1.Row < aKey2.Row) {
						return -1;
					} else {
						return 1;
					}
				}
				
				// Row index
				if (aKey1.RowIndex != aKey2.RowIndex) {
					if (aKey1.RowIndex < aKey2.RowIndex) {
						return -1;
					} else {
						return 1;
					}
				}
				
				// Column
				if (aKey1.Column != aKey2.Column) {
					if (aKey1.Column < aKey2.Column) {
						return -1;
					} else {
						return 1;
					}
				}
				
				return 0;
			}
			
			// Partial information at least on one side
			
			int lLen= aKey1.Length;
			// lLen is the shorter Length and is at most 4 here, since two keys of Length 5 or more
			// took the branch above; e.g. {3} against {3[2]} gives lLen 1, the sheets tie, and the
			// second key is longer, so the result is -1.
			if (lLen > aKey2.Length) lLen= aKey2.Length;
			
			switch (lLen) {
			
				case 0:
					// Nothing to compare, compare lengths
					if (aKey1.Length > 0) return 1;
					if (aKey2.Length > 0) return -1;
					return 0;

				case 1:
					// Comparing sheets only
					if (aKey1.Sheet != aKey2.Sheet) {
						if (aKey1.Sheet < aKey2.Sheet) {
							return -1;
						} else {
							return 1;
						}
					}
					// Same used fields, compare lengths
					if (aKey1.Length > 1) {
						return 1;
					} else if (aKey2.Length> 1) {
						return -1;
					} else {
						return 0;
					}
				
				case 2:
					// Comparing sheet and sheet index
					if (aKey1.Sheet != aKey2.Sheet) {
						if (aKey1.Sheet < aKey2.Sheet) {
							return -1;
						} else {
							return 1;
						}
					}
					if (aKey1.SheetIndex != aKey2.SheetIndex) {
						if (aKey1.SheetIndex < aKey2.SheetIndex) {
							return -1;
						} else {
							return 1;
						}
					}

					// Same used fields, compare lengths
					if (aKey1.Length > 2) {
						return 1;
					} else if (aKey2.Length> 2) {
						return -1;
					} else {
						return 0;
					}
				
				case 3:
					// Comparing sheet, sheet index and row
					if (aKey1.Sheet != aKey2.Sheet) {
						if (aKey1.Sheet < aKey2.Sheet) {
							return -1;
						} else {
							return 1;
						}
					}
					if (aKey1.SheetIndex != aKey2.SheetIndex) {
						if (aKey1.SheetIndex < aKey2.SheetIndex) {
							return -1;
						} else {
							return 1;
						}
					}
					if (aKey1.Row != aKey2.Row) {
						if (aKey1.Row < aKey2.Row) {
							return -1;
						} else {
							return 1;
						}
					}

					// Same used fields, compare lengths
					if (aKey1.Length > 3) {
						return 1;
					} else if (aKey2.Length> 3) {
						return -1;
					} else {
						return 0;
					}

				case 4:
					// Comparing sheet, sheet index, row and row index
					if (aKey1.Sheet != aKey2.Sheet) {
						if (aKey1.Sheet < aKey2.Sheet) {
							return -1;
						} else {
							return 1;
						}
					}
					if (aKey1.SheetIndex != aKey2.SheetIndex) {
						if (aKey1.SheetIndex < aKey2.SheetIndex) {
							return -1;
						} else {
							return 1;
						}
					}
					if (aKey1.Row != aKey2.Row) {
						if (aKey1.Row < aKey2.Row) {
							return -1;
						} else {
							return 1;
						}
					}
					if (aKey1.RowIndex != aKey2.RowIndex) {
						if (aKey1.RowIndex < aKey2.RowIndex) {
							return -1;
						} else {
							return 1;
						}
					}

					// Same used fields, compare lengths
					if (aKey1.Length > 4) {
						return 1;
					} else if (aKey2.Length> 4) {
						return -1;
					} else {
						return 0;
					}
			}

			return 0;
		}
		
		//-----------------------------------------------------------------------------------------------
		
		#region IPrefixComparer<CellKey> Members

		bool IPrefixComparer<CellKey>.StartsWith(CellKey aValue, CellKey aPrefix) {
			// A prefix matches when its first Length fields equal the value's; a prefix longer
			// than the value, or with a Length outside 0 to 5, never matches, and Length 0 matches
			// everything.
			if (aPrefix.Length > aValue.Length) {
				return false;
			}

			switch (aPrefix.Length) {
				case 0:
					return true;
				case 1:
					return aValue.Sheet== aPrefix.Sheet;
				case 2:
					return aValue.Sheet== aPrefix.Sheet &&
						aValue.SheetIndex== aPrefix.SheetIndex;
				case 3:
					return aValue.Sheet== aPrefix.Sheet &&
						aValue.SheetIndex== aPrefix.SheetIndex &&
						aValue.Row== aPrefix.Row;
				case 4:
					return aValue.Sheet== aPrefix.Sheet &&
						aValue.SheetIndex== aPrefix.SheetIndex &&
						aValue.Row== aPrefix.Row &&
						aValue.RowIndex== aPrefix.RowIndex;
				case 5: 
					return aValue.Sheet== aPrefix.Sheet &&
						aValue.SheetIndex== aPrefix.SheetIndex &&
						aValue.Row== aPrefix.Row &&
						aValue.RowIndex== aPrefix.RowIndex &&
						aValue.Column== aPrefix.Column;
			}
			return false;
		}

		bool IPrefixComparer<CellKey>.IsIncreasePrefixAvailable() {
			return true;
		}

		bool IPrefixComparer<CellKey>.IncreasePrefix(CellKey aKey, out CellKey rKey) {
			// Returns a copy with the last used field incremented, e.g. {3[2]} becomes {3[3]},
			// which under Compare sorts after every key that starts with {3[2]}. A Length 0 key
			// comes back as an unchanged copy.
			rKey= aKey.Duplicate();
			switch (aKey.Length) {
				case 1: rKey.Sheet++; break;
				case 2: rKey.SheetIndex++; break;
				case 3: rKey.Row++; break;
				case 4: rKey.RowIndex++; break;
				case 5: rKey.Column++; break;
			}
			return true;
		}

		#endregion
	}
}
