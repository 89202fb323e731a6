using System;
using System.Text;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Y2023
{
    /// <summary>
    /// Запись расчета
    /// </summary>
    class CalcRec
    {
        /// <summary>
        /// Код тарифа
        /// </summary>
        public string Code;

        /// <summary>
        /// Активирован
        /// </summary>
        public bool IsActivated;

        /// <summary>
        /// Значение тарифа минимального
        /// </summary>
        public decimal LowRate;

        /// <summary>
        /// Значение тарифа максимального
        /// </summary>
        public decimal OverRate;

        /// <summary>
        /// Итоговый рассчитанный тариф по ОПС !на 100!
        /// В дробных единицах
        /// </summary>
        public decimal FinalOpsRate;

        /// <summary>
        /// Итоговый рассчитанный тариф по ОМС !НА 100!
        /// В дробных единицах
        /// </summary>
        public decimal FinalOmsRate;

        /// <summary>
        /// Итоговый рассчитанный тариф по ОСС !на 100!
        /// В дробных единицах
        /// </summary>
        public decimal FinalOssRate;

        /// <summary>
        /// Доп тариф для взносов
        /// В дробных единицах
        /// </summary>
        public decimal AddRate;

        /// <summary>
        /// Основной тариф рассчитан?
        /// Он рассчитан всегда до вызова всех сборов
        /// после расчета тариф выставляется в "рассчитан"
        /// и с помощью него считаются все взносы после
        /// </summary>
        public bool IsMainRateCalculated;

        /// <summary>
        /// Обязательные платежи. Сумма
        /// </summary>
        public decimal Fees1;

        /// <summary>
        /// Обязательные платежи. Сумма (из них НЕ включенные)
        /// </summary>
        public decimal Fees2;

        /// <summary>
        /// Обязательные платежи. Сумма (прочие)
        /// </summary>
        public decimal Fees3;

        /// <summary>
        /// База. ОПС
        /// </summary>
        public decimal Base1;

        /// <summary>
        /// База. ОМС
        /// </summary>
        public decimal Base2;

        /// <summary>
        /// База. ОСС
        /// </summary>
        public decimal Base3;

        /// <summary>
        /// Гражданско-правовые договоры. Сумма для тарифа
        /// </summary>
        public decimal Civil1;

        /// <summary>
        /// Гражданско-правовые договоры. Не включалось
        /// </summary>
        public decimal Civil2;

        /// <summary>
        /// Гражданско-правовые договоры. Прочее
        /// </summary>
        public decimal Civil3;

        /// <summary>
        /// Взносы начислены, Группа ОПС
        /// </summary>
        public decimal Tax1;

        /// <summary>
        /// Взносы начислены, Группа ОМС
        /// </summary>
        public decimal Tax2;

        /// <summary>
        /// Взносы начислены, Группа ОСС
        /// </summary>
        public decimal Tax3;

        /// <summary>
        /// Количество записей, прошедших по тарифу ОПС
        /// </summary>
        public int Count1;

        /// <summary>
        /// Количество записей, прошедших по тарифу ОМС
        /// </summary>
        public int Count2;

        /// <summary>
        /// Количество записей, прошедших по тарифу ОСС
        /// </summary>
        public int Count3;

        /// <summary>
        /// Для расчета РСВ-1
        /// Массив rsv_11_value_row, считывается из отчета РСВ-1
        /// </summary>
        public decimal?[,] Value11;

        /// <summary>
        /// Для расчета РСВ-1
        /// Есть хотя бы одна строка, к которой не был применен тариф
        /// 0 - расчет завершен
        /// 1 - тариф не был применен к одной из строк
        /// </summary>
        public string Rsv11Flag;

        /// <summary>
        /// Для расчета РСВ-ОПС
        /// Массив rsv_14_value_row, считывается из отчета РСВ-ОПС
        /// </summary>
        public decimal?[,] Value14;

        /// <summary>
        /// Для расчета РСВ-ОПС
        /// Параметр 9
        /// 0 - в рамках тарифа могут быть работники без признаака DS_WORK_WITH_OPS
        /// 1 - рассчитывают только работники с признаком DS_WORK_WITH_OPS
        /// </summary>
        public bool OpsFlag => OpsFlagStr == "1";

        /// <summary>
        /// Для расчета РСВ-ОПС
        /// Параметр 9
        /// 0 - в рамках тарифа могут быть работники без признаака DS_WORK_WITH_OSS
        /// 1 - рассчитывают только работники с признаком DS_WORK_WITH_OSS
        /// </summary>
        public bool OssFlag => OssFlagStr == "1";

        /// <summary>
        /// Для расчета РСВ-ОПС
        /// Параметр 9
        /// 0 - в рамках тарифа могут быть работники без признаака DS_WORK_WITH_OMS
        /// 1 - рассчитывают только работники с признаком DS_WORK_WITH_OMS
        /// </summary>
        public bool OmsFlag => OmsFlagStr == "1";

        /// <summary>
        /// Для расчета РСВ-ОПС
        /// Параметр 9
        /// </summary>
        public string OpsFlagStr; 

        /// <summary>
        /// Для расчета РСВ-ОПС
        /// Параметр 9
        /// </summary>
        public string OssFlagStr;

        /// <summary>
        /// Для расчета РСВ-ОПС
        /// Параметр 9
        /// </summary>
        public string OmsFlagStr;

        /// <summary>
        /// Сохраняется из прочитанного документа для того чтобы можно было записывать из любого без указания индекса
        /// </summary>
        public int SheetIndex;

        /// <summary>
        /// Значение кода дополнительного тарифа из РСВ-ОПС
        /// </summary>
        public string Tariff19Code;

        /// <summary>
        /// Основание для пенсионного тарифа из РСВ-ОПС
        /// </summary>
        public string ReasonCode;

        /// <summary>
        /// Класс условий труда из РСВ-ОПС
        /// </summary>
        public string ClassCode;

        /// <summary>
        /// Для расчета РСВ-ОПС
        /// Значения циферок под надписью "РАССЧИТЫВАЕМЫЙ РАЗДЕЛ ОТЧЕТА РАССЧИТАННЫЙ ФОНД Н/П - в графах 4-6"
        /// </summary>      
        public decimal?[,] Value19;
        

        /// <summary>
        /// Конструктор
        /// </summary>
        public CalcRec()
        {
            // Each array is indexed directly by report line number, so its size must exceed the
            // highest line used: 62 for Value11, 82 for Value14, 50 for Value19. Column 0 is never
            // read or written, and rows between the used line numbers stay null.
            Value11 = new decimal?[63, 6];
            // Value14 has 83 rows so that line 82, the last one read in ReadRsv_14, is a valid
            // index.
            Value14 = new decimal?[83, 6];
            // Value19 has 51 rows so that line 50, the last one read in ReadRsv_19, is a valid
            // index.
            Value19 = new decimal?[51, 6];
        }

        
        /// <summary>
        /// Прочитать значения строки
        /// </summary>
        /// <param name="aCells"></param>
        /// <param name="aSheetIndex"></param>
        public void ReadRsv_11(IKprCellsStorage aCells, int aSheetIndex)
        {
            // The first number is the report line and the array row, and the last is the sheet
            // row, which does not follow line order. Line 21 is on row 30, line 45 on row 28 and
            // line 51 on row 31. The same pairs must be kept in WriteRsv_11, or values come back
            // on different lines.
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

        /// <summary>
        /// Прочитать значения строки
        /// </summary>
        /// <param name="aCells"></param>
        /// <param name="aSheetIndex"></param>
        /// <param name="aArrayIndex"></param>
        /// <param name="aSheet"></param>
        /// <param name="aRow"></param>
        private void ReadRsv_11_Line(IKprCellsStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            // Only columns 1, 3, 4 and 5 are read, from sheet columns 3, 5, 6 and 7. Column 2 is
            // not read here, so it keeps whatever ZeroLine11 or AddToLineRsv11 put there, and it
            // is null on a fresh record. A blank cell arrives as null rather than zero.
            Value11[aArrayIndex, 1] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex);
            Value11[aArrayIndex, 3] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex);
            Value11[aArrayIndex, 4] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex);
            Value11[aArrayIndex, 5] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex);
        }

        /// <summary>
        /// Вывести значения строки
        /// </summary>
        public void WriteRsv_11(StdReportDirectStorage aCells, int aSheetIndex)
        {
            // The tariff code is written to the header cell, but ReadRsv_11 never reads it. Code
            // must already be set, by ReadRsv_14 or by the caller, before this is called.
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

        /// <summary>
        /// Вывести значения строки
        /// </summary>
        /// <param name="aCells"></param>
        /// <param name="aSheetIndex"></param>
        /// <param name="aArrayIndex"></param>
        /// <param name="aSheet"></param>
        /// <param name="aRow"></param>
        private void WriteRsv_11_Line(StdReportDirectStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            // The cell code is built as sheet (2 digits) + "NN" + row (3 digits) + "000" + column
            // (2 digits). For sheet 1, row 6, column 3 this gives "01NN00600003", provided
            // ToNumCode pads to the given width.
            string code = aSheet.ToNumCode(2) + "NN" + aRow.ToNumCode(3) + "000";
            // Array column 2 is never written out, so any value added to it affects only the
            // totals kept in memory.
            aCells.SetValue(code+"03", Value11[aArrayIndex, 1], aSheetIndex);
            aCells.SetValue(code+"05", Value11[aArrayIndex, 3], aSheetIndex);
            aCells.SetValue(code+"06", Value11[aArrayIndex, 4], aSheetIndex);
            aCells.SetValue(code+"07", Value11[aArrayIndex, 5], aSheetIndex);
        }


        /// <summary>
        /// Прочитать значения
        /// </summary>
        /// <param name="aCells"></param>
        /// <param name="aSheetIndex"></param>
        public void ReadRsv_14(IKprCellsStorage aCells, int aSheetIndex)
        {
            // These header cells are read with the literal "31" and "0000" in place of the "NN"
            // used on write. Keep the two forms in step if the cell layout changes.
            Code = aCells.GetString("310000100002", aSheetIndex);
            // The three flag strings are kept as they were read. OpsFlag, OssFlag and OmsFlag are
            // true only when the string is exactly "1", so null, an empty string or " 1" all count
            // as false.
            OpsFlagStr = aCells.GetString("310000300002", aSheetIndex);
            OssFlagStr = aCells.GetString("310000400002", aSheetIndex);
            OmsFlagStr = aCells.GetString("310000500002", aSheetIndex);

            // For this form, sheet rows run 9 to 27 in the same order as the listed lines. The
            // line-to-row pairs here must match those in WriteRsv_14.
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

        /// <summary>
        /// Прочитать значения строки
        /// </summary>
        /// <param name="aCells"></param>
        /// <param name="aSheetIndex"></param>
        /// <param name="aArrayIndex"></param>
        /// <param name="aSheet"></param>
        /// <param name="aRow"></param>
        private void ReadRsv_14_Line(IKprCellsStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            // The same column layout applies as in ReadRsv_11_Line: array columns 1, 3, 4 and 5
            // come from sheet columns 3, 5, 6 and 7.
            Value14[aArrayIndex, 1] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex);
            Value14[aArrayIndex, 3] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex);
            Value14[aArrayIndex, 4] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex);
            Value14[aArrayIndex, 5] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex);
        }

        /// <summary>
        /// Вывести значения
        /// </summary>
        public void WriteRsv_14(StdReportDirectStorage aCells, int aSheetIndex)
        {
            // The header values are written back in the same order they were read in ReadRsv_14.
            aCells.SetValue("31NN00100002", Code, aSheetIndex);
            aCells.SetValue("31NN00300002", OpsFlagStr, aSheetIndex);
            aCells.SetValue("31NN00400002", OssFlagStr, aSheetIndex);
            aCells.SetValue("31NN00500002", OmsFlagStr, aSheetIndex);
            // Отчет РСВ-ОПС (общая форма)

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

        /// <summary>
        /// Вывести значения строки
        /// </summary>
        /// <param name="aCells"></param>
        /// <param name="aSheetIndex"></param>
        /// <param name="aArrayIndex"></param>
        /// <param name="aSheet"></param>
        /// <param name="aRow"></param>
        private void WriteRsv_14_Line(StdReportDirectStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            // This uses the same cell-code scheme as WriteRsv_11_Line. Sheet 31, row 9, column 5
            // gives "31NN00900005".
            string code = aSheet.ToNumCode(2) + "NN" + aRow.ToNumCode(3) + "000";
            aCells.SetValue(code + "03", Value14[aArrayIndex, 1], aSheetIndex);
            aCells.SetValue(code + "05", Value14[aArrayIndex, 3], aSheetIndex);
            aCells.SetValue(code + "06", Value14[aArrayIndex, 4], aSheetIndex);
            aCells.SetValue(code + "07", Value14[aArrayIndex, 5], aSheetIndex);
        }


        /// <summary>
        /// Прочитать значения
        /// </summary>
        /// <param name="aCells"></param>
        /// <param name="aSheetIndex"></param>
        public void ReadRsv_19(IKprCellsStorage aCells, int aSheetIndex)
        {
            // Отчет РСВ-ОПС (дополнительная форма)
            SheetIndex = aSheetIndex;
            // The tariff, reason and class codes are read as strings and are written back
            // unchanged by WriteRsv_19.
            Tariff19Code = aCells.GetString("040001700002", aSheetIndex);
            ReasonCode = aCells.GetString("040001400002", aSheetIndex);
            ClassCode = aCells.GetString("040001600002", aSheetIndex);

            // Line 50 maps to sheet row 11, not row 10. The pairs here must stay the same as in
            // WriteRsv_19.
            ReadRsv_19_Line(aCells, aSheetIndex, 10, 4, 6);
            ReadRsv_19_Line(aCells, aSheetIndex, 20, 4, 7);
            ReadRsv_19_Line(aCells, aSheetIndex, 30, 4, 8);
            ReadRsv_19_Line(aCells, aSheetIndex, 40, 4, 9);
            ReadRsv_19_Line(aCells, aSheetIndex, 50, 4, 11);
        }

        /// <summary>
        /// Прочитать значения строки
        /// </summary>
        /// <param name="aCells"></param>
        /// <param name="aSheetIndex"></param>
        /// <param name="aArrayIndex"></param>
        /// <param name="aSheet"></param>
        /// <param name="aRow"></param>
        private void ReadRsv_19_Line(IKprCellsStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            // Array columns 1, 3, 4 and 5 come from sheet columns 3, 5, 6 and 7.
            Value19[aArrayIndex, 1] = aCells.GetNuDecimal(aSheet, aRow, 3, aSheetIndex);
            Value19[aArrayIndex, 3] = aCells.GetNuDecimal(aSheet, aRow, 5, aSheetIndex);
            Value19[aArrayIndex, 4] = aCells.GetNuDecimal(aSheet, aRow, 6, aSheetIndex);
            Value19[aArrayIndex, 5] = aCells.GetNuDecimal(aSheet, aRow, 7, aSheetIndex);
        }

        /// <summary>
        /// Вывести значения
        /// </summary>
        public void WriteRsv_19(StdReportDirectStorage aCells, int aSheetIndex)
        {
            // These header cells use "NN" where ReadRsv_19 reads with "00".
            aCells.SetValue("04NN01700002", Tariff19Code, aSheetIndex);
            aCells.SetValue("04NN01400002", ReasonCode, aSheetIndex);
            aCells.SetValue("04NN01600002", ClassCode, aSheetIndex);
            // AddRate is held as a fraction and written as a percentage. An AddRate of 0.085
            // becomes 8.5 before Normalize is applied.
            aCells.SetValue("04NN01600005", Stuff.Normalize(AddRate * 100), aSheetIndex);

            WriteRsv_19_Line(aCells, aSheetIndex, 10, 4, 6);
            WriteRsv_19_Line(aCells, aSheetIndex, 20, 4, 7);
            WriteRsv_19_Line(aCells, aSheetIndex, 30, 4, 8);
            WriteRsv_19_Line(aCells, aSheetIndex, 40, 4, 9);
            WriteRsv_19_Line(aCells, aSheetIndex, 50, 4, 11);
        }

        /// <summary>
        /// Вывести значения строки
        /// </summary>
        /// <param name="aCells"></param>
        /// <param name="aSheetIndex"></param>
        /// <param name="aArrayIndex"></param>
        /// <param name="aSheet"></param>
        /// <param name="aRow"></param>
        private void WriteRsv_19_Line(StdReportDirectStorage aCells, int aSheetIndex, int aArrayIndex, int aSheet, int aRow)
        {
            // Sheet 4, row 11, column 7 gives "04NN01100007".
            string code = aSheet.ToNumCode(2) + "NN" + aRow.ToNumCode(3) + "000";
            aCells.SetValue(code + "03", Value19[aArrayIndex, 1], aSheetIndex);
            aCells.SetValue(code + "05", Value19[aArrayIndex, 3], aSheetIndex);
            aCells.SetValue(code + "06", Value19[aArrayIndex, 4], aSheetIndex);
            aCells.SetValue(code + "07", Value19[aArrayIndex, 5], aSheetIndex);
        }

        /// <summary>
        /// Проставить ноль
        /// </summary>
        public void ZeroLine11(int aArrayIndex, bool aUse1=true, bool aUse2=true, bool aUse3=true, bool aUse4=true, bool aUse5=true)
        {
            // Each flag chooses one column to zero, and column 0 is never touched. A flag set to
            // false leaves that column as it was, including null. An index at or above the array's
            // row count throws IndexOutOfRangeException.
            if (aUse1) { Value11[aArrayIndex, 1] = 0; }
            if (aUse2) { Value11[aArrayIndex, 2] = 0; }
            if (aUse3) { Value11[aArrayIndex, 3] = 0; }
            if (aUse4) { Value11[aArrayIndex, 4] = 0; }
            if (aUse5) { Value11[aArrayIndex, 5] = 0; }
        }

        /// <summary>
        /// Проставить ноль
        /// </summary>
        public void ZeroLine14(int aArrayIndex, bool aUse1 = true, bool aUse2 = true, bool aUse3 = true, bool aUse4 = true, bool aUse5 = true)
        {
            // This works the same way as ZeroLine11, on the array for the general pension form.
            if (aUse1) { Value14[aArrayIndex, 1] = 0; }
            if (aUse2) { Value14[aArrayIndex, 2] = 0; }
            if (aUse3) { Value14[aArrayIndex, 3] = 0; }
            if (aUse4) { Value14[aArrayIndex, 4] = 0; }
            if (aUse5) { Value14[aArrayIndex, 5] = 0; }
        }

        /// <summary>
        /// Проставит ноль
        /// </summary>
        public void ZeroLine19(int aArrayIndex, bool aUse1 = true, bool aUse2 = true, bool aUse3 = true, bool aUse4 = true, bool aUse5 = true)
        {
            // This works the same way as ZeroLine11, on the array for the supplementary form.
            if (aUse1) { Value19[aArrayIndex, 1] = 0; }
            if (aUse2) { Value19[aArrayIndex, 2] = 0; }
            if (aUse3) { Value19[aArrayIndex, 3] = 0; }
            if (aUse4) { Value19[aArrayIndex, 4] = 0; }
            if (aUse5) { Value19[aArrayIndex, 5] = 0; }
        }

        /// <summary>
        /// Прибавить значения к строке
        /// </summary>
        /// <param name="aArrayIndex"></param>
        /// <param name="aVal1"></param>
        /// <param name="aVal2"></param>
        /// <param name="aVal3"></param>
        /// <param name="aVal4"></param>
        /// <param name="aVal5"></param>
        public void AddToLineRsv11(int aArrayIndex, decimal aVal1, decimal aVal2, decimal aVal3, decimal aVal4, decimal aVal5)
        {
            // A null cell counts as 0 through Denull, and every result is rounded to 2 places.
            // Adding 10.005 to null stores 10.00, because Math.Round uses banker's rounding by
            // default. Since the total is rounded after each addition, many small additions can
            // end up different from a single rounded total.
            Value11[aArrayIndex, 1] = RoundToCents(Value11[aArrayIndex, 1].Denull() + aVal1);
            Value11[aArrayIndex, 2] = RoundToCents(Value11[aArrayIndex, 2].Denull() + aVal2);
            Value11[aArrayIndex, 3] = RoundToCents(Value11[aArrayIndex, 3].Denull() + aVal3);
            Value11[aArrayIndex, 4] = RoundToCents(Value11[aArrayIndex, 4].Denull() + aVal4);
            Value11[aArrayIndex, 5] = RoundToCents(Value11[aArrayIndex, 5].Denull() + aVal5);
        } 

        /// <summary>
        /// Прибавить значения к строке
        /// </summary>
        /// <param name="aArrayIndex"></param>
        /// <param name="aVal1"></param>
        /// <param name="aVal2"></param>
        /// <param name="aVal3"></param>
        /// <param name="aVal4"></param>
        /// <param name="aVal5"></param>
        public void AddToLineRsv14(int aArrayIndex, decimal aVal1, decimal aVal2, decimal aVal3, decimal aVal4, decimal aVal5)
        {
            // This follows the same rules as AddToLineRsv11: null counts as 0 and each sum is
            // rounded to cents.
            Value14[aArrayIndex, 1] = RoundToCents(Value14[aArrayIndex, 1].Denull() + aVal1);
            Value14[aArrayIndex, 2] = RoundToCents(Value14[aArrayIndex, 2].Denull() + aVal2);
            Value14[aArrayIndex, 3] = RoundToCents(Value14[aArrayIndex, 3].Denull() + aVal3);
            Value14[aArrayIndex, 4] = RoundToCents(Value14[aArrayIndex, 4].Denull() + aVal4);
            Value14[aArrayIndex, 5] = RoundToCents(Value14[aArrayIndex, 5].Denull() + aVal5);
        }

        /// <summary>
        /// Прибавить значения к строке
        /// </summary>
        /// <param name="aArrayIndex"></param>
        /// <param name="aVal1"></param>
        /// <param name="aVal2"></param>
        /// <param name="aVal3"></param>
        /// <param name="aVal4"></param>
        /// <param name="aVal5"></param>
        public void AddToLineRsv19(int aArrayIndex, decimal aVal1, decimal aVal2, decimal aVal3, decimal aVal4, decimal aVal5)
        {
            // This follows the same rules as AddToLineRsv11: null counts as 0 and each sum is
            // rounded to cents.
            Value19[aArrayIndex, 1] = RoundToCents(Value19[aArrayIndex, 1].Denull() + aVal1);
            Value19[aArrayIndex, 2] = RoundToCents(Value19[aArrayIndex, 2].Denull() + aVal2);
            Value19[aArrayIndex, 3] = RoundToCents(Value19[aArrayIndex, 3].Denull() + aVal3);
            Value19[aArrayIndex, 4] = RoundToCents(Value19[aArrayIndex, 4].Denull() + aVal4);
            Value19[aArrayIndex, 5] = RoundToCents(Value19[aArrayIndex, 5].Denull() + aVal5);
        }

        /// <summary>
        /// Рассчитать итоговое значение первой колонки по строкам РСВ-1
        /// </summary>
        /// <param name="aArrayIndex"></param>
        /// <param name="aPrevRec"></param>
        public void CalcTotalColumns11(int aArrayIndex, CalcRec aPrevRec)
        {
            // Column 1 becomes the sum of columns 3, 4 and 5, and any value read or added into
            // column 1 is overwritten. Column 2 is not part of the sum. For 100.10, null and
            // 50.255, the result is 150.36, with nulls counted as 0.
            decimal curRes = RoundToCents(Value11[aArrayIndex, 3].Denull() + Value11[aArrayIndex, 4].Denull() + Value11[aArrayIndex, 5].Denull());
            // When there is a previous record, its column 1 is carried forward, so the total runs
            // across records. Records must be processed in order, and each previous record's
            // column 1 must already be computed, or the carried value is stale.
            if (aPrevRec != null)
            {
                // With a carried value of 200.00 and a current sum of 150.36, the stored total is
                // 350.36.
                Value11[aArrayIndex, 1] = RoundToCents(curRes + aPrevRec.Value11[aArrayIndex, 1].Denull());                
            }
            else
            {
                // With no previous record, the running total starts from this record's own sum.
                Value11[aArrayIndex, 1] = curRes;
            }
        }

        /// <summary>
        /// Рассчитать итоговое значение первой колонки по строкам РСВ-ОПС
        /// </summary>
        /// <param name="aArrayIndex"></param>
        /// <param name="aPrevRec"></param>
        public void CalcTotalColumns14(int aArrayIndex, CalcRec aPrevRec)
        {
            // This works the same way as CalcTotalColumns11: columns 3, 4 and 5 are summed, and
            // column 1 of the previous record is added when there is one.
            decimal curRes = RoundToCents(Value14[aArrayIndex, 3].Denull() + Value14[aArrayIndex, 4].Denull() + Value14[aArrayIndex, 5].Denull());
            if (aPrevRec != null)
            {
                Value14[aArrayIndex, 1] = RoundToCents(curRes + aPrevRec.Value14[aArrayIndex, 1].Denull());
            }
            else
            {
                Value14[aArrayIndex, 1] = curRes;
            }
        }

        /// <summary>
        /// Рассчитать итоговое значение первой колонки по строкам дополнительной формы РСВ-ОПС
        /// </summary>
        /// <param name="aArrayIndex"></param>
        /// <param name="aPrevRec"></param>
        public void CalcTotalColumns19(int aArrayIndex, CalcRec aPrevRec)
        {
            // This works the same way as CalcTotalColumns11, on the array for the supplementary
            // form.
            decimal curRes = RoundToCents(Value19[aArrayIndex, 3].Denull() + Value19[aArrayIndex, 4].Denull() + Value19[aArrayIndex, 5].Denull());
            if (aPrevRec != null)
            {
                Value19[aArrayIndex, 1] = RoundToCents(curRes + aPrevRec.Value19[aArrayIndex, 1].Denull());
            }
            else
            {
                Value19[aArrayIndex, 1] = curRes;
            }
        }

        /// <summary>
        /// Округлить функция до копеек
        /// </summary>
        /// <param name="aValue"></param>
        /// <returns></returns>
        private static decimal RoundToCents(decimal aValue)
        {
            // This rounds to 2 decimal places with MidpointRounding.ToEven, the default, so 0.125
            // becomes 0.12 and 0.135 becomes 0.14.
            return Math.Round(aValue, 2);
        }

    }
}
