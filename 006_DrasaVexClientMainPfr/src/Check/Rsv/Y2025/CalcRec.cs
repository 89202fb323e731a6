/*
 * Holds one record's values for three report sections in nullable decimal tables, Value11, Value14
 * and Value19, plus a few header strings. Each ReadRsv_ method pulls fixed cells from an
 * IKprCellsStorage into these tables, and the matching WriteRsv_ method pushes the same rows and
 * columns out to a StdReportDirectStorage under text cell codes. Between reading and writing,
 * callers can reset lines with ZeroLine, add amounts with AddToLine and rebuild column 1 with
 * CalcTotalColumns. CalcTotalColumns can chain records by adding the previous record's column 1,
 * which builds a running total. Every sum is rounded to two decimal places.
 */
using System;
using System.Text;

using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Export.Cells;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2025
{
    internal class CalcRec
    {
        public string Code;

        public bool IsActivated;

        /// <summary>
        /// Among the rate fields, only AddRate is used inside this class, and only by WriteRsv_19.
        /// </summary>
        public decimal LowRate;
        public decimal OverRate;
        public decimal FinalOpsRate;
        public decimal FinalOmsRate;
        public decimal FinalOssRate;
        public decimal AddRate;

        public bool IsMainRateCalculated;

        public decimal Fees1,Fees2,Fees3;
        public decimal CivilFees1,CivilFees2,CivilFees3;
        public decimal Base1,Base2,Base3;
        public decimal CivilBase1,CivilBase2,CivilBase3;
        public decimal Tax1,Tax2,Tax3;

        public int Count1, Count2, Count3;
		
		/// <summary>
		/// The first index is a line key (10, 20, 21 … 62), not a sheet row. Columns 1, 3, 4 and 5
		/// map to cell columns 03, 05, 06 and 07. Column 2 is touched only by ZeroLine11 and
		/// AddToLine11 and never goes to or from cells, and column 0 is never used.
		/// </summary>
		public decimal?[,] Value11; // 63

		/// <summary>
		/// Nothing in this class assigns or reads Rsv11Flag.
		/// </summary>
		public string Rsv11Flag;

        public decimal?[,] Value14; // 83
        public string OpsFlagStr,OssFlagStr,OmsFlagStr;

        /// <summary>
        /// True only for the exact string "1". A null value, "0" or "1" with surrounding spaces all
        /// give false.
        /// </summary>
        public bool OpsFlag { get { return OpsFlagStr == "1"; } }
        public bool OssFlag { get { return OssFlagStr == "1"; } }
        public bool OmsFlag { get { return OmsFlagStr == "1"; } }

        /// <summary>
        /// Set by ReadRsv_19 to the sheet index it read from. The write methods do not use it and
        /// take their own index.
        /// </summary>
        public int SheetIndex;
        public string Tariff19Code; // 040001700002
        public string ReasonCode;   // 040001400002
        public string ClassCode;    // 040001600002

        public decimal?[,] Value19; // 51

        /// <summary>
        /// The first dimensions bound the line keys. Any key of 63 or more for Value11, 83 or more
        /// for Value14, or 51 or more for Value19 throws IndexOutOfRangeException in every method
        /// below. Cells that are never read stay null.
        /// </summary>
        public CalcRec()
        {
            Value11 = new decimal?[63,6];
			Value14 = new decimal?[83,6];
            Value19 = new decimal?[51, 6];
        }

        /// <summary>
        /// Fills 13 lines of Value11 from sheet 1. Each call pairs a line key with a sheet row, so
        /// key 21 comes from row 30 and key 45 from row 28, and keys do not follow row order. Code
        /// is not set here, yet WriteRsv_11 writes it, so Code must already hold a value, for
        /// example from ReadRsv_14.
        /// </summary>
        public void ReadRsv_11(IKprCellsStorage aCells, int aSheetIndex)
        {
            ReadRsv_11_Line(aCells,aSheetIndex, 10,1,06); // 03 Г5 Г6 Г7
            ReadRsv_11_Line(aCells,aSheetIndex, 20,1,07);
            ReadRsv_11_Line(aCells,aSheetIndex, 21,1,30);
            ReadRsv_11_Line(aCells,aSheetIndex, 22,1,08);
            ReadRsv_11_Line(aCells,aSheetIndex, 30,1,09);
            ReadRsv_11_Line(aCells,aSheetIndex, 40,1,10);
            ReadRsv_11_Line(aCells,aSheetIndex, 45,1,28);
            ReadRsv_11_Line(aCells,aSheetIndex, 50,1,11);
            ReadRsv_11_Line(aCells,aSheetIndex, 51,1,31);
            ReadRsv_11_Line(aCells,aSheetIndex, 52,1,13);
            ReadRsv_11_Line(aCells,aSheetIndex, 60,1,14);
            ReadRsv_11_Line(aCells,aSheetIndex, 61,1,16);
            ReadRsv_11_Line(aCells,aSheetIndex, 62,1,17);
		}

        /// <summary>
        /// Copies the four value cells of one row into one line. Any earlier contents of columns 1,
        /// 3, 4 and 5 are overwritten, and column 2 is left as it was.
        /// </summary>
        private void ReadRsv_11_Line(
            IKprCellsStorage aCells,
            int aSheetIndex,
            int aArrayIndex,
            int aSheet,
            int aRow
            )
        {
            Value11[aArrayIndex,1] = aCells.GetNuDecimal(aSheet,aRow,03,aSheetIndex);
            Value11[aArrayIndex,3] = aCells.GetNuDecimal(aSheet,aRow,05,aSheetIndex);
            Value11[aArrayIndex,4] = aCells.GetNuDecimal(aSheet,aRow,06,aSheetIndex);
            Value11[aArrayIndex,5] = aCells.GetNuDecimal(aSheet,aRow,07,aSheetIndex);
        }

        /// <summary>
        /// Writes Code and then the same 13 key-to-row pairs as ReadRsv_11. The two lists must stay
        /// in step, or a value read from one row is written back to another.
        /// </summary>
        public void WriteRsv_11(StdReportDirectStorage aCells, int aSheetIndex)
        {
            aCells.SetValue("01NN00100002", Code ,aSheetIndex);

            WriteRsv_11_Line(aCells, aSheetIndex, 10, 1, 06); // 03 Г5 Г6 Г7
            WriteRsv_11_Line(aCells, aSheetIndex, 20, 1, 07);
            WriteRsv_11_Line(aCells, aSheetIndex, 21, 1, 30);
            WriteRsv_11_Line(aCells, aSheetIndex, 22, 1, 08);
            WriteRsv_11_Line(aCells, aSheetIndex, 30, 1, 09);
            WriteRsv_11_Line(aCells, aSheetIndex, 40, 1, 10);
            WriteRsv_11_Line(aCells, aSheetIndex, 45, 1, 28);
            WriteRsv_11_Line(aCells, aSheetIndex, 50, 1, 11);
            WriteRsv_11_Line(aCells, aSheetIndex, 51, 1, 31);
            WriteRsv_11_Line(aCells, aSheetIndex, 52, 1, 13);
            WriteRsv_11_Line(aCells, aSheetIndex, 60, 1, 14);
            WriteRsv_11_Line(aCells, aSheetIndex, 61, 1, 16);
            WriteRsv_11_Line(aCells, aSheetIndex, 62, 1, 17);
        }

        private void WriteRsv_11_Line(
            StdReportDirectStorage aCells,
            int aSheetIndex,
            int aArrayIndex,
            int aSheet,
            int aRow
            )
        {
            // Builds the cell prefix from the sheet number, the literal NN and the row number,
            // with the widths given to ToNumCode. The two-digit column number is then appended.
            // With sheet 1 and row 6, the 2 and 3 widths give a prefix of the form 01NN006000.
            string xBaseCode = aSheet.ToNumCode(2) + "NN" + aRow.ToNumCode(3) + "000";

            // Null table entries are passed to SetValue as they are, and what the storage does
            // with them depends on SetValue.
            aCells.SetValue(xBaseCode + "03", Value11[aArrayIndex,1] ,aSheetIndex);
            aCells.SetValue(xBaseCode + "05", Value11[aArrayIndex,3] ,aSheetIndex);
            aCells.SetValue(xBaseCode + "06", Value11[aArrayIndex,4] ,aSheetIndex);
            aCells.SetValue(xBaseCode + "07", Value11[aArrayIndex,5] ,aSheetIndex);
        }


        /// <summary>
        /// Reads Code and the three flag strings from fixed cells, then 19 lines of sheet 31. Here
        /// the keys 10 to 82 follow rows 09 to 27 in order.
        /// </summary>
        public void ReadRsv_14(IKprCellsStorage aCells, int aSheetIndex)
        {
            Code = aCells.GetString("310000100002",aSheetIndex);
            OpsFlagStr = aCells.GetString("310000300002",aSheetIndex);
            OssFlagStr = aCells.GetString("310000400002",aSheetIndex);
            OmsFlagStr = aCells.GetString("310000500002",aSheetIndex);

            ReadRsv_14_Line(aCells,aSheetIndex, 10,31,09);
            ReadRsv_14_Line(aCells,aSheetIndex, 20,31,10);
            ReadRsv_14_Line(aCells,aSheetIndex, 21,31,11);
            ReadRsv_14_Line(aCells,aSheetIndex, 22,31,12);
            ReadRsv_14_Line(aCells,aSheetIndex, 30,31,13);
            ReadRsv_14_Line(aCells,aSheetIndex, 40,31,14);
            ReadRsv_14_Line(aCells,aSheetIndex, 45,31,15);
            ReadRsv_14_Line(aCells,aSheetIndex, 50,31,16);
            ReadRsv_14_Line(aCells,aSheetIndex, 51,31,17);
            ReadRsv_14_Line(aCells,aSheetIndex, 52,31,18);
            ReadRsv_14_Line(aCells,aSheetIndex, 60,31,19);
            ReadRsv_14_Line(aCells,aSheetIndex, 61,31,20);
            ReadRsv_14_Line(aCells,aSheetIndex, 62,31,21);
            ReadRsv_14_Line(aCells,aSheetIndex, 70,31,22);
            ReadRsv_14_Line(aCells,aSheetIndex, 71,31,23);
            ReadRsv_14_Line(aCells,aSheetIndex, 72,31,24);
            ReadRsv_14_Line(aCells,aSheetIndex, 80,31,25);
            ReadRsv_14_Line(aCells,aSheetIndex, 81,31,26);
            ReadRsv_14_Line(aCells,aSheetIndex, 82,31,27);
        }

        /// <summary>
        /// Works like ReadRsv_11_Line but for Value14. Columns 1, 3, 4 and 5 are overwritten and
        /// column 2 is kept.
        /// </summary>
        private void ReadRsv_14_Line(
            IKprCellsStorage aCells,
            int aSheetIndex,
            int aArrayIndex,
            int aSheet,
            int aRow
            )
        {
            Value14[aArrayIndex,1] = aCells.GetNuDecimal(aSheet,aRow,03,aSheetIndex);
            Value14[aArrayIndex,3] = aCells.GetNuDecimal(aSheet,aRow,05,aSheetIndex);
            Value14[aArrayIndex,4] = aCells.GetNuDecimal(aSheet,aRow,06,aSheetIndex);
            Value14[aArrayIndex,5] = aCells.GetNuDecimal(aSheet,aRow,07,aSheetIndex);
        }

        /// <summary>
        /// Writes the header strings to codes with NN in place of the digits used when reading. The
        /// line list matches ReadRsv_14 one to one.
        /// </summary>
        public void WriteRsv_14(StdReportDirectStorage aCells, int aSheetIndex)
        {
            aCells.SetValue("31NN00100002", Code ,aSheetIndex);
            aCells.SetValue("31NN00300002", OpsFlagStr ,aSheetIndex);
            aCells.SetValue("31NN00400002", OssFlagStr ,aSheetIndex);
            aCells.SetValue("31NN00500002", OmsFlagStr ,aSheetIndex);

            WriteRsv_14_Line(aCells, aSheetIndex, 10, 31, 09);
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

        private void WriteRsv_14_Line(
            StdReportDirectStorage aCells,
            int aSheetIndex,
            int aArrayIndex,
            int aSheet,
            int aRow
            )
        {
            string xBaseCode = aSheet.ToNumCode(2) + "NN" + aRow.ToNumCode(3) + "000";

            aCells.SetValue(xBaseCode + "03", Value14[aArrayIndex,1] ,aSheetIndex);
            aCells.SetValue(xBaseCode + "05", Value14[aArrayIndex,3] ,aSheetIndex);
            aCells.SetValue(xBaseCode + "06", Value14[aArrayIndex,4] ,aSheetIndex);
            aCells.SetValue(xBaseCode + "07", Value14[aArrayIndex,5] ,aSheetIndex);
        }


        /// <summary>
        /// Saves aSheetIndex, reads three header strings from sheet 4, then five lines. Keys 10 to
        /// 40 come from rows 06 to 09, but key 50 comes from row 11.
        /// </summary>
        public void ReadRsv_19(IKprCellsStorage aCells, int aSheetIndex)
        {
            SheetIndex = aSheetIndex;

            Tariff19Code = aCells.GetString("040001700002",aSheetIndex); // 040001700002
            ReasonCode = aCells.GetString("040001400002",aSheetIndex); // 040001400002
            ClassCode = aCells.GetString("040001600002",aSheetIndex); // 040001600002

            ReadRsv_19_Line(aCells, aSheetIndex, 10, 4, 06);
            ReadRsv_19_Line(aCells, aSheetIndex, 20, 4, 07);
            ReadRsv_19_Line(aCells, aSheetIndex, 30, 4, 08);
            ReadRsv_19_Line(aCells, aSheetIndex, 40, 4, 09);
            ReadRsv_19_Line(aCells, aSheetIndex, 50, 4, 11);
		}

        private void ReadRsv_19_Line(
            IKprCellsStorage aCells,
            int aSheetIndex,
            int aArrayIndex,
            int aSheet,
            int aRow
            )
        {
            Value19[aArrayIndex,1] = aCells.GetNuDecimal(aSheet,aRow,03,aSheetIndex);
            Value19[aArrayIndex,3] = aCells.GetNuDecimal(aSheet,aRow,05,aSheetIndex);
            Value19[aArrayIndex,4] = aCells.GetNuDecimal(aSheet,aRow,06,aSheetIndex);
            Value19[aArrayIndex,5] = aCells.GetNuDecimal(aSheet,aRow,07,aSheetIndex);
        }

        /// <summary>
        /// Writes the three header strings back, then AddRate multiplied by 100 and passed through
        /// Normalize. An AddRate of 0.025 gives 2.5 before Normalize, so the cell carries a
        /// percentage, not a fraction.
        /// </summary>
        public void WriteRsv_19(StdReportDirectStorage aCells, int aSheetIndex)
        {
            aCells.SetValue("04NN01700002", Tariff19Code ,aSheetIndex);
            aCells.SetValue("04NN01400002", ReasonCode ,aSheetIndex);
            aCells.SetValue("04NN01600002", ClassCode ,aSheetIndex);

            aCells.SetValue("04NN01600005", (AddRate*100).Normalize() ,aSheetIndex);

            WriteRsv_19_Line(aCells, aSheetIndex, 10, 4, 06);
            WriteRsv_19_Line(aCells, aSheetIndex, 20, 4, 07);
            WriteRsv_19_Line(aCells, aSheetIndex, 30, 4, 08);
            WriteRsv_19_Line(aCells, aSheetIndex, 40, 4, 09);
            WriteRsv_19_Line(aCells, aSheetIndex, 50, 4, 11);
        }

        /// <summary>
        /// Uses the same code layout as the other write helpers, here with sheet 4. Column 2 of
        /// Value19 is not written.
        /// </summary>
        private void WriteRsv_19_Line(
            StdReportDirectStorage aCells,
            int aSheetIndex,
			int aArrayIndex,
            int aSheet,
            int aRow
            )
        {
            string xBaseCode = aSheet.ToNumCode(2) + "NN" + aRow.ToNumCode(3) + "000";

            aCells.SetValue(xBaseCode + "03", Value19[aArrayIndex,1] ,aSheetIndex);
            aCells.SetValue(xBaseCode + "05", Value19[aArrayIndex,3] ,aSheetIndex);
            aCells.SetValue(xBaseCode + "06", Value19[aArrayIndex,4] ,aSheetIndex);
            aCells.SetValue(xBaseCode + "07", Value19[aArrayIndex,5] ,aSheetIndex);
        }

        /// <summary>
        /// Sets the chosen columns of one line to 0, not to null, so they count as filled values
        /// afterwards. Every flag defaults to true. ZeroLine11(10, aUse3: false) zeroes columns 1,
        /// 2, 4 and 5 and leaves column 3 alone. Column 0 is never reset.
        /// </summary>
        public void ZeroLine11(
            int aArrayIndex,
            bool aUse1 = true,
            bool aUse2 = true,
            bool aUse3 = true,
            bool aUse4 = true,
            bool aUse5 = true
            )
        {
            if( aUse1 ) Value11[aArrayIndex,1] = 0;
            if( aUse2 ) Value11[aArrayIndex,2] = 0;
            if( aUse3 ) Value11[aArrayIndex,3] = 0;
            if( aUse4 ) Value11[aArrayIndex,4] = 0;
            if( aUse5 ) Value11[aArrayIndex,5] = 0;
        }

        /// <summary>
        /// Same flag scheme as ZeroLine11, applied to Value14.
        /// </summary>
        public void ZeroLine14(
            int aArrayIndex,
            bool aUse1 = true,
            bool aUse2 = true,
            bool aUse3 = true,
            bool aUse4 = true,
            bool aUse5 = true
            )
        {
            if( aUse1 ) Value14[aArrayIndex,1] = 0;
            if( aUse2 ) Value14[aArrayIndex,2] = 0;
            if( aUse3 ) Value14[aArrayIndex,3] = 0;
            if( aUse4 ) Value14[aArrayIndex,4] = 0;
            if( aUse5 ) Value14[aArrayIndex,5] = 0;
        }

        /// <summary>
        /// Same flag scheme as ZeroLine11, applied to Value19.
        /// </summary>
        public void ZeroLine19(
            int aArrayIndex,
            bool aUse1 = true,
            bool aUse2 = true,
            bool aUse3 = true,
            bool aUse4 = true,
            bool aUse5 = true
            )
        {
            if( aUse1 ) Value19[aArrayIndex,1] = 0;
            if( aUse2 ) Value19[aArrayIndex,2] = 0;
            if( aUse3 ) Value19[aArrayIndex,3] = 0;
            if( aUse4 ) Value19[aArrayIndex,4] = 0;
            if( aUse5 ) Value19[aArrayIndex,5] = 0;
        }

        /// <summary>
        /// Adds five amounts to columns 1 to 5 of one line, with Denull turning each stored
        /// nullable into a plain decimal first. Each column is rounded after every call, not once
        /// at the end. Adding 0.005 to 10.00 gives 10.005, which Math.Round's default to-even mode
        /// turns into 10.00. Two such calls leave 10.00, while one call adding 0.01 gives 10.01.
        /// </summary>
        public void AddToLineRsv11(
            int aArrayIndex,
            decimal aVal1,
            decimal aVal2,
            decimal aVal3,
            decimal aVal4,
            decimal aVal5
        )
        {
            Value11[aArrayIndex,1] = RoundToCents(Value11[aArrayIndex,1].Denull() + aVal1);
            Value11[aArrayIndex,2] = RoundToCents(Value11[aArrayIndex,2].Denull() + aVal2);
            Value11[aArrayIndex,3] = RoundToCents(Value11[aArrayIndex,3].Denull() + aVal3);
            Value11[aArrayIndex,4] = RoundToCents(Value11[aArrayIndex,4].Denull() + aVal4);
            Value11[aArrayIndex,5] = RoundToCents(Value11[aArrayIndex,5].Denull() + aVal5);
        }

        /// <summary>
        /// Works the same way as AddToLineRsv11, on Value14, with each column rounded after every
        /// call.
        /// </summary>
        public void AddToLineRsv14(
            int aArrayIndex,
            decimal aVal1,
            decimal aVal2,
            decimal aVal3,
            decimal aVal4,
            decimal aVal5
        )
        {
            Value14[aArrayIndex,1] = RoundToCents(Value14[aArrayIndex,1].Denull() + aVal1);
            Value14[aArrayIndex,2] = RoundToCents(Value14[aArrayIndex,2].Denull() + aVal2);
            Value14[aArrayIndex,3] = RoundToCents(Value14[aArrayIndex,3].Denull() + aVal3);
            Value14[aArrayIndex,4] = RoundToCents(Value14[aArrayIndex,4].Denull() + aVal4);
            Value14[aArrayIndex,5] = RoundToCents(Value14[aArrayIndex,5].Denull() + aVal5);
        }

        /// <summary>
        /// Works the same way as AddToLineRsv11, on Value19, with each column rounded after every
        /// call.
        /// </summary>
        public void AddToLineRsv19(
            int aArrayIndex,
            decimal aVal1,
            decimal aVal2,
            decimal aVal3,
            decimal aVal4,
            decimal aVal5
        )
        {
            Value19[aArrayIndex,1] = RoundToCents(Value19[aArrayIndex,1].Denull() + aVal1);
            Value19[aArrayIndex,2] = RoundToCents(Value19[aArrayIndex,2].Denull() + aVal2);
            Value19[aArrayIndex,3] = RoundToCents(Value19[aArrayIndex,3].Denull() + aVal3);
            Value19[aArrayIndex,4] = RoundToCents(Value19[aArrayIndex,4].Denull() + aVal4);
            Value19[aArrayIndex,5] = RoundToCents(Value19[aArrayIndex,5].Denull() + aVal5);
        }

        /// <summary>
        /// Rebuilds column 1 of one line as the rounded sum of columns 3, 4 and 5. If a previous
        /// record is given, its column 1 for the same key is added. That previous value is taken as
        /// it stands at call time, so calling records in sequence gives a running total. Example:
        /// 100.005 + 200 + 300 = 600.005, which rounds to even as 600.00. With a previous column 1
        /// of 1500 the result is 2100.00. Column 2 plays no part.
        /// </summary>
        public void CalcTotalColumns11(
            int aArrayIndex,
            CalcRec aPrevRec
        )
        {
            decimal xColVal = RoundToCents(
                Value11[aArrayIndex,3].Denull() +
                Value11[aArrayIndex,4].Denull() +
                Value11[aArrayIndex,5].Denull()
                );

            // A null aPrevRec makes this record the start of the chain, and column 1 then gets
            // only its own sum.
            if( aPrevRec != null )
            {
                Value11[aArrayIndex,1] = RoundToCents(xColVal + aPrevRec.Value11[aArrayIndex,1].Denull());
            }
            else
            {
                Value11[aArrayIndex,1] = xColVal;
            }
        }

        /// <summary>
        /// Same rule as CalcTotalColumns11 for Value14. It reads aPrevRec.Value14, so both records
        /// must index the same keys.
        /// </summary>
        public void CalcTotalColumns14(
            int aArrayIndex,
            CalcRec aPrevRec
        )
        {
            decimal xColVal = RoundToCents(
                Value14[aArrayIndex,3].Denull() +
                Value14[aArrayIndex,4].Denull() +
                Value14[aArrayIndex,5].Denull()
                );

            if( aPrevRec != null )
            {
                Value14[aArrayIndex,1] = RoundToCents(xColVal + aPrevRec.Value14[aArrayIndex,1].Denull());
            }
            else
            {
                Value14[aArrayIndex,1] = xColVal;
            }
        }

        /// <summary>
        /// Same rule as CalcTotalColumns11 for Value19, chained through aPrevRec.Value19.
        /// </summary>
        public void CalcTotalColumns19(
            int aArrayIndex,
            CalcRec aPrevRec
        )
        {
            decimal xColVal = RoundToCents(
                Value19[aArrayIndex,3].Denull() +
                Value19[aArrayIndex,4].Denull() +
                Value19[aArrayIndex,5].Denull()
                );

            if( aPrevRec != null )
            {
                Value19[aArrayIndex,1] = RoundToCents(xColVal + aPrevRec.Value19[aArrayIndex,1].Denull());
            }
            else
            {
                Value19[aArrayIndex,1] = xColVal;
            }
        }

        /// <summary>
        /// Math.Round with two decimals and no mode uses MidpointRounding.ToEven. So 2.345 becomes
        /// 2.34 and 2.355 becomes 2.36, not always rounding halves up. Every stored sum in this
        /// class goes through this method.
        /// </summary>
        private static decimal RoundToCents(decimal aValue)
        {
            return Math.Round(aValue,2);
        }
    }
}
