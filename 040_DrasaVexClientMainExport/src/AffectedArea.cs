/*
 * AffectedArea is a read-only list of AffectedItem values whose backing list fItems stays null
 * until a constructor with items or Add supplies one. Every read path (the indexer, Count and both
 * enumerators) treats null as an empty area. AffectedItem describes one affected spot, and which
 * fields it fills depends on ItemType: a sub-document with a volume, a sheet with cell strings, or
 * a Kpr cell addressed by five position numbers. Static factories on both types build single-item
 * areas. NewUnmaskedKprCellArea swaps placeholder indexes for positions the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export
{
	public class AffectedArea : IReadOnlyList<AffectedItem>
	{
		/// <summary>
		/// Null means empty; the parameterless constructor leaves it null.
		/// </summary>
		private IGreedyList<AffectedItem> fItems;

		public AffectedArea()
		{
		}

		public AffectedArea(IEnumerable<AffectedItem> aItems)
		{
			fItems = aItems.Create();
		}

		public AffectedArea(AffectedItem aOneItem)
		{
			fItems = aOneItem.Create();
		}

		public AffectedItem this[int aIndex]
		{
			get
			{
				// With no list at all, any index throws, which agrees with Count being 0.
				if (fItems != null)
					return fItems[aIndex];
				throw new IndexOutOfRangeException();
			}
		}

		public int Count => fItems?.Count ?? 0;

		public IEnumerator<AffectedItem> GetEnumerator()
		{
			if (fItems != null)
				return fItems.GetEnumerator();
			// An empty enumerator instead of null lets foreach and the Select in ToString run over
			// an empty area.
			return Stuff.GetEmptyEnumerator<AffectedItem>();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			if (fItems != null)
				return fItems.GetEnumerator();
			return Stuff.GetEmptyEnumerator<AffectedItem>();
		}

		public bool IsEmpty()
		{
			return Count == 0;
		}

		public bool NotEmpty()
		{
			return Count > 0;
		}

		public void Add(AffectedItem aItem)
		{
			// fItems is replaced by the value the Add extension returns, so the list instance held
			// by the area may change on each call.
			fItems = fItems.Add(aItem);
		}

		public static AffectedArea NewOnePfrSubDoc(long aSubDocID, string aVolume = "main")
		{
			return new AffectedArea(AffectedItem.NewPfrSubDocArea(aSubDocID, aVolume));
		}

		public static AffectedArea NewOneCrsSheetArea(int sheetId, IReadOnlyList<string> cells)
		{
			return new AffectedArea(AffectedItem.NewCrsSheetArea(sheetId, cells));
		}
		
		public static AffectedArea NewNonXMLSheetArea(int sheetId, IReadOnlyList<string> cells)
		{
			return new AffectedArea(AffectedItem.NewNonXMLSheetArea(sheetId, cells));
		}

		public override string ToString()
		{
			// Each item's text is joined with ", " inside braces, so an empty area prints "{}".
			return  "{" + string.Join(", ", this.Select(x => x.ToString())) + "}";
		}
	}

	public class AffectedItem
	{
		/// <summary>
		/// Only the fields of the chosen kind are set: PfrSubDoc uses SubDocID and Volume, the two
		/// sheet kinds use Sheet and Cells, and KprCell uses Sheet, SheetIndex, Row, RowIndex and
		/// Column.
		/// </summary>
		public AffectedItemType ItemType;
		public int Sheet;
		public int SheetIndex;
		public int Row;
		public int RowIndex;
		public int Column;
		/// <summary>
		/// Only the factories and AddToCells assign Cells, because the setter is private.
		/// </summary>
		public IReadOnlyList<string> Cells { get; private set; }
		public string Volume;
		public long SubDocID;

		public static AffectedItem NewPfrSubDocArea(long aSubDocID, string aVolume = "main")
		{
			return new AffectedItem {ItemType = AffectedItemType.PfrSubDoc, SubDocID = aSubDocID, Volume = aVolume};
		}

		public static AffectedItem NewCrsSheetArea(int sheetId, IReadOnlyList<string> cells)
		{
			return new AffectedItem {ItemType = AffectedItemType.CrsSheet, Sheet = sheetId, Cells = cells.Create()};
		}
		
		public static AffectedItem NewNonXMLSheetArea(int sheetId, IReadOnlyList<string> cells)
		{
			return new AffectedItem {ItemType = AffectedItemType.NonXMLSheet, Sheet = sheetId, Cells = cells.Create()};
		}

		// ячейка КПР-квадрата
		public static AffectedItem NewKprCellArea(CellKey aKey)
		{
			return new AffectedItem
			{
				ItemType = AffectedItemType.KprCell,
				Sheet = aKey.Sheet,
				SheetIndex = aKey.SheetIndex,
				Row = aKey.Row,
				RowIndex = aKey.RowIndex,
				Column = aKey.Column
			};
		}

		/// <summary>
		/// Placeholders are replaced per field: SheetIndex -1 takes aCurrSheetIndex and -2 takes
		/// aCurrMultiFilesIndex, Row -1 takes aCurrPseudoIndex, and RowIndex -1 takes aCurrRowIndex
		/// and -2 takes aCurrMultiFilesIndex. For example, SheetIndex -1 and RowIndex -2 with
		/// current sheet index 3 and multi-files index 7 become 3 and 7. Column and all other
		/// values pass through unchanged.
		/// </summary>
		public static AffectedItem NewUnmaskedKprCellArea(CellKey aKey, int aCurrSheetIndex, int aCurrRowIndex,
			int aCurrPseudoIndex, int aCurrMultiFilesIndex)
		{
			var lItem = NewKprCellArea(aKey);
			if (lItem.SheetIndex == -1)
				lItem.SheetIndex = aCurrSheetIndex;
			else if (lItem.SheetIndex == -2)
				lItem.SheetIndex = aCurrMultiFilesIndex;

			if (lItem.Row == -1)
				lItem.Row = aCurrPseudoIndex;

			if (lItem.RowIndex == -1)
				lItem.RowIndex = aCurrRowIndex;
			else if (lItem.RowIndex == -2)
				lItem.RowIndex = aCurrMultiFilesIndex;
			return lItem;
		}

		/// <summary>
		/// Only KprCell items produce a key, built from their five position fields; any other type
		/// yields an empty string.
		/// </summary>
		public string GetStrKprKey(bool aNewFormat = true)
		{
			if (ItemType == AffectedItemType.KprCell)
				return CellKeys.BuildKey(true, Sheet, SheetIndex, Row, RowIndex, Column);

			return "";
		}

		public void AddToCells(string aItem)
		{
			// An existing Cells value is cast to IGreedyList<string>, and a cast failure throws
			// InvalidCastException; with no cells yet, a one-string list is made from aItem.
			if (Cells != null)
				Cells = ((IGreedyList<string>)Cells).Add(aItem);
			else
				Cells = aItem.Create();
		}

		public override string ToString()
		{
			// A Kpr cell at (1, 0, 5, 2, 3) prints as "{KprCell: (1, 0, 5, 2, 3), {}, (, 0)}",
			// because the null Cells gives empty braces and the null Volume concatenates as
			// nothing.
			string sText =
				"{"
				+ ItemType
				+ ": (" + Sheet + ", " + SheetIndex + ", " + Row + ", " + RowIndex + ", " + Column + ")"
				+ ", {" 
				+ (Cells != null 
					? Cells.Count + ": " + string.Join(", ", Cells)
					: "") 
				+ "}"
				+ ", (" + Volume + ", " + SubDocID + ")}";
			
			return sText;
		}
	}
}
