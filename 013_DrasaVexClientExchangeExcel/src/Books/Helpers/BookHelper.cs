/*
 * Describes how an Excel book's tables map onto columns to load. Subclasses supply header texts,
 * column descriptors and separators, and this base class turns them into BookInfo entries.
 * assignFromDialogSetting resets the sheet descriptors, then calls recreateBookInfos. When a
 * header row is scanned, firstRowFound2 tests it, and createDynamicMatch records where each
 * expected header actually sits, keyed by sheet name. appendBookInfo then remaps columns through
 * that match or shifts them by the table's start column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.Excel.Common;
using Microsoft.Practices.ObjectBuilder2;

namespace DrasaVex.Client.Exchange.Excel.Books.Helpers {
  public abstract class BookHelper : xlSheetDescriptor, IBookHelper { // regarding book structure!
    public readonly IList<BookInfo> bookInfos;
    sheetDescriptor[] _shDescriptors; //описание всех таблиц для загрузки.
    /// <summary>
    /// Optional handlers called by numDat, innKpp and the other protected forwarders below; when a
    /// handler is null, its forwarder does nothing.
    /// </summary>
    public Action<cellType> onNumDat ;
    public Action<cellType> onInnKpp ;
    public Action<cellType> onMultNumDat ;
    public Action<cellType> onMoneyNameCode ;
    public Action<cellType> onMoneyOnlyCode ;
    public Action<cellType> onMultDate ;
    public Action<cellType> onMultNum ;
    public BookHelper() {
      // Clearing before load is the default; assignFromDialogSetting replaces it with the dialog's
      // clearPart.
      clearBeforeLoad = true;
      bookInfos = new List<BookInfo>();
      _colHeaders = null;
    }
    /// <summary>
    /// Hides the base factory with the same signature and only forwards every argument to it.
    /// </summary>
    protected static new ColRefDBType crt(string c, string ck = "", string p = "", string t = "", Action<cellType> realT = null, Func<cellType, string> f = null) => xlSheetDescriptor.crt(c, ck, p, t, realT, f);
    public sheetDescriptor[] sheetDescriptors { get { return _shDescriptors; } } //описание всех таблиц для загрузки.
    public void resetSheetDescriptors() { _shDescriptors = null; }//описание всех таблиц для загрузки.
    protected void resetBookInfo(IEnumerable<BookInfo> nfos) {
      bookInfos.Clear();
      nfos.ForEach(nfo => bookInfos.Add(nfo));
    }

    public virtual IDictionary<string, IList<ColumnVSeparatorDesc>> ColumnSeparators { get { return null; } }
    /// <summary>
    /// Inner-joins column names and separators on the column key, so a column present in only one
    /// dictionary is dropped; the result is sorted as text with the default string comparer, so
    /// "AA" comes before "B".
    /// </summary>
    protected IList<ColumnVSeparatorDesc> getLstColSeparatorDesc(Dictionary<string, string> colsDict, Dictionary<string, char> splitters) {
      return
        colsDict.Select(s => new { col = s.Key, name = s.Value})
          .Join(splitters.Select(s => new { col = s.Key, spl = s.Value }), cs => cs.col, s => s.col, (cs, s) => new ColumnVSeparatorDesc {
          ColumnXL = cs.col,
          ColumnName =cs.name,
          Separator = s.spl  // значение разделителя.
        })
        .OrderBy(csd => csd.ColumnXL).ToList();
    }
    /// <summary>
    /// The base version only empties bookInfos and builds nothing from shD or separs.
    /// </summary>
    public virtual void recreateBookInfos(IEnumerable<sheetDescriptor> shD, IList<ColumnVSeparatorDesc> separs=null) {
      bookInfos.Clear(); // причина - более правильно за одно переустановить имена колонок.
    }
    public char getSplitter(BookInfo bi, string colRef, char defValue = ' ') {
      // Returns the separator of the first DSplitters entry whose ColumnXL equals colRef, or
      // defValue when there is none.
      return bi.DSplitters.FirstOrDefault(f => colRef == f.ColumnXL) == null ? defValue : bi.DSplitters.First(f => colRef == f.ColumnXL).Separator;
    }

    public void assignFromDialogSetting(DialogSetting ds) {
      resetSheetDescriptors(); // сбросим описание напр. в BIBoxDataGridBook из-за изменения имен книг (префиксы).
      clearBeforeLoad = ds.clearPart;
      // First() throws when colSeparators is empty, and only the first entry's separator list is
      // passed on.
      recreateBookInfos(ds.descXlBooks, ds.colSeparators.First().Value);
    }

    /// <summary>
    /// These forwarders can serve as a column descriptor's action; each one invokes its matching
    /// handler only if that handler is set.
    /// </summary>
    protected void numDat(cellType ct) {
      if(null!=onNumDat) { onNumDat(ct); }
    }
    protected void innKpp(cellType ct) {
      if(null!=onInnKpp) { onInnKpp(ct); }
    }

    protected void multNumDat(cellType ct) {
      if(null!=onMultNumDat) { onMultNumDat(ct); }
    }
    protected void moneyNameCode(cellType ct) {
      if(null != onMoneyNameCode) { onMoneyNameCode(ct); }
    }
    protected void moneyOnlyCode(cellType ct) {
      if(null!=onMoneyOnlyCode) { onMoneyOnlyCode(ct); }
    }
    protected void multDate(cellType ct) {
      if(null!=onMultDate) { onMultDate(ct); }
    }
    protected void multNum(cellType ct) {
      if(null!=onMultNum) { onMultNum(ct); }
    }

    Dictionary<string, string> _colHeaders;

    public Dictionary<string, string> columnHeaders {
      get {
        // Built once on first use and then cached, so later changes to columnsText are not
        // reflected.
        if(null == _colHeaders) {
          uint i = 0;
          // Keys come from the column numbers 1, 2, 3… in columnsText order, so every text gets
          // its own key; values are trimmed, and nulls stay null.
          _colHeaders = columnsText.ToDictionary(ch => ExcelUtils.colNoToAZ(++i), ch => ch==null?null:ch.Trim());
        }
        return _colHeaders;
      }
    }
    protected virtual string[] columnsText { get { return Enumerable.Empty<string>().ToArray(); } }
    protected virtual ColRefDBType[] getColRefsDBs() { return new ColRefDBType[0]; }
    protected virtual Dictionary<string, string> getHeaders() { return new Dictionary<string, string>(); }
    protected virtual Dictionary<string, char> getSplitters() { return new Dictionary<string, char>();  }
    public virtual int defaultFirstDataRowNo { get { return 4; } }
    public virtual int naxSearchTryCount { get { return 25; } } // максимальное количество попыток позиционирования на лист
    
    /// <summary>
    /// Translates the column through a dynamic match map; a column absent from the map yields
    /// default(ColRefDBType), which appendBookInfo filters out. The cols array is copied, and every
    /// other field is carried over.
    /// </summary>
    public static ColRefDBType shiftColRefDBType(IReadOnlyDictionary<string, string> map, ColRefDBType src) =>
      !map.ContainsKey(src.colRef) ? default(ColRefDBType) : new ColRefDBType {
        colRef = map[src.colRef],
        cellKey = src.cellKey,
        bigDataPart = src.bigDataPart,
        dataType = src.dataType,
        action = src.action==null?null:src.action,
        func = src.func==null?null:src.func,
        colNo =src.colNo,
        subColNo = src.subColNo,
        cols = src.cols==null?null:src.cols.ToArray(),
        IsMutliSelectDict = src.IsMutliSelectDict
      };
    /// <summary>
    /// Same remapping for a separator description, returning null when its column is not mapped.
    /// </summary>
    public static ColumnVSeparatorDesc shiftColumnVSeparatorDesc(IReadOnlyDictionary<string, string> map, ColumnVSeparatorDesc src) =>
      !map.ContainsKey(src.ColumnXL) ? null : new ColumnVSeparatorDesc { ColumnXL = map[src.ColumnXL], ColumnName = src.ColumnName, Separator = src.Separator };

    /// <summary>
    /// Adds shiftColumn to the column's number and converts the sum back to a reference; for
    /// example, a shift of 2 turns column number 2 into 4.
    /// </summary>
    public static ColRefDBType shiftColRefDBType(uint shiftColumn, ColRefDBType src) =>
      new ColRefDBType {
        colRef = ExcelUtils.colNoToAZ(shiftColumn + ExcelUtils.columnReferenceToNo(src.colRef)),
        cellKey = src.cellKey,
        bigDataPart = src.bigDataPart,
        dataType = src.dataType,
        action = src.action == null ? null : src.action,
        func = src.func == null ? null : src.func,
        colNo = src.colNo,
        subColNo = src.subColNo,
        cols = src.cols == null ? null : src.cols.ToArray(),
        IsMutliSelectDict = src.IsMutliSelectDict
      };
    public static ColumnVSeparatorDesc shiftColumnVSeparatorDesc(uint shiftColumn, ColumnVSeparatorDesc src) =>
      new ColumnVSeparatorDesc { ColumnXL = ExcelUtils.colNoToAZ(shiftColumn + ExcelUtils.columnReferenceToNo(src.ColumnXL)), ColumnName = src.ColumnName, Separator = src.Separator };
    protected void appendBookInfo(sheetDescriptor descr, ColRefDBType[] crts, IList<ColumnVSeparatorDesc> dSeparators) {
      BookInfo nfo;
      // при полном дин. совпадении колонок
      if(DynamicMatch.ContainsKey(descr.Name) && descr.startColumn.ToString() == DynamicMatch[descr.Name].First().Value) {
        var map = DynamicMatch[descr.Name];
        nfo = new BookInfo(descr,
          crts.Select(s => shiftColRefDBType(map, s)).Where(w => !default(ColRefDBType).Equals(w)).ToArray(),
          dSeparators.Select(s => shiftColumnVSeparatorDesc(map, s)).Where(w => null != w).ToArray()
        );
      }
      else {
        // требуется описать смещение начала табл. в рамках книги
        var columnShift = (uint)(descr.startColumn > 'A' ? descr.startColumn - 'A' : 0);
        nfo = columnShift > 0 ? new BookInfo(descr,
          crts.Select(s => shiftColRefDBType(columnShift, s)).ToArray(),
          dSeparators.Select(s => shiftColumnVSeparatorDesc(columnShift, s)).ToArray()
        ) : new BookInfo(descr, crts, dSeparators);
      }
      bookInfos.Add(nfo);
    }
    public bool firstRowFound2(Dictionary<string, string> rowColumnValues) {
      int headerColumnCount = columnHeaders.Count();
      // Counts the row cells whose text equals some header text; with 20 headers, 15 to 20 matches
      // accept the row. Repeated texts can push the count above the header count and reject it.
      int fitSheetColumnCount = rowColumnValues.Join(columnHeaders,
        cv => cv.Value,
        ch => ch.Value,
        (cv, ch) => cv
      ).Count();
      return fitSheetColumnCount <= headerColumnCount && fitSheetColumnCount >= headerColumnCount * 0.75;
    }
    public void createDynamicMatch(string sheetName, Dictionary<string, string> rowColumnValues) {
      //выясние совпадения в заголовках
      IReadOnlyDictionary<string, string> dd =
        rowColumnValues.Join(columnHeaders,
          cv => cv.Value,
          ch => ch.Value,
          (cv, ch) => new {hdr = ch, val = cv}
        ).ToDictionary(kv => kv.hdr.Key, kv => ExcelUtils.columnReference(kv.val.Key));
      // With fewer than 10 matched headers, the found positions are discarded and each declared
      // column maps to itself.
      if(dd.Count < 10) {
        dd = columnHeaders.ToDictionary(kv => kv.Key, kv => kv.Key);
      }
      // Add throws when this sheet name already has a match.
      DynamicMatch.Add(sheetName, dd);
    }
    IDictionary<string, IReadOnlyDictionary<string, string>> _dynaMatch;
    /// <summary>
    /// Created lazily; maps a sheet name to a header-column-to-sheet-column map, filled by
    /// createDynamicMatch and read by appendBookInfo.
    /// </summary>
    public IDictionary<string, IReadOnlyDictionary<string, string>> DynamicMatch {
      get {
        if(null == _dynaMatch)
          _dynaMatch = new Dictionary<string, IReadOnlyDictionary<string, string>>();
        return _dynaMatch;
      }
    }
  }
}
