/*
 * Holds one record of intermediate calculation values for a report: heading-sheet rates and flags,
 * per-group fees and bases, and three tables of nullable decimals (Value11, Value14, Value19) that
 * mirror report lines. The Read methods fill table columns 1, 3, 4 and 5 from cell columns 3, 5, 6
 * and 7 of an IKprCellsStorage. The Write methods send the same columns to a
 * StdReportDirectStorage under string addresses built from sheet, row and column, each using a
 * fixed list of line-to-row pairs. Between reading and writing, the ZeroLine, AddToLine and
 * CalcTotalColumns methods change the tables, rounding every sum to two decimals. A previous
 * record can be passed in so that column 1 becomes a running total across records.
 */
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2026
{
    #region CalcRec
    // 
    // Класс запись для хранения значений промежуточного расчета
    //
    internal class CalcRec
    {
        /// <summary>
        /// Set only by ReadRsv_14 and written by both WriteRsv_11 and WriteRsv_14. ReadRsv_11
        /// leaves it alone, so a new record filled only through ReadRsv_11 writes null as its code.
        /// </summary>
        public string Code;
        //
        // Параметры для головного листа 
        //
        public bool IsActivated;
        public decimal LowRate;
        public decimal OverRate;
        public decimal FinalOpsRate;
        public decimal FinalOmsRate;
        public decimal FinalOssRate;
        public decimal AddRate;
        public bool IsMainRateCalculated;
        //
        // Параметры для расчета тарифа
        //
        public decimal Fees1, Fees2, Fees3;
        public decimal CivilFees1, CivilFees2, CivilFees3;
        public decimal Base1, Base2, Base3;
        public decimal CivilBase1, CivilBase2, CivilBase3;
        public decimal Tax1, Tax2, Tax3;
        public int Count1, Count2, Count3;
        //
        // Параметры для файла отчетных данных
        //
        public decimal?[,] Value11;
        public string Rsv11Flag;
        public decimal?[,] Value14;
        public string OpsFlagStr, OssFlagStr, OmsFlagStr;
        /// <summary>
        /// True only for the exact string "1"; null, empty or any other text such as " 1" gives
        /// false. OssFlag and OmsFlag follow the same rule.
        /// </summary>
        public bool OpsFlag
        {
            get { return OpsFlagStr == "1"; }
        }
        public bool OssFlag
        {
            get { return OssFlagStr == "1"; }
        }
        public bool OmsFlag
        {
            get { return OmsFlagStr == "1"; }
        }
        //
        // Параметры для расчета и выгрузки раздела 19
        //
        public int SheetIndex;
        public string Tariff19Code, ReasonCode, ClassCode;
        public decimal?[,] Value19;
        //
        // Констркутор
        //
        public CalcRec()
        {
            // Each size is one more than the largest line code its table uses (62, 82 and 50), so
            // any larger code passed to the Zero, AddTo or CalcTotal methods throws
            // IndexOutOfRangeException. Six columns leave index 0 unused.
            Value11 = new decimal?[63, 6];
            Value14 = new decimal?[83, 6];
            Value19 = new decimal?[51, 6];
        }
        //
        // Считать отчетный файл по 11
        //
        public void ReadRsv_11(IKprCellsStorage aCells, int aSheetIndex)
        {
            ReadRsv_11_Line(aCells, aSheetIndex, 10, 1, 6);
            ReadRsv_11_Line(aCells, aSheetIndex, 20, 1, 7);
            ReadRsv_11_Line(aCells, aSheetIndex, 21, 1, 30);
            ReadRsv_11_Line(aCells, aSheetIndex, 22, 1, 8);
            ReadRsv_11_Line(aCells, aSheetIndex, 30, 1, 9);
            ReadRsv_11_Line(aCells, aSheetIndex, 40, 1, 10);
            ReadRsv_11_Line(aCells, aSheetIndex, 45, 1, 28);
            ReadRsv_11_Line(aCells, aSheetIndex, 50, 1, 11);
            ReadRsv_11_Line(aCells, aSheetIndex, 51, 1, 31);
            ReadRsv_11_Line(aCells, aSheetIndex, 52, 1, 13);
            ReadRsv_11_Line(aCells, aSheetIndex, 60, 1, 14);
            ReadRsv_11_Line(aCells, aSheetIndex, 61, 1, 16);
            ReadRsv_11_Line(aCells, aSheetIndex, 62, 1, 17);
        }
        //
        // Считать отчетный файл по 11 в строке
        //
        private void ReadRsv_11_Line(IKprCellsStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            // Cell columns 3, 5, 6 and 7 go to table columns 1, 3, 4 and 5. Column 2 has no cell
            // and keeps its previous value, while whatever GetNuDecimal returns, null included,
            // overwrites the other slots.
            Value11[aArrayIndex, 1] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex);
            Value11[aArrayIndex, 3] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex);
            Value11[aArrayIndex, 4] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex);
            Value11[aArrayIndex, 5] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex);
        }
        //
        // Записать отчетный файл по 11
        //
        public void WriteRsv_11(StdReportDirectStorage aCells, int aSheetIndex)
        {
            // Code goes to a literal address. The lines below build their addresses in the same
            // layout from sheet, row and column numbers.
            aCells.SetValue("01NN00100002", Code, aSheetIndex);
            WriteRsv_11_Line(aCells, aSheetIndex, 10, 1, 6);
            WriteRsv_11_Line(aCells, aSheetIndex, 20, 1, 7);
            WriteRsv_11_Line(aCells, aSheetIndex, 21, 1, 30);
            WriteRsv_11_Line(aCells, aSheetIndex, 22, 1, 8);
            WriteRsv_11_Line(aCells, aSheetIndex, 30, 1, 9);
            WriteRsv_11_Line(aCells, aSheetIndex, 40, 1, 10);
            WriteRsv_11_Line(aCells, aSheetIndex, 45, 1, 28);
            WriteRsv_11_Line(aCells, aSheetIndex, 50, 1, 11);
            WriteRsv_11_Line(aCells, aSheetIndex, 51, 1, 31);
            WriteRsv_11_Line(aCells, aSheetIndex, 52, 1, 13);
            WriteRsv_11_Line(aCells, aSheetIndex, 60, 1, 14);
            WriteRsv_11_Line(aCells, aSheetIndex, 61, 1, 16);
            WriteRsv_11_Line(aCells, aSheetIndex, 62, 1, 17);
        }
        //
        // Записать отчетный файл по 11 в строке
        //
        private void WriteRsv_11_Line(StdReportDirectStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            // The address is the sheet number coded to width 2 by Stable.ToNumCode, then "NN", the
            // row coded to width 3, then "000" and a two-character column. For sheet 1, row 6, the
            // column 3 cell is ToNumCode(1,2) + "NN" + ToNumCode(6,3) + "000" + "03".
            string lAdr = Stable.ToNumCode(aSheet, 2) + "NN" + Stable.ToNumCode(aRow, 3) + "000";
            // Null slots are passed to SetValue unchanged. An explicit 0 only appears if
            // ZeroLine11 or an AddTo method has set it.
            aCells.SetValue(lAdr + "03", Value11[aArrayIndex, 1], aSheetIndex);
            aCells.SetValue(lAdr + "05", Value11[aArrayIndex, 3], aSheetIndex);
            aCells.SetValue(lAdr + "06", Value11[aArrayIndex, 4], aSheetIndex);
            aCells.SetValue(lAdr + "07", Value11[aArrayIndex, 5], aSheetIndex);
        }
        //
        // Считать отчетный файл по 14
        //
        public void ReadRsv_14(IKprCellsStorage aCells, int aSheetIndex)
        {
            // These header values are read from literal addresses that have "0000" where
            // WriteRsv_14 uses "NN". The table lines below are read by sheet, row and column
            // numbers instead.
            Code = aCells.GetString("310000100002", aSheetIndex);
            // The three flag strings are kept as raw text so WriteRsv_14 can write them back
            // unchanged. OpsFlag, OssFlag and OmsFlag derive booleans from them.
            OpsFlagStr = aCells.GetString("310000300002", aSheetIndex);
            OssFlagStr = aCells.GetString("310000400002", aSheetIndex);
            OmsFlagStr = aCells.GetString("310000500002", aSheetIndex);
            // Unlike the table for 11, the lines here map to consecutive rows 9 to 27 on sheet 31,
            // in line-code order.
            ReadRsv_14_Line(aCells, aSheetIndex, 10, 31, 9);
            ReadRsv_14_Line(aCells, aSheetIndex, 20, 31, 10);
            ReadRsv_14_Line(aCells, aSheetIndex, 21, 31, 11);
            ReadRsv_14_Line(aCells, aSheetIndex, 22, 31, 12);
            ReadRsv_14_Line(aCells, aSheetIndex, 30, 31, 13);
            ReadRsv_14_Line(aCells, aSheetIndex, 40, 31, 14);
            ReadRsv_14_Line(aCells, aSheetIndex, 45, 31, 15);
            ReadRsv_14_Line(aCells, aSheetIndex, 50, 31, 16);
            ReadRsv_14_Line(aCells, aSheetIndex, 51, 31, 17);
            ReadRsv_14_Line(aCells, aSheetIndex, 52, 31, 18);
            ReadRsv_14_Line(aCells, aSheetIndex, 60, 31, 19);
            ReadRsv_14_Line(aCells, aSheetIndex, 61, 31, 20);
            ReadRsv_14_Line(aCells, aSheetIndex, 62, 31, 21);
            ReadRsv_14_Line(aCells, aSheetIndex, 70, 31, 22);
            ReadRsv_14_Line(aCells, aSheetIndex, 71, 31, 23);
            ReadRsv_14_Line(aCells, aSheetIndex, 72, 31, 24);
            ReadRsv_14_Line(aCells, aSheetIndex, 80, 31, 25);
            ReadRsv_14_Line(aCells, aSheetIndex, 81, 31, 26);
            ReadRsv_14_Line(aCells, aSheetIndex, 82, 31, 27);
        }
        //
        // Считать отчетный файл по 14 в строке
        //
        private void ReadRsv_14_Line(IKprCellsStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            Value14[aArrayIndex, 1] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex);
            Value14[aArrayIndex, 3] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex);
            Value14[aArrayIndex, 4] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex);
            Value14[aArrayIndex, 5] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex);
        }
        //
        // Записать отчетный файл по 14
        //
        public void WriteRsv_14(StdReportDirectStorage aCells, int aSheetIndex)
        {
            aCells.SetValue("31NN00100002", Code, aSheetIndex);
            aCells.SetValue("31NN00300002", OpsFlagStr, aSheetIndex);
            aCells.SetValue("31NN00400002", OssFlagStr, aSheetIndex);
            aCells.SetValue("31NN00500002", OmsFlagStr, aSheetIndex);
            // Uses the same line-to-row pairs as ReadRsv_14, so a read followed by a write returns
            // each line to its own row.
            WriteRsv_14_Line(aCells, aSheetIndex, 10, 31, 9);
            WriteRsv_14_Line(aCells, aSheetIndex, 20, 31, 10);
            WriteRsv_14_Line(aCells, aSheetIndex, 21, 31, 11);
            WriteRsv_14_Line(aCells, aSheetIndex, 22, 31, 12);
            WriteRsv_14_Line(aCells, aSheetIndex, 30, 31, 13);
            WriteRsv_14_Line(aCells, aSheetIndex, 40, 31, 14);
            WriteRsv_14_Line(aCells, aSheetIndex, 45, 31, 15);
            WriteRsv_14_Line(aCells, aSheetIndex, 50, 31, 16);
            WriteRsv_14_Line(aCells, aSheetIndex, 51, 31, 17);
            WriteRsv_14_Line(aCells, aSheetIndex, 52, 31, 18);
            WriteRsv_14_Line(aCells, aSheetIndex, 60, 31, 19);
            WriteRsv_14_Line(aCells, aSheetIndex, 61, 31, 20);
            WriteRsv_14_Line(aCells, aSheetIndex, 62, 31, 21);
            WriteRsv_14_Line(aCells, aSheetIndex, 70, 31, 22);
            WriteRsv_14_Line(aCells, aSheetIndex, 71, 31, 23);
            WriteRsv_14_Line(aCells, aSheetIndex, 72, 31, 24);
            WriteRsv_14_Line(aCells, aSheetIndex, 80, 31, 25);
            WriteRsv_14_Line(aCells, aSheetIndex, 81, 31, 26);
            WriteRsv_14_Line(aCells, aSheetIndex, 82, 31, 27);
        }
        //
        // Записать отчетный файл по 14 в строке
        //
        private void WriteRsv_14_Line(StdReportDirectStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            string lAdr = Stable.ToNumCode(aSheet, 2) + "NN" + Stable.ToNumCode(aRow, 3) + "000";
            aCells.SetValue(lAdr + "03", Value14[aArrayIndex, 1], aSheetIndex);
            aCells.SetValue(lAdr + "05", Value14[aArrayIndex, 3], aSheetIndex);
            aCells.SetValue(lAdr + "06", Value14[aArrayIndex, 4], aSheetIndex);
            aCells.SetValue(lAdr + "07", Value14[aArrayIndex, 5], aSheetIndex);
        }
        //
        // Считать отчетный файл по 19
        //
        public void ReadRsv_19(IKprCellsStorage aCells, int aSheetIndex)
        {
            // Remembers which sheet this record came from. The Write methods take their sheet
            // index as an argument and do not use this field.
            SheetIndex = aSheetIndex;
            Tariff19Code = aCells.GetString("040001700002", aSheetIndex);
            ReasonCode = aCells.GetString("040001400002", aSheetIndex);
            ClassCode = aCells.GetString("040001600002", aSheetIndex);
            ReadRsv_19_Line(aCells, aSheetIndex, 10, 4, 6);
            ReadRsv_19_Line(aCells, aSheetIndex, 20, 4, 7);
            ReadRsv_19_Line(aCells, aSheetIndex, 30, 4, 8);
            ReadRsv_19_Line(aCells, aSheetIndex, 40, 4, 9);
            ReadRsv_19_Line(aCells, aSheetIndex, 50, 4, 11);
        }
        //
        // Считать отчетный файл по 19 в строке
        //
        private void ReadRsv_19_Line(IKprCellsStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            Value19[aArrayIndex, 1] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex);
            Value19[aArrayIndex, 3] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex);
            Value19[aArrayIndex, 4] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex);
            Value19[aArrayIndex, 5] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex);
        }
        //
        // Записать отчетный файл по 19
        //
        public void WriteRsv_19(StdReportDirectStorage aCells, int aSheetIndex)
        {
            aCells.SetValue("04NN01700002", Tariff19Code, aSheetIndex);
            aCells.SetValue("04NN01400002", ReasonCode, aSheetIndex);
            aCells.SetValue("04NN01600002", ClassCode, aSheetIndex);
            // AddRate is held as a fraction and written as a percentage, so 0.034 becomes 3.400
            // before Stuff.Normalize. This cell shares its address prefix with ClassCode but ends
            // in column 05 instead of 02.
            aCells.SetValue("04NN01600005", Stuff.Normalize(AddRate * 100), aSheetIndex);
            WriteRsv_19_Line(aCells, aSheetIndex, 10, 4, 6);
            WriteRsv_19_Line(aCells, aSheetIndex, 20, 4, 7);
            WriteRsv_19_Line(aCells, aSheetIndex, 30, 4, 8);
            WriteRsv_19_Line(aCells, aSheetIndex, 40, 4, 9);
            WriteRsv_19_Line(aCells, aSheetIndex, 50, 4, 11);
        }
        //
        // Записать отчетный файл по 19 в строке
        //
        private void WriteRsv_19_Line(StdReportDirectStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            string lAdr = Stable.ToNumCode(aSheet, 2) + "NN" + Stable.ToNumCode(aRow, 3) + "000";
            aCells.SetValue(lAdr + "03", Value19[aArrayIndex, 1], aSheetIndex);
            aCells.SetValue(lAdr + "05", Value19[aArrayIndex, 3], aSheetIndex);
            aCells.SetValue(lAdr + "06", Value19[aArrayIndex, 4], aSheetIndex);
            aCells.SetValue(lAdr + "07", Value19[aArrayIndex, 5], aSheetIndex);
        }
        //
        // Обнулить в строке значения Rsv11
        //
        public void ZeroLine11(int aArrayIndex, bool aUse1 = true, bool aUse2 = true, bool aUse3 = true, bool aUse4 = true, bool aUse5 = true)
        {
            if (aUse1) Value11[aArrayIndex, 1] = 0;
            if (aUse2) Value11[aArrayIndex, 2] = 0;
            if (aUse3) Value11[aArrayIndex, 3] = 0;
            if (aUse4) Value11[aArrayIndex, 4] = 0;
            if (aUse5) Value11[aArrayIndex, 5] = 0;
        }
        //
        // Обнулить в строке значения Rsv14
        //
        public void ZeroLine14(int aArrayIndex, bool aUse1 = true, bool aUse2 = true, bool aUse3 = true, bool aUse4 = true, bool aUse5 = true)
        {
            if (aUse1) Value14[aArrayIndex, 1] = 0;
            if (aUse2) Value14[aArrayIndex, 2] = 0;
            if (aUse3) Value14[aArrayIndex, 3] = 0;
            if (aUse4) Value14[aArrayIndex, 4] = 0;
            if (aUse5) Value14[aArrayIndex, 5] = 0;
        }
        //
        // Обнулить в строке значения Rsv19
        //
        public void ZeroLine19(int aArrayIndex, bool aUse1 = true, bool aUse2 = true, bool aUse3 = true, bool aUse4 = true, bool aUse5 = true)
        {
            // Column 2 is cleared here too, although WriteRsv_19 never sends it.
            if (aUse1) Value19[aArrayIndex, 1] = 0;
            if (aUse2) Value19[aArrayIndex, 2] = 0;
            if (aUse3) Value19[aArrayIndex, 3] = 0;
            if (aUse4) Value19[aArrayIndex, 4] = 0;
            if (aUse5) Value19[aArrayIndex, 5] = 0;
        }
        //
        // Добавить в строку Rsv11
        //
        public void AddToLineRsv11(int aArrayIndex, decimal aVal1, decimal aVal2, decimal aVal3, decimal aVal4, decimal aVal5)
        {
            // Each column becomes Denull of its current value plus the argument, rounded to two
            // places right away, so rounding happens on every addition. Adding 0.005 twice to 0
            // gives 0.00 and then 0.00 under banker's rounding, not 0.01. Column 1 is accumulated
            // here even though CalcTotalColumns11 later replaces it.
            Value11[aArrayIndex, 1] = RoundToCents(Stuff.Denull(Value11[aArrayIndex, 1]) + aVal1);
            Value11[aArrayIndex, 2] = RoundToCents(Stuff.Denull(Value11[aArrayIndex, 2]) + aVal2);
            Value11[aArrayIndex, 3] = RoundToCents(Stuff.Denull(Value11[aArrayIndex, 3]) + aVal3);
            Value11[aArrayIndex, 4] = RoundToCents(Stuff.Denull(Value11[aArrayIndex, 4]) + aVal4);
            Value11[aArrayIndex, 5] = RoundToCents(Stuff.Denull(Value11[aArrayIndex, 5]) + aVal5);
        }
        //
        // Добавить в строку Rsv14
        //
        public void AddToLineRsv14(int aArrayIndex, decimal aVal1, decimal aVal2, decimal aVal3, decimal aVal4, decimal aVal5)
        {
            Value14[aArrayIndex, 1] = RoundToCents(Stuff.Denull(Value14[aArrayIndex, 1]) + aVal1);
            Value14[aArrayIndex, 2] = RoundToCents(Stuff.Denull(Value14[aArrayIndex, 2]) + aVal2);
            Value14[aArrayIndex, 3] = RoundToCents(Stuff.Denull(Value14[aArrayIndex, 3]) + aVal3);
            Value14[aArrayIndex, 4] = RoundToCents(Stuff.Denull(Value14[aArrayIndex, 4]) + aVal4);
            Value14[aArrayIndex, 5] = RoundToCents(Stuff.Denull(Value14[aArrayIndex, 5]) + aVal5);
        }
        //
        // Добавить в строку Rsv19
        //
        public void AddToLineRsv19(int aArrayIndex, decimal aVal1, decimal aVal2, decimal aVal3, decimal aVal4, decimal aVal5)
        {
            // Every call must pass all five values; pass 0 for any column that should keep its
            // current sum.
            Value19[aArrayIndex, 1] = RoundToCents(Stuff.Denull(Value19[aArrayIndex, 1]) + aVal1);
            Value19[aArrayIndex, 2] = RoundToCents(Stuff.Denull(Value19[aArrayIndex, 2]) + aVal2);
            Value19[aArrayIndex, 3] = RoundToCents(Stuff.Denull(Value19[aArrayIndex, 3]) + aVal3);
            Value19[aArrayIndex, 4] = RoundToCents(Stuff.Denull(Value19[aArrayIndex, 4]) + aVal4);
            Value19[aArrayIndex, 5] = RoundToCents(Stuff.Denull(Value19[aArrayIndex, 5]) + aVal5);
        }
        //
        // Посчитать графу 1 в отчетном файле по 11
        //
        public void CalcTotalColumns11(int aArrayIndex, CalcRec aPrevRec)
        {
            // Column 1 becomes the rounded sum of columns 3, 4 and 5, replacing whatever was read
            // or added there before. With a previous record, that record's column 1 for the same
            // line is added, so calling this record by record in order builds a running total, and
            // each previous record must already be totalled. Example: 10.50 + 0 + 2.255 = 12.755,
            // which rounds to 12.76; with a previous total of 100.00, column 1 becomes 112.76.
            decimal lValue = RoundToCents(Stuff.Denull(Value11[aArrayIndex, 3]) + Stuff.Denull(Value11[aArrayIndex, 4]) + Stuff.Denull(Value11[aArrayIndex, 5]));
            Value11[aArrayIndex, 1] = aPrevRec == null ? lValue :
                RoundToCents(lValue + Stuff.Denull(aPrevRec.Value11[aArrayIndex, 1]));
        }
        //
        // Посчитать графу 1 в отчетном файле по 14
        //
        public void CalcTotalColumns14(int aArrayIndex, CalcRec aPrevRec)
        {
            // Same rule as CalcTotalColumns11, applied to Value14. The sum is rounded once before
            // the carry and again after adding it.
            decimal lValue = RoundToCents(Stuff.Denull(Value14[aArrayIndex, 3]) + Stuff.Denull(Value14[aArrayIndex, 4]) + Stuff.Denull(Value14[aArrayIndex, 5]));
            Value14[aArrayIndex, 1] = aPrevRec == null ? lValue :
                RoundToCents(lValue + Stuff.Denull(aPrevRec.Value14[aArrayIndex, 1]));
        }
        //
        // Получить общие суммы
        //
        public void CalcTotalColumns19(int aArrayIndex, CalcRec aPrevRec)
        {
            // Applies the same total-and-carry rule to Value19. Passing null for aPrevRec starts a
            // new running total from this record alone.
            decimal lValue = RoundToCents(Stuff.Denull(Value19[aArrayIndex, 3]) + Stuff.Denull(Value19[aArrayIndex, 4]) + Stuff.Denull(Value19[aArrayIndex, 5]));
            Value19[aArrayIndex, 1] = aPrevRec == null ? lValue :
                RoundToCents(lValue + Stuff.Denull(aPrevRec.Value19[aArrayIndex, 1]));
        }
        //
        // Округлить до копеек
        //
        private static decimal RoundToCents(decimal aValue)
        {
            // System.Math.Round with two digits uses MidpointRounding.ToEven by default, so 2.345
            // becomes 2.34 and 2.355 becomes 2.36, rather than always rounding midpoints away from
            // zero.
            return System.Math.Round(aValue, 2);
        }
    }
    #endregion
}
