/*
 * Runs the row-level checks for one table row against the Р.3.2 rules quoted in its messages, and
 * returns one message for each rule the row breaks. Verify_Ino_3 loads the row into the shared
 * _listOneRow field and copies each mapped column into a dictionary keyed by field number through
 * B2BaseFunctions.ListConformity_3_844. It then walks a fixed sequence of independent checks over
 * that dictionary. Simple checks test lengths, blanks, parsed numbers and dates in place, while
 * cross-section rules pass expression strings and the same dictionary to BigDataCheckup or
 * Calculate. Each failure becomes one CreateRowLog string aimed at the column mapped for the
 * offending field, and no check stops the later ones from running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Domain.BigData;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    /// <summary>
    /// Класс, описывающий контроль строки в Таблице с типом значения Num или Str
    /// </summary>
    public partial class B2BDVerifyRow
    {
        #region Р.2
        /// <summary>
        /// Returns an empty list when the row passes or is blank; otherwise it returns one message
        /// per failed rule, in the order the checks run. rowId selects the stored row through
        /// GetRow, while rowNum only feeds the display name and is passed on to every CreateRowLog
        /// call. Because the loaded row is kept in the instance field _listOneRow, each call
        /// replaces whatever an earlier call left there.
        /// </summary>
        public List<string> Verify_Ino_3(int rowId, int rowNum)
        {
            #region Инициализация
            // Only collects messages. A failed rule never throws here, so the caller decides what
            // to do with the list.
            List<string> errorLogs = new List<string>();

            // The row is stored in the shared field before any column value is read. A row with no
            // cells, or with only whitespace cells, returns the empty list at once and skips every
            // rule below.
            _listOneRow = GetRow(rowId);

            //проверка соответствия структуры - возможно, не совпадают данные формы и системы
            if (_listOneRow.Count == 0 || _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue)))
                return errorLogs;

            // Scratch variables shared by several checks. For example, taxRate also holds the
            // parsed field 10 in the column 140 calculation, and number holds field 7 from the
            // block near the end onward.
            decimal taxRate, income70, curRate, month, number, amount;
            // Targets for DateTime.TryParse, which reads dates using the current culture's
            // formats.
            DateTime date11_Ino, date6, date13;

            // The name shown in every message, derived from the display row number rather than
            // from the stored row id.
            string rowName = GetRowName(rowNum);

            // Maps field number to text. Later checks index it by field numbers 1 to 19 and 27, so
            // each of those must be a key of ListConformity_3_844, or the indexer throws
            // KeyNotFoundException.
            Dictionary<int, string> values = new Dictionary<int, string>();
            // Each pair maps a field number (Key) to the grid column that holds it (Value). The
            // same mapping is indexed again in every CreateRowLog call, so each error lands on
            // that field's column.
            foreach (KeyValuePair<int, int> pair in B2BaseFunctions.ListConformity_3_844)
            {
                // A missing value becomes an empty string, so the Length checks and string
                // comparisons below never meet null. An empty field therefore fails every
                // exact-length rule; for example, a blank field 18 has length 0, not 10.
                values[pair.Key] = GetColValue(pair.Value) ?? "";
            }


            #endregion

            #region Контроль
            //Если в Р.3.2 гр.070 значение 0 либо 99.99, то стр. с 080 по 140 не заполняются
            if (!string.IsNullOrWhiteSpace(values[2]))
            {
                // The 99.99 test is textual and the zero test is left to IsZeroValue, so a rate
                // typed as 99.990 does not take this branch. The block only runs when field 2 is
                // filled.
                if (values[7] == "99.99" || B2KeyBindingContainer.IsZeroValue(values[7]))
                {
                    // Fields 8, 11 and 13 must be blank, while fields 9, 10, 12 and 14 only need
                    // to pass IsZeroValue. Any single offender produces exactly one message.
                    if (!string.IsNullOrWhiteSpace(values[8]) || !string.IsNullOrWhiteSpace(values[11]) || !string.IsNullOrWhiteSpace(values[13]) ||
                        !B2KeyBindingContainer.IsZeroValue(values[9]) || !B2KeyBindingContainer.IsZeroValue(values[10]) ||
                        !B2KeyBindingContainer.IsZeroValue(values[12]) || !B2KeyBindingContainer.IsZeroValue(values[14]))
                    {
                        // The message is attached to the column of field 8, whichever of the
                        // listed fields caused it.
                        errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[8],
                            "Если в Р.3.2 гр.070 значение 0 либо 99.99, то стр. с 080 по 140 не заполняются", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                    }
                }
            }
            //Порядковый номер дохода обязателен к заполнению
            if (!string.IsNullOrWhiteSpace(values[2]) && string.IsNullOrWhiteSpace(values[1]))
            {
                // Field 1 is required only once field 2 is filled. This gating on field 2 recurs
                // in most of the checks that follow.
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[8],
                    "В гр.010 \"Порядковый номер дохода\" обязателен к заполнению", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            //Длина кодов из справочников
            if (!string.IsNullOrWhiteSpace(values[2]) && values[2].Length != 2)
            {
                // Field 2 must be exactly two characters: "1" or "001" fails, and any two
                // characters pass, because no lookup against a directory is made here.
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[2],
                    "В стр.020 \"Код дохода\" должен содержать 2 символа и заполняться из Справочника", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            // Field 3 is optional at this point: a blank value skips the five-character rule.
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[3]) && values[3].Length != 5)
            {
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[3],
                    "В стр.030 \"Символ дохода\" должен содержать 5 символа и заполняться из Справочника", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            // Unlike field 3, field 5 may not be blank. An empty string has length 0 and is logged
            // against field 5's column.
            if (!string.IsNullOrWhiteSpace(values[2]) && values[5].Length != 3)
            {
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[5],
                    "В стр.020 \"Код дохода\" должен содержать 2 символа и заполняться из Справочника", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            if (!string.IsNullOrWhiteSpace(values[2]) && string.IsNullOrWhiteSpace(values[6]))
            {
                // Field 6 must be present for any row with field 2 filled. Its date value is
                // checked separately further down.
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[6],
                    "В гр.060 значение \"Дата выплаты дохода\" обязательно к заполнению", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            // Field 15 must be exactly two characters, so a blank field 15 is also reported.
            if (!string.IsNullOrWhiteSpace(values[2]) && values[15].Length != 2)
            {
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[15],
                    "В стр.150 \"Код фактического права на доход\" должен содержать 2 символа и заполняться из Справочника", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            //Длина текстовых полей
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[16]) && values[16].Length > 1000)
            {
                // Blank text passes. Only values longer than 1000 characters are reported; a
                // length of exactly 1000 passes.
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[16],
                    "В стр.160 значение \"Основание применения пониженной ставки налога или освобождения от исчисления и удержания налога\" не должно превышать 1000 символов", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[17]) && values[17].Length > 1000)
            {
                // The same limit applied to field 17, the issuer name used by the three checks
                // that follow.
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[17],
                    "В стр.160 значение \"Наименование российской организации - эмитента эмиссионных ценных бумаг\" не должно превышать 1000 символов", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            //Данные эмитента заполняются вместе
            if (!string.IsNullOrWhiteSpace(values[2]))
            {
                // Fields 17, 18 and 19 form a group: once either of the other two is filled, the
                // checked one must be valid. Each of the three blocks tests a different member of
                // the group.
                if (!string.IsNullOrWhiteSpace(values[18]) || !string.IsNullOrWhiteSpace(values[19]))
                {
                    // Only emptiness is tested for field 17; its length limit is the earlier
                    // check.
                    if (string.IsNullOrWhiteSpace(values[17]))
                    {
                        errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[17],
                            "В стр.170 значение \"Наименование российской организации - эмитента эмиссионных ценных бумаг\" должно быть заполнено", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(values[2]))
            {
                if (!string.IsNullOrWhiteSpace(values[17]) || !string.IsNullOrWhiteSpace(values[19]))
                {
                    // The length must be exactly 10. So field 17 or 19 filled with field 18 blank
                    // is reported, because the blank gives length 0.
                    if (values[18].Length != 10)
                    {
                        errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[18],
                            "В стр.180 значение \"ИНН российской организации - эмитента эмиссионных ценных бумаг\" должно быть заполнено и содержать 10 символов", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(values[2]))
            {
                if (!string.IsNullOrWhiteSpace(values[17]) || !string.IsNullOrWhiteSpace(values[18]))
                {
                    // Field 19 must be exactly nine characters under the same condition. The
                    // characters themselves are not inspected.
                    if (values[19].Length != 9)
                    {
                        errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[19],
                            "В стр.190 значение \"КПП российской организации - эмитента эмиссионных ценных бумаг\" должно быть заполнено и содержать 9 символов", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                    }
                }
            }

            // The rule is written as expressions that name row fields as 0200022xxx followed by a
            // two-digit field number. The same prefix is passed as the last argument of
            // BigDataCheckup, together with the values dictionary. Names such as $LZ4 are not
            // fields of this row.
            string formula = "IFEMPTY(0200022xxx02;0;IFMORE(LISTCOUNT(LISTJOIN(LISTSELECTROWS($LZ4;1;0200022xxx28;2;0200022xxx01;3;#2);LISTSELECTROWS($LZ4;1;0200022xxx28;2;0200022xxx01;3;#4)));0;IFEQUAL(SUM(IFEQUAL(0200022xxx07;0.00;0;IFEQUAL(0200022xxx07;EQUAL(99.99);0;1));IFEMPTY(0200022xxx08;0;1);0200022xxx09;0200022xxx10;IFEMPTY(0200022xxx11;0;1);0200022xxx12;IFEMPTY(0200022xxx13;0;1);0200022xxx14;IFEMPTY(0200022xxx16;0;1));0;0;1);0))";
            string operandLeftRowCombo = "SUM(IFEQUAL(0200022xxx07;0.00;0;IFEQUAL(0200022xxx07;EQUAL(99.99);0;1));IFEMPTY(0200022xxx08;0;1);0200022xxx09;0200022xxx10;IFEMPTY(0200022xxx11;0;1);0200022xxx12;IFEMPTY(0200022xxx13;0;1);0200022xxx14;IFEMPTY(0200022xxx16;0;1))";
            string operandRight = "EQUAL(0)";
            string explanation = "Если в Р.3.3 в стр.020 по Уникальному номеру и Порядковому номеру дохода, совпадающему с данными из Р.3.2, указано значение 2 или 4, то в Р.3.2 стр. с 070 по 140, и стр.160 не заполняются";

            // A false result from BigDataCheckup counts as a broken rule and adds the message; a
            // true result adds nothing.
            if (!BigDataCheckup(formula, operandLeftRowCombo, operandRight, Signs.Equally, values, "0200022XXX"))
            {
                // Reported on field 7's column, although the rule spans fields 7 to 14 and 16.
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[7],
                    explanation, rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            // The four strings are reassigned for each rule, so every BigDataCheckup call receives
            // the values set just before it.
            formula = "IFEMPTY(0200022xxx02;0;IFMORE(LISTCOUNT(LISTJOIN(LISTSELECTROWS($LZ16;1;0200022xxx28;2;#1);LISTSELECTROWS($LZ16;1;0200022xxx28;2;#3)));0;1;0))";
            operandLeftRowCombo = "IFEMPTY(0200022xxx03;0;1)";
            operandRight = "0";
            explanation = "Если в Р.3.1 в стр.010 значение \"Признак получателя дохода\" указано 1 или 3, то в Р.3.2 значение гр.030 обязательно к заполнению";

            // This rule uses Signs.NotEqually, unlike the Equally comparison of the other
            // expression rules.
            if (!BigDataCheckup(formula, operandLeftRowCombo, operandRight, Signs.NotEqually, values, "0200022XXX"))
            {
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[3],
                    explanation, rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }

            //104.	Если в Р.3.2 в гр.070 значение 0 либо 99.99, то гр.100 не заполняется
            //20.	В Р.3.2 гр.100 = гр.040 * гр.070 /100. Если ставка налога = 0 или 99.99, то гр.100 = 0
            if (string.IsNullOrWhiteSpace(values[9]))
            {
                // This check only runs when field 9 is blank. The expected value of field 10 stays
                // 0 when the rate is 0 or 99.99, or when the rate or field 4 cannot be parsed.
                decimal sum100 = 0;
                decimal sumActual100 = 0;

                // Both fields must parse with the current culture. Example: rate 15 and field 4 =
                // 1000.55 with field 5 = 840 give 15 × 1000.55 / 100 = 150.0825, which is passed
                // to RoundRuss with 2 digits. Field 5 values 643 and 392 ask RoundRuss for 0
                // digits instead.
                if (values[7] != "99.99" && !B2KeyBindingContainer.IsZeroValue(values[7]) &&
                    decimal.TryParse(values[7], out taxRate) &&
                    decimal.TryParse(values[4], out income70))
                {
                    //100 = 040*070/100
                    sum100 =
                        B2BaseFunctions.RoundRuss(taxRate * income70 / 100, (values[5] == "643" ? 0 :
                                                                              (values[5] == "392" ? 0 : 2)));
                }
                // decimal.TryParse leaves 0 in sumActual100 when field 10 is blank or not a
                // number. So a blank field 10 matches an expected 0.
                decimal.TryParse(values[10], out sumActual100);

                // The comparison is exact after rounding: an expected 150.08 matches an entered
                // 150.08, but not 150.1.
                if (sum100 != sumActual100)
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[10],
                        "В Р.3.2 гр.100 = гр.040 * гр.070 /100. Если ставка налога = 0 или 99.99, то гр.100 = 0", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }

            // 32.	В Р.3.2 гр.140 = гр.100 * гр.120, округленному до целого значения
            // (если доход в валюте РФ, то гр.140 = гр.100) 
            decimal sum140 = 0;
            // Both stay 0 for rates of 0 or 99.99, so field 14 must then be 0, blank or
            // unparsable. Unlike the column 100 check, this one depends on neither field 9 nor
            // field 2.
            decimal sumActual140 = 0;


            // For field 5 values listed in _masRubList the rounded field 10 is expected; any other
            // field 5 value takes the conversion branch.
            if (values[7] != "99.99" && !B2KeyBindingContainer.IsZeroValue(values[7]))
            {
                if (_masRubList.Contains(values[5]))
                {
                    // Here taxRate holds field 10, not the rate.
                    if (decimal.TryParse(values[10], out taxRate)) { sum140 = B2BaseFunctions.RoundRuss(taxRate); }
                }
                else
                {
                    // Nothing is expected, so sum140 stays 0, when field 10 or field 12 cannot be
                    // parsed.
                    if (decimal.TryParse(values[10], out taxRate) && decimal.TryParse(values[12], out curRate))
                    {
                        // Field 27 divides the product. A blank, unparsable or zero field 27
                        // becomes 1, which avoids a DivideByZeroException. Example: field 10 =
                        // 150.08, field 12 = 90.5 and a blank field 27 give 150.08 × 90.5 / 1 =
                        // 13582.24 before RoundRuss.
                        if (!decimal.TryParse(values[27], out month) || month == 0) { month = 1; }
                        //140 = (100 * 120) / 27
                        sum140 = B2BaseFunctions.RoundRuss(taxRate * curRate / month);
                    }
                }
            }
            // A blank or non-numeric field 14 counts as 0.
            decimal.TryParse(values[14], out sumActual140);

            if (sum140 != sumActual140)
            {
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[14],
                    "В Р.3.2 гр.140 = гр.100 * гр.120, округленному до целого значения (если доход в валюте РФ, то гр.140 = гр.100)", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }

            //140.	В Р.3.2 гр. 110 "Срок уплаты налога" не должен быть раньше начала периода, за который заполнен Раздел 3
            if (!string.IsNullOrWhiteSpace(values[11]))
            {
                // An unparsable field 11 is reported with the same message as an early date. The
                // lower bound is _rp.PeriodStart, and a date equal to it passes.
                if (!DateTime.TryParse(values[11], out date11_Ino) || date11_Ino < _rp.PeriodStart)
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[11],
                        "В Р.3.2 гр. 110 \"Срок уплаты налога\" не должен быть раньше начала периода, за который заполнен Раздел 3", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            //67.	В Р.3.2 в гр.060 значение "Дата выплаты дохода" должно быть меньше либо равно даты окончания отчетного периода
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[6]))
            {
                // A field 6 that is unparsable or later than _rp.PeriodEnd is reported; a date
                // equal to the end passes.
                if (!DateTime.TryParse(values[6], out date6) || date6 > _rp.PeriodEnd)
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[6],
                        "В Р.3.2 в гр.060 значение \"Дата выплаты дохода\" должно быть меньше либо равно даты окончания отчетного периода", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            //68.	В Р.3.2 в гр.060 значение "Дата выплаты дохода" не должно быть раньше начала отчетного периода
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[6])
                && values[5] != "643")
            {
                // The start-of-period test is split by field 5. Values other than 643 get a
                // message with an added note saying it may be ignored, while 643 gets the plain
                // message; the test itself is the same in both blocks.
                if (!DateTime.TryParse(values[6], out date6) || date6 < _rp.PeriodStart)
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[6],
                        "В Р.3.2 в гр.060 значение \"Дата выплаты дохода\" не должно быть раньше начала отчетного периода." + Environment.NewLine + "Если данный доход был указан в прошлом периоде, но налог не был уплачен в связи с истечением срока уплаты налога за пределами прошлого отчетного периода, то он может присутствовать в текущем периоде, и предупреждение можно проигнорировать.", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            //69.	В Р.3.2 в гр.060 значение "Дата выплаты дохода" не должно быть раньше начала отчетного периода (для доходов в непрерывной ден. форме)
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[6])
                && values[5] == "643")
            {
                if (!DateTime.TryParse(values[6], out date6) || date6 < _rp.PeriodStart)
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[6],
                        "В Р.3.2 в гр.060 значение \"Дата выплаты дохода\" не должно быть раньше начала отчетного периода.", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            //84.	Для кодов дохода 01, 02, 03, 04, 05 ставка в Р.3.2 гр.070 должна быть равна 15%.
            //Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[7]))
            {
                // From here the rate checks come in pairs for each group of field 2 codes. The
                // first block of a pair flags a rate below the group's standard, or the exact text
                // "99.99", when field 16 is blank. The second flags a rate above the standard
                // other than "99.99".
                bool flag1 = false;
                // Codes must match exactly as two-character strings, so "1" is not treated as
                // "01".
                if (new List<string>() { "01", "02", "03", "04", "05" }.Contains(values[2]))
                {
                    number = 0;
                    // An unparsable rate skips the rule without a message.
                    if (decimal.TryParse(values[7], out number))
                    {
                        // Example: rate 13 with a blank field 16 sets the flag. Rate 15 or above
                        // does not, except the text "99.99" handled next, since 99.99 is above 15.
                        if (number < 15 && string.IsNullOrWhiteSpace(values[16]))
                        {
                            flag1 = true;
                        }
                        else if (values[7] == "99.99" && string.IsNullOrWhiteSpace(values[16]))
                        {
                            flag1 = true;
                        }
                    }
                }
                // Logged against field 16's column, since filling field 16 clears this rule.
                if (flag1 && string.IsNullOrWhiteSpace(values[16]))
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[16],
                        "Для кодов дохода 01, 02, 03, 04, 05 ставка в Р.3.2 гр.070 должна быть равна 15%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            //85.	Для кодов дохода 01, 02, 03, 04, 05 ставка в Р.3.2 гр.070 должна быть равна 15%.
            //Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[7]))
            {
                bool flag1 = false;
                if (new List<string>() { "01", "02", "03", "04", "05" }.Contains(values[2]))
                {
                    number = 0;
                    if (decimal.TryParse(values[7], out number))
                    {
                        // Example: rate 18 sets the flag and is logged against field 7, rate 15
                        // passes, and "99.99" is left to the previous block. A filled field 16
                        // does not excuse a rate above 15.
                        if (number > 15 && values[7] != "99.99") { flag1 = true; }
                        if (flag1 && number >= 15)
                        {
                            errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[7],
                                "Для кодов дохода 01, 02, 03, 04, 05 ставка в Р.3.2 гр.070 должна быть равна 15%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                        }
                    }
                }
            }
            //86.	Для кодов дохода 06, 07, 08 ставка в Р.3.2 гр.070 должна быть равна 30%.
            //Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[7]))
            {
                bool flag1 = false;
                if (new List<string>() { "06", "07", "08" }.Contains(values[2]))
                {
                    number = 0;
                    if (decimal.TryParse(values[7], out number))
                    {
                        // The 30% group: for example, rate 25 with a blank field 16 sets the flag,
                        // and 99.99 reaches the else branch.
                        if (number < 30 && string.IsNullOrWhiteSpace(values[16]))
                        {
                            flag1 = true;
                        }
                        else if (values[7] == "99.99" && string.IsNullOrWhiteSpace(values[16]))
                        {
                            flag1 = true;
                        }
                    }
                }
                if (flag1 && string.IsNullOrWhiteSpace(values[16]))
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[16],
                        "Для кодов дохода 06, 07, 08 ставка в Р.3.2 гр.070 должна быть равна 30%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            //87.	Для кодов дохода 06, 07, 08 ставка в Р.3.2 гр.070 должна быть равна 30%.
            //Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[7]))
            {
                bool flag1 = false;
                if (new List<string>() { "06", "07", "08" }.Contains(values[2]))
                {
                    number = 0;
                    if (decimal.TryParse(values[7], out number))
                    {
                        // Example: rate 35 is reported whether or not field 16 is filled.
                        if (number > 30 && values[7] != "99.99") { flag1 = true; }
                        if (flag1 && number >= 30)
                        {
                            errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[7],
                                "Для кодов дохода 06, 07, 08 ставка в Р.3.2 гр.070 должна быть равна 30%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                        }
                    }
                }
            }
            //88.	Для кодов дохода 09, 11, 12, 13, 18, 26, 27, 28 ставка в Р.3.2 гр.070 должна быть равна 20%.
            //Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !B2KeyBindingContainer.IsZeroValue(values[7]))
            {
                // This block is guarded by IsZeroValue on field 7 rather than by a blank test. A
                // blank rate still cannot log, because decimal.TryParse fails on it. Its message
                // goes to field 7's column, not field 16's.
                bool flag1 = false;
                if (new List<string>() { "09", "11", "12", "13", "18", "26", "27", "28" }.Contains(values[2]))
                {
                    number = 0;
                    if (decimal.TryParse(values[7], out number))
                    {
                        // Example: rate 13 with a blank field 16 is flagged; rate 20 passes.
                        if (number < 20 && string.IsNullOrWhiteSpace(values[16]))
                        {
                            flag1 = true;
                        }
                        else if (values[7] == "99.99" && string.IsNullOrWhiteSpace(values[16]))
                        {
                            flag1 = true;
                        }
                    }
                }
                if (flag1 && string.IsNullOrWhiteSpace(values[16]))
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[7],
                        "Для кодов дохода 09, 11, 12, 13, 18, 26, 27, 28 ставка в Р.3.2 гр.070 должна быть равна 20%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            //89.	Для кодов дохода 09, 11, 12, 13, 18, 26, 27, 28 ставка в Р.3.2 гр.070 должна быть равна 20%.
            //Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[7]))
            {
                bool flag1 = false;
                if (new List<string>() { "09", "11", "12", "13", "18", "26", "27", "28" }.Contains(values[2]))
                {
                    number = 0;
                    if (decimal.TryParse(values[7], out number))
                    {
                        // Example: rate 25 is reported against field 7.
                        if (number > 20 && values[7] != "99.99") { flag1 = true; }
                        if (flag1 && number >= 20)
                        {
                            errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[7],
                                "Для кодов дохода 09, 11, 12, 13, 18, 26, 27, 28 ставка в Р.3.2 гр.070 должна быть равна 20%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                        }
                    }
                }
            }
            //90.	Для кода дохода 22 ставка в Р.3.2 гр.070 должна быть равна 10%.
            //Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[7]))
            {
                bool flag1 = false;
                // Code 22 alone, with a 10% standard. Rate 5 with a blank field 16 is flagged, and
                // 99.99 reaches the else branch because it is above 10.
                if (new List<string>() { "22" }.Contains(values[2]))
                {
                    number = 0;
                    if (decimal.TryParse(values[7], out number))
                    {
                        if (number < 10 && string.IsNullOrWhiteSpace(values[16]))
                        {
                            flag1 = true;
                        }
                        else if (values[7] == "99.99" && string.IsNullOrWhiteSpace(values[16]))
                        {
                            flag1 = true;
                        }
                    }
                }
                if (flag1 && string.IsNullOrWhiteSpace(values[16]))
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[7],
                        "Для кода дохода 22 ставка в Р.3.2 гр.070 должна быть равна 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            //91.	Для кода дохода 22 ставка в Р.3.2 гр.070 должна быть равна 10%.
            //Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[7]))
            {
                bool flag1 = false;
                if (new List<string>() { "22" }.Contains(values[2]))
                {
                    number = 0;
                    if (decimal.TryParse(values[7], out number))
                    {
                        // Example: rate 13 is reported.
                        if (number > 10 && values[7] != "99.99") { flag1 = true; }
                        if (flag1)
                        {
                            errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[7],
                                "Для кода дохода 22 ставка в Р.3.2 гр.070 должна быть равна 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                        }
                    }
                }
            }
            //92.	Для кодов дохода 19, 20, 21 ставка в Р.3.2 гр.070 должна быть равна 20% или 10%.
            //Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[7]))
            {
                bool flag1 = false;
                // Codes 19, 20 and 21 accept two standard rates, so this first block only reacts
                // to the exact text "99.99" with field 16 blank.
                if (new List<string>() { "19", "20", "21" }.Contains(values[2]))
                {
                    number = 0;
                    if (decimal.TryParse(values[7], out number))
                    {
                        if (values[7] == "99.99" && string.IsNullOrWhiteSpace(values[16]))
                        {
                            flag1 = true;
                        }
                    }
                }
                if (flag1 && string.IsNullOrWhiteSpace(values[16]))
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[16],
                        "Для кодов дохода 19, 20, 21 ставка в Р.3.2 гр.070 должна быть равна 20% или 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            //93.	Для кодов дохода 19, 20, 21 ставка в Р.3.2 гр.070 должна быть равна 20% или 10%.
            //Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[7]))
            {
                bool flag1 = false;
                if (new List<string>() { "19", "20", "21" }.Contains(values[2]))
                {
                    number = 0;
                    if (decimal.TryParse(values[7], out number))
                    {
                        // Because 99.99 is above 20, this fires on the same input as the previous
                        // block, but it logs against field 7 instead of field 16.
                        if (number > 20 && values[7] == "99.99" && string.IsNullOrWhiteSpace(values[16])) { flag1 = true; }
                        if (flag1)
                        {
                            errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[7],
                                "Для кодов дохода 19, 20, 21 ставка в Р.3.2 гр.070 должна быть равна 20% или 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                        }
                    }
                }
            }
            //94.	Для кодов дохода 19, 20, 21 ставка в Р.3.2 гр.070 должна быть равна 20% или 10%.
            //Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[7]))
            {
                bool flag1 = false;
                if (new List<string>() { "19", "20", "21" }.Contains(values[2]))
                {
                    number = 0;
                    if (decimal.TryParse(values[7], out number))
                    {
                        // A rate below 20 other than 10, or equal to 99.99, requires 160 to
                        // be filled in.
                        if ((number < 20 && number != 10) || values[7] == "99.99") { flag1 = true; }
                        // Logged against field 16. For example, 15 with a blank field 16 is
                        // reported, while 10 and 20 never are.
                        if (flag1 && string.IsNullOrWhiteSpace(values[16]))
                        {
                            errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[16],
                                "Для кодов дохода 19, 20, 21 ставка в Р.3.2 гр.070 должна быть равна 10% или 20%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                        }
                    }
                }
            }
            //95.	Для кодов дохода 19, 20, 21 ставка в Р.3.2 гр.070 должна быть равна 20% или 10%.
            //Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[7]))
            {
                bool flag1 = false;
                if (new List<string>() { "19", "20", "21" }.Contains(values[2]))
                {
                    number = 0;
                    if (decimal.TryParse(values[7], out number))
                    {
                        // Example: rate 25 is reported. The text "99.99" is excluded here because
                        // the earlier blocks handle it.
                        if (number > 20 && values[7] != "99.99") { flag1 = true; }
                        if (flag1)
                        {
                            errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[7],
                                "Для кодов дохода 19, 20, 21 ставка в Р.3.2 гр.070 должна быть равна 20% или 10%.", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                        }
                    }
                }
            }
            //96.	Для кодов дохода 10, 14, 15, 16, 17, 23, 24, 25 ставка в Р.3.2 гр.070 если указано значение 99.99,
            //то должна быть заполнена стр.160
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[7]))
            {
                bool flag1 = false;
                // No standard rate is checked for these codes. The rate is not parsed, and only
                // the exact text "99.99" with a blank field 16 is reported.
                if (new List<string>() { "10", "14", "15", "16", "17", "23", "24", "25" }.Contains(values[2]))
                {
                    if (values[7] == "99.99" && string.IsNullOrWhiteSpace(values[16])) { flag1 = true; }
                    if (flag1)
                    {
                        errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[7],
                            "Для кодов дохода 10, 14, 15, 16, 17, 23, 24, 25 ставка в Р.3.2 гр.070 если указано значение 99.99, то должна быть заполнена стр.160", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                    }
                }
            }
            //31.	В Р.3.2 в гр.080 значение "Дата исчисления (удержания) налога налоговым агентом" не равно значению гр.060 "Дата выплаты дохода".
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[8]) && values[8] != values[6])
            {
                // Fields 8 and 6 are compared as raw text, so the same date written in two formats
                // is still reported. A blank field 8 skips the rule.
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[8],
                    "В Р.3.2 в гр.080 значение \"Дата исчисления (удержания) налога налоговым агентом\" не равно значению гр.060 \"Дата выплаты дохода\".", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            //1.	В Р.3.2 в гр.130 значение "Дата перечисления налога в бюджет" не должно быть меньше значения гр.060 "Дата выплаты дохода".
            if (!string.IsNullOrWhiteSpace(values[2]) && !string.IsNullOrWhiteSpace(values[13]))
            {
                // Both dates must parse, and either failing counts as a violation; equal dates
                // pass. The rule runs only when field 13 is filled.
                if (!DateTime.TryParse(values[13], out date13) || !DateTime.TryParse(values[6], out date6) || date13 < date6)
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[13],
                        "В Р.3.2 в гр.130 значение \"Дата перечисления налога в бюджет\" не должно быть меньше значения гр.060 \"Дата выплаты дохода\".", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            //37.	Указанный в Р.3.2 в гр.001 "Уникальный номер" должен быть отражен в Р.3.1
            formula = "IFEMPTY(0200022xxx28;0;1)";
            // The left count reads list $LZ7 and the right count reads $LZ16, each narrowed by
            // field 28. The rule fails when BigDataCheckup returns false for their equality.
            operandLeftRowCombo = "LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ7;8);1;0200022xxx28))";
            operandRight = "LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1);1;0200022xxx28))";
            explanation = "Указанный в Р.3.2 в гр.001 \"Уникальный номер\" должен быть отражен в Р.3.1";

            if (!BigDataCheckup(formula, operandLeftRowCombo, operandRight, Signs.Equally, values, "0200022XXX"))
            {
                // Reported on the column mapped for field 28, a field that is not otherwise read
                // from values in this method.
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[28],
                    explanation, rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            //38.	Значения по соответствующему сроку уплаты, указанные в Р.3.2 должны быть отражены в Разделе 1.
            formula = "IFEQUAL(UTOCH;0;IFEMPTY(0200022xxx11;0;1);IFEMPTY(0200022xxx11;0;IFMORE(LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1;3);1;0200022xxx28;2;#1));0;IFMORE(0200022xxx04;0;1;0);1)))";
            operandLeftRowCombo = "LISTCOUNT(LISTSELECTROWS($PR1;1;Decode(0200022xxx02;#10;ListKBK(676);#01;ListKBK(674);#02;ListKBK(674);#03;ListKBK(674);#04;ListKBK(674);#05;ListKBK(674);ListKBK(672));2;0200022xxx11))";
            operandRight = "EQUAL(1)";
            explanation = "Значения по соответствующему сроку уплаты, указанные в Р.3.2 должны быть отражены в Разделе 1.";

            if (!BigDataCheckup(formula, operandLeftRowCombo, operandRight, Signs.Equally, values, "0200022XXX"))
            {
                // Logged against field 11, the field this rule is keyed on.
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[11],
                    explanation, rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            //65.	В  Р.3.2 в гр.040 значение "Сумма дохода до удержания налога" должно быть больше 0.(при условии, что  в Р.3.3 в стр.020 по Уникальному 
            //номеру и Порядковому номеру дохода, совпадающему с данными из Р.3.2, не указано значение 2-4 . Если указано значение 2, 3, 4, то в строке 160
            //Р.3.2 указывается значение 0, в стр. 070-140 не заполняются.)?) При подаче корректировки в случае если выплата дохода была в прошлом периоде (дата выплаты за предыдущий период , 
            //то в полях 040, 100, 120-140 может быть нулевое значение. При этом сумма исчисленного и удержанного налога не будет равна сумме фактически перечисленного
            string cirumstance = "IFMORE(LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1;3);1;0200022xxx28;2;#1));0;0;IFMORE(0200022xxx04;0.00;0;1))";
            // Calculate returns the expression result as text, and the code treats only "1" as
            // meaning the rule applies.
            string value = Calculate(cirumstance, values, "0200022XXX");
            // The whole field 4 check is skipped unless _calc.Bp.Bf.IsExist300 is true.
            if (_calc.Bp.Bf.IsExist300)
            {
                // A first filing (CorrectionNumber 0) requires field 4 to parse and be above 0, so
                // 0 or a blank is reported. For a correction the expression result decides
                // instead, so a zero amount can pass there.
                if ((_rp.CorrectionNumber == 0 && (!decimal.TryParse(values[4], out number) || number <= 0)) ||
                    (_rp.CorrectionNumber > 0 && !string.IsNullOrWhiteSpace(value) && value == "1"))
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[4],
                        "В Р.3.2 в гр.040 значение \"Сумма дохода до удержания налога\" должно быть больше 0.", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            //Блок из Р2 - копия для Р4.
            if (!decimal.TryParse(values[7], out number)) { number = 0; }
            // From here field 7 is compared as a number, so "99.990" equals 99.99m, unlike the
            // text comparisons above. A blank or unparsable rate becomes 0 and skips these rules,
            // and none of these checks looks at field 2.
            if (number != 0 && number != 99.99m && string.IsNullOrWhiteSpace(values[8]))
            {
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[8],
                    "Если в Р.3.2 гр.070 не равно 0 и не равно 99.99, то гр.080 должна быть заполнена.", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            // Same condition as the field 8 rule, applied to field 11.
            if (number != 0 && number != 99.99m && string.IsNullOrWhiteSpace(values[11]))
            {
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[11],
                    "Если в Р.3.2 гр.070 не равно 0 и не равно 99.99, то гр.110 должна быть заполнена.", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            // Evaluated here for the field 10 rule, and the identical expression is evaluated
            // again before the field 14 rule.
            cirumstance =
                "IFMORE(LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1;3);1;0200022xxx28;2;#1));0;0;IFEQUAL(0200022xxx07;0.00;0;IFEQUAL(0200022xxx07;EQUAL(99.99);0;IFEQUAL(0200022xxx05;EQUAL(#643);0;1))))";
            value = Calculate(cirumstance, values, "0200022XXX");
            // First filings decide from the parsed rate and field 5; corrections use the
            // expression result. Example: correction 0, rate 15, field 5 = 840 and field 10 = 0 is
            // reported.
            if ((_rp.CorrectionNumber == 0 && number != 0 && number != 99.99m && values[5] != "643") || (_rp.CorrectionNumber > 0 && !string.IsNullOrWhiteSpace(value) && value == "1"))
            {
                if (!decimal.TryParse(values[10], out amount) || amount <= 0)
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[10],
                        "Если в Р.3.2 гр.070 не равно 0 и не равно 99.99, а гр.050 не равна 643, то значение гр.100 должно быть больше 0.", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            // Field 12 has no correction branch. It must exceed 0 whenever the rate is neither 0
            // nor 99.99 and field 5 is not 643, whatever CorrectionNumber is.
            if (number != 0 && number != 99.99m && values[5] != "643")
            {
                if (!decimal.TryParse(values[12], out amount) || amount <= 0)
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[12],
                        "Если в Р.3.2 гр.070 не равно 0 и не равно 99.99, а гр.050 не равна 643, то значение гр.120 должно быть больше 0.", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            cirumstance =
                "IFMORE(LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1;3);1;0200022xxx28;2;#1));0;0;IFEQUAL(0200022xxx07;0.00;0;IFEQUAL(0200022xxx07;EQUAL(99.99);0;IFEQUAL(0200022xxx05;EQUAL(#643);0;1))))";
            value = Calculate(cirumstance, values, "0200022XXX");
            if ((_rp.CorrectionNumber == 0 && number != 0 && number != 99.99m && values[5] != "643") || (_rp.CorrectionNumber > 0 && !string.IsNullOrWhiteSpace(value) && value == "1"))
            {
                // Field 14 must parse and exceed 0 under the same condition used for field 10.
                if (!decimal.TryParse(values[14], out amount) || amount <= 0)
                {
                    errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[14],
                        "Если в Р.3.2 гр.070 не равно 0 и не равно 99.99, а гр.050 не равна 643, то значение гр.140 должно быть больше 0.", rowNum, 0, 0, ErrorLevelEnum.Unknown));
                }
            }
            // Only the presence of field 13 is required here; its order against field 6 was
            // checked earlier.
            if (number != 0 && number != 99.99m && values[5] != "643" && string.IsNullOrWhiteSpace(values[13]))
            {
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[13],
                    "Если в Р.3.2 гр.070 не равно 0 и не равно 99.99, а гр.050 не равна 643, то 130 должна быть заполнена.", rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            // The condition reads field 15, whose length an earlier check already constrains. The
            // operands compare field 28 with an expression over $PR4 narrowed by field 28.
            formula = "IFEQUAL(0200022xxx15;#02,03;1;0)";
            operandLeftRowCombo = "EQUAL(0200022xxx28)";
            operandRight = "ListData(LISTSELECTROWS($PR4;1;0200022xxx28);1;1)";
            explanation = "Если для Уникального номера Р.3.2 гр.150 = 02 или 03, то в Р.3.3 для аналогичного Уникального номера должны быть заполнены гр. 080, 090 (или 120), или гр. 150, 220.";

            if (!BigDataCheckup(formula, operandLeftRowCombo, operandRight, Signs.Equally, values, "0200022XXX"))
            {
                // Logged on field 15's column.
                errorLogs.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_3_844[15],
                    explanation, rowNum, 0, 0, ErrorLevelEnum.Unknown));
            }
            #endregion

            // The list keeps the order in which the checks ran. One column can appear more than
            // once; for example, field 7 can be reported by two rate blocks.
            return errorLogs;
        }
        #endregion
    }
}
