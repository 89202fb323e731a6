
/*
 * Imports a spreadsheet for this form by extending the importer of the earlier form. Each
 * section-3 row with a value in column A is written by the base writer and then opens rows in
 * Part32 and Part33, plus Part34 in the last quarter. Column maps tie sheet columns to cell keys
 * and parts. Some columns appear twice, once with a converter and once with a callback that adds
 * the parsed value to RunningTotals_KND1151056_2025, whose text goes to xlRp.Text after import. A
 * marker value in a section header row makes findRowWriter swap in altered column maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Exchange.Excel.Common;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151056_2025 {

  /// <summary>
  /// Holds decimal sums for selected report lines, added to by the importer's callbacks, and
  /// formats them as a text summary.
  /// </summary>
  public class RunningTotals_KND1151056_2025 {
    public decimal total_32_040;
    public decimal total_32_090;
    public decimal total_32_100;
    public decimal total_32_130;
    public decimal total_32_140;
    public decimal total_34_030;
    public decimal total_34_060;
    public decimal total_42_050;
    public decimal total_42_090;

    /// <summary>
    /// Both formats group thousands with a space. nformat keeps 8 decimal digits and iformat keeps
    /// none.
    /// </summary>
    private readonly System.Globalization.NumberFormatInfo nformat;
    private readonly System.Globalization.NumberFormatInfo iformat;

    public RunningTotals_KND1151056_2025() {

      nformat = new System.Globalization.NumberFormatInfo {
        NumberGroupSeparator = " ",
        NumberDecimalDigits = 8
      };
      iformat = new System.Globalization.NumberFormatInfo {
        NumberGroupSeparator = " ",
        NumberDecimalDigits = 0
      };
      total_32_040 =  0;
      total_32_090 =  0;
      total_32_100 =  0;
      total_32_130 =  0;
      total_32_140 =  0;
      total_34_030 =  0;
      total_34_060 =  0;
      total_42_050 =  0;
      total_42_090 =  0;
    }
    /// <summary>
    /// Formats with the "n" pattern and 8 decimals, so 1234.5 becomes "1 234.50000000" because a
    /// new NumberFormatInfo uses "." as the decimal separator.
    /// </summary>
    private string d(decimal dd) {
      return dd.ToString("n", nformat);
    }
    /// <summary>
    /// decimal.Round rounds half to even before formatting without decimals, so 1234567.5 becomes
    /// "1 234 568" and 2.5 becomes "2".
    /// </summary>
    private string  i(decimal dd) {
      return decimal.Round(dd).ToString("n", iformat);
    }
    public string getText() {
      string t;
      t = string.Format(
"Итоговые значения после импорта данных следующие:\n"
+ "в Р.3.2. "
+ "\n"
+ "стр.040 = {0}\n"
+ "стр.090 = {1}\n"
+ "стр.100 = {2}\n"
+ "стр.130 = {3}\n"
+ "стр.140 = {4}\n"
+ "в Р.3.4 "
+ "\n"
+ "стр.030 = {5}\n"
+ "стр.060 = {6}\n"
+ "в Р.4.2 "
+ "\n"
+ "стр.050 = {7}\n"
+ "стр.090 = {8}\n"
      , d(total_32_040)
      , d(total_32_090)
      , d(total_32_100)
      , i(total_32_130)
      , i(total_32_140)
      , i(total_34_030)
      , i(total_34_060)
      , d(total_42_050)
      , i(total_42_090)
      );
      return t;
    }
  }

  public sealed class Import1151056_2025: Templates.KND1151056.Import1151056 {
    /// <summary>
    /// If any header cell of a section equals one of these values exactly, that section's sheet is
    /// handled with the altered column map.
    /// </summary>
    private const string oldSign2023_3 = "121*";
    private const string oldSign2023_4 = "081*";

    /// <summary>
    /// One totals object per importer instance, so the sums cover every row read during this run.
    /// </summary>
    private readonly RunningTotals_KND1151056_2025 totals;

    /// <summary>
    /// The active maps start null so the ColRefTypes properties return the defaults until
    /// RecreateColRefDBType fills them.
    /// </summary>
    public Import1151056_2025(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp) {
      totals = new RunningTotals_KND1151056_2025();
      _activeColRefTypes4 = null;
      _activeColRefTypes3 = null;
      _defaultColRefTypes3 = getDefaultColRefTypes3();
      _defaultColRefTypes4 = getDefaultColRefTypes4();
    }

    /// <summary>
    /// A row with an empty column A is skipped entirely: no base write and no part rows. newRow32
    /// and newRow33 run after base.writerRow3 and read УникальныйНомер_3 as it stands after that
    /// call.
    /// </summary>
    protected override void writerRow3(IList<Cell> cells) {
      string naizv = extractColumnValue(cells, "A");
      if (string.IsNullOrEmpty(naizv)) return;

      base.writerRow3(cells);
      newRow32(cells);
      newRow33(cells);
      // The Part34 row is added only in the last quarter. clearParts likewise clears part 14 only
      // then.
      if (IsLastQuart) {newRow34(cells);}
    }

    private void newRow32(IList<Cell> cells) {
      // Links the new Part32 row to the base row through the shared УникальныйНомер_3 value.
      int rowIdx = newRow(cells, Part32);
      setCellValues(
              new Dictionary<string, string> {
                {    "020002200028", УникальныйНомер_3 },
              }
            , rowIdx);
    }

    private void newRow33(IList<Cell> cells) {
      // The Part33 row gets both the unique number and ПорядковыйНомерДохода_3_2 as link values.
      int rowIdx = newRow(cells, Part33);
      setCellValues(
              new Dictionary<string, string> {
                {    "030000100001", УникальныйНомер_3 },
                {    "030000100002",  ПорядковыйНомерДохода_3_2 },
              }
            , rowIdx);
    }

    private void newRow34(IList<Cell> cells) {
        // Only creates the row and sets no link values.
        int rowIdx = newRow(cells, Part34);
    }

    private ColRefDBType[] _defaultColRefTypes3;
    private ColRefDBType[] _activeColRefTypes3 = null;

    /// <summary>
    /// Returns the active map once RecreateColRefDBType has built it, otherwise the default. If the
    /// default is still null, for example when read before the constructor body ran, the getter
    /// builds it.
    /// </summary>
    protected override ColRefDBType[] ColRefTypes3 {
      get {
        if (null == _defaultColRefTypes3) {
          _defaultColRefTypes3 = getDefaultColRefTypes3();
        }
        return _activeColRefTypes3 ?? _defaultColRefTypes3;
      }
    }

    /// <summary>
    /// Each entry gives a column letter, a cell key and a part code. Optional arguments are a
    /// format code, a callback that receives the cellType, and a converter. Columns P, U, V, Y, Z,
    /// BK and BN appear twice: one entry writes the value, and the second passes a null converter
    /// and a callback that adds the cell to a total.
    /// </summary>
    private ColRefDBType[] getDefaultColRefTypes3() {
      return new[] {
              crt("A", "070000400003")
            , crt("B", "070000600003")
            , crt("C", "070000700003")
            , crt("D", "070001600003")
            , crt("E", "070000900003")
            , crt("F", "070000800003")
            , crt("G", "070001000003")
            , crt("H", "070001300003", "", "D")
            , crt("I", "070001400003")
            , crt("J", "070001200003")
            , crt("K", "020002200001"   , "32" )
            , crt("L", "020002200029"   , "32" )
            , crt("M", "020002200030"   , "32" )
            , crt("N", "020002200002"   , "32" )
            , crt("O", "020002200003"   , "32" )
            , crt("P", "020002200004"   , "32" ,"n", null,      x => dcm8(x)  )
            , crt("P", "020002200004"   , "32" ,"n", x => total_32_040(x), null  )
            , crt("Q", "020002200005"   , "32" )
            , crt("R", "020002200006"   , "32" ,"d"  )
            , crt("S", "020002200007"   , "32" )
            , crt("T", "020002200008"   , "32"    ,"d"  )
            , crt("U", "020002200009"   , "32" ,"n", null,      x => dcm8(x)  )
            , crt("U", "020002200009"   , "32" ,"n", x => total_32_090(x), null  )
            , crt("V", "020002200010"   , "32" ,"n", null,      x => dcm8(x)  )
            , crt("V", "020002200010"   , "32" ,"n", x => total_32_100(x), null  )
            , crt("W", "020002200011"   , "32",  "d" )
            , crt("X", "020002200012"   , "32",  "n", null,      x => dcm8(x)  )
            , crt("Y", "020002200031"   , "32",  "n" )
            , crt("Y", "020002200031"   , "32",  "n", x => total_32_130(x), null  )
            , crt("Z", "020002200014"   , "32",  "n" )
            , crt("Z", "020002200014"   , "32",  "n", x => total_32_140(x), null  )
            , crt("AA", "020002200015"  , "32" )
            , crt("AB", "020002200016"  , "32" )
            , crt("AC", "020002200017"  , "32" )
            , crt("AD", "020002200018"  , "32" )
            , crt("AE", "020002200032"  , "32" )
            , crt("AF", "030000100003"  , "33" )
            , crt("AG", "030000100004"  , "33" , "D" )
            , crt("AH", "030000100005"  , "33" )
            , crt("AI", "030000100006"  , "33" , "D" )
            , crt("AJ", "030000100007"  , "33" )
            , crt("AK", "030000100008"  , "33" )
            , crt("AL", "030000100009"  , "33" )
            , crt("AM", "030000100010"  , "33" )
            , crt("AN", "030000100011"  , "33" )
            , crt("AO", "030000100012"  , "33" )
            , crt("AP", "030000100013"  , "33" )
            , crt("AQ", "030000100014"  , "33" )
            , crt("AR", "030000100015"  , "33" )
            , crt("AS", "030000100016"  , "33" )
            , crt("AT", "030000100017"  , "33" )
            , crt("AU", "030000100018"  , "33" )
            , crt("AV", "030000100019"  , "33" )
            , crt("AW", "030000100020"  , "33" , "D" )
            , crt("AX", "030000100021"  , "33" )
            , crt("AY", "030000100022"  , "33" )
            , crt("AZ", "030000100023"  , "33" )
            , crt("BA", "030000100024"  , "33" )
            , crt("BB", "030000100025"  , "33" )
            , crt("BC", "030000100026"  , "33" )
            , crt("BD", "030000100027"  , "33" , "D" )
            , crt("BE", "030000100038"  , "33" )
            , crt("BF", "030000100039"  , "33" )
            , crt("BG", "030000100040"  , "33" )
            , crt("BH", "140000200001"  , "34" )
            , crt("BI", "140000200002"  , "34" )
            , crt("BJ", "140000200003"  , "34" )
            , crt("BK", "140000200004"  , "34" , "n" )
            , crt("BK", "140000200004"  , "34" , "n", x => total_34_030(x), null )
            , crt("BL", "140000200005"  , "34"    ,"d"  )
            , crt("BM", "140000200006"  , "34" ,"n" )
            , crt("BN", "140000200007"  , "34" , "n" )
            , crt("BN", "140000200007"  , "34" , "n", x => total_34_060(x), null )
            , crt("BO", "140000200008"  , "34"    ,"d"  )
            , crt("BP", "140000200009"  , "34" )
            , crt("BQ", "140000200010"  , "34" )
            , crt("BR", "140000200011"  , "34" )
      };
    }
    /// <summary>
    /// Reads the cell text with cellStringValue and adds it only when tryExcelDecimal parses it. An
    /// empty or non-numeric cell adds nothing, so a cell holding 1500.25 adds 1500.25 and a blank
    /// cell leaves the sum unchanged.
    /// </summary>
    private void rtotal(cellType ct, Action<decimal> add) {
      string s =  cellStringValue(ct.c, ct.p);
      decimal d = 0;
      if (Common.ExcelUtils.tryExcelDecimal(s, out d)) {
        add(d);
      }
    }
    /// <summary>
    /// Each total_ method binds rtotal to one field of totals. The column map entries name these
    /// methods as callbacks.
    /// </summary>
    private void total_32_040(cellType ct) {
      rtotal(ct, d => totals.total_32_040 += d);
    }
    private void total_32_090(cellType ct) {
      rtotal(ct, d => totals.total_32_090 += d);
    }
    private void total_32_100(cellType ct) {
      rtotal(ct, d => totals.total_32_100 += d);
    }
    private void total_32_130(cellType ct) {
      rtotal(ct, d => totals.total_32_130 += d);
    }
    private void total_32_140(cellType ct) {
      rtotal(ct, d => totals.total_32_140 += d);
    }

    private void total_34_030(cellType ct) {
      rtotal(ct, d => totals.total_34_030 += d);
    }
    private void total_34_060(cellType ct) {
      rtotal(ct, d => totals.total_34_060 += d);
    }

    private ColRefDBType[] _defaultColRefTypes4;
    private ColRefDBType[] _activeColRefTypes4 = null;

    /// <summary>
    /// Works like ColRefTypes3, for section 4.
    /// </summary>
    protected override ColRefDBType[] ColRefTypes4 {
      get {
        if (null == _defaultColRefTypes4) {
          _defaultColRefTypes4 = getDefaultColRefTypes4();
        }
        return _activeColRefTypes4 ?? _defaultColRefTypes4;
      }
    }
    /// <summary>
    /// Columns A to F belong to part 41 and the rest to part 42. Columns L and P have a second
    /// entry that adds to the 4.2 totals.
    /// </summary>
    private ColRefDBType[] getDefaultColRefTypes4() {
      return new[] {
          crt("A", "090000400003", "41" )
        , crt("B", "090000700003", "41" )
        , crt("C", "090001600003", "41" )
        , crt("D", "090000900003", "41" )
        , crt("E", "090000800003", "41" )
        , crt("F", "090001000003", "41" )
        , crt("G", "110002200001"  , "42" )
        , crt("H", "110002200029"  , "42"  )
        , crt("I", "110002200030"  , "42"  )
        , crt("J", "110002200002"  , "42" )
        , crt("K", "110002200003"  , "42" )
        , crt("L", "110002200004"  , "42" ,"n", null, x => dcm8(x))
        , crt("L", "110002200004"  , "42" ,"n", cellType1=>total_42_050(cellType1), null)
        , crt("M", "110002200005"  , "42" )
        , crt("N", "110002200006"  , "42" ,"d" )
        , crt("O", "110002200012"  , "42" ,"n", null, x => dcm8(x) )
        , crt("P", "110002200031"  , "42" ,"n" )
        , crt("P", "110002200031"  , "42" ,"n", x => total_42_090(x), null )
        , crt("Q", "110002200015"  , "42" )
        , crt("R", "110002200016"  , "42" )
      };
    }
    private void total_42_050(cellType ct) {
      rtotal(ct, d => totals.total_42_050 += d);
    }
    private void total_42_090(cellType ct) {
      rtotal(ct, d => totals.total_42_090 += d);
    }

    /// <summary>
    /// Publishes the sums gathered during this import as the report text.
    /// </summary>
    protected override void afterImport() {
      xlRp.Text = totals.getText();
    }

    /// <summary>
    /// Always returns defWriter unchanged. Its only effect is switching column maps when a marker
    /// is found in the header row of section 3 or 4.
    /// </summary>
    protected override Action<IList<Cell>> findRowWriter(string name, IList<Cell> columnsRow, Action<IList<Cell>> defWriter) {
      Action<IList<Cell>> res = defWriter;
      if (name == cRazdel3) {
        if (thisIsDocVersion2023(oldSign2023_3, columnsRow)) {
          RecreateColRefDBType();
        }
      }
      if (name == cRazdel4) {
        if (thisIsDocVersion2023(oldSign2023_4, columnsRow)) {
          RecreateColRefDBType();
        }
      }
      return res;
    }

    /// <summary>
    /// True if any header cell's string value equals the marker exactly.
    /// </summary>
    private bool thisIsDocVersion2023(string code2023, IList<Cell> colRow) {
      bool res =
              colRow.Any(cr => code2023 ==  cellStringValue(cr));

      return res;
    }

    /// <summary>
    /// Either section's marker builds both active maps, from the defaults with execColumnException
    /// applied to column Y or P. The null checks keep a map built on an earlier call, so a second
    /// marker does not rebuild it.
    /// </summary>
    protected override void RecreateColRefDBType() {
      base.RecreateColRefDBType();
      if (null == _activeColRefTypes3) _activeColRefTypes3 = execColumnException("Y", _defaultColRefTypes3);
      if (null == _activeColRefTypes4) _activeColRefTypes4 = execColumnException("P", _defaultColRefTypes4);

    }
    /// <summary>
    /// Part 14 is cleared only in the last quarter, matching the Part34 rows written then.
    /// </summary>
    protected override void clearParts() {
      base.clearParts();
      if (IsLastQuart) {
        docManager.ClearParts(new[] { 14 });
      }
    }
  }
}
