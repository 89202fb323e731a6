/*
 * Reuses the big-data import of bigImport1151056 and supplies only the column layout used for
 * sections 3 and 4. In section 3, columns A–J are built with crt and a cell code. L–AF are built
 * with crt2 for part 32 and AG–BH with crt2 for part 33. Column K has no entry, because writerRow3
 * reads it directly as the sequence number. In section 4, A–F use crt with part 41 and G–S use
 * crt2 with part 42.
 */
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Main.Common;
using DrasaVex.Domain.BigData.RowCell;
using DocumentFormat.OpenXml.Packaging;

namespace DrasaVex.Client.Exchange.Excel.Templates.KND1151056_2023
{
  public class bigImport1151056_2023 : KND1151056.bigImport1151056
  {
    public bigImport1151056_2023(SpreadsheetDocument xlDoc, ExcelRepParams Rp)
      : base(xlDoc, Rp)
    {
    }

    /// <summary>
    /// The crt2 numbers for part 32 do not follow sheet order: L, M, Z and AF take 29, 30, 31 and
    /// 32, and 15 is not used. Adding or moving a column therefore means checking each number by
    /// hand rather than renumbering in sequence.
    /// </summary>
    protected override ColRefDBType[] ColRefTypes3
    {
      get
      {
        return new[]
        {
          //преобразователи колонок в словах задачи

           // Загружаем 32 часть, предварительно ушитую в 7 строку  
           crt("A",  "070000400003", "", "")
          ,crt("B",  "070000600003", "", "")
          ,crt("C",  "070000700003", "", "")
          ,crt("D",  "070001600003", "", "")
          ,crt("E",  "070000900003", "", "")
          ,crt("F",  "070000800003", "", "")
          ,crt("G",  "070001000003", "", "")
          ,crt("H",  "070001300003", "", "D")
          ,crt("I",  "070001400003", "", "")
          ,crt("J",  "070001200003", "", "")
          ,crt2("L", 29, 0, "32", "")
          ,crt2("M", 30, 0, "32", "")
          ,crt2("N", 3, 0, "32", "")
          ,crt2("O", 4, 0, "32", "")
          ,crt2("P", 5, 0, "32", "n")
          ,crt2("Q", 6, 0, "32", "")
          ,crt2("R", 7, 0, "32", "D")
          ,crt2("S", 8, 0, "32", "n")
          ,crt2("T", 9, 0, "32", "D")
          ,crt2("U", 10, 0, "32", "n")
          ,crt2("V", 11, 0, "32", "n")
          ,crt2("W", 12, 0, "32", "D")
          ,crt2("X", 13, 0, "32", "n")
          ,crt2("Y", 14, 0, "32", "n")
          ,crt2("Z", 31, 0, "32", "n")
          ,crt2("AA",16, 0, "32", "n")
          ,crt2("AB",17, 0, "32", "")
          ,crt2("AC",18, 0, "32", "")
          ,crt2("AD",19, 0, "32", "")
          ,crt2("AE",20, 0, "32", "")
          ,crt2("AF",32, 0, "32", "")

          // Загружаем 33 часть, предварительно ушитую в 7 строку  
          ,crt2("AG", 3, 0, "33", "")
          ,crt2("AH", 4, 0, "33", "D")
          ,crt2("AI", 5, 0, "33", "")
          ,crt2("AJ", 6, 0, "33", "D")
          ,crt2("AK", 7, 0, "33", "")
          ,crt2("AL", 8, 0, "33", "")
          ,crt2("AM", 9, 0, "33", "")
          ,crt2("AN", 10, 0, "33", "")
          ,crt2("AO", 11, 0, "33", "")
          ,crt2("AP", 12, 0, "33", "")
          ,crt2("AQ", 13, 0, "33", "")
          ,crt2("AR", 14, 0, "33", "")
          ,crt2("AS", 15, 0, "33", "")
          ,crt2("AT", 16, 0, "33", "")
          ,crt2("AU", 17, 0, "33", "")
          ,crt2("AV", 18, 0, "33", "")
          ,crt2("AW", 19, 0, "33", "")
          ,crt2("AX", 20, 0, "33", "D")
          ,crt2("AY", 21, 0, "33", "")
          ,crt2("AZ", 22, 0, "33", "")
          ,crt2("BA", 23, 0, "33", "")
          ,crt2("BB", 24, 0, "33", "")
          ,crt2("BC", 25, 0, "33", "")
          ,crt2("BD", 26, 0, "33", "")
          ,crt2("BE", 27, 0, "33", "D")
          ,crt2("BF", 28, 0, "33", "")
          ,crt2("BG", 29, 0, "33", "")
          ,crt2("BH", 30, 0, "33", "")
        };
      }
    }

    /// <summary>
    /// Part 42 numbers here start at 2 and rise by one from G to S. The fixed codes for A–F differ
    /// from those in ColRefTypes3 only in their leading digits.
    /// </summary>
    protected override ColRefDBType[] ColRefTypes4
    {
      get
      {
        return new[]
        {
          //преобразователи колонок в словах задачи
          crt("A",  "090000400003", "41", "")
          ,crt("B",  "090000700003", "41", "")
          ,crt("C",  "090001600003", "41", "")
          ,crt("D",  "090000900003", "41", "")
          ,crt("E",  "090000800003", "41", "")
          ,crt("F",  "090001000003", "41", "")

          ,crt2("G", 2, 0, "42", "")
          ,crt2("H", 3, 0, "42", "")
          ,crt2("I", 4, 0, "42", "")
          ,crt2("J", 5, 0, "42", "")
          ,crt2("K", 6, 0, "42", "")
          ,crt2("L", 7, 0, "42", "n")
          ,crt2("M", 8, 0, "42", "")
          ,crt2("N", 9, 0, "42", "D")
          ,crt2("O", 10, 0, "42", "n")
          ,crt2("P", 11, 0, "42", "n")
          ,crt2("Q", 12, 0, "42", "n")
          ,crt2("R", 13, 0, "42", "")
          ,crt2("S", 14, 0, "42", "")
        };
      }
    }

  }
}
