/*
 * Represents a position as up to five ordered integer fields (sheet, sheet index, row, row index,
 * column) plus a PrevDocAccess mode, and converts it to and from several fixed-width string
 * layouts. Length says how many leading fields are in use, so a key can name a whole sheet or a
 * row rather than a single cell. Negative values act as placeholders: Masked (-1) and Masked2 (-2)
 * are read from letter groups in key strings, and the Unmask methods later swap them for concrete
 * indexes. The string constructors and the implicit conversion all parse through Assign, and
 * ordering is delegated to CellKeyComparer.
 */
using System;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export {
	//---------------------------------------------------------------------------------------------------------------------

	// CellKey
	public class CellKey : IComparable<CellKey> {

		/// <summary>
		/// Chooses the string layout Assign parses; AutoDetect picks one from the string length
		/// alone.
		/// </summary>
		public enum EnKeyStringFormat { AutoDetect, OldFullKey, NewFullKey, OldPartialKey };

		// Masked values
		public const int Masked = -1;
		/// <summary>
		/// Second placeholder; the Unmask methods replace it with a multi-files index rather than
		/// the ordinary sheet or row index.
		/// </summary>
		public const int Masked2 = -2;

		/// <summary>
		/// Count of leading fields in use, from 0 to 5; fields past it are ignored by IsEmpty,
		/// ToString, the comparer and prefix matching. New instances start as full keys.
		/// </summary>
		public int Length = 5;
		public int Sheet;
		public int SheetIndex;
		public int Row;
		public int RowIndex;
		public int Column;

		/// <summary>
		/// Which document the key refers to; set from the dash prefix of old full keys or passed
		/// in, and left out of every string encoding and comparison.
		/// </summary>
		public PrevDocAccess PrevDocAccess;
		
		public CellKey() {}

		public CellKey(string aCellKey, EnKeyStringFormat aFormat= EnKeyStringFormat.AutoDetect) {
			Assign(aCellKey, aFormat);
		}

		/// <summary>
		/// Parses with AutoDetect; a string that Assign rejects is not reported, so the result just
		/// keeps its initial field values.
		/// </summary>
		public static implicit operator CellKey(string aCellKey) => new CellKey(aCellKey);

		public CellKey(string aCellKey, PrevDocAccess aPrevDocAccess) {
			Assign(aCellKey, aPrevDocAccess );
		}

		public CellKey(string aCellKey, PrevDocAccess aPrevDocAccess, EnKeyStringFormat aFormat) {
			Assign(aCellKey, aPrevDocAccess, aFormat);
		}
		
		/// <summary>
		/// A null source leaves the new key at its field initializers, whereas Assign(CellKey)
		/// calls Clear.
		/// </summary>
		public CellKey(CellKey aSrc) {
			if (aSrc != null) {
				Length = aSrc.Length;
				Sheet = aSrc.Sheet;
				SheetIndex = aSrc.SheetIndex;
				Row = aSrc.Row;
				RowIndex = aSrc.RowIndex;
				Column = aSrc.Column;
				PrevDocAccess = aSrc.PrevDocAccess;
			}
		}

		public CellKey(int aLength, int aSheet, int aSheetIndex, int aRow, int aRowIndex, int aColumn, PrevDocAccess aPrevDocAccess) {
			Length = aLength;
			Sheet = aSheet;
			SheetIndex = aSheetIndex;
			Row = aRow;
			RowIndex = aRowIndex;
			Column = aColumn;
			PrevDocAccess = aPrevDocAccess;
		}

		public CellKey(int aSheet, int aSheetIndex, int aRow, int aRowIndex, int aColumn, PrevDocAccess aPrevDocAccess): this(5, aSheet, aSheetIndex, aRow, aRowIndex, aColumn, aPrevDocAccess) {
		}
		public CellKey(int aSheet, int aSheetIndex, int aRow, int aRowIndex, int aColumn): this(5, aSheet, aSheetIndex, aRow, aRowIndex, aColumn, PrevDocAccess.CurrentDoc) {
		}
		/// <summary>
		/// These shorter constructors set Length to the number of fields given and zero the rest,
		/// e.g. (2, 1, 7) yields a Length 3 key for row 7 of sheet 2 at sheet index 1.
		/// </summary>
		public CellKey(int aSheet, int aSheetIndex, int aRow, int aRowIndex): this(4, aSheet, aSheetIndex, aRow, aRowIndex, 0, PrevDocAccess.CurrentDoc) {
		}
		public CellKey(int aSheet, int aSheetIndex, int aRow): this(3, aSheet, aSheetIndex, aRow, 0, 0, PrevDocAccess.CurrentDoc) {
		}
		public CellKey(int aSheet, int aSheetIndex): this(2, aSheet, aSheetIndex, 0, 0, 0, PrevDocAccess.CurrentDoc) {
		}
		public CellKey(int aSheet): this(1, aSheet, 0, 0, 0, 0, PrevDocAccess.CurrentDoc) {
		}
		
		public void Clear() {
			Length = 5;
			Sheet = 0;
			SheetIndex = 0;
			Row = 0;
			RowIndex = 0;
			Column = 0;
			PrevDocAccess= PrevDocAccess.CurrentDoc;
		}

		/// <summary>
		/// Parses a key string into the fields and returns whether it was accepted; null or empty
		/// clears the key and counts as success. On a false return some fields may already have
		/// been overwritten.
		/// </summary>
		public bool Assign(string aCellKey, EnKeyStringFormat aFormat= EnKeyStringFormat.AutoDetect) {
			if (aCellKey.IsNullOrEmpty()) {
				Clear();
				return true;
			}
			if (aFormat== EnKeyStringFormat.AutoDetect) {
				// Detection uses length only: 12 to 14 characters mean an old full key (the extra
				// one or two being dashes), 28 a new full key, and 2, 4, 7 or 10 an old partial
				// key. A 12-character partial key therefore needs OldPartialKey passed explicitly.
				switch (aCellKey.Length) {
					case 12:
					case 13:
					case 14: aFormat= EnKeyStringFormat.OldFullKey; break;
					case 28: aFormat= EnKeyStringFormat.NewFullKey; break;
					case 2:
					case 4:
					case 7:
					case 10: aFormat= EnKeyStringFormat.OldPartialKey; break;
					default: return false;
				}
			}
			bool lOK;

			switch (aFormat) {

				case EnKeyStringFormat.NewFullKey: {
					// New layout: sheet in characters 0-1, row 2-6, column 7-11, sheet index
					// 12-19, row index 20-27, the order NewKey and GetB2NString write. Placeholder
					// letters at the start of a group are accepted in either case.
					if (aCellKey.Length == 28) {
						PrevDocAccess= PrevDocAccess.CurrentDoc;
						Sheet = aCellKey.Substring(0, 2).StrToInt(0);
						Column = aCellKey.Substring(7, 5).StrToInt(0);
						if (aCellKey[2]=='Z' || aCellKey[2]=='z') {
							Row = -1;
						} else {
							Row = aCellKey.Substring(2, 5).StrToInt(0);
						}
						switch (aCellKey[12]) {
							case 'N': case 'n':
								SheetIndex= -1; // Masked
								break;
							case 'V': case 'v':
								SheetIndex= -2; // Masked2
								break;
							default:
								SheetIndex = aCellKey.Substring(12, 8).StrToInt(0);
								break;
						}
						switch (aCellKey[20]) {
							case 'X': case 'x':
								RowIndex= -1; // Masked
								break;
							case 'V': case 'v':
								RowIndex= -2; // Masked2
								break;
							case 'W': case 'w':
							default:
								RowIndex = aCellKey.Substring(20, 8).StrToInt(0);
								break;
						}
						return true;
					}
					return false;
				}

				case EnKeyStringFormat.OldFullKey: {
					// Old layout is 12 characters: sheet 0-1, sheet index 2-3, row 4-6, row index
					// 7-9, column 10-11, as OldKey writes. One leading dash selects PrevDoc and
					// two select ForcedPrevDoc; the dashes are stripped before the fields are
					// read. Placeholder letters here are lower case only.
					if (aCellKey.Length == 12) {
						PrevDocAccess= PrevDocAccess.CurrentDoc;
					
					} else if (aCellKey.Length == 13 && aCellKey[0]=='-') {
						PrevDocAccess= PrevDocAccess.PrevDoc;
						aCellKey= aCellKey.Substring(1);
					
					} else if (aCellKey.Length == 14 && aCellKey[0]=='-' && aCellKey[1]=='-') {
						
						PrevDocAccess= PrevDocAccess.ForcedPrevDoc;
						aCellKey= aCellKey.Substring(2);
					
					} else {
						return false;
					}
					Sheet = aCellKey.Substring(0, 2).StrToInt(0);
					if (aCellKey[2] == 'n') {
						SheetIndex= -1; // Masked
					} else if (aCellKey[2] == 'v') {
						SheetIndex= -2; // Masked2
					} else {
						SheetIndex = aCellKey.Substring(2, 2).StrToInt(0);
					}
					if (aCellKey[4] == 'z') {
						Row = -1;
					} else {
						Row = aCellKey.Substring(4, 3).StrToInt(0);
					}
					if (aCellKey[7] == 'x') {
						RowIndex = -1; // Masked
					} else if (aCellKey[7] == 'v') {
						RowIndex = -2; // Masked2
					} else {
						RowIndex = aCellKey.Substring(7, 3).StrToInt(0);
					}
					Column = aCellKey.Substring(10, 2).StrToInt(0);
					return true;
				}

				case EnKeyStringFormat.OldPartialKey: {
					// The string length fixes how many fields are present: 2 characters give
					// Length 1, 4 give 2, 7 give 3, 10 give 4 and 12 give 5. Fields past Length
					// keep their previous values.
					switch (aCellKey.Length) {
						case  2: Length= 1; break;
						case  4: Length= 2; break;
						case  7: Length= 3; break;
						case 10: Length= 4; break;
						case 12: Length= 5; break;
						default: return false;
					}
					PrevDocAccess= PrevDocAccess.CurrentDoc;

					// Unlike the full layouts, each numeric group is checked here, and a group
					// that does not parse makes Assign return false.
					Sheet = aCellKey.Substring(0, 2).StrToInt(out lOK, 0);
					if (!lOK) return false;
					if (Length >= 2) {
						if (aCellKey[2] == 'n') {
							SheetIndex= -1; // Masked
						} else if (aCellKey[2] == 'v') {
							SheetIndex= -2; // Masked2
						} else {
							SheetIndex = aCellKey.Substring(2, 2).StrToInt(out lOK, 0);
							if (!lOK) return false;
						}
					}
					if (Length >= 3) {
						if (aCellKey[4] == 'z') {
							Row = -1;
						} else {
							Row = aCellKey.Substring(4, 3).StrToInt(out lOK, 0);
							if (!lOK) return false;
						}
					}
					if (Length >= 4) {
						if (aCellKey[7] == 'x') {
							RowIndex = -1; // Masked
						} else if (aCellKey[7] == 'v') {
							RowIndex = -2; // Masked2
						} else {
							RowIndex = aCellKey.Substring(7, 3).StrToInt(out lOK, 0);
							if (!lOK) return false;
						}
					}
					if (Length >= 5) {
						Column = aCellKey.Substring(10, 2).StrToInt(out lOK, 0);
						if (!lOK) return false;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Accepts only a 12-character old full key, so dash-prefixed and new keys are rejected;
		/// the given access then overrides the parsed one. Empty input clears to CurrentDoc, not to
		/// aPrevDocAccess.
		/// </summary>
		public bool Assign(string aCellKey, PrevDocAccess aPrevDocAccess) {
			
			if (aCellKey.IsNullOrEmpty()) {
				Clear();
				return true;
			}
			if (aCellKey.Length == 12 && Assign(aCellKey, EnKeyStringFormat.OldFullKey)) {
				PrevDocAccess = aPrevDocAccess;
				return true;
			}
			return false;
		}
		
		public bool Assign(string aCellKey, PrevDocAccess aPrevDocAccess, EnKeyStringFormat aFormat) {
			if (aCellKey.IsNullOrEmpty()) {
				Clear();
				return true;
			}
			if (Assign(aCellKey, aFormat)) {
				PrevDocAccess= aPrevDocAccess;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Copies every field; a null source clears the key. Always returns true.
		/// </summary>
		public bool Assign(CellKey aCellKey) {
			if (aCellKey == null) {
				Clear();
			} else {
				Length = aCellKey.Length;
				Sheet = aCellKey.Sheet;
				SheetIndex = aCellKey.SheetIndex;
				Row = aCellKey.Row;
				RowIndex = aCellKey.RowIndex;
				Column = aCellKey.Column;
				PrevDocAccess = aCellKey.PrevDocAccess;
			}
			return true;
		}
		
		public CellKey Duplicate() {
			return new CellKey(this);
		}

		public static string ConvertCellNumber(string keyB2W, string cell = null, int numsheet = -1, int numrow = -1) =>
			DrasaVex.Domain.Util.CellKey.ConvertCellNumber(keyB2W, cell, numsheet, numrow);

		/// <summary>
		/// Encodes one field as a fixed-width code; negative values, including both placeholders,
		/// become 0, so masking is lost in these encodings.
		/// </summary>
		public static string KeyPart(int aIndex, int aLen) {
			if (aIndex < 0) {
				aIndex = 0;
			}
			return aIndex.ToNumCode(aLen);
		}

		/// <summary>
		/// With dynamics the result has 2+5+5+8+8 = 28 characters in the order Assign reads as
		/// NewFullKey; without them only sheet, row and column are written, 12 characters.
		/// </summary>
		public string NewKey(bool aWithDynamics = true) {
			if (aWithDynamics) {
				return KeyPart(Sheet, 2) + KeyPart(Row, 5) + KeyPart(Column, 5) + KeyPart(SheetIndex, 8) + KeyPart(RowIndex, 8);
			}
			return KeyPart(Sheet, 2) + KeyPart(Row, 5) + KeyPart(Column, 5);
		}
		
		/// <summary>
		/// Same layout as NewKey, but the two index groups come from the caller instead of
		/// SheetIndex and RowIndex.
		/// </summary>
		public string DbKey(int aSheetDbIndex, int aRowDbIndex) {
			return KeyPart(Sheet, 2) + KeyPart(Row, 5) + KeyPart(Column, 5) + KeyPart(aSheetDbIndex, 8) + KeyPart(aRowDbIndex, 8);
		}

		//-----------------------------------------------------------------------------------------------

		// Only for backward compatibility
		public string OldKey() {
			// 2+2+3+3+2 = 12 characters in the old full layout, with no dash prefix for
			// PrevDocAccess.
			return KeyPart(Sheet, 2) + KeyPart(SheetIndex, 2) + KeyPart(Row, 3) + KeyPart(RowIndex, 3) + KeyPart(Column, 2);
		}

		public string OldKeyWithZeroIndexes() {
			return KeyPart(Sheet, 2) + "00" + KeyPart(Row, 3) + "000" + KeyPart(Column, 2);
		}

		//-----------------------------------------------------------------------------------------------

		public bool IsEmpty() {
			// Only the first Length fields are tested; Length 0 or any value outside 0 to 5 counts
			// as empty.
			switch (Length) {
				case 5: return (Sheet== 0) && (SheetIndex== 0) && (Row== 0) && (RowIndex== 0) && (Column== 0);
				case 4: return (Sheet== 0) && (SheetIndex== 0) && (Row== 0) && (RowIndex== 0);
				case 3: return (Sheet== 0) && (SheetIndex== 0) && (Row== 0);
				case 2: return (Sheet== 0) && (SheetIndex== 0);
				case 1: return (Sheet== 0);
				case 0: return true;
			}
			return true;
		}
		
		public bool IsPartial() {
			return Length < 5;
		}
		
		public bool HasMaskedFields() {
			// Sheet and Column are not checked; a negative value in any of the other three fields
			// counts as masked.
			if (SheetIndex < 0) {
				return true;
			}
			if (RowIndex < 0) {
				return true;
			}
			if (Row < 0) {
				return true;
			}
			return false;
		}

		public bool IsValidForQueryValue() {
			// A key can be queried only when it is full, has no placeholders and has at least one
			// nonzero field.
			if (HasMaskedFields()) {
				return false;
			}
			if (IsEmpty()) {
				return false;
			}
			if (IsPartial()) {
				return false;
			}
			return true;
		}

		//-----------------------------------------------------------------------------------------------

		public bool IsSheetIndexVvMasked() {
			return SheetIndex == Masked2;
		}

		public bool IsRowIndexVvvMasked() {
			return RowIndex == Masked2;
		}

		/// <summary>
		/// Replaces placeholders in place: Masked sheet and row indexes take aSheetIndex and
		/// aRowIndex, Masked2 ones take aMultiFilesIndex, and a Masked row takes aPseudoIndex. An
		/// argument below 0, the default, leaves its placeholder alone; e.g. SheetIndex -2 with
		/// aMultiFilesIndex 3 becomes 3 whatever aSheetIndex is.
		/// </summary>
		public void Unmask(int aSheetIndex= -1, int aRowIndex= -1, int aPseudoIndex= -1, int aMultiFilesIndex= -1) {
			if (aSheetIndex >= 0 && SheetIndex== Masked) {
				SheetIndex= aSheetIndex;
			} else if (aMultiFilesIndex >= 0 && SheetIndex== Masked2) {
				SheetIndex= aMultiFilesIndex;
			}
			if (aPseudoIndex >= 0 && Row== Masked) {
				Row = aPseudoIndex;
			}
			if (aRowIndex >= 0 && RowIndex== Masked) {
				RowIndex= aRowIndex;
			} else if (aMultiFilesIndex >= 0 && RowIndex== Masked2) {
				RowIndex= aMultiFilesIndex;
			}
		}
		
		/// <summary>
		/// Copies this key into aDest with placeholders resolved as in Unmask, but the mask tests
		/// read aDest's current SheetIndex, Row and RowIndex rather than this key's, so aDest
		/// should already hold a copy, as UnmaskedClone arranges.
		/// </summary>
		public void UnmaskTo(CellKey aDest, int aSheetIndex= -1, int aRowIndex= -1, int aPseudoIndex= -1, int aMultiFilesIndex= -1) {
			aDest.Length= Length;
			aDest.Sheet= Sheet;
			aDest.PrevDocAccess= PrevDocAccess;
			if (aSheetIndex >= 0 && aDest.SheetIndex == Masked) {
				aDest.SheetIndex= aSheetIndex;
			} else if (aMultiFilesIndex >= 0 && aDest.SheetIndex == Masked2) {
				aDest.SheetIndex = aMultiFilesIndex;
			} else {
				aDest.SheetIndex = SheetIndex;
			}
			if (aPseudoIndex >= 0 && aDest.Row == Masked) {
				aDest.Row= aPseudoIndex;
			} else {
				aDest.Row= Row;
			}
			if (aRowIndex >= 0 && aDest.RowIndex == Masked) {
				aDest.RowIndex= aRowIndex;
			} else if (aMultiFilesIndex >= 0 && aDest.RowIndex == Masked2) {
				aDest.RowIndex= aMultiFilesIndex;
			} else {
				aDest.RowIndex= RowIndex;
			}
			aDest.Column= Column;
		}

		public CellKey UnmaskedClone(int aSheetIndex= -1, int aRowIndex= -1, int aPseudoIndex= -1, int aMultiFilesIndex= -1) {
			CellKey tmp= new CellKey(this);

			UnmaskTo(tmp, aSheetIndex, aRowIndex, aPseudoIndex, aMultiFilesIndex);
			return tmp;
		}
		
		public bool UnmaskSheetIndex(int aSheetIndex) {
			if (SheetIndex== Masked && aSheetIndex >=0) {
				SheetIndex = aSheetIndex;
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Masked2 is tried before Masked; returns whether a value was replaced.
		/// </summary>
		public bool UnmaskSheetIndex(int aSheetIndex, int aMultiFilesIndex) {
			if (SheetIndex== Masked2 && aMultiFilesIndex >=0) {
				SheetIndex = aMultiFilesIndex;
				return true;
			}
			if (SheetIndex== Masked && aSheetIndex >=0) {
				SheetIndex = aSheetIndex;
				return true;
			}
			return false;
		}
		
		public bool UnmaskRowIndex(int aRowIndex) {
			if (RowIndex== Masked && aRowIndex >=0) {
				RowIndex= aRowIndex;
				return true;
			}
			return false;
		}

		public bool UnmaskRowIndex(int aRowIndex, int aMultiFilesIndex) {
			if (RowIndex== Masked2 && aMultiFilesIndex >=0) {
				RowIndex= aMultiFilesIndex;
				return true;
			}
			if (RowIndex== Masked && aRowIndex >=0) {
				RowIndex= aRowIndex;
				return true;
			}
			return false;
		}

		public bool UnmaskPseudoIndex(int aPseudoIndex) {
			if (Row == Masked && aPseudoIndex >=0) {
				Row = aPseudoIndex;
				return true;
			}
			return false;
		}
		
		//-----------------------------------------------------------------------------------------------

		public bool IsSheetMasked() {
			return SheetIndex < 0;
		}
		
		public bool IsRowMasked() {
			return RowIndex < 0;
		}

		//-----------------------------------------------------------------------------------------------
		
		public string GetB2NString() {
			// Builds the 28-character new layout; only Masked (-1) is written as a run of z, n or
			// x letters, and other values pass through LimitToRange before encoding.
			return
				Sheet.LimitToRange(0, 99).NumToCode(2) +
				(Row!= Masked? Row.LimitToRange(0, 99999).NumToCode(5): "zzzzz") +
				Column.LimitToRange(0, 99999).NumToCode(5) +
				(SheetIndex!= Masked? SheetIndex.LimitToRange(0, 99999999).NumToCode(8): "nnnnnnnn") +
				(RowIndex!= Masked? RowIndex.LimitToRange(0, 99999999).NumToCode(8): "xxxxxxxx");
		}
		
		//-----------------------------------------------------------------------------------------------

		#region IComparable<CellKey> Members

		int IComparable<CellKey>.CompareTo(CellKey aOther) {
			return CellKeyComparer.StaticComparer.Compare(this, aOther);
		}
		
		#endregion

		//-----------------------------------------------------------------------------------------------

		// Standard override
		public override string ToString() {
			// Shows only the first Length fields and writes Masked indexes as [nn] or [xxx]; e.g.
			// Length 3, Sheet 4, SheetIndex -1, Row 7 gives {4[nn]:7}. Masked2 prints as a plain
			// number.
			switch (Length) {
				case 0:
					return "{}";
				case 1:
					return "{"+ Sheet + "}";
				case 2:
					return "{"+ Sheet +
						(SheetIndex== Masked? "[nn]": "["+ SheetIndex +"]") +
						"}";
				case 3:
					return "{"+ Sheet +
						(SheetIndex== Masked? "[nn]": "["+ SheetIndex +"]") +
						":" + Row + "}";
				case 4:
					return "{"+ Sheet +
						(SheetIndex== Masked? "[nn]": "["+ SheetIndex +"]") +
						":" + Row +
						(RowIndex== Masked? "[xxx]": "["+ RowIndex +"]") +
						"}";
				case 5:
					return "{"+ Sheet +
						(SheetIndex== Masked? "[nn]": "["+ SheetIndex +"]") +
						":" + Row +
						(RowIndex== Masked? "[xxx]": "["+ RowIndex +"]") +
						":" + Column + "}";
			}
			return "{?Len="+ Length +"}";
		}

		//-----------------------------------------------------------------------------------------------
		
		public void PartiallyAssign(CellKey aSrcKey, int aLength) {
			// Copies the first aLength fields from aSrcKey; Length and PrevDocAccess stay as they
			// are, and an aLength outside 1 to 5 copies nothing.
			switch (aLength) {
				case 1:
					Sheet = aSrcKey.Sheet;
					break;
				case 2:
					Sheet = aSrcKey.Sheet;
					SheetIndex = aSrcKey.SheetIndex;
					break;
				case 3:
					Sheet = aSrcKey.Sheet;
					SheetIndex = aSrcKey.SheetIndex;
					Row = aSrcKey.Row;
					break;
				case 4:
					Sheet = aSrcKey.Sheet;
					SheetIndex = aSrcKey.SheetIndex;
					Row = aSrcKey.Row;
					RowIndex = aSrcKey.RowIndex;
					break;
				case 5:
					Sheet = aSrcKey.Sheet;
					SheetIndex = aSrcKey.SheetIndex;
					Row = aSrcKey.Row;
					RowIndex = aSrcKey.RowIndex;
					Column = aSrcKey.Column;
					break;
			}
		}
	}
}
