/*
 * Serves a report's cell values read-only, keyed by sheet, sheet index, row, row index and column,
 * for code working through IKprCellsStorage. CreateFromReportID takes the report's key bindings
 * and dynamic lists from the report loader. It builds per-sheet and per-row index translation
 * tables from the dynamic lists. It then stores every non-empty binding in an AVL tree, under a
 * key whose indexes have been converted from DB order to screen order. Lookups fall back to
 * optional template scenery cells when the tree has no entry, and every mutating interface member
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Collections;

using DbMap = DrasaVex.CoreLib.Collections.AvlTree<int, int>;


namespace DrasaVex.Client.Main.Export.Cells {

public class StdReportStorage: IKprCellsStorage
{
// ---------------- static facilities -----------------

public static StdReportStorage CreateFromReportID(Guid aReportID, int aTemplateNumber = 0, bool aReadOnly = true)
  {
  StdReportStorage result = new StdReportStorage();
  result.InitFromExportingReportID(aReportID, aReadOnly);
  // Template number 0 means no scenery: fSceneryCells stays null and lookups consult only the
  // report's own cells.
  if (aTemplateNumber != 0) {
    result.LoadSceneryCells(aTemplateNumber);
    }
  return result;
  }

// ---------------- instance - members -----------------

// construction

private StdReportStorage()
  {
  }

/// <summary>
/// Both source containers are taken from the loader before LoadCells, which reads them. The Guid's
/// string form is the report ID passed both to the loader and to GetElementsOfReport.
/// </summary>
private void InitFromExportingReportID(Guid aReportID, bool aReadOnly)
  {
  string reportID = aReportID.ToString();
  DrasaVex.Client.Main.Module.Interface.IB2ReportLoader reportLoader = ExternalRefs.GetReportLoader();
  fReadOnly = aReadOnly;
  fSourceCells = reportLoader.GetKeyBindingContainer(reportID);
  fSourceDynLists = reportLoader.GetDynamicContainer();
  LoadCells(reportID);
  }


private void LoadSceneryCells(int aTemplateNumber)
  {
  SceneryCells cells = new SceneryCells();
  cells.Load(aTemplateNumber);
  fSceneryCells = cells;
  }

// reading globals

public bool HasKey(CellKey aKey)
  {
  // The tree is searched with the exact screen-indexed key. Scenery is consulted only when it was
  // loaded, and it is searched under the key returned by OldKeyWithZeroIndexes rather than aKey
  // itself.
  if (fCells.ContainsKey(aKey)) 
    return true;
  if (fSceneryCells != null && fSceneryCells.ContainsKey(aKey.OldKeyWithZeroIndexes()))
    return true;
  return false;  // nor Cells, nor Scenery contain this key
  }


/// <summary>
/// Report cells take precedence over scenery, and a stored binding's value passes through Denull. A
/// miss in both sources yields an empty string, so a missing cell and an empty one look the same to
/// callers.
/// </summary>
public string GetValue(CellKey aKey)
  {
  DrasaVex.Client.Main.Module.Interface.IB2KeyBinding binding;
  if (fCells.TryGetValue(aKey, out binding))
    return binding.Value.Denull();
  string result;
  if (fSceneryCells != null && fSceneryCells.TryGetValue(aKey.OldKeyWithZeroIndexes(), out result))
    return result;
  return "";
  }


/// <summary>
/// Same lookup order as GetValue, but aDefault is returned only when neither source has the key.
/// </summary>
public string GetValue(CellKey aKey, string aDefault)
  {
  DrasaVex.Client.Main.Module.Interface.IB2KeyBinding binding;
  if (fCells.TryGetValue(aKey, out binding))
    return binding.Value.Denull();
  string result;
  if (fSceneryCells != null && fSceneryCells.TryGetValue(aKey.OldKeyWithZeroIndexes(), out result))
    return result;
  return aDefault;
  }


// loading & unpacking cells

private void LoadCells(string aReportID)
  {
  // построение таблиц "экран -> БД" для типовых документов (листов)
  // и типовых строк документов
  fSheetXlats = new Dictionary<int, ScreenToDbBijection>();
  // Row tables are keyed by PackRowNum of the sheet number, the dynamic item's SheetIndex and the
  // row number, so each sheet instance has its own row ordering.
  fRowXlats = new Dictionary<ulong, ScreenToDbBijection>();

  // A Sheets item gives, for one sheet number, the list of DB indexes in screen order; a Rows item
  // does the same for one row of one sheet instance. Other item types are ignored. Dictionary.Add
  // throws if two items produce the same sheet number or packed row key.
  foreach (DrasaVex.Client.Main.Module.Interface.IB2Dynamic dyn in fSourceDynLists.GetElementsOfReport(aReportID))
    switch (dyn.Type) {
      case DrasaVex.Client.Main.Module.Interface.B2DynamicItemType.Sheets:
        {
        // The sheet number is the first two characters of SheetKey parsed as an integer, or 0 when
        // they are not numeric; e.g. a SheetKey starting with "07" gives 7.
        int d_sheet = dyn.SheetKey.Substring(0, 2).StrToInt(0);
        fSheetXlats.Add(d_sheet, new ScreenToDbBijection(dyn.GetDynamicsList().ToList()));
        break;
        }
      case DrasaVex.Client.Main.Module.Interface.B2DynamicItemType.Rows: 
        {
        int d_sheet = dyn.SheetKey.Substring(0, 2).StrToInt(0);
        // The row number is the five characters starting at offset 2 of RowKey; e.g. "xx00123"
        // gives 123.
        int d_row = dyn.RowKey.Substring(2, 5).StrToInt(0);
        fRowXlats.Add(PackRowNum(d_sheet, dyn.SheetIndex, d_row), new ScreenToDbBijection(dyn.GetDynamicsList().ToList()));
        break;
        }
      }

  // наполнение данными
  fCells = new AvlTree<CellKey, DrasaVex.Client.Main.Module.Interface.IB2KeyBinding>(CellKeyComparer.StaticComparer);
  // Bindings with null or empty values are skipped, so the tree holds only filled cells, and the
  // emptiness checks below rely on that.
  foreach (DrasaVex.Client.Main.Module.Interface.IB2KeyBinding binding in fSourceCells.GetAllBindings()) {
    if (binding.Value.NotNullOrEmpty()) {   // optimization: filter-out empty cells on-site
      CellKey key = new CellKey(binding.Key, CellKey.EnKeyStringFormat.AutoDetect);  // old.Keys are non-zero-terminated!
      int recount;
      int recountRow;
      // The binding's key carries DB indexes, which are replaced by screen indexes before
      // insertion. All tree lookups, prefix queries and emptiness checks therefore take screen
      // indexes. An index that has no table becomes 0.
      DbToScreen_SheetAndRowIndex(key.Sheet, key.SheetIndex, key.Row, key.RowIndex, out recount, out recountRow);   // set proper indexes, which is "screen" in the context of DkpCells table (sheets layout table etc.)
      key.SheetIndex = recount;
      key.RowIndex = recountRow;
      fCells.Enrich(key, binding);    
      }
    }
  }


/// <summary>
/// Returns 0 both when the sheet number has no table and when the screen index falls outside it.
/// </summary>
public int ScreenToDb_SheetIndex(int aSheet, int aSheetIndex)
  {
  ScreenToDbBijection bi;
  if (fSheetXlats.TryGetValue(aSheet, out bi))
    return bi.ScreenToDb(aSheetIndex);
  else
    return 0;
  }


/// <summary>
/// Inverse of ScreenToDb_SheetIndex. A sheet with no table gives 0, and a DB index missing from the
/// table gives the bijection's default, also 0.
/// </summary>
public int DbToScreen_SheetIndex(int aSheet, int aSheetIndex)
  {
  ScreenToDbBijection bi;
  if (fSheetXlats.TryGetValue(aSheet, out bi))
    return bi.DbToScreen(aSheetIndex);
  else
    return 0;
  }


/// <summary>
/// The sheet index is translated first because row tables are keyed by the sheet's DB index.
/// Example: screen index 1 on a sheet whose table is [4, 9] gives DB index 9, and the row table is
/// then looked up under PackRowNum(sheet, 9, row).
/// </summary>
public void ScreenToDb_SheetAndRowIndex(int aSheet, int aSheetIndex, int aRow, int aRowIndex, 
                                        out int rSheetDbIndex, out int rRowDbIndex)
  {
  rSheetDbIndex = 0;
  ScreenToDbBijection bi;
  if (fSheetXlats.TryGetValue(aSheet, out bi))
    rSheetDbIndex = bi.ScreenToDb(aSheetIndex);

  rRowDbIndex = 0;
  if (fRowXlats.TryGetValue(PackRowNum(aSheet, rSheetDbIndex, aRow), out bi))
    rRowDbIndex = bi.ScreenToDb(aRowIndex);
  }


/// <summary>
/// The row table is looked up with the incoming DB sheet index directly, not the translated screen
/// index, because row tables are keyed in DB terms.
/// </summary>
public void DbToScreen_SheetAndRowIndex(int aSheet, int aSheetDbIndex, int aRow, int aRowDbIndex,
                                        out int rSheetScreenIndex, out int rRowScreenIndex)
  {
  rSheetScreenIndex = 0;
  ScreenToDbBijection bi;
  if (fSheetXlats.TryGetValue(aSheet, out bi))
    rSheetScreenIndex = bi.DbToScreen(aSheetDbIndex);

  rRowScreenIndex = 0;
  if (fRowXlats.TryGetValue(PackRowNum(aSheet, aSheetDbIndex, aRow), out bi))
    rRowScreenIndex = bi.DbToScreen(aRowDbIndex);
  }


/// <summary>
/// A sheet with a table reports the table's length; a sheet without one reports 1, so callers still
/// iterate over a single instance.
/// </summary>
public int GetSheetsCount(int aSheet)
  {
  ScreenToDbBijection bi;
  if (fSheetXlats.TryGetValue(aSheet, out bi))
    return bi.Count; // кэш== число листов данного типа в текущем документе, т.к. тут полный массив 
  else
    return 1; // листов данного типа в текущем документе нет, но метод вызван? или это просто статический лист, типа FR20? возвращаем 1 на всякий случай
  }


/// <summary>
/// aSheetIndex is a screen index; it is converted to the DB index to find the row table. Without a
/// row table the result is 1.
/// </summary>
public int GetRowsCount(int aSheet, int aSheetIndex, int aRow)
  {
  ScreenToDbBijection bi;
  int sheetIndex = 0;
  if (fSheetXlats.TryGetValue(aSheet, out bi))
    sheetIndex = bi.ScreenToDb(aSheetIndex);

  if (fRowXlats.TryGetValue(PackRowNum(aSheet, sheetIndex, aRow), out bi))
    return bi.Count;
  else
    return 1; // строк данного типа в данном листе текущего документа нет, но метод вызван? или статическая строка, типа FR20?  возвращаем 1 на всякий случай
  }


/// <summary>
/// Works as a prefix search over the tree. A negative aSheetIndex checks every instance of the
/// sheet; otherwise only that screen instance is checked. Because empty values are never stored,
/// "empty" means there is no non-empty cell.
/// </summary>
public bool IsSheetEmpty(int aSheet, int aSheetIndex = -1)
  {
  if (aSheetIndex >= 0)
    return !fCells.WithPrefix(new CellKey(aSheet, aSheetIndex)).Any();
  else
    return !fCells.WithPrefix(new CellKey(aSheet)).Any();
  }


/// <summary>
/// Same as IsSheetEmpty one level down: a negative aRowIndex checks all instances of the row within
/// the given sheet instance.
/// </summary>
public bool IsRowEmpty(int aSheet, int aSheetIndex, int aRow, int aRowIndex = -1)
  {
  if (aRowIndex >= 0)
    return !fCells.WithPrefix(new CellKey(aSheet, aSheetIndex, aRow, aRowIndex)).Any();
  else
    return !fCells.WithPrefix(new CellKey(aSheet, aSheetIndex, aRow)).Any();
  }



/// <summary>
/// Values come straight from the tree's prefix range between the two keys, in tree order.
/// </summary>
public IEnumerable<DrasaVex.Client.Main.Module.Interface.IB2KeyBinding> CellsInPrefixRange(CellKey aKey1, CellKey aKey2)
  {
  return fCells.InPrefixRange(aKey1, aKey2).Values();
  }


public IEnumerable<DrasaVex.Client.Main.Module.Interface.IB2KeyBinding> CellsWithPrefix(CellKey aKey)
  {
  return fCells.WithPrefix(aKey).Values();
  }



// internals =  data in memory

private DrasaVex.Client.Main.Module.Interface.IB2KeyBindingContainer fSourceCells;
private DrasaVex.Client.Main.Module.Interface.IB2DynamicContainer fSourceDynLists;
private SceneryCells fSceneryCells;
private bool fReadOnly = true;

/// <summary>
/// Keys use screen indexes. Each value is the original binding, whose own Key string is left
/// unchanged.
/// </summary>
AvlTree<CellKey, DrasaVex.Client.Main.Module.Interface.IB2KeyBinding> fCells;  // this - триада "номер_листа  номер_строки  номер_колонки", остальное - в объекты привязки


/// <summary>
/// Screen-to-DB tables for sheet indexes, keyed by sheet number; fRowXlats holds the row tables
/// under PackRowNum keys. Both are filled in LoadCells and read by every translation and count
/// method.
/// </summary>
private Dictionary<int, ScreenToDbBijection> fSheetXlats;
private Dictionary<ulong, ScreenToDbBijection> fRowXlats;



/// <summary>
/// Packs the low 8 bits of the sheet into bits 48-55, the low 31 bits of the sheet index into bits
/// 17-47, and the low 17 bits of the row into bits 0-16. Higher bits are dropped. Example: sheet 3,
/// index 2, row 5 gives 3*2^48 + 2*2^17 + 5 = 844424930394117.
/// </summary>
private static ulong PackRowNum(int aSheet, int aSheetIndex, int aRow)
  {
  return (((ulong)aSheet & 0xFF) << 48) | (((ulong)aSheetIndex  & 0x7FFFFFFF) << 17) | ((ulong)aRow & 0x1FFFF);
  }


#region IKprCellsStorage implementation - Код написан с опережением вместе с KprCellKey и KprCellsStorage

// common props

bool IKprCellsStorage.ReadOnly 
  { 
  // Only reports the flag passed at creation; the mutating members below throw whatever its value.
  get { return fReadOnly; } 
  }

bool IKprCellsStorage.HasKey(CellKey aKey)    
  { 
  return HasKey(aKey);
  }

// getting values

string IKprCellsStorage.GetString(CellKey aKey)  
  { return GetValue(aKey); }


string IKprCellsStorage.GetString(CellKey aKey, string aDefault)  
  { return GetValue(aKey, aDefault); }


int IKprCellsStorage.GetSheetsCount(int aSheet)   
  { return GetSheetsCount(aSheet); }

int IKprCellsStorage.GetRowsCount(int aSheet, int aSheetIndex, int aRow)  
  { return GetRowsCount(aSheet, aSheetIndex, aRow); }


bool IKprCellsStorage.IsSheetEmpty(int aSheet, int aSheetIndex)
  { return IsSheetEmpty(aSheet, aSheetIndex); }

bool IKprCellsStorage.IsRowEmpty(int aSheet, int aSheetIndex, int aRow, int aRowIndex)
  { return IsRowEmpty(aSheet, aSheetIndex, aRow, aRowIndex); }



IEnumerable<string> IKprCellsStorage.CellsInPrefixRange_StringValues(CellKey aKey1, CellKey aKey2)
  { return CellsInPrefixRange(aKey1, aKey2).Select(r => r.Value); }

IEnumerable<string> IKprCellsStorage.CellsWithPrefix_StringValues(CellKey aKey)
  { return CellsWithPrefix(aKey).Select(r => r.Value); }



/// <summary>
/// Keys are re-parsed from each binding's Key string rather than taken from the tree, so they carry
/// that string's indexes, not the screen indexes used for lookup.
/// </summary>
IEnumerable<CellKey> IKprCellsStorage.CellsInPrefixRange_Keys(CellKey aKey1, CellKey aKey2)
  { return CellsInPrefixRange(aKey1, aKey2).Select(r => new CellKey(r.Key, CellKey.EnKeyStringFormat.AutoDetect)); }

IEnumerable<CellKey> IKprCellsStorage.CellsWithPrefix_Keys(CellKey aKey)
  { return CellsWithPrefix(aKey).Select(r => new CellKey(r.Key, CellKey.EnKeyStringFormat.AutoDetect)); }



// data insertion API- in StdReportStorage это только исключения


void IKprCellsStorage.ClearCell(CellKey aKey)
  { 
  // Every mutating member throws the read-only error, independent of fReadOnly.
  throw CellStorageException.StorageIsReadOnlyError(); 
  }


void IKprCellsStorage.SetString(CellKey aKey, string aValue)     
  { 
  throw CellStorageException.StorageIsReadOnlyError(); 
  }


void IKprCellsStorage.SetInt(CellKey aKey, int aValue)     
  { 
  throw CellStorageException.StorageIsReadOnlyError(); 
  }

void IKprCellsStorage.SetInt(CellKey aKey, int? aValue)     
  { 
  throw CellStorageException.StorageIsReadOnlyError(); 
  }


void IKprCellsStorage.SetDouble(CellKey aKey, double aValue) 
  {  
  throw CellStorageException.StorageIsReadOnlyError(); 
  }

void IKprCellsStorage.SetDouble(CellKey aKey, double? aValue) 
  {  
  throw CellStorageException.StorageIsReadOnlyError(); 
  }


void IKprCellsStorage.SetDate(CellKey aKey, DateTime aValue) 
  {  
  throw CellStorageException.StorageIsReadOnlyError(); 
  }

void IKprCellsStorage.SetDate(CellKey aKey, DateTime? aValue) 
  {  
  throw CellStorageException.StorageIsReadOnlyError(); 
  }


void IKprCellsStorage.CopyValue(CellKey aSrcKey, CellKey aDestKey)      
    {   
  throw CellStorageException.StorageIsReadOnlyError(); 
  }


void IKprCellsStorage.MoveValue(CellKey aSrcKey, CellKey aDestKey)
    {
  throw CellStorageException.StorageIsReadOnlyError(); 
  }


/// <summary>
/// Lists each tree key with its binding's value. Dump below prints the binding objects instead, and
/// adds the scenery.
/// </summary>
internal string DumpCells()
  {
  StringBuilder sb = new StringBuilder();
  foreach (var entry in fCells.All().Items())
    sb.AppendLine(entry.Key.ToString() + ": " + entry.Value.Value);
  return sb.ToString();
  }


internal IEnumerable<KeyValuePair<CellKey, DrasaVex.Client.Main.Module.Interface.IB2KeyBinding>> AllCells()
  {
  return fCells.All().Items();
  }


bool IKprCellsStorage.IsScreenToDbMisordering
  {
  // Constant true for this storage; the translation members below perform the conversion.
  get { return true; }
  }


int IKprCellsStorage.ScreenToDb_SheetIndex(int aSheet, int aSheetIndex)
  {
  return ScreenToDb_SheetIndex(aSheet, aSheetIndex);
  }


int IKprCellsStorage.DbToScreen_SheetIndex(int aSheet, int aSheetIndex)
  {
  return DbToScreen_SheetIndex(aSheet, aSheetIndex);
  }


void IKprCellsStorage.ScreenToDb_SheetAndRowIndex(int aSheet, int aSheetIndex, int aRow, int aRowIndex,
                                                  out int rSheetDbIndex, out int rRowDbIndex)
  {
  ScreenToDb_SheetAndRowIndex(aSheet, aSheetIndex, aRow, aRowIndex, out rSheetDbIndex, out rRowDbIndex);
  }


void IKprCellsStorage.DbToScreen_SheetAndRowIndex(int aSheet, int aSheetDbIndex, int aRow, int aRowDbIndex,
                                                  out int rSheetScreenIndex, out int rRowScreenIndex)
  {
  DbToScreen_SheetAndRowIndex(aSheet, aSheetDbIndex, aRow, aRowDbIndex,
                              out rSheetScreenIndex, out rRowScreenIndex);
  }

#endregion



public string Dump()
  {
  StringBuilder sb = new StringBuilder();
  sb.AppendLine("*** StdReportStorage dump ***");
  foreach (KeyValuePair<CellKey, DrasaVex.Client.Main.Module.Interface.IB2KeyBinding> entry in fCells.All())
    sb.AppendLine(entry.Key.ToString() + ": [" + entry.Value + "]");

  sb.AppendLine("  --- Scenery: ---");
  if (fSceneryCells != null)
    sb.Append(fSceneryCells.Dump());
  return sb.ToString();
  }

} // class StdReportStorage




/// <summary>
/// Holds one index permutation: the list maps a screen position to a DB index, and a tree built
/// from the list maps back.
/// </summary>
internal class ScreenToDbBijection 
  {
 private List<int> fScreenToDb;
 private AvlTree<int, int> fDbToScreen;


 internal ScreenToDbBijection(List<int> aScreenToDb)
  {
  fScreenToDb = aScreenToDb;
  fDbToScreen = BuildReverseMapping(aScreenToDb);
  }


 /// <summary>
 /// For the list [4, 9], the tree receives 4-&gt;0 and 9-&gt;1.
 /// </summary>
 private static DbMap BuildReverseMapping(List<int> aScreenToDb)
  { 
  DbMap result = new DbMap();
  for (int screenIndex = 0; screenIndex < aScreenToDb.Count; screenIndex++)
    result.Enrich(aScreenToDb[screenIndex], screenIndex);
  return result;
  }


 /// <summary>
 /// Out-of-range screen indexes, negatives included, give 0.
 /// </summary>
 internal int ScreenToDb(int aScreenIndex, int aDefault = 0)
  {
  if (aScreenIndex >= 0 && aScreenIndex < fScreenToDb.Count())
    return fScreenToDb[aScreenIndex];
  else
    return 0;  // default index-key
  }


 /// <summary>
 /// A missing DB index gives aDefault, which every caller in this file leaves at 0.
 /// </summary>
 internal int DbToScreen(int aDbIndex, int aDefault = 0)
  {
  return fDbToScreen.GetValueDef(aDbIndex, aDefault);
  }


 /// <summary>
 /// The number of screen positions, used as the count of sheet or row instances.
 /// </summary>
 internal int Count
  {
  get { return fScreenToDb.Count; }
  }
  } // class ScreenToDbBijection


} // namespace DrasaVex.Client.Main.Export.Cells
