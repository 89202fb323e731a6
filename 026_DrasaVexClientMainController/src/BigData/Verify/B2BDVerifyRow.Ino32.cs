/*
 * Checks one row of table 3.2 of a tax report grid and returns the messages it fails, each made by
 * CreateRowLog with the row name, the grid, the column from ListConformity_32_990, the rule text,
 * the row number and an error level. Verify_Ino_32 loads the cells with GetRow, then copies every
 * mapped column into the dictionary d201, keyed like ListConformity_32_990. Every later check
 * reads only d201, the period fields on _rp, _masRubList and _calc. Cross-table rules go through
 * BigDataCheckup or Calculate with formula strings and the prefix 0200022XXX, while single-cell
 * rules are plain string and decimal tests. The checks run in a fixed order and reuse the locals d
 * to d5, so some of them depend on values left by earlier ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    /// <summary>
    /// Проверка строк В.Д.
    /// Большие таблицы, делим по пользовательским контролам.
    /// </summary>
    public partial class B2BDVerifyRow
    {
        /// <summary>
        ///     <17>  В.Д. 3.2. В стр. 10 Порядковый номер... не заполнена
        ///     <18>  В.Д. 3.2. В стр. 20 Код дохода не 2 символа
        ///     <19>  В.Д. 3.2. В стр. 30 Символ дохода... не 5 цифер
        ///     <20>  В.Д. 3.2. В стр. 50 Код валюты выплаты дохода... не 3
        ///     <21>  В.Д. 3.2. В стр. 60 Дата выплаты дохода  не заполнена
        ///     <22>  В.Д. 3.2. В стр. 150 Вычет (код вычета)... не 2
        ///     <23>  В.Д. 3.2. В стр. 160 Основаниеприменения... больше 1000
        ///     <24>  В.Д. 3.2. В стр. 170 Наименование организации... больше 1000
        ///     <25>  В.Д. 3.2. В стр. 170 Наименование организации, выпустившей ценную бумагу, цифровой финансовый актив, - не заполнено.
        ///     <26>  В.Д. 3.2. В стр. xxx гр.180 ИНН организации - не заполнена или не 10.
        ///     <28>  Если в Р.3.3 в стр.020 по Уникальному номеру и Порядковому номеру дохода, совпадающему с данными из Р.3.2, указано значение 2 или 4, то в Р.3.2 строки с 070 по 140, и стр.160 не заполняются. Если в стр.140 указана ненулевая сумма, то она не будет перенесена в Р.1 и Р.2.
        ///     <29>  В.Д.3.2. Если в Р.3.1 в стр.010 значение «Признак получателя дохода» указано 1 или 3, то в Р.3.2 значение стр.030 обязательно к заполнению
        ///     <58>  В.Д. 3.2. В стр. 140 значение Сумма фактически удержанного налога - не равно произведению стр.100 Сумма дохода с учетом вычетов и стр.120, округленному до целого значения, а если доход в валюте РФ, то равно стр.100, округленному до целого значения.
        ///     <59>  В.Д. 3.2. В стр. 110 значение «Срок уплаты налога» - раньше чем начало периода, период должен входить в пределы значений отчетного периода
        ///     <65>  В.Д. 3.2. В стр. 060  значение «Дата выплаты дохода» должно быть меньше либо равно даты завершения отчетного периода. Если этого не сделать, то получим ошибку в СПОД за числом 70
        ///     <67>  Коды 01-05(41) 15% даже без 160 стр
        ///     <68>  Коды 01-05(41) ставка выше 15%
        ///     <69>  Для кодов дохода 06-08 должна быть 30% ставка
        ///     <70>  Для кодов дохода 06-08 ставка выше 30%
        ///     <71>  Для кодов дохода 09, 11 - 13, 18, 28, 29, 39 должна быть ставка 20%
        ///     <72>  Для кодов дохода 09, 11 - 13, 18, 28, 29, 39 ставка выше 20%
        ///     <73>  Для кода дохода 24 должна быть реализована ставка 10%
        ///     <74>  Для кода дохода 24 10% ставка
        ///     <76>  Для кода дохода 21, 23 ставка должна быть или со 160 стр = 10% или 20% иначе 160 стр обязательна
        ///     <77>  Для кода дохода 21, 23 ставка должна быть или 20% или со 160 стр = 10%
        ///     <78>  Для кодов дохода 10,15,16,17,20,22,26,27,34 нет условий
        ///     <79>  В.Д.3.2. В стр. xxx гр.080 Дата исчисления (удержания) налога - не равно стр. xxx гр.060 Дата выплаты дохода
        ///     <81>  Для кода дохода 21, 23 ставка не равно 20% или 10%
        ///     <90>  В.Д.3.2. Указанный в Р.3.2 в стр. xxx гр.001 Уникальный номер не отражен в Р.3.1
        ///     <93>  В. Д. 3.2. Стр.040 должна быть больше 0.
        ///     <94>  В. Д. 3.2. Стр.080 должна быть заполнена, если в Р. 3.2 стр. 070 не равно 0 или 99, 99.
        ///     <95>  В. Д. 3.2. Стр.100 должна быть больше 0, если в Р. 3.2 стр. 070 не равно 0 или 99, 99 и стр.050 не 643.
        ///     <97>  Если для уникального номера Р.3.2 значение стр.150 = 02 или 03, то в Р.3.3 для аналогичного уникального номера должны быть заполнены стр.080, 090 (или 120), или стр.150, 220
        ///     <99>  Стр.110 В случае, если в строке 070 значение отлично от 0 или 99,99, то строка 110 должна быть заполнена.
        ///     <100> В.Д. 3.2. стр.120 Курс валюты. Заполняется обязательно, если доход не в валюте РФ и если в стр. 070 Ставка налога указано любое значение, кроме 99,99, или 0.
        ///     <101> В.Д. 3.2. В виде таблицы документа <....> стр.140 Обязательно для заполнения, если в стр.070 указано любое значение, кроме 99,99 или 0, а стр.050 не 643.
        ///     <105> В.Д. 3.2. Если доход выплачивается в российской валюте, то сумма дохода Р.3.2 в гр.040 указывается в полных рублях.
        ///     <106> В.Д. 3.2. В стр. 14 «Признак переноса суммы налога» значение «Флаг»  должно принимать значение, соответствующее сроку уплаты. «Флаг» не должно принимать значение = «4».
        ///     <119> Если в Р.3.2 значение стр.014 равно 1, то значение стр.016 «Номер ведомости банковского контроля» обязательно к заполнению и должно содержать 22 символа.
        ///     <134> Если доход выплачивается в валюте РФ, то значение стр.120 «Официальный курс рубля на дату выплаты дохода» не заполняется.
        ///     <139> В виде таблицы документа <....> гр.130 Обязательно для заполнения, если в стр.014 указано значение «0», а в стр.070 отчет по разделу 3 указано любое значение, кроме 99.99 или 0.
        /// </summary>
        /// <param name="rowId"></param>
        /// <param name="rowNum"></param>
        /// <returns></returns>
        public System.Collections.Generic.List<string> Verify_Ino_32(int rowId, int rowNum)
        {
            // Collects every message for this row in check order; an empty list means the row
            // passed every check or was skipped as blank.
            System.Collections.Generic.List<string> result = new System.Collections.Generic.List<string>();
            // The loaded cells are kept in the shared field _listOneRow, which helpers of this
            // partial class may read, so it has to be set before any GetColValue call below.
            _listOneRow = GetRow(rowId);

            // A row with no cells, or with only blank cells, returns the empty list at once, so a
            // blank grid line never produces messages.
            if (_listOneRow.Count == 0 || _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue))) { return result; }

            // These locals are reused by many checks and reset in places. Most importantly, from
            // the <94> block on, d holds the parsed стр.070 rate and is read by later checks, so
            // it must not be overwritten there.
            decimal d, d2, d3, d4, d5;
            string rowName, ss;

            #region Title

            // rowName is fetched once and passed to every CreateRowLog call, so all messages for
            // the row carry the same label.
            rowName = GetRowName(rowNum);
            // d201 maps each key of ListConformity_32_990 to the cell text of its column. A null
            // from GetColValue is stored as an empty string, so the Length and equality tests
            // below never meet null. Because every key is filled, a read such as d201[17] works
            // even when the cell is empty.
            Dictionary<int, string> d201 = new Dictionary<int, string>();
            foreach (var c in B2BaseFunctions.ListConformity_32_990)
            {
                d201[c.Key] = GetColValue(c.Value) ?? "";
            }

            #endregion

            #region BD

            // Most checks run only when column 2 (стр.020, the income code) is filled. A row
            // without an income code is therefore treated as not yet started and skips them.
            if (string.IsNullOrWhiteSpace(d201[2]) == false)
            {
                // The rate in column 7 counts as "none" either as the exact text 99.99 or as a
                // value IsZeroValue treats as zero. In that case any filled date (columns 8 and
                // 11) or any non-zero amount in 9, 10, 12 or 14 raises warning <16>.
                if (d201[7] == "99.99" || B2KeyBindingContainer.IsZeroValue(d201[7]))
                {
                    if (string.IsNullOrWhiteSpace(d201[8]) == false ||
                        string.IsNullOrWhiteSpace(d201[11]) == false ||
                        B2KeyBindingContainer.IsZeroValue(d201[9]) == false ||
                        B2KeyBindingContainer.IsZeroValue(d201[10]) == false ||
                        B2KeyBindingContainer.IsZeroValue(d201[12]) == false ||
                        B2KeyBindingContainer.IsZeroValue(d201[14]) == false)
                    {
                        // The <16> message is tied to column 7, not to the offending column, so
                        // the user is pointed at the rate that makes the other fields unwanted.
                        result.Add(CreateRowLog(rowName, _grid,
                            B2BaseFunctions.ListConformity_32_990[7],
                            "<16> - Если в Р.3.2 стр.070 значение 0 либо 99.99, то стр. с 080 по 140 не заполняются",
                            rowNum, 0, 0, ErrorLevelEnum.Warning));
                    }
                }
            }

            // Rule <17>: with an income code present, a blank column 1 is an error.
            if (string.IsNullOrWhiteSpace(d201[2]) == false)
                if (string.IsNullOrWhiteSpace(d201[1]))
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[1],
                        "<17> - В стр.010 \"Порядковый номер дохода\" обязателен к заполнению",
                        rowNum, 0, 0, ErrorLevelEnum.Error));

            // Rule <18>: the income code must be exactly two characters, so "1" or "100" fails and
            // "01" passes. Only the length is tested here; membership in the code lists is checked
            // later.
            if (string.IsNullOrWhiteSpace(d201[2]) == false)
                if (d201[2].Length != 2)
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[2],
                        "<18> - В стр.020 \"Код дохода\" должен содержать 2 символа и заполняться из Справочника",
                        rowNum, 0, 0, ErrorLevelEnum.Error));

            // Rule <19>: column 3 is optional here, but when filled it must be exactly five
            // characters. The requirement that it be filled at all is rule <29> below.
            if (string.IsNullOrWhiteSpace(d201[2]) == false)
                if (string.IsNullOrWhiteSpace(d201[3]) == false)
                    if (d201[3].Length != 5)
                        result.Add(CreateRowLog(rowName, _grid,
                            B2BaseFunctions.ListConformity_32_990[3],
                            "<19> - В стр.030 \"Символ дохода\" должен содержать 5 символа и заполняться из Справочника",
                            rowNum, 0, 0, ErrorLevelEnum.Error));

            // Rule <105>: for a currency code in _masRubList, the column 4 amount must be whole.
            // For example "1500.40" parses to 1500.40, rounds to 1500 and is flagged, while
            // "1500.00" passes. An unparseable amount skips the check.
            if (_masRubList.Contains(d201[5]))
                if (decimal.TryParse(d201[4], out d))
                    if (decimal.TryParse(d201[4], out d2))
                        if (d != Math.Round(d2))
                            result.Add(CreateRowLog(rowName, _grid,
                                B2BaseFunctions.ListConformity_32_990[4],
                                "<105> - Если доход выплачивается в российской валюте, то сумма дохода Р.3.2 в гр.040 указывается в полных рублях.",
                                rowNum, 0, 0, ErrorLevelEnum.Warning));

            // Rule <20>: the currency code must be three characters. Since d201 holds "" for an
            // empty cell, a blank column 5 has length 0 and is flagged too.
            if (string.IsNullOrWhiteSpace(d201[2]) == false)
                if (d201[5].Length != 3)
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[5],
                        "<20> - В стр.050 \"Код валюты выплаты дохода\" должен содержать 3 символа и заполняться из Справочника",
                        rowNum, 0, 0, ErrorLevelEnum.Error));

            // Rule <21>: a blank payment date in column 6 is an error. Its value against the
            // period is checked by <65> and <82>.
            if (string.IsNullOrWhiteSpace(d201[2]) == false)
                if (string.IsNullOrWhiteSpace(d201[6]))
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[6],
                        "<21> - В стр.060 значение \"Дата выплаты дохода\" обязательно к заполнению",
                        rowNum, 0, 0, ErrorLevelEnum.Error));

            // Rule <22>: column 15 must be exactly two characters, so a blank cell is flagged as
            // well.
            if (string.IsNullOrWhiteSpace(d201[2]) == false)
                if (d201[15].Length != 2)
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[15],
                        "<22> - В стр.150 \"Код фактического права на доход\" должен содержать 2 символа и заполняться из Справочника",
                        rowNum, 0, 0, ErrorLevelEnum.Error));

            // Rule <23>: column 16, the basis for a reduced rate, is limited to 1000 characters.
            // It is only measured when filled.
            if (string.IsNullOrWhiteSpace(d201[2]) == false)
                if (string.IsNullOrWhiteSpace(d201[16]) == false)
                    if (d201[16].Length > 1000)
                        result.Add(CreateRowLog(rowName, _grid,
                            B2BaseFunctions.ListConformity_32_990[16],
                            "<23> - В стр.160 значение \"Основание применения пониженной ставки налога или освобождения от исчисления и удержания налога\" не должно превышать 1000 символов",
                            rowNum, 0, 0, ErrorLevelEnum.Error));

            // Rule <24>: the same 1000-character limit for the issuer name in column 17.
            if (string.IsNullOrWhiteSpace(d201[2]) == false)
                if (string.IsNullOrWhiteSpace(d201[17]) == false)
                    if (d201[17].Length > 1000)
                        result.Add(CreateRowLog(rowName, _grid,
                            B2BaseFunctions.ListConformity_32_990[17],
                            "<24> - В стр.170 значение \"Наименование организации, выпустившей ценную бумагу, цифровой финансовый актив\" не должно превышать 1000 символов",
                            rowNum, 0, 0, ErrorLevelEnum.Error));

            // Rule <25>: if either the issuer tax number (column 18) or column 32 is filled, the
            // issuer name in column 17 becomes required. The message goes to column 17.
            if (string.IsNullOrWhiteSpace(d201[2]) == false)
                if (string.IsNullOrWhiteSpace(d201[18]) == false ||
                    string.IsNullOrWhiteSpace(d201[32]) == false)
                    if (string.IsNullOrWhiteSpace(d201[17]))
                        result.Add(CreateRowLog(rowName, _grid,
                            B2BaseFunctions.ListConformity_32_990[17],
                            "<25> - В стр.170 значение \"Наименование организации, выпустившей ценную бумагу, цифровой финансовый актив\" должно быть заполнено",
                            rowNum, 0, 0, ErrorLevelEnum.Error));

            // Rule <26>: if the issuer name or column 32 is filled, column 18 must be exactly 10
            // characters. Blank counts as length 0 and is flagged.
            if (string.IsNullOrWhiteSpace(d201[2]) == false)
                if (string.IsNullOrWhiteSpace(d201[17]) == false ||
                    string.IsNullOrWhiteSpace(d201[32]) == false)
                    if (d201[18].Length != 10)
                        result.Add(CreateRowLog(rowName, _grid,
                            B2BaseFunctions.ListConformity_32_990[18],
                            "<26> - В стр.180 значение \"ИНН организации\" должно быть заполнено и содержать 10 символов",
                            rowNum, 0, 0, ErrorLevelEnum.Error));


            #region <28> Если в Р.3.3 в стр.020 по Уникальному номеру и Порядковому номеру дохода, совпадающему с данными из Р.3.2, указано значение 2 или 4, то в Р.3.2 строки с 070 по 140, и стр.160 не заполняются. Если в стр.140 указана ненулевая сумма, то она не будет перенесена в Р.1 и Р.2.

            // Rule <28> is checked by BigDataCheckup from three formula strings and the d201
            // values. Here ss is the condition and s1 is compared with s2 under Signs.Equally.
            // Only a false result matters, and it adds an error on column 7.
            ss = "IFEMPTY(0200022xxx02;0;IFMORE(LISTCOUNT(LISTJOIN(LISTSELECTROWS($LZ4;1;0200022xxx28;2;0200022xxx01;3;#2);LISTSELECTROWS($LZ4;1;0200022xxx28;2;0200022xxx01;3;#4)));0;IFEQUAL(SUM(IFEQUAL(0200022xxx07;0.00;0;IFEQUAL(0200022xxx07;EQUAL(99.99);0;1));IFEMPTY(0200022xxx08;0;1);0200022xxx09;0200022xxx10;IFEMPTY(0200022xxx11;0;1);0200022xxx12;0200022xxx14;IFEMPTY(0200022xxx16;0;1));0;0;1);0))";
            // s1 differs from the sum inside ss in that it also takes 0200022xxx31 into account.
            // Keep both strings in step when editing either.
            string s1 = "SUM(IFEQUAL(0200022xxx07;0.00;0;IFEQUAL(0200022xxx07;EQUAL(99.99);0;1));IFEMPTY(0200022xxx08;0;1);0200022xxx09;0200022xxx10;IFEMPTY(0200022xxx11;0;1);0200022xxx12;0200022xxx31;0200022xxx14;IFEMPTY(0200022xxx16;0;1))";
            string s2 = "EQUAL(0)";

            string rr = "<28> - Если в Р.3.3 в стр.020 по Уникальному номеру и Порядковому номеру дохода, совпадающему с данными из Р.3.2, указано значение 2 или 4, то в Р.3.2 строки с 070 по 140, и стр.160 не заполняются. Если в стр.140 указана ненулевая сумма, то она не будет перенесена в Р.1 и Р.2.";

            // The prefix 0200022XXX is passed with d201 to every BigDataCheckup and Calculate call
            // in this method.
            if (!BigDataCheckup(ss, s1, s2, Signs.Equally, d201, "0200022XXX"))
                result.Add(CreateRowLog(rowName, _grid,
                    B2BaseFunctions.ListConformity_32_990[7], rr, rowNum, 0, 0, ErrorLevelEnum.Error));

            #endregion

            #region <29> В.Д.3.2. Если в Р.3.1 в стр.010 значение «Признак получателя дохода» указано 1 или 3, то в Р.3.2 значение стр.030 обязательно к заполнению

            // Rule <29> uses the same BigDataCheckup pattern. Here s1 is compared with the literal
            // "0" under Signs.NotEqually, and a false result raises an error on column 3.
            ss = "IFEMPTY(0200022xxx02;0;IFMORE(LISTCOUNT(LISTJOIN(LISTSELECTROWS($LZ16;1;0200022xxx28;2;#1);LISTSELECTROWS($LZ16;1;0200022xxx28;2;#3)));0;1;0))";
            s1 = "IFEMPTY(0200022xxx03;0;1)";
            rr =
                "<29> - Если в Р.3.1 в стр.010 значение \"Признак получателя дохода\" указано 1 или 3, то в Р.3.2 значение стр.030 обязательно к заполнению";
            // ss and s1 are reassigned before this call, but rr is also reused later, so each
            // block sets all the strings it passes.
            if (!BigDataCheckup(ss, s1, "0", Signs.NotEqually, d201, "0200022XXX"))
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[3], rr, rowNum, 0, 0,
                    ErrorLevelEnum.Error));

            #endregion

            #region <30> В Р.3.2 гр.100 = гр.040 * гр.070 /100. Если ставка налога = 0 или 99.99, то гр.100 = 0

            //рубли округляем до целого, иностранную сумму до 4 знаков. Курс не округляем.
            if (string.IsNullOrWhiteSpace(d201[9])) //В столбце 09 не должно быть заполнено.
            {
                // Rule <30> runs only while column 9 is blank. The expected column 10 amount
                // starts at 0 and stays 0 when the rate is 0 or 99.99, or when the rate or the
                // amount does not parse.
                d = 0;
                d2 = 0;
                // The rate test matches 99.99 as exact text and zero through IsZeroValue, the same
                // test as rule <16> above.
                if (d201[7] != "99.99" &&
                    B2KeyBindingContainer.IsZeroValue(d201[7]) == false) //Столбец 07 не должно равняться 0 и 99.99
                {
                    // The expected value is rate times amount over 100. It is rounded by RoundRuss
                    // to 0 places for currency 643 and to 4 places otherwise. For example, rate
                    // "13", amount "1000", currency "643" gives RoundRuss(130, 0) = 130.
                    if (decimal.TryParse(d201[7], out d4)) //столбец 07 должен быть числом.
                        if (decimal.TryParse(d201[4], out d5)) //столбец 04 должен быть числом.
                            d = B2BaseFunctions.RoundRuss(d4 * d5 / 100, d201[5] == "643"
                                ? 0
                                : 4);
                }

                // The TryParse result is ignored on purpose: a blank or unparseable column 10
                // leaves d2 at 0. It then matches an expected 0, but is flagged against any
                // non-zero expected value.
                decimal.TryParse(d201[10], out d2);
                if (d != d2)
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[10],
                        "<30> - В Р.3.2 гр.100 = гр.040 * гр.070 /100. Если ставка налога = 0 или 99.99, то гр.100 = 0",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
            }

            #endregion

            // All five locals are cleared so that rule <139> does not pick up values left by rule
            // <30>.
            d = 0;
            d2 = 0;
            d3 = 0;
            d4 = 0;
            d5 = 0;
            //Должно быть заполнено, если валюта дохода не Р.м.
            if (_masRubList.Contains(d201[5]))
                decimal.TryParse(d201[4], out d);
            else
            {
                // For a non-ruble code the expected column 31 value is amount (column 4) times
                // rate (column 12) divided by column 27. An unparseable column 27 becomes 1. If
                // column 4 or 12 fails to parse, the later ones stay untouched and d4 keeps the 0
                // set above.
                if (decimal.TryParse(d201[4], out d2)) //столбец 04 должен быть числом
                    if (decimal.TryParse(d201[12], out d3)) //столбец 12 должен быть числом
                        if (!decimal.TryParse(d201[27], out d4)) //столбец 27, опера-ный курс, в виде лога ошибка.
                            d4 = (decimal) 1;
                // From the threshold year of PeriodStart on, the divisor is forced to 1, so column
                // 27 no longer affects the result.
                DateTime dt = _rp.PeriodStart;
                if (dt.Year >= 2025)
                {
                    d4 = 1;
                }

                // With a divisor of 0 the expected value stays 0 instead of dividing. For example,
                // amount 100.5, rate 90 and divisor 1 give RoundRuss(9045, 0) = 9045.
                if (d4 != 0) //штобы не на 0 делить.
                    d = B2BaseFunctions.RoundRuss(d2 * d3 / d4, 0);
            }

            // Rule <139> compares only when column 31 parses, so a blank column 31 is never
            // flagged here. The expected value is rounded once more to 0 places, which matters in
            // the ruble branch, where d is the raw column 4 amount.
            if (decimal.TryParse(d201[31], out d5)) //столбец 31 должен быть числом
                if (B2BaseFunctions.RoundRuss(d, 0) != d5)
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[31],
                        "<139> - В Р.3.2 стр.130 = стр.040 * стр.120, округленному до целого значения.^Если доход в валюте РФ, то стр.130 = стр.040, округленному до целого значения",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));

            // d and d5 are cleared again because rule <58> builds its expected value in d and
            // parses into d5.
            d = 0;
            d5 = 0;
            #region <58> В.Д. 3.2. В стр. 140 значение Сумма фактически удержанного налога - не равно произведению стр.100 Сумма дохода с учетом вычетов и стр.120(*), округленному до целого значения, а если доход в валюте РФ, то равно стр.100, округленному до целого значения.

            // Rule <58> fills d only for a real rate. With rate 0 or 99.99, d stays 0 and column
            // 14 must also be 0, or unparseable, which also reads as 0.
            if (d201[7] != "99.99" && B2KeyBindingContainer.IsZeroValue(d201[7]) == false)
            {
                //Р.м.
                if (_masRubList.Contains(d201[5]))
                {
                    // For a code in _masRubList the expected column 14 is column 10 rounded to 0
                    // places. For example, "1234.6" gives 1235.
                    if (decimal.TryParse(d201[10], out d2)) //столбец 10 должен быть числом.
                        d = B2BaseFunctions.RoundRuss(d2, 0);
                }
                else
                {
                    // For other codes the expected column 14 is column 10 times the rate in column
                    // 12 over the column 27 divisor, rounded to 0 places. If either parse fails, d
                    // stays 0.
                    if (decimal.TryParse(d201[10], out d2)) //столбец 10 должен быть числом
                        if (decimal.TryParse(d201[12], out d3)) //столбец 12 должен быть числом
                        {
                            // An unparseable or zero column 27 becomes 1, so the division below
                            // can never be by zero.
                            if (!decimal.TryParse(d201[27], out d4)) //столбец 27.
                                d4 = (decimal) 1;
                            else
                            {
                                if(d4 == 0)
                                {
                                    d4 = (decimal) 1;
                                }
                            }
                            // The same threshold-year rule as in <139>: the divisor is forced to
                            // 1.
                            DateTime dt = _rp.PeriodStart;
                            if (dt.Year >= 2025)
                            {
                                d4 = 1;
                            }
                            d = B2BaseFunctions.RoundRuss(d2 * d3 / d4, 0);
                        }
                }
            }

            // A blank or unparseable column 14 reads as 0, so a zero expected value passes while a
            // non-zero one is flagged.
            decimal.TryParse(d201[14], out d5);
            if (d != d5)
                result.Add(CreateRowLog(rowName, _grid,
                    B2BaseFunctions.ListConformity_32_990[14],
                    "<58> - В Р.3.2 стр.140 = стр.100 * стр.120, округленному до целого значения (если доход в валюте РФ, то стр.140 = стр.100), округленному до целого значения",
                    rowNum, 0, 0, ErrorLevelEnum.Warning));
            #endregion

            // dtCheck is shared by the three date checks below and is overwritten by each
            // TryParse.
            DateTime dtCheck;
            #region В.Д. 3.2. В стр. 110 значение «Срок уплаты налога» - раньше чем начало периода, период должен входить в пределы значений отчетного периода

            // Rule <59>: a filled column 11 is flagged when it does not parse as a date in the
            // current culture, or when it falls before _rp.PeriodStart. A blank column 11 is left
            // to rule <99>.
            if (string.IsNullOrWhiteSpace(d201[11]) == false)
                if (!DateTime.TryParse(d201[11], out dtCheck) || dtCheck < _rp.PeriodStart)
                {
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[11],
                        "<59> - В Р.3.2 стр. 110 \"Срок уплаты налога\" не должен быть раньше начала периода, за который заполнен Раздел 3",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }

            #endregion

            #region <65> В.Д. 3.2. В стр. 060  значение «Дата выплаты дохода» должно быть меньше либо равно даты завершения отчетного периода.

            // Rule <65>: a filled payment date in column 6 must parse and be no later than
            // _rp.PeriodEnd. The comparison includes the time of day, so a PeriodEnd at midnight
            // rejects any later time on that day.
            if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[6]) == false)
                if (!DateTime.TryParse(d201[6], out dtCheck) || dtCheck > _rp.PeriodEnd)
                {
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[6],
                        "<65> - В Р.3.2 в стр.060 значение \"Дата выплаты дохода\" должно быть меньше либо равно даты окончания отчетного периода",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }

            #endregion

            #region <82> В.Д. 3.2. В стр. 060  значение «Дата выплаты дохода» не должно быть раньше начала отчетного периода.

            // Rule <82>: the same date must not be before _rp.PeriodStart. A text that does not
            // parse fails both <65> and <82>, so it yields two warnings.
            if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[6]) == false)
                if (!DateTime.TryParse(d201[6], out dtCheck) || dtCheck < _rp.PeriodStart)
                {
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[6],
                        "<82> - В Р.3.2 в стр.060 значение \"Дата выплаты дохода\" не должно быть раньше начала отчетного периода.",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }

            #endregion

            // The income codes held to the 15% rate. Code 41 joins them only when PeriodStart
            // falls in or after the threshold year, and magicList turns the list into the text
            // used in the messages.
            var magicListNew = new List<string>
                { "01", "02", "03", "04", "05" };
            #region <67>    Коды 01-05 15% даже без 160 стр
            DateTime test = _rp.PeriodStart;
            if (test.Year >= 2025)
            {
                magicListNew.Add("41");
            }

            string magicList = string.Join(", ", magicListNew);
            string error = "67";
            test = _rp.PeriodStart;
            // The message numbers change with the period: 143 or 67 here, and 144 or 68 for the
            // next block.
            error = test.Year >= 2025 ? "143" : "67";

            // Rule <67> or <143>: a coded row with a parseable rate below 15 and a blank column 16
            // is flagged. For example, "13" with no basis is flagged and "15" passes. An
            // unparseable rate skips the check.
            if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
            {
                bool b = false;
                if (magicListNew.Contains(d201[2]))
                {
                    d = 0;
                    if (decimal.TryParse(d201[7], out d))
                    {
                        if (d < (decimal) 15 && string.IsNullOrWhiteSpace(d201[16]))
                        {
                            b = true;
                        }
                        else if (d201[7] == "99.99" && string.IsNullOrWhiteSpace(d201[16]))
                        {
                            b = true;
                        }
                    }
                }

                // b can only be set while column 16 is blank, so repeating that test here changes
                // nothing. The message is attached to column 16.
                if (b && string.IsNullOrWhiteSpace(d201[16]))
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[16],
                        "<" + error + "> - Для кодов дохода " + magicList + " ставка в стр.070 должна быть равна 15%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
            }
            #endregion

            #region <68>    Коды 01-05 ставка выше 15%
            test = _rp.PeriodStart;
            error = test.Year >= 2025 ? "144" : "68";

            // Rule <68> or <144>: a rate above 15 for these codes is flagged on column 7 whatever
            // column 16 holds. The exact text 99.99 is exempt, so "30" is flagged and "99.99" is
            // not.
            if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
            {
                bool b = false;
                if (magicListNew.Contains(d201[2]))
                {
                    d = 0;
                    if (decimal.TryParse(d201[7], out d))
                    {
                        if (d > (decimal) 15)
                        {
                            if (d201[7] != "99.99")
                            {
                                b = true;
                            }
                        }


                        if (b)
                        {
                            if (d >= (decimal) 15)
                                result.Add(CreateRowLog(rowName, _grid,
                                    B2BaseFunctions.ListConformity_32_990[7],
                                    "<" + error + "> - Для кодов дохода " + magicList + " ставка стр.070 должна быть равна 15%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                                    rowNum, 0, 0, ErrorLevelEnum.Warning));
                        }
                    }
                }
            }

            #endregion

            // The 30% codes: magicLo is the message text and magicListLo is used for membership.
            String magicLo = "06, 07, 08";
            List<String> magicListLo = new List<string> {"06", "07", "08"};

            #region <69> Для кодов дохода 06-08 ставка 30%

            // Rule <69>: the 15% logic applied at 30%. A rate below 30 or the text 99.99 without
            // column 16 is flagged on column 16.
            if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
            {
                bool b = false;
                if (magicListLo.Contains(d201[2]))
                {
                    d = 0;
                    if (decimal.TryParse(d201[7], out d))
                    {
                        if (d < (decimal) 30)
                        {
                            if (string.IsNullOrWhiteSpace(d201[16]))
                            {
                                b = true;
                            }
                        }
                        else if (d201[7] == "99.99" && string.IsNullOrWhiteSpace(d201[16]))
                        {
                            b = true;
                        }
                    }
                }

                if (b && string.IsNullOrWhiteSpace(d201[16]))
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[16],
                        "<69> - Для кодов дохода " + magicLo +
                        " ставка в стр.070 должна быть равна 30%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
            }

            #endregion
            #region <70> Для кодов дохода 06-08 ставка не 30%

            // Rule <70>: a rate above 30 other than the text 99.99 is flagged on column 7.
            if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
            {
                bool b = false;
                if (magicListLo.Contains(d201[2]))
                {
                    d = 0;
                    if (decimal.TryParse(d201[7], out d))
                    {
                        if (d > (decimal) 30)
                        {
                            if (d201[7] != "99.99")
                            {
                                b = true;
                            }
                        }


                        if (b)
                        {
                            if (d >= (decimal) 30)
                                result.Add(CreateRowLog(rowName, _grid,
                                    B2BaseFunctions.ListConformity_32_990[7],
                                    "<70> - Для кодов дохода " + magicLo +
                                    " ставка в стр.070 должна быть равна 30%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                                    rowNum, 0, 0, ErrorLevelEnum.Warning));
                        }
                    }
                }
            }

            #endregion

            // The period decides the rate table. Before the threshold year, codes 09–39 are held
            // to 20%, code 24 to 10% and codes 21 and 23 to 10% or 20%. From that year on, the
            // else branch holds the same group to 25%, codes 23 and 24 to 10% and code 21 to 10%
            // or 25%.
            if (_rp.PeriodStart.Year < 2025)
            {
                #region <71> Для кодов дохода 09, 11 - 13, 18, 28, 29, 39 должна быть ставка 20%

                // Rule <71> is gated on column 7 not being zero by IsZeroValue, not on it being
                // non-blank as in the other rate rules. A rate IsZeroValue treats as zero
                // therefore skips it.
                if (string.IsNullOrWhiteSpace(d201[2]) == false && B2KeyBindingContainer.IsZeroValue(d201[7]) == false)
                {
                    bool b = false;
                    if (new List<string>
                            { "09", "11", "12", "13", "18", "28", "29", "39" }
                        .Contains(d201[2]))
                    {
                        d = (decimal) 0;
                        if (decimal.TryParse(d201[7], out d))
                        {
                            // Below 20 without a basis in column 16 is flagged, and so is the text
                            // 99.99, which is 20 or more and lands in the else-if. For example,
                            // "13" with column 16 blank is flagged. The message goes to column 7.
                            if (d < (decimal) 20)
                            {
                                if (string.IsNullOrWhiteSpace(d201[16]))
                                {
                                    b = true;
                                }
                            }
                            else if (d201[7] == "99.99" && string.IsNullOrWhiteSpace(d201[16]))
                            {
                                b = true;
                            }
                        }
                    }

                    if (b && string.IsNullOrWhiteSpace(d201[16]))
                        result.Add(CreateRowLog(rowName, _grid,
                            B2BaseFunctions.ListConformity_32_990[7],
                            "<71> - Для кодов дохода 09, 11, 12, 13, 18, 28, 29, 39 ставка в стр.070 должна быть равна 20%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                            rowNum, 0, 0, ErrorLevelEnum.Warning));
                }

                #endregion
                #region <72> Для кодов дохода 09, 11 - 13, 18, 28, 29, 39 ставка выше 20%

                // Rule <72>: for the same codes, a rate above 20 other than the text 99.99 is
                // flagged on column 7.
                if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
                {
                    bool b = false;
                    if (new List<string>
                            { "09", "11", "12", "13", "18", "28", "29", "39" }
                        .Contains(d201[2]))
                    {
                        d = 0;
                        if (decimal.TryParse(d201[7], out d))
                        {
                            if (d > (decimal) 20)
                            {
                                if (d201[7] != "99.99")
                                {
                                    b = true;
                                }
                            }


                            if (b)
                            {
                                if (d >= (decimal) 20)
                                    result.Add(CreateRowLog(rowName, _grid,
                                        B2BaseFunctions.ListConformity_32_990[7],
                                        "<72> - Для кодов дохода 09, 11, 12, 13, 18, 28, 29, 39 ставка в стр.070 должна быть равна 20%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                            }
                        }
                    }
                }

                #endregion

                // magicList2 is the list for code 24 in this branch and is reassigned further down
                // for codes 21 and 23.
                string magic = "24";
                List<string> magicList2 = new List<string> { "24" };

                #region <73> Для кода дохода 24 должна быть реализована ставка 10%

                // Rule <73>: code 24 with a rate below 10, or the text 99.99, and a blank column
                // 16 is flagged.
                if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
                {
                    bool b = false;
                    if (magicList2.Contains(d201[2]))
                    {
                        d = 0;
                        if (decimal.TryParse(d201[7], out d))
                        {
                            if (d < (decimal) 10)
                            {
                                if (string.IsNullOrWhiteSpace(d201[16]))
                                {
                                    b = true;
                                }
                            }
                            else if (d201[7] == "99.99" && string.IsNullOrWhiteSpace(d201[16]))
                            {
                                b = true;
                            }
                        }
                    }

                    if (b && string.IsNullOrWhiteSpace(d201[16]))
                        result.Add(CreateRowLog(rowName, _grid,
                            B2BaseFunctions.ListConformity_32_990[7],
                            "<73> - Для кода дохода " + magic +
                            " ставка в стр.070 должна быть равна 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                            rowNum, 0, 0, ErrorLevelEnum.Warning));
                }

                #endregion
                #region <74> Для кода дохода 24 должно быть 10% иначе >

                // Rule <74>: code 24 with a rate above 10 other than 99.99 is flagged. Unlike
                // <72>, there is no second comparison before logging.
                if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
                {
                    bool b = false;
                    if (magicList2.Contains(d201[2]))
                    {
                        d = 0;
                        if (decimal.TryParse(d201[7], out d))
                        {
                            if (d > (decimal) 10)
                            {
                                if (d201[7] != "99.99")
                                {
                                    b = true;
                                }
                            }

                            if (b)
                                result.Add(CreateRowLog(rowName, _grid,
                                    B2BaseFunctions.ListConformity_32_990[7],
                                    "<74> - Для кода дохода " + magic +
                                    " ставка в стр.070 должна быть равна 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                                    rowNum, 0, 0, ErrorLevelEnum.Warning));
                        }
                    }
                }

                #endregion

                // From here on the list holds codes 21 and 23 for rules <77> and <81>.
                magicList2 = new List<string>
                    { "21", "23" };

                #region <77> Для кода дохода 21, 23 ставка не равна 10% и должно быть 160 например 20%

                // Rule <77>: for codes 21 and 23, any parseable rate other than 10 that is below
                // 20, or is the text 99.99, needs a basis in column 16. For example, 13 needs one,
                // while 10 and 20 do not.
                if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
                {
                    bool b = false;
                    if (magicList2.Contains(d201[2]))
                    {
                        d = 0;
                        if (decimal.TryParse(d201[7], out d))
                        {
                            if (d != (decimal) 10)
                            {
                                if (d < (decimal) 20 || d201[7] == "99.99")
                                {
                                    b = true;
                                }
                            }

                            if (b)
                            {
                                // Column 16 counts as missing when blank or when IsZeroValue
                                // treats it as zero, which is stricter than the blank-only test in
                                // the other rules.
                                if (string.IsNullOrWhiteSpace(d201[16]) || B2KeyBindingContainer.IsZeroValue(d201[16]))
                                {
                                    result.Add(CreateRowLog(rowName, _grid,
                                        B2BaseFunctions.ListConformity_32_990[16],
                                        "<77> - Для кодов дохода 21, 23 ставка в стр.070 должна быть равна 10% или 20%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                                }
                            }
                        }
                    }
                }

                #endregion
                #region <81> В.Д. 3.2 Для кода дохода 21, 23 ставка не равна 20% или 10%.
                // This reassignment gives the list the same two codes it already held.
                magicList2 = new List<string> { "21", "23" };

                // Rule <81>: codes 21 and 23 with a rate above 20 other than the text 99.99 are
                // flagged on column 7, with or without column 16.
                if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
                {
                    bool b = false;
                    if (magicList2.Contains(d201[2]))
                    {
                        d = 0;
                        if (decimal.TryParse(d201[7], out d))
                        {
                            if (d > (decimal)20)
                            {
                                if (d201[7] != "99.99")
                                {
                                    b = true;
                                }
                            }

                            if (b)
                            {
                                result.Add(CreateRowLog(rowName, _grid,
                                    B2BaseFunctions.ListConformity_32_990[7],
                                    "<81> - Для кодов дохода 21, 23 ставка в стр.070 должна быть равна 20% или 10%.",
                                    rowNum, 0, 0, ErrorLevelEnum.Warning));
                            }
                        }
                    }
                }
                #endregion
            }
            else
            {
                #region <145> Для кодов дохода 09, 11 - 13, 18, 28, 29, 39 должна быть ставка 25%

                // Rule <145>: from the threshold year on, the 20% group is held to 25%, using the
                // same structure and zero-value gate as <71>.
                if (string.IsNullOrWhiteSpace(d201[2]) == false && B2KeyBindingContainer.IsZeroValue(d201[7]) == false)
                {
                    bool b = false;
                    if (new List<string>
                            { "09", "11", "12", "13", "18", "28", "29", "39" }
                        .Contains(d201[2]))
                    {
                        d = (decimal)0;
                        if (decimal.TryParse(d201[7], out d))
                        {
                            if (d < (decimal)25)
                            {
                                if (string.IsNullOrWhiteSpace(d201[16]))
                                {
                                    b = true;
                                }
                            }
                            else if (d201[7] == "99.99" && string.IsNullOrWhiteSpace(d201[16]))
                            {
                                b = true;
                            }
                        }
                    }

                    if (b && string.IsNullOrWhiteSpace(d201[16]))
                        result.Add(CreateRowLog(rowName, _grid,
                            B2BaseFunctions.ListConformity_32_990[7],
                            "<145> - Для кодов дохода 09, 11, 12, 13, 18, 28, 29, 39 ставка в стр.070 должна быть равна 25%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                            rowNum, 0, 0, ErrorLevelEnum.Warning));
                }

                #endregion
                #region <146> Для кодов дохода 09, 11 - 13, 18, 28, 29, 39 ставка выше 25%

                // Rule <146>: for the same group, a rate above 25 other than the text 99.99 is
                // flagged.
                if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
                {
                    bool b = false;
                    if (new List<string>
                            { "09", "11", "12", "13", "18", "28", "29", "39" }
                        .Contains(d201[2]))
                    {
                        d = 0;
                        if (decimal.TryParse(d201[7], out d))
                        {
                            if (d > (decimal)25)
                            {
                                if (d201[7] != "99.99")
                                {
                                    b = true;
                                }
                            }


                            if (b)
                            {
                                if (d >= (decimal)25)
                                    result.Add(CreateRowLog(rowName, _grid,
                                        B2BaseFunctions.ListConformity_32_990[7],
                                        "<146> - Для кодов дохода 09, 11, 12, 13, 18, 28, 29, 39 ставка в стр.070 должна быть равна 25%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                            }
                        }
                    }
                }

                #endregion
                #region <147>Для кода дохода 23, 24 ставка
                // Rule <147>: codes 23 and 24 with a rate below 10, or the text 99.99, and a blank
                // column 16 are flagged on column 7.
                if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
                {
                    bool b = false;
                    if (new List<string>
                            { "23", "24" }
                        .Contains(d201[2]))
                    {
                        d = (decimal)0;
                        if (decimal.TryParse(d201[7], out d))
                        {
                            if (d < (decimal)10)
                            {
                                if (string.IsNullOrWhiteSpace(d201[16]))
                                {
                                    b = true;
                                }
                            }
                            else if (d201[7] == "99.99" && string.IsNullOrWhiteSpace(d201[16]))
                            {
                                b = true;
                            }
                        }
                    }
                    if (b && string.IsNullOrWhiteSpace(d201[16]))
                        result.Add(CreateRowLog(rowName, _grid,
                            B2BaseFunctions.ListConformity_32_990[7],
                            "<147> - Для кодов доходов 23, 24 ставка в стр.070 должна быть равна 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                            rowNum, 0, 0, ErrorLevelEnum.Warning));
                }
                #endregion
                #region <148>Для кода дохода 23, 24 ставка
                // Rule <148>: codes 23 and 24 with a rate above 10 other than 99.99 are flagged
                // regardless of column 16.
                if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
                {
                    bool b = false;
                    if (new List<string>
                            { "23", "24" }
                        .Contains(d201[2]))
                    {
                        d = 0;
                        if (decimal.TryParse(d201[7], out d))
                        {
                            if (d > (decimal)10)
                            {
                                if (d201[7] != "99.99")
                                {
                                    b = true;
                                }
                            }


                            if (b)
                            {
                                result.Add(CreateRowLog(rowName, _grid,
                                        B2BaseFunctions.ListConformity_32_990[7],
                                        "<148> - Для кодов доходов 23, 24 ставка в стр.070 должна быть равна 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                            }
                        }
                    }
                }

                #endregion
                #region <149> В.Д. 3.2 Для кода дохода 21  с расш. Ставкой 10% и 25%.
                // This magicList2 is a new local of the else branch; the one declared earlier
                // belongs to the other branch's scope.
                List<string> magicList2 = new List<string> { "21" };

                // Rule <149>: code 21 with a rate other than 10 that is below 25, or the text
                // 99.99, needs column 16 filled and not zero per IsZeroValue. For example, 20
                // needs it, while 10 and 25 do not.
                if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
                {
                    bool b = false;
                    if (magicList2.Contains(d201[2]))
                    {
                         d = (decimal)0;
                        if (decimal.TryParse(d201[7], out d))
                        {
                            if (d != (decimal)10)
                            {
                                if (d < (decimal)25 || d201[7] == "99.99")
                                {
                                    b = true;
                                }
                            }

                            if (b)
                            {
                                if (string.IsNullOrWhiteSpace(d201[16]) || B2KeyBindingContainer.IsZeroValue(d201[16]))
                                {
                                    result.Add(CreateRowLog(rowName, _grid,
                                        B2BaseFunctions.ListConformity_32_990[16],
                                        "<149> - Для кода дохода 21 ставка в стр.070 должна быть равна 10% или 25%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                                }
                            }
                        }
                    }
                }
                #endregion
                #region <150> В.Д. 3.2 Для кода дохода 21 ставка не равна 10% и 25%.
                // Rule <150>: code 21 with a rate above 25 other than the text 99.99 is flagged on
                // column 7.
                magicList2 = new List<string> { "21" };

                if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
                {
                    bool b = false;
                    if (magicList2.Contains(d201[2]))
                    {
                        d = 0;
                        if (decimal.TryParse(d201[7], out d))
                        {
                            if (d > (decimal)25)
                            {
                                if (d201[7] != "99.99")
                                {
                                    b = true;
                                }
                            }

                            if (b)
                            {
                                result.Add(CreateRowLog(rowName, _grid,
                                    B2BaseFunctions.ListConformity_32_990[7],
                                    "<150> - Для кода дохода 21 ставка в стр.070 должна быть равна 25% или 10%.",
                                    rowNum, 0, 0, ErrorLevelEnum.Warning));
                            }
                        }
                    }
                }
                #endregion
            }

            #region <75> Для кода дохода 21, 23 ставка
            // Rule <75> runs for every period. Codes 21 and 23 whose rate is exactly the text
            // 99.99 with a blank column 16 are flagged on column 16. The rate must still parse for
            // the check to run.
            if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
            {
                bool b = false;
                if (new List<string>
                        { "21", "23" }
                    .Contains(d201[2]))
                {
                    d = 0;
                    if (decimal.TryParse(d201[7], out d))
                    {
                        if (d201[7] == "99.99")
                        {
                            if (string.IsNullOrWhiteSpace(d201[16]))
                            {
                                b = true;
                            }
                        }
                    }
                }
                if (b && string.IsNullOrWhiteSpace(d201[16]))
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[16],
                        "<75> - Для кодов дохода 21, 23 ставка в стр.070 должна быть равна 20% или 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
            }
            #endregion
            #region <76> Для кода дохода 21, 23 ставка для сокращения формулы, еще ниже. Синтетика.
            // Rule <76>: with d above 20, only the exact text 99.99 and a blank column 16 set b.
            // Any other rate above 20 is left to <81> or <150>.
            if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
            {
                bool b = false;
                if (new List<string>
                        { "21", "23" }
                    .Contains(d201[2]))
                {
                    d = 0;
                    if (decimal.TryParse(d201[7], out d))
                    {
                        if (d > (decimal)20)
                        {
                            if (d201[7] == "99.99" && string.IsNullOrWhiteSpace(d201[16]))
                            {
                                b = true;
                            }
                        }


                        if (b)
                        {
                            result.Add(CreateRowLog(rowName, _grid,
                                    B2BaseFunctions.ListConformity_32_990[7],
                                    "<76> - Для кодов дохода 21, 23 ставка в стр.070 должна быть равна 20% или 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                                    rowNum, 0, 0, ErrorLevelEnum.Warning));
                        }
                    }
                }
            }

            #endregion
            #region <78> В.Д. 3.2 для кодов 10,15,16,17,20,22,26,27,34 нет условий
            // Rule <78>: the listed codes have no fixed rate. They are only flagged when the rate
            // is the text 99.99 and column 16 is blank, and the rate is never parsed here.
            if (string.IsNullOrWhiteSpace(d201[2]) == false && string.IsNullOrWhiteSpace(d201[7]) == false)
            {
                bool b = false;
                if (new List<string>
                        { "10", "15", "16", "17", "20", "22", "26", "27", "34" }
                    .Contains(d201[2]))
                {
                    if (d201[7] == "99.99" && string.IsNullOrWhiteSpace(d201[16]))
                    {
                        b = true;
                    }

                    if (b)
                    {
                        result.Add(CreateRowLog(rowName, _grid,
                            B2BaseFunctions.ListConformity_32_990[7],
                            "<78> - Для кодов дохода 10,15,16,17,20,22,26,27,34 ставка в Р.3.2 если в стр.070 если указано значение 99.99, то должна быть заполнена стр.160",
                            rowNum, 0, 0, ErrorLevelEnum.Warning));
                    }
                }
            }

            #endregion

            #region <79> В.Д.3.2. В стр. xxx гр.080 Дата исчисления (удержания) налога - не равно стр. xxx гр.060 Дата выплаты дохода

            // Rule <79>: a filled column 8 must equal column 6 as text. Two spellings of the same
            // date, or the same date with different times, are therefore reported as different.
            if (
                string.IsNullOrWhiteSpace(d201[2]) == false &&
                string.IsNullOrWhiteSpace(d201[8]) == false
            )
                if (d201[8] != d201[6])
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[8],
                        "<79> - В Р.3.2 в стр.080 значение \"Дата исчисления (удержания) налога \" должно быть равно значению стр.060 \"Дата выплаты дохода\".",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));

            #endregion

            #region <90> В.Д.3.2. Указанный в Р.3.2 в стр. xxx гр.001 Уникальный номер не отражен в Р.3.1

            // Rule <90>: BigDataCheckup compares the counts from two list formulas. A false result
            // adds a warning on column 28, whose value the formulas use as the key.
            ss = "IFEMPTY(0200022xxx28;0;1)";
            s1 = "LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ7;8);1;0200022xxx28))";
            s2 = "LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1);1;0200022xxx28))";
            rr = "<90> - Указанный в Р.3.2 в стр.001 \"Уникальный номер\" должен быть отражен в Р.3.1";
            if (!BigDataCheckup(ss, s1, s2, Signs.Equally, d201, "0200022XXX"))
                result.Add(CreateRowLog(rowName, _grid,
                    B2BaseFunctions.ListConformity_32_990[28], rr, rowNum, 0, 0, ErrorLevelEnum.Warning));

            #endregion

            #region <93> В.Д. 3.2. В стр. 040 значение «Сумма дохода до удержания налога» должно быть больше 0

            // Rule <93>: Calculate evaluates the formula against d201, and its string result is
            // read only in the correction branch below.
            ss =
                "IFMORE(LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1;3);1;0200022xxx28;2;#1));0;0;IFMORE(0200022xxx04;0.00;0;1))";

            String str4 =
                Calculate(ss, d201, "0200022XXX");

            // This rule, like <106>, <119> and <134>, applies only when _calc.Bp.Bf.IsExist32 is
            // true.
            if (_calc.Bp.Bf.IsExist32)
            {
                // && binds tighter than ||, so this reads (CorrectionNumber == 0 and column 4 not
                // above 0) or (CorrectionNumber > 0 and the formula gave "1"). In a first filing
                // an empty or unparseable amount is flagged. In a correction only the formula
                // decides.
                if (_rp.CorrectionNumber == 0 && (!decimal.TryParse(d201[4], out d) || d <= (decimal) 0) ||
                    _rp.CorrectionNumber > 0 && !string.IsNullOrWhiteSpace(str4) && str4 == "1")
                {
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[4],
                        "<93> - В Р.3.2 в стр.040 значение \"Сумма дохода до удержания налога\" должно быть больше 0.",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }
            }

            #endregion

            #region <94> В.Д.3.2. Стр.080 должна быть заполнена, если в Р.3.2 стр.070 не равно 0 или 99.99

            // From here on d is the parsed rate of column 7, with blank or unparseable text read
            // as 0, so such rows skip <94>, <99>, <95>, <100> and <101>. These tests compare
            // numbers, so "99.990" counts as 99.99 here, unlike the exact text checks above.
            if (!decimal.TryParse(d201[7], out d))
            {
                d = 0;
            }

            // Rule <94>: with a real rate, the tax date in column 8 must be filled. For example,
            // rate 13 with column 8 blank is flagged.
            if (d != (decimal) 0 && d != (decimal) 99.99 && string.IsNullOrWhiteSpace(d201[8]))
            {
                result.Add(CreateRowLog(rowName, _grid,
                    B2BaseFunctions.ListConformity_32_990[8],
                    "<94> - Если в Р.3.2 значение стр.070  не равно 0 и не равно 99.99, то стр.080 должна быть заполнена.",
                    rowNum, 0, 0, ErrorLevelEnum.Warning));
            }

            #endregion

            #region <99> В.Д.3.2. В стр.110 значение «Срок уплаты налога» должно быть заполнено, если в Р.3.2 стр.070 не равно 0 или 99.99

            // Rule <99>: the same condition on d requires the due date in column 11.
            if (d != (decimal) 0 && d != (decimal) 99.99 && string.IsNullOrWhiteSpace(d201[11]))
            {
                result.Add(CreateRowLog(rowName, _grid,
                    B2BaseFunctions.ListConformity_32_990[11],
                    "<99> - Если в Р.3.2 значение стр.070 не равно 0 и не равно 99.99, то стр.110 должна быть заполнена.",
                    rowNum, 0, 0, ErrorLevelEnum.Warning));
            }

            #endregion

            #region <95> В.Д. 3.2. В стр. 100 значение «Сумма дохода с учетом налоговых вычетов» должно быть больше 0, если в Р.3.2 стр. 070 не равно 0 или 99.99, причем если стр. 050 не равна 643.

            // Rule <95>: a formula evaluated with Calculate. Its result is reused in str4, which
            // is read only for corrections.
            ss =
                "IFMORE(LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1;3);1;0200022xxx28;2;#1));0;0;IFEQUAL(0200022xxx07;0.00;0;IFEQUAL(0200022xxx07;EQUAL(99.99);0;IFEQUAL(0200022xxx05;EQUAL(#643);0;1))))";

            str4 =
                Calculate(ss, d201, "0200022XXX");

            // In a first filing the rule applies when the rate is real and column 5 is not the
            // text 643. In a correction, the formula result "1" decides.
            if (_rp.CorrectionNumber == 0 && (d != (decimal) 0 && d != (decimal) 99.99 && d201[5] != "643") ||
                _rp.CorrectionNumber > 0 && !string.IsNullOrWhiteSpace(str4) && str4 == "1")
            {
                // Column 10 must parse and be above 0. d2 receives the value so that the rate kept
                // in d stays intact for the next rules.
                if (!decimal.TryParse(d201[10], out d2) || d2 <= (decimal) 0)
                {
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[10],
                        "<95> - Если в Р.3.2 значение стр.070 не равно 0 и не равно 99.99, а стр.050 не равна 643, то значение стр.100 должно быть больше 0.",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }
            }

            #endregion

            #region <100> В.Д. 3.2. В стр. 120 значение «Официальный курс рубля на дату выплаты дохода» должно быть больше нуля, если в Р.3.2 стр.070 не равно 0 или 99.99, причем стр.050 не равна 643.

            // Rule <100> has no correction branch. With a real rate and a currency other than 643,
            // the rate in column 12 must parse and be above 0.
            if (d != (decimal) 0 && d != (decimal) 99.99 && d201[5] != "643")
            {
                if (!decimal.TryParse(d201[12], out d2) || d2 <= (decimal) 0)
                {
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[12],
                        "<100> - Если в Р.3.2 значение стр.070 не равно 0 и не равно 99.99, а стр.050 не равна 643, то значение стр.120 должно быть больше 0.",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }
            }

            #endregion

            #region <101> В.Д. 3.2. В виде таблицы документа <....> стр.140 Обязательно для заполнения, если в стр.070 указано любое значение, кроме 99.99 или 0, а стр.050 не 643.

            // Rule <101> evaluates the same formula as <95> into its own variable str8, and gates
            // column 14 the same way <95> gates column 10.
            ss =
                "IFMORE(LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1;3);1;0200022xxx28;2;#1));0;0;IFEQUAL(0200022xxx07;0.00;0;IFEQUAL(0200022xxx07;EQUAL(99.99);0;IFEQUAL(0200022xxx05;EQUAL(#643);0;1))))";

            string str8 =
                Calculate(ss, d201, "0200022XXX");

            if (_rp.CorrectionNumber == 0 && (d != (decimal) 0 && d != (decimal) 99.99 && d201[5] != "643") ||
                _rp.CorrectionNumber > 0 && !string.IsNullOrWhiteSpace(str8) && str8 == "1")
            {
                // Column 14 must parse and be above 0. As above, d2 holds the value so that d
                // still holds the rate.
                if (!decimal.TryParse(d201[14], out d2) || d2 <= (decimal) 0)
                {
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[14],
                        "<101> - Если в Р.3.2 значение стр.070 не равно 0 и не равно 99.99, а стр.050 не равна 643, то значение стр.140 должно быть больше 0.",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }
            }

            #endregion

            #region <97> В.Д.3.2. Если значение стр.150 = 02 или 03, то в Р.3.3 для того же Уникального номера должны быть заполнены стр. 080, 090 (или 120), или стр. 150, 220

            // Rule <97>: BigDataCheckup compares the unique number of this row with data selected
            // from another list. A false result adds a warning on column 15.
            ss = "IFEQUAL(0200022xxx15;#02,03;1;0)";
            s1 = "EQUAL(0200022xxx28)";
            s2 = "ListData(LISTSELECTROWS($PR4;1;0200022xxx28);1;1)";
            rr =
                "<97> - Если для Уникального номера Р.3.2 значение стр.150 = 02 или 03, то в Р.3.3 для аналогичного Уникального номера должны быть заполнены стр. 080, 090 (или 120), или стр. 150, 220.";
            if (!BigDataCheckup(ss, s1, s2, Signs.Equally, d201, "0200022XXX"))
                result.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[15], rr, rowNum, 0, 0,
                    ErrorLevelEnum.Warning));

            #endregion

            #region <106> В.Д. 3.2. В стр. 14 «Признак переноса суммы налога» значение «Флаг»  должно принимать значение, соответствующее сроку уплаты. «Флаг» не должно принимать значение = «4»

            // Rule <106>, gated on IsExist32.
            if (_calc.Bp.Bf.IsExist32)
            {
                // The flag in column 20 equal to "4" is flagged only when the rate is filled and
                // is neither the text 0.00 nor the text 99.99. These are exact text matches, so
                // "0" does not count as zero here.
                if (d201[20] == "4" && string.IsNullOrWhiteSpace(d201[7]) == false && d201[7] != "0.00" && d201[7] != "99.99" &&
                    d201[20] ==
                    "4") //на 99 не пугаемся и на 0 не пугаемся но если 4 охото взяло... флаг = 4 не должно получиться 
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[20],
                        "<106> - В Р.3.2 значение поля «Флаг*» должно принимать значение, соответствующее сроку уплаты и не должно принимать значение = «4». Необходимо скорректировать дату в стр. xxx гр.110 «Срок уплаты налога в бюджет». Из-за неверно указанной даты сумма налога не попадет в Р.1.",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
            }

            #endregion

            #region <119> В.Д.3.2. Если в Р.3.2 значение стр.014 равно 1, то значение стр.016 «Номер ведомости банковского контроля» обязательно к заполнению и должно содержать 22 символа.

            // Rule <119>: when column 29 is "1", column 30 must be exactly 22 characters. A blank
            // column 30 has length 0 and is flagged.
            if (_calc.Bp.Bf.IsExist32)
            {
                if (d201[29] == "1" && d201[30].Length != 22)
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[30],
                        "<119> - Если в Р.3.2 значение стр.014 равно 1, то значение стр.016 \"Номер ведомости банковского контроля\" обязательно к заполнению и должно содержать 22 символа.",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
            }

            #endregion

            #region <134> В.Д.3.2. Если доход выплачивается в валюте РФ, то значение стр.120 «Официальный курс рубля на дату выплаты дохода» не заполняется.

            // Rule <134>: for a code in _masRubList, any column 12 text other than blank or
            // exactly 0.0000 is flagged. A "0" written another way therefore still raises the
            // warning.
            if (_calc.Bp.Bf.IsExist32)
            {
                if (_masRubList.Contains(d201[5]) && d201[12] != "0.0000" && !string.IsNullOrWhiteSpace(d201[12]))
                {
                    result.Add(CreateRowLog(rowName, _grid,
                        B2BaseFunctions.ListConformity_32_990[12],
                        "<134> - Если доход выплачивается в валюте РФ, то значение стр.120 \"Официальный курс рубля на дату выплаты дохода\" не заполняется.",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }
            }

            #endregion

            #endregion

            // Messages come back in the order the checks ran, so one row can return several
            // messages for the same column.
            return result;
        }

    }
}
