/*
 * Holds one record of report figures: three tables of nullable decimals (Value11, Value12,
 * Value13) plus rate, code and header fields. Read methods copy cells from an IKprCellsStorage
 * sheet into the tables at fixed line-to-row pairs. Write methods push the same cells into a
 * StdReportDirectStorage under codes built from sheet, "NN", row and column. Between reading and
 * writing, callers can zero lines, add amounts to lines, and set column 1 to the sum of columns 3
 * to 5 plus the previous record's column 1, so records form a running chain. Every sum is rounded
 * to two decimals.
 */
using System;
using System.Text;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Export.Cells;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2020
{
  internal class CalcRec
  {
    public string Code;

    public bool IsActivated; 
      
    public decimal LowRate;
    public decimal OverRate;
    public decimal FomsRate;
    /// <summary>
    /// AddRate is written to the header cell as AddRate * 100, so a stored 0.025 is written as 2.5
    /// before Normalize.
    /// </summary>
    public decimal AddRate;

    public bool IsMainRateCalculated;
    public decimal Fees1;
    public decimal Fees2;
    public decimal Fees3;
    public decimal Base1;
    public decimal Base2;
    public decimal Base3;
    public decimal Civil1;
    public decimal Civil2;
    public decimal Civil3;
    public decimal Tax1;
    public decimal Tax2;
    public decimal Tax3;

    public int Count1;
    public int Count2;
    public int Count3;

    /// <summary>
    /// The first index is the line code itself (10, 20, 21, ... 62) and the second is the column 1
    /// to 5. Columns 1, 3, 4 and 5 come from cell columns 3, 5, 6 and 7. Column 2 is touched only
    /// by ZeroLine11 and AddToLineRsv11.
    /// </summary>
    public decimal?[,] Value11;
    public string Rsv11Flag;

    public decimal?[,] Value12;

    /// <summary>
    /// Set by ReadRsv_131 and ReadRsv_132 to the sheet index they read from.
    /// </summary>
    public int SheetIndex;
    public string Tariff13Code;
    public string ReasonCode;
    public string ClassCode;
    public decimal?[,] Value13;

    /// <summary>
    /// Each first dimension must exceed the largest line code used: 62 for Value11, 60 for Value12
    /// and 50 for Value13. All cells start as null until read, zeroed or added to.
    /// </summary>
    public CalcRec()
    {
      Value11 = new decimal?[63, 6];
      Value12 = new decimal?[61, 6];
      Value13 = new decimal?[51, 6];
    }

    public void ReadRsv_112(IKprCellsStorage aCells, int aSheetIndex)
    {
      ReadRsv_11_Line(aCells, aSheetIndex, 10, 1, 6);
      ReadRsv_11_Line(aCells, aSheetIndex, 20, 1, 7);
      ReadRsv_11_Line(aCells, aSheetIndex, 21, 1, 8);
      ReadRsv_11_Line(aCells, aSheetIndex, 30, 1, 9);
      ReadRsv_11_Line(aCells, aSheetIndex, 40, 1, 10);
      ReadRsv_11_Line(aCells, aSheetIndex, 45, 1, 28);
      
      ReadRsv_11_Line(aCells, aSheetIndex, 50, 1, 11);
      ReadRsv_11_Line(aCells, aSheetIndex, 51, 1, 13);
      ReadRsv_11_Line(aCells, aSheetIndex, 60, 1, 14);
      ReadRsv_11_Line(aCells, aSheetIndex, 61, 1, 16);
      ReadRsv_11_Line(aCells, aSheetIndex, 62, 1, 17);

      ReadRsv_12_Line(aCells, aSheetIndex, 10, 1, 22);
      ReadRsv_12_Line(aCells, aSheetIndex, 20, 1, 23);
      ReadRsv_12_Line(aCells, aSheetIndex, 30, 1, 24);
      ReadRsv_12_Line(aCells, aSheetIndex, 40, 1, 25);
      ReadRsv_12_Line(aCells, aSheetIndex, 45, 1, 29);
      ReadRsv_12_Line(aCells, aSheetIndex, 50, 1, 26);
      ReadRsv_12_Line(aCells, aSheetIndex, 60, 1, 27);
    }

    /// <summary>
    /// Cell column 4 is not read, so array column 2 keeps whatever value it already had.
    /// </summary>
    private void ReadRsv_11_Line(IKprCellsStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
    {
      Value11[aArrayIndex, 1] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex, 0);
      Value11[aArrayIndex, 3] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex, 0);
      Value11[aArrayIndex, 4] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex, 0);
      Value11[aArrayIndex, 5] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex, 0);
    }
    private void ReadRsv_12_Line(IKprCellsStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
    {
      Value12[aArrayIndex, 1] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex, 0);
      Value12[aArrayIndex, 3] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex, 0);
      Value12[aArrayIndex, 4] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex, 0);
      Value12[aArrayIndex, 5] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex, 0);
    }

    /// <summary>
    /// The record's Code goes to a fixed header cell on sheet 1 before the table lines are written.
    /// </summary>
    public void WriteRsv_112(StdReportDirectStorage aCells, int aSheetIndex)
    {
      aCells.SetValue("01NN00100002", Code, aSheetIndex, 0);

      WriteRsv_11_Line(aCells, aSheetIndex, 10, 1, 6);
      WriteRsv_11_Line(aCells, aSheetIndex, 20, 1, 7);
      WriteRsv_11_Line(aCells, aSheetIndex, 21, 1, 8);
      WriteRsv_11_Line(aCells, aSheetIndex, 30, 1, 9);
      WriteRsv_11_Line(aCells, aSheetIndex, 40, 1, 10);
      WriteRsv_11_Line(aCells, aSheetIndex, 45, 1, 28);
      
      WriteRsv_11_Line(aCells, aSheetIndex, 50, 1, 11);
      WriteRsv_11_Line(aCells, aSheetIndex, 51, 1, 13);
      WriteRsv_11_Line(aCells, aSheetIndex, 60, 1, 14);
      WriteRsv_11_Line(aCells, aSheetIndex, 61, 1, 16);
      WriteRsv_11_Line(aCells, aSheetIndex, 62, 1, 17);

      WriteRsv_12_Line(aCells, aSheetIndex, 10, 1, 22);
      WriteRsv_12_Line(aCells, aSheetIndex, 20, 1, 23);
      WriteRsv_12_Line(aCells, aSheetIndex, 30, 1, 24);
      WriteRsv_12_Line(aCells, aSheetIndex, 40, 1, 25);
      WriteRsv_12_Line(aCells, aSheetIndex, 45, 1, 29);
      WriteRsv_12_Line(aCells, aSheetIndex, 50, 1, 26);
      WriteRsv_12_Line(aCells, aSheetIndex, 60, 1, 27);
    }

    /// <summary>
    /// The cell code is a two-digit sheet, "NN", a three-digit row, "000" and a two-digit column,
    /// matching literal codes such as "01NN00100002". Assuming ToNumCode pads to the given width,
    /// sheet 1 row 6 column 3 gives "01NN00600003". Array column 2 is never written.
    /// </summary>
    private void WriteRsv_11_Line(StdReportDirectStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
    {
      string xCell = Stable.ToNumCode(aSheet, 2) + "NN" + Stable.ToNumCode(aRow, 3) + "000";
      aCells.SetValue(xCell + "03", Value11[aArrayIndex, 1], aSheetIndex, 0);
      aCells.SetValue(xCell + "05", Value11[aArrayIndex, 3], aSheetIndex, 0);
      aCells.SetValue(xCell + "06", Value11[aArrayIndex, 4], aSheetIndex, 0);
      aCells.SetValue(xCell + "07", Value11[aArrayIndex, 5], aSheetIndex, 0);
    }
    private void WriteRsv_12_Line(StdReportDirectStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
    {
      string xCell = Stable.ToNumCode(aSheet, 2) + "NN" + Stable.ToNumCode(aRow, 3) + "000";
      aCells.SetValue(xCell + "03", Value12[aArrayIndex, 1], aSheetIndex, 0);
      aCells.SetValue(xCell + "05", Value12[aArrayIndex, 3], aSheetIndex, 0);
      aCells.SetValue(xCell + "06", Value12[aArrayIndex, 4], aSheetIndex, 0);
      aCells.SetValue(xCell + "07", Value12[aArrayIndex, 5], aSheetIndex, 0);
    }

    public void ReadRsv_131(IKprCellsStorage aCells, int aSheetIndex)
    {
      SheetIndex = aSheetIndex;
      Tariff13Code = aCells.GetString("020001700002", aSheetIndex, 0);
      ReasonCode = aCells.GetString("020000200002", aSheetIndex, 0);

      ReadRsv_13_Line(aCells, aSheetIndex, 10, 2, 6);
      ReadRsv_13_Line(aCells, aSheetIndex, 20, 2, 7);
      ReadRsv_13_Line(aCells, aSheetIndex, 30, 2, 8);
      ReadRsv_13_Line(aCells, aSheetIndex, 40, 2, 9);
      ReadRsv_13_Line(aCells, aSheetIndex, 50, 2, 10);
    }
    public void ReadRsv_132(IKprCellsStorage aCells, int aSheetIndex)
    {
      SheetIndex = aSheetIndex;
      Tariff13Code = aCells.GetString("040001700002", aSheetIndex, 0);
      ReasonCode = aCells.GetString("040001400002", aSheetIndex, 0);
      ClassCode = aCells.GetString("040001600002", aSheetIndex, 0);

      ReadRsv_13_Line(aCells, aSheetIndex, 10, 4, 6);
      ReadRsv_13_Line(aCells, aSheetIndex, 20, 4, 7);
      ReadRsv_13_Line(aCells, aSheetIndex, 30, 4, 8);
      ReadRsv_13_Line(aCells, aSheetIndex, 40, 4, 9);
      ReadRsv_13_Line(aCells, aSheetIndex, 50, 4, 11);
    }

    private void ReadRsv_13_Line(IKprCellsStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
    {
      Value13[aArrayIndex, 1] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex, 0);
      Value13[aArrayIndex, 3] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex, 0);
      Value13[aArrayIndex, 4] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex, 0);
      Value13[aArrayIndex, 5] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex, 0);
    }

    /// <summary>
    /// Writes the tariff and reason codes, then AddRate as a percentage in cell column 4 of row 2,
    /// then the five lines of table 13.
    /// </summary>
    public void WriteRsv_131(StdReportDirectStorage aCells, int aSheetIndex)
    {
      aCells.SetValue("02NN01700002", Tariff13Code, aSheetIndex, 0);
      aCells.SetValue("02NN00200002", ReasonCode, aSheetIndex, 0);
      aCells.SetValue("02NN00200004", (AddRate * 100).Normalize(), aSheetIndex, 0);

      WriteRsv_13_Line(aCells, aSheetIndex, 10, 2, 6);
      WriteRsv_13_Line(aCells, aSheetIndex, 20, 2, 7);
      WriteRsv_13_Line(aCells, aSheetIndex, 30, 2, 8);
      WriteRsv_13_Line(aCells, aSheetIndex, 40, 2, 9);
      WriteRsv_13_Line(aCells, aSheetIndex, 50, 2, 10);
    }
    public void WriteRsv_132(StdReportDirectStorage aCells, int aSheetIndex)
    {
      aCells.SetValue("04NN01700002", Tariff13Code, aSheetIndex, 0);
      aCells.SetValue("04NN01400002", ReasonCode, aSheetIndex, 0);
      aCells.SetValue("04NN01600002", ClassCode, aSheetIndex, 0);
      aCells.SetValue("04NN01600004", (AddRate * 100).Normalize(), aSheetIndex, 0);

      WriteRsv_13_Line(aCells, aSheetIndex, 10, 4, 6);
      WriteRsv_13_Line(aCells, aSheetIndex, 20, 4, 7);
      WriteRsv_13_Line(aCells, aSheetIndex, 30, 4, 8);
      WriteRsv_13_Line(aCells, aSheetIndex, 40, 4, 9);
      WriteRsv_13_Line(aCells, aSheetIndex, 50, 4, 11);
    }

    private void WriteRsv_13_Line(StdReportDirectStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
    {
      string xCell = Stable.ToNumCode(aSheet, 2) + "NN" + Stable.ToNumCode(aRow, 3) + "000";
      aCells.SetValue(xCell + "03", Value13[aArrayIndex, 1], aSheetIndex, 0);
      aCells.SetValue(xCell + "05", Value13[aArrayIndex, 3], aSheetIndex, 0);
      aCells.SetValue(xCell + "06", Value13[aArrayIndex, 4], aSheetIndex, 0);
      aCells.SetValue(xCell + "07", Value13[aArrayIndex, 5], aSheetIndex, 0);
    }

    /// <summary>
    /// Each flag sets one column to 0 rather than null, so that column is written out as zero. For
    /// example, ZeroLine11(10, aUse1: false) clears columns 2 to 5 but keeps the total in column 1.
    /// </summary>
    public void ZeroLine11(int aArrayIndex, bool aUse1 = true, bool aUse2 = true, bool aUse3 = true, bool aUse4 = true, bool aUse5 = true)
    {
      if (aUse1)
        Value11[aArrayIndex, 1] = 0;
      if (aUse2)
        Value11[aArrayIndex, 2] = 0;
      if (aUse3)
        Value11[aArrayIndex, 3] = 0;
      if (aUse4)
        Value11[aArrayIndex, 4] = 0;
      if (aUse5)
        Value11[aArrayIndex, 5] = 0;
    }
    public void ZeroLine12(int aArrayIndex, bool aUse1 = true, bool aUse2 = true, bool aUse3 = true, bool aUse4 = true, bool aUse5 = true)
    {
      if (aUse1)
        Value12[aArrayIndex, 1] = 0;
      if (aUse2)
        Value12[aArrayIndex, 2] = 0;
      if (aUse3)
        Value12[aArrayIndex, 3] = 0;
      if (aUse4)
        Value12[aArrayIndex, 4] = 0;
      if (aUse5)
        Value12[aArrayIndex, 5] = 0;
    }

    public void ZeroLine13(int aArrayIndex, bool aUse1 = true, bool aUse2 = true, bool aUse3 = true, bool aUse4 = true, bool aUse5 = true)
    {
      if (aUse1)
        Value13[aArrayIndex, 1] = 0;
      if (aUse2)
        Value13[aArrayIndex, 2] = 0;
      if (aUse3)
        Value13[aArrayIndex, 3] = 0;
      if (aUse4)
        Value13[aArrayIndex, 4] = 0;
      if (aUse5)
        Value13[aArrayIndex, 5] = 0;
    }

    /// <summary>
    /// Each column is taken through Denull, the amount is added, and the result is rounded to
    /// cents. All five columns are updated, including column 2.
    /// </summary>
    public void AddToLineRsv11(int aArrayIndex, decimal aVal1, decimal aVal2, decimal aVal3, decimal aVal4, decimal aVal5)
    {
      Value11[aArrayIndex, 1] = RoundToCents(Value11[aArrayIndex, 1].Denull() + aVal1);
      Value11[aArrayIndex, 2] = RoundToCents(Value11[aArrayIndex, 2].Denull() + aVal2);
      Value11[aArrayIndex, 3] = RoundToCents(Value11[aArrayIndex, 3].Denull() + aVal3);
      Value11[aArrayIndex, 4] = RoundToCents(Value11[aArrayIndex, 4].Denull() + aVal4);
      Value11[aArrayIndex, 5] = RoundToCents(Value11[aArrayIndex, 5].Denull() + aVal5);
    }

    public void AddToLineRsv12(int aArrayIndex, decimal aVal1, decimal aVal2, decimal aVal3, decimal aVal4, decimal aVal5)
    {
      Value12[aArrayIndex, 1] = RoundToCents(Value12[aArrayIndex, 1].Denull() + aVal1);
      Value12[aArrayIndex, 2] = RoundToCents(Value12[aArrayIndex, 2].Denull() + aVal2);
      Value12[aArrayIndex, 3] = RoundToCents(Value12[aArrayIndex, 3].Denull() + aVal3);
      Value12[aArrayIndex, 4] = RoundToCents(Value12[aArrayIndex, 4].Denull() + aVal4);
      Value12[aArrayIndex, 5] = RoundToCents(Value12[aArrayIndex, 5].Denull() + aVal5);
    }

    public void AddToLineRsv13(int aArrayIndex, decimal aVal1, decimal aVal2, decimal aVal3, decimal aVal4, decimal aVal5)
    {
      Value13[aArrayIndex, 1] = RoundToCents(Value13[aArrayIndex, 1].Denull() + aVal1);
      Value13[aArrayIndex, 2] = RoundToCents(Value13[aArrayIndex, 2].Denull() + aVal2);
      Value13[aArrayIndex, 3] = RoundToCents(Value13[aArrayIndex, 3].Denull() + aVal3);
      Value13[aArrayIndex, 4] = RoundToCents(Value13[aArrayIndex, 4].Denull() + aVal4);
      Value13[aArrayIndex, 5] = RoundToCents(Value13[aArrayIndex, 5].Denull() + aVal5);
    }

    /// <summary>
    /// Column 1 becomes the rounded sum of columns 3 to 5 plus the previous record's column 1 for
    /// the same line. For example, 100 + 20.5 + 0 with a previous total of 300 gives 420.50.
    /// Without a previous record, column 1 is just the sum. A chain of records must therefore be
    /// totalled in order, each after its predecessor.
    /// </summary>
    public void CalcTotalColumns11(int aArrayIndex, CalcRec aPrevRec)
    {
      decimal xSum = RoundToCents(Value11[aArrayIndex, 3].Denull() + Value11[aArrayIndex, 4].Denull() + Value11[aArrayIndex, 5].Denull());

      if (aPrevRec != null)
        Value11[aArrayIndex, 1] = RoundToCents(xSum + aPrevRec.Value11[aArrayIndex, 1].Denull());
      else
        Value11[aArrayIndex, 1] = xSum;
    }

    /// <summary>
    /// Same running-total rule as CalcTotalColumns11, applied to table 12.
    /// </summary>
    public void CalcTotalColumns12(int aArrayIndex, CalcRec aPrevRec)
    {
      decimal xSum = RoundToCents(Value12[aArrayIndex, 3].Denull() + Value12[aArrayIndex, 4].Denull() + Value12[aArrayIndex, 5].Denull());

      if (aPrevRec != null)
        Value12[aArrayIndex, 1] = RoundToCents(xSum + aPrevRec.Value12[aArrayIndex, 1].Denull());
      else
        Value12[aArrayIndex, 1] = xSum;
    }

    /// <summary>
    /// Same running-total rule, applied to table 13.
    /// </summary>
    public void CalcTotalColumns13(int aArrayIndex, CalcRec aPrevRec)
    {
      decimal xSum = RoundToCents(Value13[aArrayIndex, 3].Denull() + Value13[aArrayIndex, 4].Denull() + Value13[aArrayIndex, 5].Denull());

      if (aPrevRec != null)
        Value13[aArrayIndex, 1] = RoundToCents(xSum + aPrevRec.Value13[aArrayIndex, 1].Denull());
      else
        Value13[aArrayIndex, 1] = xSum;
    }

    // Операции номинально с десятыми долями копеек, но выглядит, что они
    // округляются до сотых.

    private static decimal RoundToCents(decimal aValue)
    {
      // Math.Round with no mode rounds midpoints to even, so 1.005 becomes 1.00 and 1.015 becomes
      // 1.02.
      return Math.Round(aValue, 2);
    }

  }
}
