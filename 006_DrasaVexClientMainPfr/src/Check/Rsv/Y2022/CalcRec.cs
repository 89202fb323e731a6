/*
 * Holds one calculation row for subsections 1.1–1.3 of the contributions report as three grids of
 * nullable decimals, and moves them between a cell store and a report store. The ReadRsv_* methods
 * copy graphs 3, 5, 6 and 7 of fixed sheet rows into array columns 1, 3, 4 and 5. The WriteRsv_*
 * methods push those same columns back under string cell keys, so each Read table and its Write
 * table must list identical line-to-row pairs. Between reading and writing, ZeroLine*,
 * AddToLineRsv* and CalcTotalColumns* adjust the grids, and every sum they produce is rounded to
 * two decimal places. CalcTotalColumns* chains records together by taking the running total from
 * an earlier record's column 1.
 */
using System;

using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2022 {
	/// <summary>
	/// запись, содержащая информацию о всех колонках одной строки расчета подразделов 1.1 - 1.3 РСВ
	/// </summary>
	class CalcRec {
		public String Code;	// Код тарифа плательщика
		public Boolean IsActivated;	// Бит указывающий, что текущий тариф активирован
		public Decimal LowRate;	// основной тариф с учетом льгот
		public Decimal OverRate;	// дополнительный тариф (+%)
		public Decimal FomsRate;	// тариф ФОМС (+%)
		public Decimal AddRate;	// тариф, выводимый в подразделе 1.3 (+%)
		public Boolean IsMainRateCalculated;	// Бит, указывающий был ли вычислен основной тариф
		public Decimal Fees1;	// Выплаты с начала расчетного периода
		public Decimal Fees2;	// Выплаты за отчетный (предыдущий) период
		public Decimal Fees3;	// Выплаты за отчетный период
		public Decimal Base1;	// Облагаемая база с начала расчетного периода
		public Decimal Base2;	// Облагаемая база отчетного (предыдущего) периода
		public Decimal Base3;	// Облагаемая база за отчетный период
		public Decimal Civil1;	// Гражданско-правовые договоры с начала расчетного периода
		public Decimal Civil2;	// Гражданско-правовые договоры за отчетный (предыдущий) период
		public Decimal Civil3;	// Гражданско-правовые договоры за отчетный период
		public Decimal Tax1;	// Сумма страхового тарифа с начала расчетного периода
		public Decimal Tax2;	// Сумма страхового тарифа за отчетный (предыдущий) период
		public Decimal Tax3;	// Сумма страхового тарифа за отчетный период
		public Int32 Count1;	// Численность застрахованных лиц с начала расчетного периода
		public Int32 Count2;	// Численность застрахованных лиц за отчетный (предыдущий) период
		public Int32 Count3;	// Численность застрахованных лиц за отчетный период
							//массив значений для подраздела РСВ 1.1: 1-й индекс - номер строки (0..62),
							//                                        2-й индекс - номер колонки (0..5) 
		public Decimal?[,] Value11;
		public String Rsv11Flag;
		public Decimal?[,] Value12;	// аналогично для подраздела 1.2 РСВ
		public Int32 SheetIndex;    // индекс листа, на котором записывается подраздел 1.3 РСВ
		public String Tariff13Code; // код тарифа в подразделе 1.3 РСВ
		public String ReasonCode;   // код основания в подразделе 1.3 РСВ
		public String ClassCode;    // код условий труда в подразделе 1.3 РСВ
		public Decimal?[,] Value13; // массив значений для подраздела 1.3 РСВ

		/// <summary>
		/// All three grids start with every cell null, so a cell that is never read or set stays
		/// null rather than 0. The first dimensions 63, 61 and 51 are one more than the highest
		/// line index each subsection uses (62, 60, 50), so any larger index throws
		/// IndexOutOfRangeException.
		/// </summary>
		public CalcRec() {
			Value11 = new Decimal?[63, 6];
			Value12 = new Decimal?[61, 6];
			Value13 = new Decimal?[51, 6];
		}
		public void ReadRsv_112(IKprCellsStorage aCells, Int32 aSheetIndex) {
			ReadRsv_11_Line(aCells, aSheetIndex, 10, 1, 6);   // Линия для граф 3, 5-7
			ReadRsv_11_Line(aCells, aSheetIndex, 20, 1, 7);   // Линия для граф 3, 5-7
			ReadRsv_11_Line(aCells, aSheetIndex, 21, 1, 8);   // Линия для граф 3, 5-7
			ReadRsv_11_Line(aCells, aSheetIndex, 30, 1, 9);   // Линия для граф 3, 5-7
			ReadRsv_11_Line(aCells, aSheetIndex, 40, 1, 10);   // Линия для граф 3, 5-7
			ReadRsv_11_Line(aCells, aSheetIndex, 45, 1, 28);   // Линия для граф 3, 5-7
			ReadRsv_11_Line(aCells, aSheetIndex, 50, 1, 11);   // Линия для граф 3, 5-7
			ReadRsv_11_Line(aCells, aSheetIndex, 51, 1, 13);   // Линия для граф 3, 5-7
			ReadRsv_11_Line(aCells, aSheetIndex, 60, 1, 14);   // Линия для граф 3, 5-7
			ReadRsv_11_Line(aCells, aSheetIndex, 61, 1, 16);   // Линия для граф 3, 5-7
			ReadRsv_11_Line(aCells, aSheetIndex, 62, 1, 17);   // Линия для граф 3, 5-7

			// Subsection 1.2 uses the same line numbers as 1.1 but reads rows 22–29 of the same
			// sheet into Value12.
			ReadRsv_12_Line(aCells, aSheetIndex, 10, 1, 22);   // Линия для граф 3, 5-7
			ReadRsv_12_Line(aCells, aSheetIndex, 20, 1, 23);   // Линия для граф 3, 5-7
			ReadRsv_12_Line(aCells, aSheetIndex, 30, 1, 24);   // Линия для граф 3, 5-7
			ReadRsv_12_Line(aCells, aSheetIndex, 40, 1, 25);   // Линия для граф 3, 5-7
			ReadRsv_12_Line(aCells, aSheetIndex, 45, 1, 29);   // Линия для граф 3, 5-7
			ReadRsv_12_Line(aCells, aSheetIndex, 50, 1, 26);   // Линия для граф 3, 5-7
			ReadRsv_12_Line(aCells, aSheetIndex, 60, 1, 27);   // Линия для граф 3, 5-7
		}
		/// <summary>
		/// Copies graphs 3, 5, 6 and 7 of one sheet row into columns 1, 3, 4 and 5 of the line;
		/// columns 0 and 2 keep their previous values.
		/// </summary>
		void ReadRsv_11_Line(IKprCellsStorage aCells, Int32 aSheetIndex, Int32 aArrayIndex, Int32 aSheet, Int32 aRow) {
			Value11[aArrayIndex, 1] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex);
			Value11[aArrayIndex, 3] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex);
			Value11[aArrayIndex, 4] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex);
			Value11[aArrayIndex, 5] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex);
		}
		/// <summary>
		/// Same graph-to-column mapping as ReadRsv_11_Line, but it targets Value12.
		/// </summary>
		void ReadRsv_12_Line(IKprCellsStorage aCells, Int32 aSheetIndex, Int32 aArrayIndex, Int32 aSheet, Int32 aRow) {
			Value12[aArrayIndex, 1] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex);
			Value12[aArrayIndex, 3] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex);
			Value12[aArrayIndex, 4] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex);
			Value12[aArrayIndex, 5] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex);
		}
		/// <summary>
		/// The tariff code goes into a fixed cell with an extra trailing argument of 0, unlike the
		/// other SetValue calls here. The line tables below match those in ReadRsv_112, so a read
		/// followed by a write puts values back in the rows they came from.
		/// </summary>
		public void WriteRsv_112(StdReportDirectStorage aCells, Int32 aSheetIndex) {
			aCells.SetValue("01NN00100002", Code, aSheetIndex, 0);

			WriteRsv_11_Line(aCells, aSheetIndex, 10, 1, 6);     // Линия для граф 3, 5-7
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
		void WriteRsv_11_Line(StdReportDirectStorage aCells, Int32 aSheetIndex, Int32 aArrayIndex, Int32 aSheet, Int32 aRow) {
			// The prefix is the sheet number formatted by ToNumCode(2), then "NN", the row
			// formatted by ToNumCode(3), and "000". Appending "03", "05", "06" or "07" yields keys
			// of the same shape as the literal "01NN00100002".
			var p = aSheet.ToNumCode(2) + "NN" + aRow.ToNumCode(3) + "000";
			aCells.SetValue(p + "03", Value11[aArrayIndex, 1], aSheetIndex);
			aCells.SetValue(p + "05", Value11[aArrayIndex, 3], aSheetIndex);
			aCells.SetValue(p + "06", Value11[aArrayIndex, 4], aSheetIndex);
			aCells.SetValue(p + "07", Value11[aArrayIndex, 5], aSheetIndex);
		}
		/// <summary>
		/// Same key layout as WriteRsv_11_Line, but the values come from Value12.
		/// </summary>
		void WriteRsv_12_Line(StdReportDirectStorage aCells, Int32 aSheetIndex, Int32 aArrayIndex, Int32 aSheet, Int32 aRow) {
			var p = aSheet.ToNumCode(2) + "NN" + aRow.ToNumCode(3) + "000";
			aCells.SetValue(p + "03", Value12[aArrayIndex, 1], aSheetIndex);
			aCells.SetValue(p + "05", Value12[aArrayIndex, 3], aSheetIndex);
			aCells.SetValue(p + "06", Value12[aArrayIndex, 4], aSheetIndex);
			aCells.SetValue(p + "07", Value12[aArrayIndex, 5], aSheetIndex);
		}
		/// <summary>
		/// Reads subsection 1.3.1 from sheet 2 and stores the sheet instance in SheetIndex. Unlike
		/// ReadRsv_132 it reads no class code, so ClassCode keeps whatever value it already had.
		/// </summary>
		public void ReadRsv_131(IKprCellsStorage aCells, Int32 aSheetIndex) {
			SheetIndex = aSheetIndex;
			// The read keys carry "00" where the write keys in WriteRsv_131 carry "NN", so the
			// tariff code read from "020001700002" is written back to "02NN01700002".
			Tariff13Code = aCells.GetString("020001700002", aSheetIndex);
			ReasonCode = aCells.GetString("020000200002", aSheetIndex);

			ReadRsv_13_Line(aCells, aSheetIndex, 10, 2, 6);
			ReadRsv_13_Line(aCells, aSheetIndex, 20, 2, 7);
			ReadRsv_13_Line(aCells, aSheetIndex, 30, 2, 8);
			ReadRsv_13_Line(aCells, aSheetIndex, 40, 2, 9);
			ReadRsv_13_Line(aCells, aSheetIndex, 50, 2, 10);
		}
		public void ReadRsv_132(IKprCellsStorage aCells, Int32 aSheetIndex) {
			SheetIndex = aSheetIndex;
			Tariff13Code = aCells.GetString("040001700002", aSheetIndex);
			ReasonCode = aCells.GetString("040001400002", aSheetIndex);
			ClassCode = aCells.GetString("040001600002", aSheetIndex);

			ReadRsv_13_Line(aCells, aSheetIndex, 10, 4, 6);
			ReadRsv_13_Line(aCells, aSheetIndex, 20, 4, 7);
			ReadRsv_13_Line(aCells, aSheetIndex, 30, 4, 8);
			ReadRsv_13_Line(aCells, aSheetIndex, 40, 4, 9);
			ReadRsv_13_Line(aCells, aSheetIndex, 50, 4, 11);
		}
		void ReadRsv_13_Line(IKprCellsStorage aCells, Int32 aSheetIndex, Int32 aArrayIndex, Int32 aSheet, Int32 aRow) {
			Value13[aArrayIndex, 1] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex);
			Value13[aArrayIndex, 3] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex);
			Value13[aArrayIndex, 4] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex);
			Value13[aArrayIndex, 5] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex);
		}
		/// <summary>
		/// Writes to whatever sheet instance the caller passes; the SheetIndex field stored by the
		/// Read methods is not consulted here.
		/// </summary>
		public void WriteRsv_131(StdReportDirectStorage aCells, Int32 aSheetIndex) {
			aCells.SetValue("02NN01700002", Tariff13Code, aSheetIndex);
			aCells.SetValue("02NN00200002", ReasonCode, aSheetIndex);
			// AddRate is multiplied by 100 for output, so 0.06 becomes 6.00 before Normalize. It
			// goes into graph 04 of row 002, beside the reason code in graph 02.
			aCells.SetValue("02NN00200004", (AddRate * 100).Normalize(), aSheetIndex);
			WriteRsv_13_Line(aCells, aSheetIndex, 10, 2, 6);
			WriteRsv_13_Line(aCells, aSheetIndex, 20, 2, 7);
			WriteRsv_13_Line(aCells, aSheetIndex, 30, 2, 8);
			WriteRsv_13_Line(aCells, aSheetIndex, 40, 2, 9);
			WriteRsv_13_Line(aCells, aSheetIndex, 50, 2, 10);
		}
		public void WriteRsv_132(StdReportDirectStorage aCells, Int32 aSheetIndex) {
			aCells.SetValue("04NN01700002", Tariff13Code, aSheetIndex);
			aCells.SetValue("04NN01400002", ReasonCode, aSheetIndex);
			aCells.SetValue("04NN01600002", ClassCode, aSheetIndex);
			// In 1.3.2 the percentage sits in graph 04 of row 016, beside the class code, rather
			// than beside the reason code as in 1.3.1.
			aCells.SetValue("04NN01600004", (AddRate * 100).Normalize(), aSheetIndex);
			WriteRsv_13_Line(aCells, aSheetIndex, 10, 4, 6);
			WriteRsv_13_Line(aCells, aSheetIndex, 20, 4, 7);
			WriteRsv_13_Line(aCells, aSheetIndex, 30, 4, 8);
			WriteRsv_13_Line(aCells, aSheetIndex, 40, 4, 9);
			WriteRsv_13_Line(aCells, aSheetIndex, 50, 4, 11);
		}
		void WriteRsv_13_Line(StdReportDirectStorage aCells, Int32 aSheetIndex, Int32 aArrayIndex, Int32 aSheet, Int32 aRow) {
			var p = aSheet.ToNumCode(2) + "NN" + aRow.ToNumCode(3) + "000";
			aCells.SetValue(p + "03", Value13[aArrayIndex, 1], aSheetIndex);
			aCells.SetValue(p + "05", Value13[aArrayIndex, 3], aSheetIndex);
			aCells.SetValue(p + "06", Value13[aArrayIndex, 4], aSheetIndex);
			aCells.SetValue(p + "07", Value13[aArrayIndex, 5], aSheetIndex);
		}
		/// <summary>
		/// Sets each selected column 1–5 of a 1.1 line to an explicit 0, so it no longer reads as
		/// null. A false flag leaves that column untouched, and column 0 is never changed.
		/// </summary>
		public void ZeroLine11(Int32 aArrayIndex, Boolean aUse1 = true, Boolean aUse2 = true,
			Boolean aUse3 = true, Boolean aUse4 = true, Boolean aUse5 = true) {
			if (aUse1) Value11[aArrayIndex, 1] = 0m;
			if (aUse2) Value11[aArrayIndex, 2] = 0m;
			if (aUse3) Value11[aArrayIndex, 3] = 0m;
			if (aUse4) Value11[aArrayIndex, 4] = 0m;
			if (aUse5) Value11[aArrayIndex, 5] = 0m;
		}
		/// <summary>
		/// Same as ZeroLine11, but for a line of Value12.
		/// </summary>
		public void ZeroLine12(Int32 aArrayIndex, Boolean aUse1 = true, Boolean aUse2 = true,
			Boolean aUse3 = true, Boolean aUse4 = true, Boolean aUse5 = true) {
			if (aUse1) Value12[aArrayIndex, 1] = 0m;
			if (aUse2) Value12[aArrayIndex, 2] = 0m;
			if (aUse3) Value12[aArrayIndex, 3] = 0m;
			if (aUse4) Value12[aArrayIndex, 4] = 0m;
			if (aUse5) Value12[aArrayIndex, 5] = 0m;
		}
		/// <summary>
		/// Same as ZeroLine11, but for a line of Value13.
		/// </summary>
		public void ZeroLine13(Int32 aArrayIndex, Boolean aUse1 = true, Boolean aUse2 = true,
			Boolean aUse3 = true, Boolean aUse4 = true, Boolean aUse5 = true) {
			if (aUse1) Value13[aArrayIndex, 1] = 0m;
			if (aUse2) Value13[aArrayIndex, 2] = 0m;
			if (aUse3) Value13[aArrayIndex, 3] = 0m;
			if (aUse4) Value13[aArrayIndex, 4] = 0m;
			if (aUse5) Value13[aArrayIndex, 5] = 0m;
		}
		/// <summary>
		/// Adds the five values to columns 1–5 of a 1.1 line. Each current cell passes through
		/// Denull, and each new sum is rounded by RoundToCents. Because rounding happens on every
		/// call, adding 0.004 three times leaves 0.00, while a single add of 0.012 gives 0.01.
		/// </summary>
		public void AddToLineRsv11(Int32 aArrayIndex, Decimal aVal1, Decimal aVal2, Decimal aVal3, Decimal aVal4, Decimal aVal5) {
			Value11[aArrayIndex, 1] = RoundToCents(Value11[aArrayIndex, 1].Denull() + aVal1);
			Value11[aArrayIndex, 2] = RoundToCents(Value11[aArrayIndex, 2].Denull() + aVal2);
			Value11[aArrayIndex, 3] = RoundToCents(Value11[aArrayIndex, 3].Denull() + aVal3);
			Value11[aArrayIndex, 4] = RoundToCents(Value11[aArrayIndex, 4].Denull() + aVal4);
			Value11[aArrayIndex, 5] = RoundToCents(Value11[aArrayIndex, 5].Denull() + aVal5);
		}
		/// <summary>
		/// Same accumulation as AddToLineRsv11, but into Value12.
		/// </summary>
		public void AddToLineRsv12(Int32 aArrayIndex, Decimal aVal1, Decimal aVal2, Decimal aVal3, Decimal aVal4, Decimal aVal5) {
			Value12[aArrayIndex, 1] = RoundToCents(Value12[aArrayIndex, 1].Denull() + aVal1);
			Value12[aArrayIndex, 2] = RoundToCents(Value12[aArrayIndex, 2].Denull() + aVal2);
			Value12[aArrayIndex, 3] = RoundToCents(Value12[aArrayIndex, 3].Denull() + aVal3);
			Value12[aArrayIndex, 4] = RoundToCents(Value12[aArrayIndex, 4].Denull() + aVal4);
			Value12[aArrayIndex, 5] = RoundToCents(Value12[aArrayIndex, 5].Denull() + aVal5);
		}
		/// <summary>
		/// Same accumulation as AddToLineRsv11, but into Value13.
		/// </summary>
		public void AddToLineRsv13(Int32 aArrayIndex, Decimal aVal1, Decimal aVal2, Decimal aVal3, Decimal aVal4, Decimal aVal5) {
			Value13[aArrayIndex, 1] = RoundToCents(Value13[aArrayIndex, 1].Denull() + aVal1);
			Value13[aArrayIndex, 2] = RoundToCents(Value13[aArrayIndex, 2].Denull() + aVal2);
			Value13[aArrayIndex, 3] = RoundToCents(Value13[aArrayIndex, 3].Denull() + aVal3);
			Value13[aArrayIndex, 4] = RoundToCents(Value13[aArrayIndex, 4].Denull() + aVal4);
			Value13[aArrayIndex, 5] = RoundToCents(Value13[aArrayIndex, 5].Denull() + aVal5);
		}

		// Подсчитываем графу 1 (нарастающий итог с начала расчетного периода)
		public void CalcTotalColumns11(Int32 aArrayIndex, CalcRec aPrevRec) {
			// Column 1 becomes the rounded sum of columns 3, 4 and 5, plus the previous record's
			// column 1 when one is given. For example, 100 + 200 + 300 = 600, and with 1500 in the
			// previous record the result is 2100. Column 2 is not included, and any column 1 value
			// read from the sheet is replaced.
			var t = RoundToCents(Value11[aArrayIndex, 3].Denull() + Value11[aArrayIndex, 4].Denull() + Value11[aArrayIndex, 5].Denull());
			// The previous record's column 1 must already hold its own running total, so records
			// have to be totalled in period order. A null previous record starts the chain from
			// this record alone.
			if (aPrevRec != null) {
				Value11[aArrayIndex, 1] = RoundToCents(t + aPrevRec.Value11[aArrayIndex, 1].Denull());
			} else {
				Value11[aArrayIndex, 1] = t;
			}
		}
		public void CalcTotalColumns12(Int32 aArrayIndex, CalcRec aPrevRec) {
			// Same as CalcTotalColumns11, chained through the previous record's Value12.
			var t = RoundToCents(Value12[aArrayIndex, 3].Denull() + Value12[aArrayIndex, 4].Denull() + Value12[aArrayIndex, 5].Denull());
			if (aPrevRec != null) {
				Value12[aArrayIndex, 1] = RoundToCents(t + aPrevRec.Value12[aArrayIndex, 1].Denull());
			} else {
				Value12[aArrayIndex, 1] = t;
			}
		}
		public void CalcTotalColumns13(Int32 aArrayIndex, CalcRec aPrevRec) {
			// Same as CalcTotalColumns11, chained through Value13, which in each record holds
			// whichever 1.3 subsection was read last.
			var t = RoundToCents(Value13[aArrayIndex, 3].Denull() + Value13[aArrayIndex, 4].Denull() + Value13[aArrayIndex, 5].Denull());
			if (aPrevRec != null) {
				Value13[aArrayIndex, 1] = RoundToCents(t + aPrevRec.Value13[aArrayIndex, 1].Denull());
			} else {
				Value13[aArrayIndex, 1] = t;
			}
		}
		/// <summary>
		/// Math.Round with two places and no MidpointRounding argument rounds halves to even, so
		/// 0.125 becomes 0.12 and 0.135 becomes 0.14.
		/// </summary>
		static Decimal RoundToCents(Decimal aValue) { return Math.Round(aValue, 2); }
	}
}
