/*
 * CalcRec holds one calculation record for the Rsv form: scalar rates, fees, bases and codes, plus
 * three tables (Value11, Value12 and Value13) of nullable amounts. Each table is indexed by a line
 * enum value and a ContentCol column. Read methods fill the tables from a cell storage by sheet,
 * row and column, and Write methods put them back through string cell codes using the same
 * line-to-row map. In between, callers can zero cells, add amounts or derive totals, and every
 * arithmetic result is rounded to two places. The CalcTotalColumns methods chain records by taking
 * a previous record's running total.
 */
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.CoreLib;
using System;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2017
{
    class CalcRec
    {
        public string Code;
        public bool IsActivated;
        public decimal LowRate;
        public decimal OverRate;
        public decimal FomsRate;
        public decimal AddRate;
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
        /// The first index is a Line11 value (63 slots) and the second a ContentCol value. A cell
        /// stays null until it is read, zeroed or added to.
        /// </summary>
        public decimal?[,] Value11;
        public string Rsv11Flag;
        public decimal?[,] Value12;
        /// <summary>
        /// Only ReadRsv_131 and ReadRsv_132 set this. The Write methods take their sheet index as a
        /// parameter instead.
        /// </summary>
        public int SheetIndex;
        public string Tariff13Code;
        public string ReasonCode;
        public string FillCode;
        public string ClassCode;
        public decimal?[,] Value13;

        public CalcRec()
        {
            // The row counts 63, 61 and 51 bound the enum values that may be passed as
            // aArrayIndex. A larger value throws IndexOutOfRangeException in every read, write,
            // zero, add and total method.
            Value11 = new decimal?[63, (int)ContentCol.BaseColsCount];
            Value12 = new decimal?[61, (int)ContentCol.BaseColsCount];
            Value13 = new decimal?[51, (int)ContentCol.BaseColsCount];
        }

        /// <summary>
        /// Fills Value11 from sheet 1 rows 6–11, 13, 14, 16 and 17, and Value12 from rows 22–27.
        /// WriteRsv_112 uses the identical line-to-row map, so a change here must be mirrored
        /// there.
        /// </summary>
        public void ReadRsv_112(IKprCellsStorage aCells, int aSheetIndex)
        {
            ReadRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO01, 1, 6);
            ReadRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO1_1, 1, 7);
            ReadRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO1_11, 1, 8);
            ReadRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO2, 1, 9);
            ReadRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO3, 1, 10);
            ReadRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO3_1, 1, 11);
	        ReadRsv_11_Line(aCells, aSheetIndex, (int)Line11.ROZdrav, 1, 13);
            ReadRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO4, 1, 14);
            ReadRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO4_1, 1, 16);
            ReadRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO5, 1, 17);

            ReadRsv_12_Line(aCells, aSheetIndex, (int)Line12.RO01, 1, 22);
            ReadRsv_12_Line(aCells, aSheetIndex, (int)Line12.RO1_1, 1, 23);
            ReadRsv_12_Line(aCells, aSheetIndex, (int)Line12.RO1_11, 1, 24);
            ReadRsv_12_Line(aCells, aSheetIndex, (int)Line12.RO2, 1, 25);
            ReadRsv_12_Line(aCells, aSheetIndex, (int)Line12.RO3, 1, 26);
            ReadRsv_12_Line(aCells, aSheetIndex, (int)Line12.RO4, 1, 27);
        }

        /// <summary>
        /// Maps storage columns 3 to 7 onto ContentCol in the order Col01, Col12, Col04, Col05,
        /// Col02, so storage column 4 holds Col12, not Col02. All other read and write helpers keep
        /// the same order.
        /// </summary>
        void ReadRsv_11_Line(IKprCellsStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            this.Value11[aArrayIndex, (int)ContentCol.Col01] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex);
            this.Value11[aArrayIndex, (int)ContentCol.Col12] = aCells.GetNuDecimal(aSheet, aRow, 4, aSheetIndex);
            this.Value11[aArrayIndex, (int)ContentCol.Col04] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex);
            this.Value11[aArrayIndex, (int)ContentCol.Col05] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex);
            this.Value11[aArrayIndex, (int)ContentCol.Col02] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex);
        }

        /// <summary>
        /// Same column mapping as ReadRsv_11_Line, applied to Value12.
        /// </summary>
        void ReadRsv_12_Line(IKprCellsStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            this.Value12[aArrayIndex, (int)ContentCol.Col01] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex);
            this.Value12[aArrayIndex, (int)ContentCol.Col12] = aCells.GetNuDecimal(aSheet, aRow, 4, aSheetIndex);
            this.Value12[aArrayIndex, (int)ContentCol.Col04] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex);
            this.Value12[aArrayIndex, (int)ContentCol.Col05] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex);
            this.Value12[aArrayIndex, (int)ContentCol.Col02] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex);
        }

        /// <summary>
        /// Besides the Value11 and Value12 lines, this writes Code into the fixed cell
        /// 01NN00100002. ReadRsv_112 never reads that cell, so Code has to be set by the caller
        /// before writing.
        /// </summary>
        public void WriteRsv_112(StdReportDirectStorage aCells, int aSheetIndex)
        {
            aCells.SetValue("01NN00100002", this.Code, aSheetIndex);

            WriteRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO01, 1, 6);
            WriteRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO1_1, 1, 7);
            WriteRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO1_11, 1, 8);
            WriteRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO2, 1, 9);
            WriteRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO3, 1, 10);
            WriteRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO3_1, 1, 11);
            WriteRsv_11_Line(aCells, aSheetIndex, (int)Line11.ROZdrav, 1, 13);
            WriteRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO4, 1, 14);
            WriteRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO4_1, 1, 16);
            WriteRsv_11_Line(aCells, aSheetIndex, (int)Line11.RO5, 1, 17);

            WriteRsv_12_Line(aCells, aSheetIndex, (int)Line12.RO01, 1, 22);
            WriteRsv_12_Line(aCells, aSheetIndex, (int)Line12.RO1_1, 1, 23);
            WriteRsv_12_Line(aCells, aSheetIndex, (int)Line12.RO1_11, 1, 24);
            WriteRsv_12_Line(aCells, aSheetIndex, (int)Line12.RO2, 1, 25);
            WriteRsv_12_Line(aCells, aSheetIndex, (int)Line12.RO3, 1, 26);
            WriteRsv_12_Line(aCells, aSheetIndex, (int)Line12.RO4, 1, 27);
        }

        void WriteRsv_11_Line(StdReportDirectStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            // The row code is the sheet part, NN, the row part and 000, in the layout of literal
            // codes such as 01NN00100002. The suffixes 03 to 07 match the storage columns 3 to 7
            // that ReadRsv_11_Line reads.
            string aRowCode = aSheet.ToNumCode(2) + "NN" + aRow.ToNumCode(3) + "000";

            aCells.SetValue(aRowCode + "03", this.Value11[aArrayIndex, (int)ContentCol.Col01], aSheetIndex);
            aCells.SetValue(aRowCode + "04", this.Value11[aArrayIndex, (int)ContentCol.Col12], aSheetIndex);
            aCells.SetValue(aRowCode + "05", this.Value11[aArrayIndex, (int)ContentCol.Col04], aSheetIndex);
            aCells.SetValue(aRowCode + "06", this.Value11[aArrayIndex, (int)ContentCol.Col05], aSheetIndex);
            aCells.SetValue(aRowCode + "07", this.Value11[aArrayIndex, (int)ContentCol.Col02], aSheetIndex);
        }

        void WriteRsv_12_Line(StdReportDirectStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            // Same cell-code layout and column suffixes as WriteRsv_11_Line.
            string aRowCode = aSheet.ToNumCode(2) + "NN" + aRow.ToNumCode(3) + "000";

            aCells.SetValue(aRowCode + "03", this.Value12[aArrayIndex, (int)ContentCol.Col01], aSheetIndex);
            aCells.SetValue(aRowCode + "04", this.Value12[aArrayIndex, (int)ContentCol.Col12], aSheetIndex);
            aCells.SetValue(aRowCode + "05", this.Value12[aArrayIndex, (int)ContentCol.Col04], aSheetIndex);
            aCells.SetValue(aRowCode + "06", this.Value12[aArrayIndex, (int)ContentCol.Col05], aSheetIndex);
            aCells.SetValue(aRowCode + "07", this.Value12[aArrayIndex, (int)ContentCol.Col02], aSheetIndex);
        }

        /// <summary>
        /// Reads the header strings at codes 020001700002 and 020000200002, then Value13 lines from
        /// sheet 2 rows 6–10, and remembers aSheetIndex. FillCode and ClassCode are left untouched
        /// here.
        /// </summary>
        public void ReadRsv_131(IKprCellsStorage aCells, int aSheetIndex)
        {
            SheetIndex = aSheetIndex;

            Tariff13Code = aCells.GetString("020001700002", aSheetIndex);
            ReasonCode = aCells.GetString("020000200002", aSheetIndex);

            ReadRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO02, 2, 6);
            ReadRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO23, 2, 7);
            ReadRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO271, 2, 8);
            ReadRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO28, 2, 9);
            ReadRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO34, 2, 10);
        }

        /// <summary>
        /// Sheet 4 counterpart of ReadRsv_131 that also reads FillCode and ClassCode. Line13.RO34
        /// comes from row 11 here rather than row 10, and WriteRsv_132 uses row 11 as well.
        /// </summary>
        public void ReadRsv_132(IKprCellsStorage aCells, int aSheetIndex)
        {
            SheetIndex = aSheetIndex;

            Tariff13Code = aCells.GetString("040001700002", aSheetIndex);
            ReasonCode = aCells.GetString("040001400002", aSheetIndex);
            FillCode = aCells.GetString("040001500002", aSheetIndex);
            ClassCode = aCells.GetString("040001600002", aSheetIndex);

            ReadRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO02, 4, 6);
            ReadRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO23, 4, 7);
            ReadRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO271, 4, 8);
            ReadRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO28, 4, 9);
            ReadRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO34, 4, 11);
        }

        /// <summary>
        /// Same column mapping as the other line readers, applied to Value13 on whichever sheet the
        /// caller passes.
        /// </summary>
        void ReadRsv_13_Line(IKprCellsStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            this.Value13[aArrayIndex, (int)ContentCol.Col01] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex);
            this.Value13[aArrayIndex, (int)ContentCol.Col12] = aCells.GetNuDecimal(aSheet, aRow, 4, aSheetIndex);
            this.Value13[aArrayIndex, (int)ContentCol.Col04] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex);
            this.Value13[aArrayIndex, (int)ContentCol.Col05] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex);
            this.Value13[aArrayIndex, (int)ContentCol.Col02] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex);
        }

        /// <summary>
        /// Writes the header strings back to the NN form of the codes ReadRsv_131 reads. AddRate is
        /// scaled by 100 before Normalize, so 0.06 becomes 6.00, and goes into cell 02NN00200004.
        /// </summary>
        public void WriteRsv_131(StdReportDirectStorage aCells, int aSheetIndex)
        {
            aCells.SetValue("02NN01700002", this.Tariff13Code, aSheetIndex);
            aCells.SetValue("02NN00200002", this.ReasonCode, aSheetIndex);
            aCells.SetValue("02NN00200004", (AddRate * 100).Normalize(), aSheetIndex);

            WriteRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO02, 2, 6);
            WriteRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO23, 2, 7);
            WriteRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO271, 2, 8);
            WriteRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO28, 2, 9);
            WriteRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO34, 2, 10);
        }

        /// <summary>
        /// Sheet 4 counterpart. The scaled AddRate goes to 04NN01600004, the same row whose column
        /// 02 holds ClassCode.
        /// </summary>
        public void WriteRsv_132(StdReportDirectStorage aCells, int aSheetIndex)
        {
            aCells.SetValue("04NN01700002", this.Tariff13Code, aSheetIndex);
            aCells.SetValue("04NN01400002", this.ReasonCode, aSheetIndex);
            aCells.SetValue("04NN01500002", this.FillCode, aSheetIndex);
            aCells.SetValue("04NN01600002", this.ClassCode, aSheetIndex);
            aCells.SetValue("04NN01600004", (AddRate * 100).Normalize(), aSheetIndex);

            WriteRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO02, 4, 6);
            WriteRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO23, 4, 7);
            WriteRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO271, 4, 8);
            WriteRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO28, 4, 9);
            WriteRsv_13_Line(aCells, aSheetIndex, (int)Line13.RO34, 4, 11);
        }

        void WriteRsv_13_Line(StdReportDirectStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            // Same cell-code layout as the other line writers; aSheet is 2 or 4 depending on the
            // caller.
            string aRowCode = aSheet.ToNumCode(2) + "NN" + aRow.ToNumCode(3) + "000";

            aCells.SetValue(aRowCode + "03", this.Value13[aArrayIndex, (int)ContentCol.Col01], aSheetIndex);
            aCells.SetValue(aRowCode + "04", this.Value13[aArrayIndex, (int)ContentCol.Col12], aSheetIndex);
            aCells.SetValue(aRowCode + "05", this.Value13[aArrayIndex, (int)ContentCol.Col04], aSheetIndex);
            aCells.SetValue(aRowCode + "06", this.Value13[aArrayIndex, (int)ContentCol.Col05], aSheetIndex);
            aCells.SetValue(aRowCode + "07", this.Value13[aArrayIndex, (int)ContentCol.Col02], aSheetIndex);
        }

        /// <summary>
        /// Sets chosen columns of one Value11 line to 0 rather than null. The flags map in order to
        /// Col01, Col12, Col04, Col05 and Col02, so ZeroLine11(i, aUse2: false) keeps Col12 and
        /// zeroes the rest.
        /// </summary>
        public void ZeroLine11(int aArrayIndex, bool aUse1 = true, bool aUse2 = true, bool aUse3 = true, bool aUse4 = true, bool aUse5 = true)
        {
            if (aUse1) Value11[aArrayIndex, (int)ContentCol.Col01] = 0;
            if (aUse2) Value11[aArrayIndex, (int)ContentCol.Col12] = 0;
            if (aUse3) Value11[aArrayIndex, (int)ContentCol.Col04] = 0;
            if (aUse4) Value11[aArrayIndex, (int)ContentCol.Col05] = 0;
            if (aUse5) Value11[aArrayIndex, (int)ContentCol.Col02] = 0;
        }

        /// <summary>
        /// Same as ZeroLine11, on Value12.
        /// </summary>
        public void ZeroLine12(int aArrayIndex, bool aUse1 = true, bool aUse2 = true, bool aUse3 = true, bool aUse4 = true, bool aUse5 = true)
        {
            if (aUse1) Value12[aArrayIndex, (int)ContentCol.Col01] = 0;
            if (aUse2) Value12[aArrayIndex, (int)ContentCol.Col12] = 0;
            if (aUse3) Value12[aArrayIndex, (int)ContentCol.Col04] = 0;
            if (aUse4) Value12[aArrayIndex, (int)ContentCol.Col05] = 0;
            if (aUse5) Value12[aArrayIndex, (int)ContentCol.Col02] = 0;
        }

        /// <summary>
        /// Same as ZeroLine11, on Value13.
        /// </summary>
        public void ZeroLine13(int aArrayIndex, bool aUse1 = true, bool aUse2 = true, bool aUse3 = true, bool aUse4 = true, bool aUse5 = true)
        {
            if (aUse1) Value13[aArrayIndex, (int)ContentCol.Col01] = 0;
            if (aUse2) Value13[aArrayIndex, (int)ContentCol.Col12] = 0;
            if (aUse3) Value13[aArrayIndex, (int)ContentCol.Col04] = 0;
            if (aUse4) Value13[aArrayIndex, (int)ContentCol.Col05] = 0;
            if (aUse5) Value13[aArrayIndex, (int)ContentCol.Col02] = 0;
        }

        /// <summary>
        /// Adds the five amounts, in column order Col01, Col12, Col04, Col05, Col02, to the
        /// existing cell values after Denull, and rounds each sum. For example, 100.10 plus 0.005
        /// gives 100.105, which the default to-even rounding makes 100.10.
        /// </summary>
        public void AddToLineRsv11(int aArrayIndex, decimal aVal1, decimal aVal2, decimal aVal3, decimal aVal4, decimal aVal5)
        {
            this.Value11[aArrayIndex, (int)ContentCol.Col01] = RoundToCents(Value11[aArrayIndex, (int)ContentCol.Col01].Denull() + aVal1);
            this.Value11[aArrayIndex, (int)ContentCol.Col12] = RoundToCents(Value11[aArrayIndex, (int)ContentCol.Col12].Denull() + aVal2);
            this.Value11[aArrayIndex, (int)ContentCol.Col04] = RoundToCents(Value11[aArrayIndex, (int)ContentCol.Col04].Denull() + aVal3);
            this.Value11[aArrayIndex, (int)ContentCol.Col05] = RoundToCents(Value11[aArrayIndex, (int)ContentCol.Col05].Denull() + aVal4);
            this.Value11[aArrayIndex, (int)ContentCol.Col02] = RoundToCents(Value11[aArrayIndex, (int)ContentCol.Col02].Denull() + aVal5);
        }

        /// <summary>
        /// Same accumulation as AddToLineRsv11, on Value12.
        /// </summary>
        public void AddToLineRsv12(int aArrayIndex, decimal aVal1, decimal aVal2, decimal aVal3, decimal aVal4, decimal aVal5)
        {
            this.Value12[aArrayIndex, (int)ContentCol.Col01] = RoundToCents(Value12[aArrayIndex, (int)ContentCol.Col01].Denull() + aVal1);
            this.Value12[aArrayIndex, (int)ContentCol.Col12] = RoundToCents(Value12[aArrayIndex, (int)ContentCol.Col12].Denull() + aVal2);
            this.Value12[aArrayIndex, (int)ContentCol.Col04] = RoundToCents(Value12[aArrayIndex, (int)ContentCol.Col04].Denull() + aVal3);
            this.Value12[aArrayIndex, (int)ContentCol.Col05] = RoundToCents(Value12[aArrayIndex, (int)ContentCol.Col05].Denull() + aVal4);
            this.Value12[aArrayIndex, (int)ContentCol.Col02] = RoundToCents(Value12[aArrayIndex, (int)ContentCol.Col02].Denull() + aVal5);
        }

		/// <summary>
		/// Same accumulation as AddToLineRsv11, on Value13.
		/// </summary>
		public void AddToLineRsv13(int aArrayIndex, decimal aVal1, decimal aVal2, decimal aVal3, decimal aVal4, decimal aVal5)
        {
            this.Value13[aArrayIndex, (int)ContentCol.Col01] = RoundToCents(Value13[aArrayIndex, (int)ContentCol.Col01].Denull() + aVal1);
            this.Value13[aArrayIndex, (int)ContentCol.Col12] = RoundToCents(Value13[aArrayIndex, (int)ContentCol.Col12].Denull() + aVal2);
            this.Value13[aArrayIndex, (int)ContentCol.Col04] = RoundToCents(Value13[aArrayIndex, (int)ContentCol.Col04].Denull() + aVal3);
            this.Value13[aArrayIndex, (int)ContentCol.Col05] = RoundToCents(Value13[aArrayIndex, (int)ContentCol.Col05].Denull() + aVal4);
            this.Value13[aArrayIndex, (int)ContentCol.Col02] = RoundToCents(Value13[aArrayIndex, (int)ContentCol.Col02].Denull() + aVal5);
        }

        /// <summary>
        /// Col12 becomes Col04 + Col05 + Col02, and Col01 becomes Col12 plus the previous record's
        /// Col01, so Col01 carries a running total across records. For example, 10 + 2.5 + 0 gives
        /// Col12 of 12.50; with a previous Col01 of 100, Col01 becomes 112.50, or 12.50 with no
        /// previous record. Values already in Col12 and Col01 are overwritten.
        /// </summary>
        public void CalcTotalColumns11(int aArrayIndex, CalcRec aPrevRec)
        {
            this.Value11[aArrayIndex, (int)ContentCol.Col12] = RoundToCents(Value11[aArrayIndex, (int)ContentCol.Col04].Denull() + Value11[aArrayIndex, (int)ContentCol.Col05].Denull() + Value11[aArrayIndex, (int)ContentCol.Col02].Denull());

            if (aPrevRec != null)
            {
                // Col12 was assigned just above, so it holds a value here. aPrevRec's Col01 is
                // used as it stands, so that record must already hold its own total.
                this.Value11[aArrayIndex, (int)ContentCol.Col01] = RoundToCents(Value11[aArrayIndex, (int)ContentCol.Col12].Value + aPrevRec.Value11[aArrayIndex, (int)ContentCol.Col01].Denull());
            }
            else
            {
                // With no previous record, the running total starts at this record's own Col12.
                this.Value11[aArrayIndex, (int)ContentCol.Col01] = Value11[aArrayIndex, (int)ContentCol.Col12];
            }
        }

        /// <summary>
        /// Same computation as CalcTotalColumns11, on Value12.
        /// </summary>
        public void CalcTotalColumns12(int aArrayIndex, CalcRec aPrevRec)
        {
            this.Value12[aArrayIndex, (int)ContentCol.Col12] = RoundToCents(Value12[aArrayIndex, (int)ContentCol.Col04].Denull() + Value12[aArrayIndex, (int)ContentCol.Col05].Denull() + Value12[aArrayIndex, (int)ContentCol.Col02].Denull());

            if (aPrevRec != null)
            {
                this.Value12[aArrayIndex, (int)ContentCol.Col01] = RoundToCents(Value12[aArrayIndex, (int)ContentCol.Col12].Value + aPrevRec.Value12[aArrayIndex, (int)ContentCol.Col01].Denull());
            }
            else
            {
                this.Value12[aArrayIndex, (int)ContentCol.Col01] = Value12[aArrayIndex, (int)ContentCol.Col12];
            }
        }

        /// <summary>
        /// Same computation as CalcTotalColumns11, on Value13.
        /// </summary>
        public void CalcTotalColumns13(int aArrayIndex, CalcRec aPrevRec)
        {
            this.Value13[aArrayIndex, (int)ContentCol.Col12] = RoundToCents(Value13[aArrayIndex, (int)ContentCol.Col04].Denull() + Value13[aArrayIndex, (int)ContentCol.Col05].Denull() + Value13[aArrayIndex, (int)ContentCol.Col02].Denull());

            if (aPrevRec != null)
            {
                this.Value13[aArrayIndex, (int)ContentCol.Col01] = RoundToCents(Value13[aArrayIndex, (int)ContentCol.Col12].Value + aPrevRec.Value13[aArrayIndex, (int)ContentCol.Col01].Denull());
            }
            else
            {
                this.Value13[aArrayIndex, (int)ContentCol.Col01] = Value13[aArrayIndex, (int)ContentCol.Col12];
            }
        }

        /// <summary>
        /// Math.Round to two places uses the default MidpointRounding.ToEven, so 2.345 becomes 2.34
        /// and 2.355 becomes 2.36.
        /// </summary>
        private static decimal RoundToCents(decimal aValue)
        {
            return Math.Round(aValue, 2);
        }
   }
}
