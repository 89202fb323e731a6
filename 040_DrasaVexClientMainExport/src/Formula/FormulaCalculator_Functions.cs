using DrasaVex.CoreLib;
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DrasaVex.Client.Main.Export.Formula
{
    partial class FormulaCalculator
    {
        //-------------------------------------------------------------------------------------------------------------
        #region interpreting_functions

        /// <summary>
        /// Оператор Total( для вычисления суммы по строкам и/или листам.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_Total(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            if (aArgs.Count == 0)
            {
                // default operator with no result
                return;
            }

            // A key is summed dynamically only when it still has a row or sheet mask after
            // UnmaskKey. Every other argument, key or not, passes through unchanged.
            var dynamic_key = false;
            var key = aArgs.GetCellKey(0);
            if (key != null)
            {
                if(key.HasMaskedFields())
                {
                    // return possible dynamic key to normal
                    aThis.UnmaskKey(key);
                    if (key.IsRowMasked() || key.IsSheetMasked())
                    {
                        dynamic_key = true;
                    }
                }
            }

            if(dynamic_key)
            {
                // The sheet mask is checked first, so a key with both masks is summed over sheets
                // only, with the row index left as it is.
                if (key.IsSheetMasked())
                {
                    aResult.AssignDecimal(
                        aThis.GetDynamicSheetSum(key));
                }
                else if (key.IsRowMasked())
                {
                    aResult.AssignDecimal(
                        aThis.GetDynamicRowSum(key));
                }
                else
                {
                    // it should not come here
                    aResult.Assign(aArgs.GetValue(0));
                }
                return;
            }

            aResult.Assign(aArgs.GetValue(0));
        }

        /// <summary>
        /// Получить сумму ячеек с динамическим ключом.
        /// </summary>
        /// <param name="aKey">Ключ, который может содержать символ # или ^.</param>
        /// <returns>Сумма.</returns>
        /// <remarks>Прежняя система обрабатывала ключи со знаком # следующим образом:
        ///    для TOTAL они раскрывались в ключ ячейки, по которой и вычислялись
        ///    такие группы алгоритмом трудно, поэтому он выполнен в этом методе.</remarks>
        private decimal GetDynamicRowSum(CellKey aKey)
        {
            var result = decimal.Zero;
            var key = this.UnmaskKeyClone(aKey);
            // The row count comes from the original key's sheet index and the unmasked clone's
            // sheet and row. Each cell read defaults to zero, so missing or non-numeric cells add
            // nothing.
            var rows = this.fCells.GetRowsCount(key.Sheet,
                aKey.SheetIndex, key.Row);
            for (var i = 0; i < rows; i++)
            {
                key.RowIndex = i;
                result += this.GetDecimalCellValue(key,
                    decimal.Zero, false);
            }
            return result;
        }

        /// <summary>
        /// Получить сумму одной ячейки с динамическим правилом (по листу).
        /// </summary>
        /// <param name="aKey">Ключ, который может содержать символ ^.</param>
        /// <returns>Сумма.</returns>
        /// <remarks>Прежняя система обрабатывала ключи со знаком ^ следующим образом:
        ///    для TOTAL они раскрывались в ключ ячейки, по которой и вычислялись
        ///    такие группы алгоритмом трудно, поэтому он выполнен в этом методе.</remarks>
        private decimal GetDynamicSheetSum(CellKey aKey)
        {
            var result = decimal.Zero;
            var key = this.UnmaskKeyClone(aKey);
            // Each sheet of the group adds the same cell. A count of zero gives a sum of zero.
            var sheets = this.fCells.GetSheetsCount(key.Sheet);
            for (var i = 0; i < sheets; i++)
            {
                key.SheetIndex = i;
                result += this.GetDecimalCellValue(key,
                    decimal.Zero, false);
            }
            return result;
        }

        /// <summary>
        /// Оператор IfEqual( для сравнения значений одной ячейки.
        /// 4 аргумента: Искомое значение, строка со значением или диапазоном (например, "12 25-26 31-32"),
        /// вариант True, вариант False.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_IfEqual(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            bool compare_result = false;

            string cmp_value = aArgs.GetString(0, "");

            string cmp_cells = aArgs.GetString(1, "");

            string then_value;

            // Empty or whitespace arguments count as "0", so an empty cell matches a list that
            // contains 0.
            if (Stuff.IsNullOrWhiteSpace(cmp_value))
            {
                cmp_value = "0";
            }

            if (Stuff.IsNullOrWhiteSpace(cmp_cells))
            {
                cmp_cells = "0";
            }

            // single value or range

            // get type of check 
            var single = false;
            // The value list is parsed piece by piece only when it holds a comma, or a dash after
            // the first character. A single value, including a negative one such as "-5", is
            // compared directly.
            if (cmp_cells.IndexOf(',') >= 0)
            {
                single = true;
            }
            else if (cmp_cells.IndexOf('-') > 0)
            {
                single = true;
            }

            if (!single)
            {
                compare_result = IfEqual_CompareValues(cmp_value, cmp_cells);
            }
            else
            {
                int pos = 0;
                bool is_range;
                string part1;
                string part2;

                // Checks stop at the first single value or range that matches. Any piece that
                // fails to parse simply does not match.
                while (ParseNextDelimitedRangeLexem(cmp_cells, ref pos, out is_range, 
                    out part1, out part2, ',', '-'))
                {
                    if (is_range)
                    {
                        if(IfEqual_InRange(cmp_value, part1, part2))
                        {
                            compare_result = true;
                            break;
                        }
                    }
                    else
                    {
                        if (IfEqual_CompareValues(cmp_value, part1))
                        {
                            compare_result = true;
                            break;
                        }
                    }
                }
            }

            if (compare_result)
            {
                // True value
                aResult.Assign(
                    aArgs.GetValue(2));
            }
            else
            {
                // False value
                aResult.Assign(
                    aArgs.GetValue(3));
            }
        }

        /// <summary>
        /// Проверить равенство двух значений.
        /// </summary>
        /// <param name="aValue1">Значение 1.</param>
        /// <param name="aValue2">Значение 2.</param>
        /// <returns>Равно ли они?</returns>
        private static bool IfEqual_CompareValues(string aValue1, string aValue2)
        {
            decimal value1;
            decimal value2;

            // Before the numeric comparison commas become dots, so "1,5" and "1.5" compare equal.
            // When either side is not a number, both are tried as dates, and only then compared as
            // exact strings.
            if (Stable.TryStrToDecimal(aValue1.Replace(',', '.'), out value1) &&
                Stable.TryStrToDecimal(aValue2.Replace(',', '.'), out value2))
            {
                return value1 == value2;
            }

            DateTime? date1;
            DateTime? date2;
            if (Stable.TryStrToDate(aValue1, out date1) &&
                Stable.TryStrToDate(aValue2, out date2))
            {
                return date1.Value == date2.Value;
            }

            return aValue1 == aValue2;
        }

        /// <summary>
        /// Проверить находится ли одно значение в диапазоне.
        /// </summary>
        /// <param name="aValue">Значение.</param>
        /// <param name="aBound1">Нижняя граница.</param>
        /// <param name="aBound2">Верхняя граница.</param>
        /// <returns>Находится ли одно значение в диапазоне.</returns>
        private static bool IfEqual_InRange(string aValue, string aBound1, string aBound2)
        {
            decimal value;
            decimal bound1;
            decimal bound2;
            // Only the tested value has its comma replaced; the bounds are parsed as they are. A
            // value that parses as neither a number nor a date never matches a range.
            if (Stable.TryStrToDecimal(aValue.Replace(',', '.'), out value) &&
                Stable.TryStrToDecimal(aBound1, out bound1) &&
                Stable.TryStrToDecimal(aBound2, out bound2))
            {
                return value >= bound1 && value <= bound2;
            }
            DateTime? value_dt;
            DateTime? bound1_dt;
            DateTime? bound2_dt;
            if (Stable.TryStrToDate(aValue, out value_dt) &&
                Stable.TryStrToDate(aBound1, out bound1_dt) &&
                Stable.TryStrToDate(aBound2, out bound2_dt))
            {
                return value_dt.Value >= bound1_dt.Value && value_dt.Value <= bound2_dt.Value;
            }
            return false;
        }

        /// <summary>
        /// Оператор IfEqualStr( для сравнения значений двух ячеек.
        /// 4 аргумента: Строка 1, строка 2,
        /// вариант True, вариант False.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_IfEqualStr(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            // В прежней системе сравнение пустой строки и нулевого указателя было регламентировано.
            // Пустая строка == '' или IsNullOrWhiteSpace(str)
            // Нулевой указатель == NULL или IsNullOrEmpty(str)

            bool compare_result = false;
            string param1 = aArgs.GetString(0, "");
            string param2 = aArgs.GetString(1, "");

            // When either argument is empty, the result is true only if both are empty. Otherwise
            // the comparison is ordinal and case-sensitive.
            if (Stuff.IsNullOrEmpty(param1) || Stuff.IsNullOrEmpty(param2))
            {
                compare_result = Stuff.IsNullOrEmpty(param1) == Stuff.IsNullOrEmpty(param2);
            }
            else
            {
                compare_result = param1 == param2;
            }

            if (compare_result)
            {
                // True value
                aResult.Assign(
                    aArgs.GetValue(2));
            }
            else
            {
                // False value
                aResult.Assign(
                    aArgs.GetValue(3));
            }
        }

        /// <summary>
        /// Оператор datetime ('y'=день и время, 'z'=день, 't'=время) 
        /// или аналоги в текстовом формате (в строке выходного файла).
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        /// <remarks>
        /// Типы:
        /// <list type="bullet">
        ///    <item>
        ///        <term>0</term>
        ///        <description>[параметр] -> datetime</description>
        ///    </item>
        ///    <item>
        ///        <term>1</term>
        ///        <description>[параметр] -> date</description>
        ///    </item>
        ///    <item>
        ///        <term>2</term>
        ///        <description>[параметр] -> нет результата</description>
        ///    </item>
        ///    <item>
        ///        <term>3</term>
        ///        <description>[параметр] -> CSTIME() {('s', []), ('e', 'выходной файл')}</description>
        ///    </item>
        ///    <item>
        ///        <term>4</term>
        ///        <description>[параметр] -> CSDATE()</description>
        ///    </item>
        ///    <item>
        ///        <term>5</term>
        ///        <description>[параметр] -> ASTIME()</description>
        ///    </item>
        ///    <item>
        ///        <term>6</term>
        ///        <description>[параметр] -> DDMMYYYY()</description>
        ///    </item>
        ///    <item>
        ///        <term>7</term>
        ///        <description>[параметр] [строка_знак_date] -> CSTIME_REGION()</description>
        ///    </item>
        ///    <item>
        ///        <term>8</term>
        ///        <description>iso_date_time via Utc())
        ///        если время неопределенно, то устанавливается 00:00:00)</description>
        ///    </item>
        ///    <item>
        ///        <term>9</term>
        ///        <description>iso_date_time_zone via Now</description>
        ///    </item>
        /// </list>
        /// </remarks>
        private static void F_DateTime(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            if (aArgs.Count == 0)
            {
                return;
            }

            int type = aArgs.GetInt(0, -1); 

            switch (type)
            {
                case 0:
                    aResult.AssignDate(DateTime.Now);
                    break;

                case 1:
                    aResult.AssignDate(DateTime.Today);
                    break;

                case 2:
                    break;

                case 3:
                    // Stable.Culture is used so that the digits and the calendar do not depend on
                    // the machine's settings.
                    aResult.AssignString(DateTime.Now.ToString("yyyyMMddHHmmss", Stable.Culture));
                    break;

                case 4:
                    aResult.AssignString(DateTime.Today.ToString("yyyyMMdd", Stable.Culture));
                    break;

                case 5:
                    aResult.AssignString(DateTime.Now.ToString("HHmmss", Stable.Culture));
                    break;

                case 6:
                    aResult.AssignString(DateTime.Today.ToString("ddMMyyyy", Stable.Culture));
                    break;

                case 7:
                    // с разделителем
                    var delim = aArgs.GetString(1, ":");
                    // The '|' placeholders are replaced by the delimiter after formatting. Because
                    // a delimiter may be several characters, it is not written into the format
                    // string directly.
                    aResult.AssignString(DateTime.Now.ToString("HH\\|mm\\|ss", Stable.Culture).
                        Replace("|", delim));
                    break;

                case 8:
                    // UTC
                    aResult.AssignString(DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss", Stable.Culture));
                    break;

                case 9:
                    aResult.AssignString(DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:sszzz", Stable.Culture));
                    break;
            }
        }

        /// <summary>
        /// Оператор DateSerial.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        /// <remarks>DateSerial(год, месяц, день).</remarks>
        private static void F_DateSerial(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            if (aArgs.Count < 3)
            {
                return;
            }

            int year = aArgs.GetInt(0, 0);
            int month = aArgs.GetInt(1, 0);
            int day = aArgs.GetInt(2, 0);
            
            try
            {
                // Out-of-range parts, including the default of 0 for a missing month or day, raise
                // a formula error that quotes all three values.
                var result = new DateTime(year, month, day);
                aResult.AssignDate(result);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw aThis.Error("Ошибка аргументов DateSerial (" +
                    year.ToString() + ", " + month.ToString() + ", " + day.ToString() +
                    "): " + e.Message, aItem);
            }
        }

        /// <summary>
        /// Оператор DateStr().
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        /// <remarks>DateStr(дата,тип,формат), где
        /// тип=0 -> "64.09.2003"
        /// тип=1 -> "20031204"
        /// тип=2 -> формат(дата,формат)</remarks>
        private static void F_DateStr(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            DateTime? date = aArgs.GetDate(0);
            int type = aArgs.GetInt(1, -100);
            // The format is read from argument 2; a two-argument call such as the FATCA template's
            // DateStr(DATETIME('0');#yyyy-mm-ddThh:nn:ss) gives it in argument 1. A type of 0 or 1
            // takes precedence over it.
            string format = aArgs.GetString(aArgs.Count > 2 ? 2 : 1, "");

            if (!date.HasValue)
            {
                return;
            }

            // Dates before 1900, and 1 January 1900 itself, are treated as empty and produce no
            // result.
            if(date.Value.Year < 1900)
            {
                return;
            }
            if(date.Value.Year == 1900 && date.Value.Month == 1 && date.Value.Day == 1)
            {
                return;
            }

            if (type == 1)
            {
                aResult.AssignString(date.Value.ToString("yyyyMMdd", Stable.Culture));
            }
            else if (type == 0)
            {
                aResult.AssignString(date.Value.ToString("dd.MM.yyyy", Stable.Culture));
            }
            else if(format.NotNullOrEmpty())
            {
                // Convert visual basic (classic) date time format to .net;
                // using function. This is more casual then replacing tokens.
                string format_dn = B2Stuff.ConvertDateFormatFromVB6(format);
                try
                {
                    aResult.AssignString(date.Value.ToString(format_dn, Stable.Culture));
                }
                catch(Exception e)
                {
                    // The error from an invalid converted format is raised through DebugOnlyError
                    // with the caller's original format text.
                    throw aThis.DebugOnlyError("Ошибка преобразования DateStr по формату '" + format + "': "
                        + e.Message, aItem);
                }
            }
            else if(format.IsNullOrEmpty())
            {
                aResult.AssignString(date.Value.ToString("dd.MM.yyyy", Stable.Culture));
            }
        }

        /// <summary>
        /// Оператор ToDate.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        /// <remarks>ToDate(дата_строка), ToDate(дата_строка, формат),
        /// дата_строка - di или dddi, формат - вариант (см. ниже), где
        ///  d = символ, определяющий день
        ///  m = месяц
        ///  y = год
        ///  h = час
        ///  n = минуты
        ///  s = секунды
        ///  i = может быть . - / : или пробелом (другого типа разделитель не годится)
        ///  месяц не может определяться 2-мя или одной буквой m, 
        ///    если день определяется одной буквой d, здесь однозначно
        ///    определить разрядность дня и месяца невозможно.
        ///  допустимые варианты
        ///    dd.mm.yyyy  dd.mm.yy  d.m.yy  d-m-yy  yy.mm.dd  yyyy.m.d ...
        ///    yyyymmdd
        ///    dd.mm.yyyy h:n:s
        ///    yyyymmdd h:n:s
        /// </remarks>
        private static void F_ToDate(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            var sdate = aArgs.GetString(0, "");
            var sformat = aArgs.GetString(1, "");
            if (sdate.IsNullOrEmpty())
            {
                return;
            }

            DateTime dt;
            string drv;
            if (sformat.IsNullOrEmpty())
            {
                // Without a format, only 10-character strings, with separators at positions 2 and
                // 5 or at 4 and 7, and 8-character yyyyMMdd strings are recognised. Anything else
                // leaves the result empty.
                if (sdate.Length == 10) // dd.mm.yyyy
                {
                    char c = sdate[2];
                    if (c == '.' && sdate[5] == '.')
                    {
                        // '.'
                        if (DateTime.TryParseExact(sdate, "dd.MM.yyyy", Stable.Culture,
                                DateTimeStyles.None, out dt))
                        {
                            aResult.AssignDate(dt);
                        }
                        return;
                    }
                    else if (c == '-' || c == '/')
                    {
                        // '-' '/'
                        if(c == sdate[5]) // second separator like first one
                        {
                            // For dashes and slashes, both separators must be the same character.
                            // They are stripped before exact parsing, so "05/03/2024" is read as
                            // ddMMyyyy, day 5 and month 3.
                            drv = sdate.Substring(0, 2) + sdate.Substring(3, 2) + sdate.Substring(6, 4);
                            if (DateTime.TryParseExact(drv, "ddMMyyyy", Stable.Culture,
                                    DateTimeStyles.None, out dt))
                            {
                                aResult.AssignDate(dt);
                            }
                        }
                        return;
                    }

                    c = sdate[4];
                    if (c == '.' && sdate[7] == '.')
                    {
                        // '.'
                        if (DateTime.TryParseExact(sdate, "yyyy.MM.dd", Stable.Culture,
                                DateTimeStyles.None, out dt))
                        {
                            aResult.AssignDate(dt);
                        }
                        return;
                    }
                    else if (c == '-' || c == '/')
                    {
                        // '-' '/'
                        if(c == sdate[7]) // second separator like first one
                        {
                            drv = sdate.Substring(0, 4) + sdate.Substring(5, 2) + sdate.Substring(8, 2);
                            if (DateTime.TryParseExact(drv, "yyyyMMdd", Stable.Culture,
                                    DateTimeStyles.None, out dt))
                            {
                                aResult.AssignDate(dt);
                            }
                        }
                        return;
                    }
                }
                else if (sdate.Length == 8) // yyyymmdd
                {
                    if (DateTime.TryParseExact(sdate, "yyyyMMdd", Stable.Culture,
                            DateTimeStyles.None, out dt))
                    {
                        aResult.AssignDate(dt);
                    }
                }

                return;
            }

            // This exact format string goes through StrToDate rather than exact parsing. Other
            // formats have their letters remapped through the c_ToDate tables before
            // TryParseExact.
            if (sformat == "dd.mm.yyyy")
            {
                aResult.AssignDate(Stable.StrToDate(sdate));
                return;
            }

            sformat = sformat.ReplaceCharsToChars(c_ToDate_From, c_ToDate_To);
            if(DateTime.TryParseExact(sdate, sformat, Stable.Culture, DateTimeStyles.None, out dt))
            {
                aResult.AssignDate(dt);
            }
        }

        /// <summary>
        /// Оператор DateInt().
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        /// <remarks>год[0]/месяц[1]/день[2]</remarks>
        private static void F_DateInt(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            DateTime? da = aArgs.GetDate(0);
            int n = aArgs.GetInt(1, 0);
            if (da.HasValue)
            {
                switch (n)
                {
                    case 0:
                        aResult.AssignInt(da.Value.Year);
                        break;

                    case 1:
                        aResult.AssignInt(da.Value.Month);
                        break;

                    case 2:
                        aResult.AssignInt(da.Value.Day);
                        break;
                }
            }
        }

        /// <summary>
        /// Оператор DateAdd.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        /// <remarks>DateAdd(дата, день=0, месяц=0, год=0).</remarks>
        private static void F_DateAdd(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            DateTime? da = aArgs.GetDate(0);
            int d = aArgs.GetInt(1, 0);
            int m = aArgs.GetInt(2, 0);
            int y = aArgs.GetInt(3, 0);

            if (da.HasValue)
            {
                DateTime x = da.Value;

                // Days are added first, then months, then years. Order matters at month ends: 31
                // Jan plus one day and one month gives 29 Feb in a leap year, via 1 Feb.
                if (d != 0)
                {
                    x = x.AddDays(d);
                }
                if (m != 0)
                {
                    x = x.AddMonths(m);
                }
                if (y != 0)
                {
                    x = x.AddYears(y);
                }
                aResult.AssignDate(x);
            }
        }

        /// <summary>
        /// Оператор Concat.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_Concat(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < aArgs.Count; i++)
            {
                sb.Append(aArgs.GetString(i, ""));
            }

            aResult.AssignString(sb.ToString());
        }

        /// <summary>
        /// Пытаецмя определить, есть ли даты среди двух полученных значений.
        /// </summary>
        /// <param name="aValue1">Значение 1.</param>
        /// <param name="aValue2">Значение 2.</param>
        /// <param name="rDate1">Дата в значении 1.</param>
        /// <param name="rDate2">Дата в значении 2.</param>
        /// <returns>Истина, если есть дата в одном из параметров.</returns>
        private static bool CheckForPossibleVBDates(FormulaValue aValue1, FormulaValue aValue2, 
            out DateTime? rDate1, out DateTime? rDate2)
        {
            rDate1 = null;
            rDate2 = null;
            if (aValue1.Type == FormulaValueType.Date)
            {
                rDate1 = aValue1.AsDate();
            }
            else if (aValue1.IsDateInString())
            {
                rDate1 = Stable.StrToDate(aValue1.AsString());
            }

            if (aValue2.Type == FormulaValueType.Date)
            {
                rDate2 = aValue2.AsDate();
            }
            else if (aValue2.IsDateInString())
            {
                rDate2 = Stable.StrToDate(aValue2.AsString());
            }

            // When only one side is a date, the other side is converted to a date whenever it is a
            // number or a string. The method still returns true when that conversion gives null,
            // and Min or Max then receives a null.
            if (rDate1.HasValue && rDate2.HasValue)
            {
                return true;
            }
            else if (rDate1.HasValue)
            {
                if (aValue2.Type == FormulaValueType.Decimal ||
                    aValue2.Type == FormulaValueType.Int ||
                    aValue2.Type == FormulaValueType.String)
                {
                    rDate2 = aValue2.FromNumToVBDate();
                }
                return true;
            }
            else if (rDate2.HasValue)
            {
                if (aValue1.Type == FormulaValueType.Decimal ||
                    aValue1.Type == FormulaValueType.Int ||
                    aValue1.Type == FormulaValueType.String)
                {
                    rDate1 = aValue1.FromNumToVBDate();
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Оператор Min().
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        // Min(число1,число2)
        private static void F_Min(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            FormulaValue v1 = aArgs.GetValue(0);
            FormulaValue v2 = aArgs.GetValue(1);

            if(v1.IsList())
            {
                throw aThis.ListNotImplementedError(aItem);
            }

            DateTime? dt1 = null;
            DateTime? dt2 = null;
            if (CheckForPossibleVBDates(v1, v2, out dt1, out dt2))
            {
                aResult.AssignDate(Stuff.Min(dt1, dt2));
                return;
            }
            aResult.AssignDecimal(
                Math.Min(v1.AsDecimal(), v2.AsDecimal()));
        }

        /// <summary>
        /// Оператор Max().
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        // Max(число1,число2)
        private static void F_Max(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            FormulaValue v1 = aArgs.GetValue(0);
            FormulaValue v2 = aArgs.GetValue(1);
            if (v1.IsList())
            {
                throw aThis.ListNotImplementedError(aItem);
            }

            DateTime? dt1 = null;
            DateTime? dt2 = null;
            if (CheckForPossibleVBDates(v1, v2, out dt1, out dt2))
            {
                aResult.AssignDate(Stuff.Max(dt1, dt2));
                return;
            }
            aResult.AssignDecimal(
                Math.Max(v1.AsDecimal(), v2.AsDecimal()));
        }

        /// <summary>
        /// Оператор SetVariable.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_SetVariable(FormulaCalculator aThis, FormulaItem aItem, 
            ArgumentsList aArgs, FormulaValue aResult)
        {
            // variable
            string var = aArgs.GetString(0, "").Trim();
            if (var.IsNullOrEmpty())
            {
                aThis.ReportDebugOnlyError("Не указано имя переменной.", aItem);
                return;
            }
            // value
            if (aArgs.Count > 1)
            {
                // The value is stored as given, with no type conversion, and is also the
                // function's result.
                var value = aArgs.GetValue(1);

                // no automatic cast
                aThis.fVars.SetVariable(var, value);
                aResult.Assign(value);
                return;
            }

            // v4. Clear variable.
            var array = aArgs.GetList(0, null);
            if (array == null)
            {
                return;
            }

            array.Clear();
        }

        /// <summary>
        /// Оператор Sum().
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_Sum(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            if (aArgs.Count == 0)
            {
                return;
            }

            // When the first argument is a date, the rest are added as day counts, fractions
            // included. A date argument that yields no value produces no result.
            if(aArgs.GetValueType(0) == FormulaValueType.Date)
            {
                DateTime? res = aArgs.GetDate(0);
                if (res.HasValue)
                {
                    for (int i = 1; i < aArgs.Count; i++)
                    {
                        if(aArgs.GetValue(i).IsList())
                        {
                            throw aThis.ListNotImplementedError(aItem);
                        }
                        res = res.Value.AddDays(
                            (double)aArgs.GetDecimal(i, Decimal.Zero));
                    }
                    aResult.AssignDate(res);
                    return;
                }
            }
            else
            {
                var sum = Decimal.Zero;
                for (int i = 0; i < aArgs.Count; i++)
                {
                    if(aArgs.GetValue(i).IsList())
                    {
                        throw aThis.ListNotImplementedError(aItem);
                    }
                    sum += aArgs.GetDecimal(i, Decimal.Zero);
                }
                aResult.AssignDecimal(sum);
            }
        }

        /// <summary>
        /// Оператор Subtract().
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_Subtract(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            // Allow to work with second argument only as with decimals.
            decimal n = aArgs.GetDecimal(1, Decimal.Zero);

            // Only the first argument may be a date. The second is always read as a number of
            // days, or as a plain number to subtract.
            if (aArgs.GetValueType(0) == FormulaValueType.Date)
            {
                var res = aArgs.GetDate(0);
                if (res.HasValue)
                {
                    res = res.Value.AddDays((double)(- n));
                    aResult.AssignDate(res);
                    return;
                }
            }
            else
            {
                decimal d = aArgs.GetDecimal(0, Decimal.Zero);
                aResult.AssignDecimal(d - n);
            }
        }

        /// <summary>
        /// Оператор Divide().
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_Divide(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            decimal d1 = aArgs.GetDecimal(0, Decimal.Zero);
            decimal d2 = aArgs.GetDecimal(1, Decimal.Zero);
            // Division by zero yields no result instead of an error.
            if (d2 == decimal.Zero)
            {
                return;
            }
            decimal res;

            try
            {
                res = d1 / d2;
            }
            catch (Exception e)
            {
                throw aThis.Error("Ошибка деления " + d1.ToString() + " на " + d2.ToString() +
                    ": " + e.Message, aItem);
            }

            aResult.AssignDecimal(res);
        }

        /// <summary>
        /// Оператор Mod().
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_Mod(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            int d1 = aArgs.GetInt(0, 0);
            int d2 = aArgs.GetInt(1, 0);
            // A zero or negative divisor yields no result. A negative dividend keeps the sign of
            // C#'s remainder: -7 mod 3 gives -1.
            if (d2 <= 0)
            {
                return;
            }
            int res;

            try
            {
                res = d1 % d2;
            }
            catch (Exception e)
            {
                throw aThis.Error("Ошибка взятия остатка от деления " + d1.ToString() +
                    " на " + d2.ToString() + ": " + e.Message, aItem);
            }

            aResult.AssignInt(res);
        }

        /// <summary>
        /// Оператор Multiply().
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_Multiply(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            if (aArgs.Count == 0)
            {
                return;
            }

            decimal mul = aArgs.GetDecimal(0, Decimal.Zero);
            for (int i = 1; i < aArgs.Count; i++)
            {
                mul = mul * aArgs.GetDecimal(i, Decimal.Zero);
            }
            aResult.AssignDecimal(mul);
        }

        /// <summary>
        /// DECODE (SID, 1, '#1RUR#1B3', 2, '#2RUR#2B3', 3, '#3RUR#3B3', '#4RUR#4B3')
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_Decode(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            if (aArgs.Count == 0)
            {
                return;
            }

            string value = aArgs.GetString(0, "");
            // With exactly two arguments, argument 1 is always returned, without comparing.
            // Otherwise the search, value then result, runs over pairs, and the last argument is
            // the default. With an even count the last argument is both the final pair's key and
            // the default.
            if (aArgs.Count == 2)
            {
                aResult.Assign(aArgs.GetValue(1));
                return;
            }

            for (int i = 1; i < aArgs.Count - 1; i += 2)
            {
                if (value == aArgs.GetString(i, ""))
                {
                    aResult.Assign(
                        aArgs.GetValue(i + 1));
                    return;
                }
            }

            aResult.Assign(
                aArgs.GetValue(aArgs.Count - 1));
        }

        /// <summary>
        /// Оператор Int().
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        // (1) Int(число)
        private static void F_Int(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            // Math.Floor rounds toward negative infinity, so -2.5 gives -3.
            decimal n = aArgs.GetVBDecimal(0, Decimal.Zero);
            aResult.AssignDecimal(Math.Floor(n));
        }

        /// <summary>
        /// Оператор Round().
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        // Round(число,разр)
        private static void F_Round(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            decimal d = aArgs.GetVBDecimal(0, Decimal.Zero); // number
            int rd = aArgs.GetInt(1, 0); // roundeg

            decimal rm = Decimal.One;
            switch (rd)
            {
                // A digit count of -3 is mapped to a multiplier of 1/10000 rather than 10^-3, so
                // it rounds to the nearest 10000: 12345 gives Math.Floor(1.2345 + 0.5) * 10000 =
                // 10000.
                case -3:
                    rm = 1 / 10000m;
                    break;

                case 0:
                    rm = 1M;
                    break;

                case 2:
                    rm = 100M;
                    break;

                default:
                    try
                    {
                        // Any exception from Pow10Decimal is swallowed, and the multiplier stays
                        // at one, so the value is rounded to a whole number.
                        rm = Stuff.Pow10Decimal(rd);
                    }
                    catch {}
                    break;
            }

            decimal res = Decimal.Zero;
            try
            {
                // Rounds half up by adding 0.5 and flooring, so negative halves go toward positive
                // infinity: -2.5 with rd 0 gives Math.Floor(-2.0) = -2, and 2.345 with rd 2 gives
                // Math.Floor(234.5 + 0.5) / 100 = 2.35. Any overflow leaves the result at zero.
                res = Math.Floor(d * rm + 0.5m) / rm;
            }
            catch { }
            aResult.AssignDecimal(res);
        }

        /// <summary>
        /// Оператор Guid().
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        /// <remarks>Guid()</remarks>
        private static void F_Guid(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            string result = Guid.NewGuid().ToString();
            aResult.AssignString(result);
        }

        /// <summary>
        /// Оператор CheckGUID.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        /// <remarks>GUID_BLANK, VALUE_TRUE, VALUE_FALSE</remarks>
        private static void F_CheckGuid(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs,
            FormulaValue aResult)
        {
            string value = aArgs.GetString(0, "");
            if (Stuff.NotNullOrEmpty(value))
            {
                // An empty string assigns neither branch, so the result stays empty.
                Guid value_guid = new Guid();
                if (Guid.TryParse(value, out value_guid))
                {
                    aResult.Assign(aArgs.GetValue(1));
                    return;
                }
                aResult.Assign(aArgs.GetValue(2));
            }
        }

        /// <summary>
        /// Оператор IfEmpty.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_IfEmpty(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs,
            FormulaValue aResult)
        {
            //Попробуйте IfEmpty('f050b4k3c*f051b4k3c', 1, 2), 
            //  где f050b4k3c..f051b4k3c - имена ключей 
            //  ячеек, по которым задается условие проверки). 
            //  Если все ячейки указанного диапазона в 1-й строке 
            //  формы пустые или пустые + 0 (каждая в отдельности, 
            //  не все сразу, если одна пустая, а другая ноль, 
            //  то это не выполнение условия), то IfEmpty возвращает 
            //  1-й параметр.

            bool range_check = false;
            string first_arg = null;

            // Проверяем на наличие диапазона ключей. 
            if (aArgs.IsStringConstant(0))
            {
                first_arg = aArgs.GetString(0, "");
                // A key range is recognised only in a string constant that contains '*'. A
                // computed string is always tested as a single value.
                if (first_arg.IndexOf('*') >= 0)
                {
                    range_check = true;
                }
            }
            
            bool is_empty;
            if (!range_check)
            {
                // В первом аргументе значение.
                is_empty = IsOneValueEmpty(aArgs.GetValue(0));
            }
            else
            {
                // Разбиваем на значения и пытаемся обработать.
                CellKey key1, key2;
                if (!TryParseKeysRange(first_arg, out key1, out key2))
                {
                    aThis.ReportDebugOnlyError("Ошибка в диапазоне ключей: " + first_arg + ".", aItem);
                    return;
                }
                
                aThis.UnmaskKey(key1);
                aThis.UnmaskKey(key2);

                is_empty = true;
                // Every cell in the range must be trivial. The loop stops at the first cell that
                // is not.
                foreach (string cell in aThis.fCells.CellsInPrefixRange_StringValues(key1, key2))
                {
                    if (!B2Stuff.IsCellTrivial(cell))
                    {
                        is_empty = false;
                        break;
                    }
                }
            }

            if (is_empty)
            {
                // True value.
                aResult.Assign(aArgs.GetValue(1));
            }
            else
            {
                // False value.
                aResult.Assign(aArgs.GetValue(2));
            }
        }

        /// <summary>
        /// Проверяет, пусто ли значение.
        /// </summary>
        /// <param name="aValue">Значение.</param>
        /// <returns>Пусто ли значение?</returns>
        private static bool IsOneValueEmpty(FormulaValue aValue)
        {
            if(aValue == null)
            {
                return true;
            }
            if (aValue.IsList())
            {
                return false;
            }

            // Decimal
            decimal value;
            // Anything that converts to a decimal is empty only when it is zero. A list is never
            // empty.
            if (aValue.TryDecimal(out value, true))
            {
                return value == decimal.Zero;
            }

            // String
            var str = Stuff.XTrim(aValue.AsString());

            if (str == "")
            {
                return true;
            }
            if (str == "0")
            {
                return true;
            }

            // Anything
            return false;
        }

        /// <summary>
        /// Получить ключи из строки диапазона.
        /// </summary>
        /// <param name="aString">Строка диапазона.</param>
        /// <param name="rKey1">Ключ 1.</param>
        /// <param name="rKey2">Ключ 2.</param>
        /// <returns>Парсился ли диапазон?</returns>
        private static bool TryParseKeysRange(string aString, out CellKey rKey1,
            out CellKey rKey2)
        {
            rKey1 = new CellKey();
            rKey2 = new CellKey();
            string left, right;
            if (!Stuff.SplitTwoTokens(aString, '*', out left, out right, false))
            {
                return false;
            }
            if (!rKey1.Assign(left, CellKey.EnKeyStringFormat.OldPartialKey))
            {
                return false;
            }
            if (!rKey2.Assign(right, CellKey.EnKeyStringFormat.OldPartialKey))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Оператор Nvl.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_Nvl(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs,
            FormulaValue aResult)
        {
            // Выражение NVL(p1,p2)
            // При этом p1 и p2 могут быть выражениями или константами

            var cond = aArgs.GetString(0, "").IsNullOrEmpty();
            if(!cond)
            {
                // Cheks that from VB it's not that the date minimum.
                var dt = aArgs.GetDate(0);
                // A date earlier than 1900 counts as empty and falls back to the second argument.
                // A value that is not a date is returned as it is.
                if(!dt.HasValue || dt.Value.Year >= 1900)
                {
                    aResult.Assign(aArgs.GetValue(0));
                    return;
                }
            } 

            if (aArgs.Count > 1)
            {
                aResult.Assign(aArgs.GetValue(1));
                return;
            }

            // With a single argument the first one is returned even when it is empty.
            aResult.Assign(aArgs.GetValue(0));
        }

        /// <summary>
        /// Оператор Token.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_Token(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs,
            FormulaValue aResult)
        {
            var str = aArgs.GetString(0, "");
            if(str.IsNullOrEmpty())
            {
                return;
            }

            char[] delim;
            var sdelim = aArgs.GetString(1, "");
            if(sdelim.IsNullOrEmpty())
            {
                // An empty delimiter argument falls back to the class's default delimiter set.
                // Each character of a given delimiter string is a separate delimiter.
                delim = FormulaCalculator.cDefaultTokenDelimiters;
            }
            else
            {
                delim = sdelim.ToCharArray();
            }

            int n;
            // "ef" picks the last non-empty part. Any other third argument must be a positive
            // fragment number.
            if(aArgs.GetString(2, "") == "ef")
            {
                n = -1;
            }
            else
            {
                n = aArgs.GetInt(2, -1);
                if (n <= 0)
                {
                    aThis.ReportDebugOnlyError("Неверный номер фрагмента.", aItem);
                    return;
                }
            }

            string[] parts;
            if (n > 0)
            {
                // should stop when part founded
                parts = str.Split(delim, n + 1, StringSplitOptions.RemoveEmptyEntries);
                if(parts.Length >= n)
                {
                    aResult.AssignString(parts[n - 1]);
                }
            }
            else
            {
                // get last part
                parts = str.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0)
                {
                    aResult.AssignString(parts[parts.Length - 1]);
                }
            }

            // 'ef' will be return last token
        }

        /// <summary>
        /// Оператор Token1.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_Token1(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs,
            FormulaValue aResult)
        {
            var str = aArgs.GetString(0, "");
            if(str.IsNullOrEmpty())
            {
                return;
            }

            var delim = aArgs.GetString(1, "");
            if(delim.IsNullOrEmpty())
            {
                aThis.ReportDebugOnlyError("Не указан символ-разделитель.", aItem);
                return;
            }

            if(aArgs.GetString(2, "") == "ef")
            {
                // end fragment

                var pos = str.LastIndexOf(delim);
                // A delimiter that is the last character yields an empty fragment.
                if(pos + 1 >= str.Length)
                {
                    aResult.AssignString("");
                    return;
                }

                if(pos >= 0)
                {
                    aResult.AssignString(str.Substring(pos + 1));
                    return;
                }
                else
                {
                    // Without any delimiter the whole string is the last fragment.
                    aResult.AssignString(str);
                    return;
                }
            }
            
            int n = aArgs.GetInt(2, -1);
            if (n < 0)
            {
                aThis.ReportDebugOnlyError("Неверный номер фрагмента.", aItem);
                return;
            }

            int begin = -1;
            int end = -1;
            // Walks fragment by fragment. begin and end hold delimiter positions, with -1 standing
            // for the start of the string. n of 0 never enters the loop and assigns nothing.
            for (int i = 1; i <= n; i++)
            {
                // When the previous delimiter was the last character or beyond, no more fragments
                // exist. The result is an empty string only when this is the fragment asked for.
                if (end + 1 >= str.Length)
                {
                    if (i == n)
                    {
                        aResult.AssignString("");
                    }
                    return;
                }

                begin = end;
                end = str.IndexOf(delim, begin + 1);
                if (end < 0)
                {
                    end = str.Length;
                }

                if (i == n)
                {
                    // Takes the text strictly between the two delimiter positions. With a
                    // multi-character delimiter the fragment still begins one character after the
                    // delimiter's start, so its remaining characters stay in the text.
                    aResult.AssignString(
                        str.Substring(begin + 1, end - begin - 1));
                    return;
                }
            }
        }

        /// <summary>
        /// Оператор NumToken1.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_NumToken1(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs,
            FormulaValue aResult)
        {
            var str = aArgs.GetString(0, "");
            if (str == "")
            {
                aResult.AssignInt(0);
                return;
            }

            var delim = aArgs.GetString(1, "");
            if (delim == "")
            {
                aThis.ReportDebugOnlyError("Не указан символ-разделитель.", aItem);
                return;
            }

            int result = 0;
            int end = -1;
            while (true)
            {
                end++;
                // Once end has moved past the last delimiter to str.Length and is incremented
                // again, the loop stops without counting another fragment.
                if (end > str.Length)
                {
                    break;
                }

                // A delimiter that is the last character leaves end at str.Length after the
                // increment, and that trailing empty fragment is still counted.
                if (end == str.Length)
                {
                    result++;
                    break;
                }

                // The search starts at end, the character just reached, so a delimiter standing
                // right after the previous one is counted as a separate boundary. With "," as
                // delimiter, "a,b,c" counts 3 and "" counts 0.
                end = str.IndexOf(delim, end);
                if (end < 0)
                {
                    end = str.Length;
                }

                result++;
            }

            aResult.AssignInt(result);
        }

        /// <summary>
        /// Оператор Left.
        /// </summary>
        /// <param name="aThis">Класс формул.</param>
        /// <param name="aItem">Лексема с функцией.</param>
        /// <param name="aArgs">Аргументы функции.</param>
        /// <param name="aResult">Результат функции.</param>
        private static void F_Left(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, 
            FormulaValue aResult)
        {
            var str = aArgs.GetString(0, "");
            int n = aArgs.GetInt(1, 0);
            // The length is clamped to the string, and zero or negative gives an empty string.
            if (n > str.Length)
            {
                n = str.Length;
            }
            if (n <= 0)
            {
                aResult.AssignString("");
                return;
            }
            aResult.AssignString(str.Substring(0, n));
        }

        #endregion
    }
}
