/*
 * Holds a saved document's cells in memory for repeated read-only access through IKprCellsStorage.
 * A factory loads every non-empty cell of the document into an AVL tree keyed by CellKey,
 * converting stored sheet and row indexes through maps on the way. It then loads the scenery cells
 * of the document's template. Single-cell lookups check the document cells first and fall back to
 * the scenery, while counts, emptiness tests and prefix enumerations use only the document cells.
 * Every write method throws, and the index-mapping members return their inputs unchanged because
 * the keys were converted at load.
 */
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Collections;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Queries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DrasaVex.Client.Main.Export.Cells
{
  /// <summary>
  /// Cell Storage over Doc Cells. Read only.
  /// </summary>
  /// <remarks>
  /// <para>
  /// Pro cteni z ulozeneho dokumentu. Nacita jej pri vytvoreni a pracuje s celym jeho obsahem
  /// v pameti, takze s nim da opakovane pracovat.
  /// </para>
  /// <para>
  /// Narozdil od CellsStorage neupravuje obsah s pseudo radky, to odsud vyzaduje provest
  /// externe.
  /// </para>
  /// </remarks>
  public class RoCellsStorage :
    IKprCellsStorage
  {
    //-
    //- Atributy:
    //-
    private SceneryCells fSceneryCells;

    //-
    //- Ini:
    //-
    private readonly AvlTree<CellKey, string> fCells =
      new AvlTree<CellKey, string>(CellKeyComparer.StaticComparer);

    /// <summary>
    /// Private, so instances come only from the LoadFromDoc factories, each of which loads both the
    /// cells and the scenery.
    /// </summary>
    private RoCellsStorage()
    {
    }

    //-
    //-
    //-
    public static RoCellsStorage LoadFromDoc(Common.Records.DocSlot aDoc)
    {
      var storage = new RoCellsStorage();
      storage.LoadCells(aDoc.ID);
      storage.LoadSceneryCells(aDoc.DocForm.FormNum);
      return storage;
    }
    public static RoCellsStorage LoadFromDoc(Guid aDocID, int aTemplateNum)
    {
      var storage = new RoCellsStorage();
      storage.LoadCells(aDocID);
      storage.LoadSceneryCells(aTemplateNum);
      return storage;
    }
    /// <summary>
    /// Loads the document record only to read its form number for the scenery.
    /// </summary>
    public static RoCellsStorage LoadFromDoc(Guid aDocID)
    {
      var storage = new RoCellsStorage();
      storage.LoadCells(aDocID);
      var doc = Common.Records.DocSlot.LoadRecord(aDocID);
      storage.LoadSceneryCells(doc.DocForm.FormNum);
      return storage;
    }
    private void LoadCells(Guid aDocID)
    {
      OiDataTable tableCells;
      OiDataTable tableSheets;
      OiDataTable tableRows;
      // The sheet and row tables are used only to build the index maps below and are dropped right
      // after.
      WcfDocQueries.LoadDocCells_Solo(aDocID, out tableCells, out tableSheets, out tableRows);

      // Sheet a Row mapping:
      var lastSheetsMap = StorageUtils.BuildDbToScreenSheets(tableSheets);
      tableSheets = null;

      var lastRowsMap = StorageUtils.BuildDbToScreenRows(tableRows);
      tableRows = null;

      //-
      //- A jdeme nacitat primo jakoze kody:
      //-
      fCells.Clear();
      var colKey = tableCells.FindColumn("Key");
      var colValue = tableCells.FindColumn("Value");
      foreach (var tableRow in tableCells.Rows)
      {
        var cellKey = tableRow.GetString(colKey);
        var value = tableRow.GetString(colValue);
        // Cells with a null or empty value are not stored, so they read as missing and do not
        // affect sheet or row counts.
        if (value.NotNullOrEmpty())
        {
          // Keys are parsed in the full key string format; a key that parses as empty is dropped.
          var key = new CellKey(cellKey, CellKey.EnKeyStringFormat.NewFullKey);
          if (!key.IsEmpty())
          {
            //- KONVERZE INDEXU!!!
            int convertedSheetIndex = lastSheetsMap.GetValueDef(StorageUtils.PackSheetKey(key.Sheet, key.SheetIndex), key.SheetIndex);
            // Both indexes are looked up with the stored index as the default argument. The row
            // key is packed with the stored sheet index, because key.SheetIndex is not reassigned
            // until the next line.
            int convertedRowIndex = lastRowsMap.GetValueDef(StorageUtils.PackRowKey(key.Sheet, key.SheetIndex, key.Row, key.RowIndex), key.RowIndex);
            key.SheetIndex = convertedSheetIndex;
            key.RowIndex = convertedRowIndex;

            fCells.Enrich(key, value);
          }
        }
      }
    }
    private void LoadSceneryCells(int aTemplateNumber)
    {
      var scenery = new SceneryCells();
      scenery.Load(aTemplateNumber);
      fSceneryCells = scenery;
    }

    //-
    //- Public properties:
    //-
    /// <summary>
    /// ReadOnly Storage trida. Je <c>true</c> pro tuto tridu.
    /// </summary>
    public bool ReadOnly
    {
      get { return true; }
    }

    //-
    //- Public metody:
    //-
    /// <summary>
    /// Test na klic - true, pokud je to klic konkretni bunky jinak false.
    /// </summary>
    public bool HasKey(CellKey aKey)
    {
      // Document cells take precedence over scenery cells.
      if (fCells.ContainsKey(aKey))
        return true;
      // Scenery is looked up by the key's OldKeyWithZeroIndexes form, not by aKey itself.
      if (fSceneryCells != null
        && fSceneryCells.ContainsKey(aKey.OldKeyWithZeroIndexes()))
        return true;
      return false;
    }

    public string GetString(CellKey aKey)
    {
      string s;
      // Stored values pass through Denull; scenery values are returned as found.
      if (fCells.TryGetValue(aKey, out s))
        return s.Denull();
      if (fSceneryCells != null
        && fSceneryCells.TryGetValue(aKey.OldKeyWithZeroIndexes(), out s))
        return s;
      // A cell missing everywhere reads as an empty string, which the block context's IsCellsEmpty
      // treats as empty.
      return string.Empty;
    }

    public string GetString(CellKey aKey, string aDefault)
    {
      string s;
      if (fCells.TryGetValue(aKey, out s))
        return s.Denull();
      if (fSceneryCells != null
        && fSceneryCells.TryGetValue(aKey.OldKeyWithZeroIndexes(), out s))
        return s;
      // Unlike the one-argument overload, a missing cell returns the caller's default.
      return aDefault;
    }

    public int GetSheetsCount(int aSheet)
    {
      // CellKey(aSheet + 1) serves as an upper bound just past aSheet, so the nearest lesser key
      // is the last stored key up to aSheet. Example: sheet 3 with cells at sheet indexes 0 to 2
      // yields index 2 and a count of 3.
      var searchkey = new CellKey(aSheet + 1);
      CellKey lesserKey;
      if (fCells.FindNearestKey(searchkey, FindNearestType.Lesser, out lesserKey))
      {
        // The count follows the highest index that holds a stored cell; scenery cells and sheets
        // with no stored cells give no count.
        if (lesserKey.Sheet == aSheet)
          return lesserKey.SheetIndex + 1;
      }
      return 0;
    }

    public int GetRowsCount(int aSheet, int aSheetIndex, int aRow)
    {
      //-- FindNearestKey nema smysl, pokud je SheetIndex = -1 -->
      if (aSheetIndex < 0)
      {
        // A negative sheet index has no rows, which also makes KprPseudoDynBlockContext
        // enumeration yield nothing.
        return 0;
      }
      //-- FindNearestKey nema smysl, pokud je SheetIndex = -1 <--
      var searchkey = new CellKey(aSheet, aSheetIndex, aRow + 1);
      CellKey lesserKey;
      // Same upper-bound search as GetSheetsCount, one level deeper: a row group whose last stored
      // cell has RowIndex 4 reports 5 rows.
      if (fCells.FindNearestKey(searchkey, FindNearestType.Lesser, out lesserKey))
      {
        if (lesserKey.Sheet == aSheet
          && lesserKey.SheetIndex == aSheetIndex
          && lesserKey.Row == aRow)
          return lesserKey.RowIndex + 1;
      }
      return 0;
    }

    public bool IsSheetEmpty(int aSheet, int aSheetIndex = -1)
    {
      // A negative index tests the whole sheet across all its indexes through the shorter prefix.
      if (aSheetIndex >= 0)
        return !fCells.WithPrefix(new CellKey(aSheet, aSheetIndex)).Any();
      return !fCells.WithPrefix(new CellKey(aSheet)).Any();
    }
    public bool IsRowEmpty(int aSheet, int aSheetIndex, int aRow, int aRowIndex = -1)
    {
      // A negative row index tests the row group across all its row indexes.
      if (aRowIndex >= 0)
        return !fCells.WithPrefix(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex)).Any();
      return !fCells.WithPrefix(new CellKey(aSheet, aSheetIndex, aRow)).Any();
    }

    public IEnumerable<string> CellsInPrefixRange_StringValues(CellKey aKey1, CellKey aKey2)
    {
      // These enumerations read only document cells; scenery values are not included.
      return fCells.InPrefixRange(aKey1, aKey2).Values();
    }

    public IEnumerable<string> CellsWithPrefix_StringValues(CellKey aKey)
    {
      return fCells.WithPrefix(aKey).Values();
    }

    public IEnumerable<CellKey> CellsInPrefixRange_Keys(CellKey aKey1, CellKey aKey2)
    {
      return fCells.InPrefixRange(aKey1, aKey2).Keys();
    }

    public IEnumerable<CellKey> CellsWithPrefix_Keys(CellKey aKey)
    {
      return fCells.WithPrefix(aKey).Keys();
    }

    public void ClearCell(CellKey aKey)
    {
      // Each mutating member throws the same read-only error, consistent with ReadOnly being true.
      throw CellStorageException.StorageIsReadOnlyError();
    }

    public void SetString(CellKey aKey, string aValue)
    {
      throw CellStorageException.StorageIsReadOnlyError();
    }

    public void SetInt(CellKey aKey, int aValue)
    {
      throw CellStorageException.StorageIsReadOnlyError();
    }

    public void SetInt(CellKey aKey, int? aValue)
    {
      throw CellStorageException.StorageIsReadOnlyError();
    }

    public void SetDouble(CellKey aKey, double aValue)
    {
      throw CellStorageException.StorageIsReadOnlyError();
    }

    public void SetDouble(CellKey aKey, double? aValue)
    {
      throw CellStorageException.StorageIsReadOnlyError();
    }

    public void SetDate(CellKey aKey, DateTime aValue)
    {
      throw CellStorageException.StorageIsReadOnlyError();
    }

    public void SetDate(CellKey aKey, DateTime? aValue)
    {
      throw CellStorageException.StorageIsReadOnlyError();
    }

    public void CopyValue(CellKey aSrcKey, CellKey aDestKey)
    {
      throw CellStorageException.StorageIsReadOnlyError();
    }

    public void MoveValue(CellKey aSrcKey, CellKey aDestKey)
    {
      throw CellStorageException.StorageIsReadOnlyError();
    }

    //-
    //- IKprCellsStorage
    //-
    bool IKprCellsStorage.IsScreenToDbMisordering
    {
      // Keys were already converted in LoadCells, so this and the mapping members below pass
      // indexes through unchanged.
      get { return false; }
    }
    int IKprCellsStorage.ScreenToDb_SheetIndex(int aSheet, int aSheetIndex)
    {
      return aSheetIndex;
    }
    int IKprCellsStorage.DbToScreen_SheetIndex(int aSheet, int aSheetIndex)
    {
      return aSheetIndex;
    }
    void IKprCellsStorage.ScreenToDb_SheetAndRowIndex(int aSheet, int aSheetIndex, int aRow, int aRowIndex, out int rSheetDbIndex, out int rRowDbIndex)
    {
      rSheetDbIndex = aSheetIndex;
      rRowDbIndex = aRowIndex;
    }
    void IKprCellsStorage.DbToScreen_SheetAndRowIndex(int aSheet, int aSheetDbIndex, int aRow, int aRowDbIndex, out int rSheetScreenIndex, out int rRowScreenIndex)
    {
      rSheetScreenIndex = aSheetDbIndex;
      rRowScreenIndex = aRowDbIndex;
    }

    //-
    //-
    //-
    public string Dump()
    {
      var buflr = new StringBuilder();
      buflr.AppendLine("*** RoCellsStorage dump ***");
      foreach (var kv in fCells.All())
      {
        buflr.AppendLine(kv.Key.ToString() + ": [" + kv.Value + "]");
      }
      buflr.AppendLine("  --- Scenery: ---");
      // Every factory loads the scenery, so it is present here.
      var scenery = fSceneryCells.Dump();
      buflr.Append(scenery);
      return buflr.ToString();
    }
  }
}
