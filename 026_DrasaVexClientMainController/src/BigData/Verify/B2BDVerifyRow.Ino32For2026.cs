/*
 * Runs the row-level checks for one row of section Р.3.2 of the Big Data report. It loads the
 * row's cells and returns at once when every cell is blank. Otherwise it builds a map from report
 * line keys to cell text through B2BaseFunctions.ListConformity_32_990 and GetColValue. Each rule
 * then reads that map, the reporting period and correction number in _rp, and in some cases the
 * result of a formula string handed to BigDataCheckup or Calculate. Every rule that fails appends
 * one CreateRowLog message tied to the column of the offending line, and the rate rules switch
 * code lists and message numbers on whether the period starts in 2025 or later.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Domain;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Domain.Enums;

#endregion


namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
	/// <summary>
	/// Вертикальная верификация строк направления Big Data
	/// </summary>
	public partial class B2BDVerifyRow
	{

		/// <summary>
		/// Checks one row and returns its messages, or an empty list when the row has no content or
		/// passes every rule. rowId selects the cells through GetRow, while rowNum only feeds
		/// GetRowName and the position stored in each message. Numbers and dates are read with
		/// TryParse, so bad cell text falls into a rule rather than throwing. Any key read from
		/// colValue that ListConformity_32_990 lacks throws KeyNotFoundException.
		/// </summary>
		public List<string> Verify_Ino_32_2026(int rowId, int rowNum)
		{
			// Messages are appended in the order the rules run below, so a caller sees <16> before
			// <134> when both fire.
			var messageList = new List<string>();

			// получить список ячеек строки
			_listOneRow = GetRow(rowId);

            //РЕКОМЕНДАЦИИ ПО АЛГОРИТМАМ ПРОВЕРОК ФОРМ ОТЧЕТНОСТИ


            // если весь список состоит из пустых ячеек, то к следующей строке
            if ( _listOneRow.Count == 0
                 ||
                 _listOneRow.All(l => string.IsNullOrWhiteSpace(l.cellValue)) )
				return messageList;


			// Reached only when at least one cell of _listOneRow holds non-blank text. _listOneRow
			// is a field, not a local, and is replaced on every call.
			string rowName = GetRowName(rowNum);
			
			var colValue = new Dictionary<int, string>();

			//Создание словоря со значениями строки id - значение в ячейке
			foreach (var p in B2BaseFunctions.ListConformity_32_990) { colValue[p.Key] = GetColValue(p.Value) ?? ""; }

            //<16><20.04.2023>
            if (!string.IsNullOrWhiteSpace(colValue[2])) //если заполнен код дохода в строке отчета(1), то проверяем следующие условия
            {
                //2
                //а)  в строке Отчета значение «Ставка налога» = 0 или = 99.99, 
                if (colValue[7] == "99.99" || B2KeyBindingContainer.IsZeroValue(colValue[7]))
                {
                    //2
                    //в) при этом в строке Отчета заполнено поле:
                    //- «Дата исчисления(удержания) налога» или
                    //- «Срок уплаты налога» или
                    //- «Сумма задолженности перед бюджетом на начало года» или
                    //- «Сумма задолженности перед бюджетом на конец года» или
                    //- «Сумма    штрафа» и/или
                    //- «Сумма пени и/или процентов, исчисленных в целом от должника».

                    if (!string.IsNullOrWhiteSpace(colValue[8]) || !string.IsNullOrWhiteSpace(colValue[11]) ||
                        !B2KeyBindingContainer.IsZeroValue(colValue[9]) ||
                        !B2KeyBindingContainer.IsZeroValue(colValue[10]) ||
                        !B2KeyBindingContainer.IsZeroValue(colValue[14])
                    )
                    {
                        // <16> fires only when an income code is present and the rate is the exact
                        // text "99.99" or a zero value. It also needs key 8 or key 11 to hold
                        // text, or one of keys 9, 10 or 14 to be a non-zero value. The warning is
                        // anchored to the column of key 8.
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[8],
                            "<16> - Если в Р.3.2 стр.070 значение 0 либо 99.99, то стр. с 080 по 110 и 140 не заполняются",
                            rowNum,
                            0, 0,
                            ErrorLevelEnum.Warning));
                    }
                }
            }

            //<17><20.04.2023>
            //Проверка на заполнение при заполнении пишем ошибкой, если нет - предупреждаем
            if (!string.IsNullOrWhiteSpace(colValue[2]) && string.IsNullOrWhiteSpace(colValue[1])) //если заполнен код дохода в строке отчета(1), то проверяем следущие условия
            {
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[1],
                    $"<17> - В стр.010 \"Порядковый номер дохода\" обязателен к заполнению",
                    rowNum,
                    0, 0,
                    ErrorLevelEnum.Error));
            }

            //<18><20.04.2023>
            //Проверка на кодификацию Код дохода стр.020
            if (!string.IsNullOrWhiteSpace(colValue[2]) && string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict_kvdox_1078, colValue[2], 0, 0)))
            {
                //Пишем в лог
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[2],
                    $"<18> - В стр.020 \"Код дохода\" должен содержать 2 символа и заполняться из Справочника",
                    rowNum,
                    0, 0,
                    ErrorLevelEnum.Warning));
            }

            //<19><20.04.2023>
            //Проверка на кодификацию Код символа стр.030
            if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[3]) && colValue[3].Length != 5)
            {
                //Пишем в лог
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[3],
                    $"<19> - В стр.030 \"Символ дохода\" должен содержать 5 символа и заполняться из Справочника",
                    rowNum,
                    0, 0,
                    ErrorLevelEnum.Error));
            }

            //<105><31.01.2024>
            if (_masRubList.Contains(colValue[5]))
            {
                // <105> runs only for currencies in _masRubList. Both TryParse calls read key 4,
                // so the income is compared with its own Math.Round, which rounds half to even.
                // For example, "1000.50" gives 1000.50 against 1000 and warns, while "1000" or
                // "1000.00" pass. Text that does not parse skips the rule.
                if (decimal.TryParse(colValue[4], out decimal iDohod) && decimal.TryParse(colValue[4], out decimal rDohod) && iDohod != Math.Round(rDohod))
                {
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[4],
                        $"<105> - Если доход выплачивается в российской валюте, то сумма дохода Р.3.2 в гр.040 указывается в полных рублях.",
                        rowNum,
                        0, 0,
                        ErrorLevelEnum.Warning));
                }
            }

            //<20><20.04.2023>
            //Проверка на кодификацию Код валюты выплаты дохода стр.050
            if (!string.IsNullOrWhiteSpace(colValue[2]) && colValue[5].Length != 3)
            {
                //Пишем в лог
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[5],
                    $"<20> - В стр.050 \"Код валюты выплаты дохода\" должен содержать 3 символа и заполняться из Справочника",
                    rowNum,
                    0, 0,
                    ErrorLevelEnum.Error));
            }

            //<21><20.04.2023>
            //Проверка на дату выплаты дохода - в заполнене если заполнен код дохода в строке отчета(1), то проверяем
            if (!string.IsNullOrWhiteSpace(colValue[2]) && string.IsNullOrWhiteSpace(colValue[6]))
            {
                //стр.010(1)
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[6],
                    $"<21> - В стр.060 значение \"Дата выплаты дохода\" обязательно к заполнению",
                    rowNum,
                    0, 0,
                    ErrorLevelEnum.Error));
            }

            //<22><22.04.2023>
            //Проверка на кодификацию Код фактического права на доход стр.150
            if (!string.IsNullOrWhiteSpace(colValue[2]) && colValue[15].Length != 2)
            {
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[15],
                    $"<22> - В стр.150 \"Код фактического права на доход\" должен содержать 2 символа и заполняться из Справочника",
                    rowNum,
                    0, 0,
                    ErrorLevelEnum.Error));
            }


            //<23><22.04.2023>
            //Проверка на длину поля 1000 символов стр.160
            if (!string.IsNullOrWhiteSpace(colValue[2])) //если заполнен код дохода в строке отчета(1), то проверяем следующие условия
            {
                //16 (m)
                if (!string.IsNullOrWhiteSpace(colValue[16]) && colValue[16].Length > 1000)
                {
                    // <23> treats blank text as passing, and a text of exactly 1000 characters
                    // still passes because the test is strictly greater than 1000.
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[16],
                        "<23> - В стр.160 значение \"Основание применения пониженной ставки налога или освобождения от исчисления и удержания налога\" не должно превышать 1000 символов",
                        rowNum,
                        0, 0,
                        ErrorLevelEnum.Error));
                }
            }


            //<24><22.04.2023>
            //Проверка на длину поля 1000 символов стр.170
            if (!string.IsNullOrWhiteSpace(colValue[2])) //если заполнен код дохода в строке отчета(1), то проверяем следующие условия
            {
                //17 (m)
                if (!string.IsNullOrWhiteSpace(colValue[17]) && colValue[17].Length > 1000)
                {
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[17],
                        "<24> - В стр.170 значение \"Наименование организации, выпустившей ценную бумагу, цифровой финансовый актив\" не должно превышать 1000 символов",
                        rowNum,
                        0, 0,
                        ErrorLevelEnum.Error));
                }
            }

            //<25><22.04.2023>
            //Проверка на заполнение НаимОц если строка заполнена полностью
            if (!string.IsNullOrWhiteSpace(colValue[2])) //если заполнен код дохода в строке отчета(1), то проверяем следующие условия
            {
                //18(m) или 32 (m)
                if (!string.IsNullOrWhiteSpace(colValue[18]) || !string.IsNullOrWhiteSpace(colValue[32]))
                {
                    //если не заполнена предпоследняя ячейка, пишем ошибку
                    if (string.IsNullOrWhiteSpace(colValue[17]))
                    {
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[17],
                            "<25> - В стр.170 значение \"Наименование организации, выпустившей ценную бумагу, цифровой финансовый актив\" должно быть заполнено",
                            rowNum,
                            0, 0,
                            ErrorLevelEnum.Error));
                    }
                }
            }

            //<26><22.04.2023>
            //Проверка на длина ИНН = 10, если строка заполнена полностью
            if (!string.IsNullOrWhiteSpace(colValue[2])) //если заполнен код дохода в строке отчета(1), то проверяем следующие условия
            {
                //19(m) или 32(m)
                if (!string.IsNullOrWhiteSpace(colValue[17]) || !string.IsNullOrWhiteSpace(colValue[32]))
                {
                    // <26> runs when key 17 or key 32 holds text and then requires key 18 to be
                    // exactly 10 characters long. A blank key 18 has length 0 and fails.
                    if (colValue[18].Length != 10)
                    {
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[18],
                            "<26> - В стр.180 значение \"ИНН организации\" должно быть заполнено и содержать 10 символов",
                            rowNum,
                            0, 0,
                            ErrorLevelEnum.Error));
                    }
                }
            }


            //<28><22.04.2023>
            //Если код дохода гр.020 = 2 или 4, то строки с гр.070-140 не заполняются, но заполняется строка 160, и если в  стр.140 есть сумма, то она также не переносится в Р.1 и 2
            //SUM(IFEQUAL(@позиция070@;0.00;0;IFEQUAL(@позиция070@;EQUAL("99.99");0;1));IFEMPTY(@позиция080@;0;1);@позиция090@;@позиция100@;IFEMPTY(@позиция110@;0;1);@позиция120@;@позиция140@;IFEMPTY(@позиция160@;0;1))
            //SUM - сумма всех значений
            //IFEQUAL - если равно, то значение, иначе в противном случае
            //IFEMPTY - если пустое значение, то одно значение, иначе в противном случае
            //EQUAL - равное выражению числу - 99.99
            //@позиция@ - код ячейки
            // $LZ4 - все строки Р.3.3 сравниваются с ячейками Р.3.2 (в заранее определенном порядке) поэтому указываются индексы, где соответствующие значения равны
            //LISTSELECTROWS - вернуть те строки Р.3.3, в которых соответствующие указанные значения равны значениям Р.3.2
            //LISTCOUNT - количество строк, возвращенных из функции LISTSELECTROWS
            //LISTJOIN - объединить результаты функций LISTSELECTROWS
            //@позиция@ - код ячейки
            //2xxx02 - стр. 020 Р.3.2, 2xxx3 - стр. 030 Р.3.2
            const string valid28 = "IFEMPTY(0200022xxx02;0;IFMORE(LISTCOUNT(LISTJOIN(LISTSELECTROWS($LZ4;1;0200022xxx28;2;0200022xxx01;3;#2);LISTSELECTROWS($LZ4;1;0200022xxx28;2;0200022xxx01;3;#4)));0;IFEQUAL(SUM(IFEQUAL(0200022xxx07;0.00;0;IFEQUAL(0200022xxx07;EQUAL(99.99);0;1));IFEMPTY(0200022xxx08;0;1);0200022xxx09;0200022xxx10;IFEMPTY(0200022xxx11;0;1);0200022xxx12;0200022xxx14;IFEMPTY(0200022xxx16;0;1));0;0;1);0))";
            //29-03-2024, формула для контролей 32 справки
            const string valid28_32 =
                @"SUM(IFEQUAL(0200022xxx07;0.00;0;IFEQUAL(0200022xxx07;EQUAL(99.99);0;1));IFEMPTY(0200022xxx08;0;1);0200022xxx09;0200022xxx10;IFEMPTY(0200022xxx11;0;1);0200022xxx12;0200022xxx31;0200022xxx14;IFEMPTY(0200022xxx16;0;1))";

            // valid28 holds the full formula and valid28_32 holds a variant that also reads key
            // 31. invalid28 is passed as the third argument together with Signs.Equally. The
            // formula syntax is the one explained in the comments above.
            const string invalid28 = "EQUAL(0)";
            // The text starts with its rule number in angle brackets, like every other message
            // here, so logs can be matched back to the rule.
            const string text28 =
                @"<28> - Если в Р.3.3 в стр.020 по Уникальному номеру и Порядковому номеру дохода, совпадающему с данными из Р.3.2, указано значение 2 или 4, то в Р.3.2 строки с 070 по 140, и стр.160 не заполняются. Если в стр.140 указана ненулевая сумма, то она не будет перенесена в Р.1 и Р.2.";
            // <28> is added when BigDataCheckup returns false. The last argument matches the
            // prefix written, in lower case, before each two-digit key inside the formula strings.
            if (!BigDataCheckup(valid28, valid28_32, invalid28, Signs.Equally, colValue, "0200022XXX"))
            {
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7], text28,
                    rowNum,
                    0, 0,
                    ErrorLevelEnum.Error));
            }

            //<29><22.04.2023>
            const string valid29 = "IFEMPTY(0200022xxx02;0;IFMORE(LISTCOUNT(LISTJOIN(LISTSELECTROWS($LZ16;1;0200022xxx28;2;#1);LISTSELECTROWS($LZ16;1;0200022xxx28;2;#3)));0;1;0))";
            const string valid29_32 = @"IFEMPTY(0200022xxx03;0;1)";
            // Unlike <28> and <90>, this set is checked with Signs.NotEqually against invalid29.
            const string invalid29 = "0";
            const string text29 =
                "<29> - Если в Р.3.1 в стр.010 значение \"Признак получателя дохода\" указано 1 или 3, то в Р.3.2 значение стр.030 обязательно к заполнению";
            // A false result adds <29> as an Error on the column of key 3.
            if (!BigDataCheckup(valid29, valid29_32, invalid29, Signs.NotEqually, colValue, "0200022XXX"))
            {
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[3], text29,
                    rowNum,
                    0, 0,
                    ErrorLevelEnum.Error));
            }
            
            #region
            //<30><26.08.2019>
            if (string.IsNullOrWhiteSpace(colValue[9]))
            {
                decimal calcTax = 0;
                decimal tax = 0;
                if (colValue[7] != "99.99" &&
                    !B2KeyBindingContainer.IsZeroValue(colValue[7]) &&
                    decimal.TryParse(colValue[7], out decimal taxRate1) &&
                    decimal.TryParse(colValue[4], out decimal dohod1))
                {
                       
                    // The expected tax is rate times income divided by 100, rounded by RoundRuss
                    // to 0 places for currency "643" and to 8 places otherwise. For example, rate
                    // 13, income 1000 and currency 643 give 130, so key 10 must read 130.
                    calcTax = B2BaseFunctions.RoundRuss(taxRate1 * dohod1 / 100, (colValue[5] == "643") ? 0 : 8);
                }

                decimal.TryParse(colValue[10], out tax);

                // The decimals are compared exactly. For a currency other than 643, rate 15 on
                // 333.33 gives 49.9995, so "50" in key 10 warns.
                if (calcTax != tax)
                {
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[10],
                        "<30> - В Р.3.2 стр.100 = стр.040 * стр.070 /100 (если доход в валюте РФ, то налог в стр.100 указывется в целых значениях)." +
                        "^Если ставка налога = 0 или 99.99, то стр.100 = 0", rowNum,
                        0,
                        0,
                        ErrorLevelEnum.Warning));
                }
            }
            #endregion
            #region
            //<58><09.01/2013>
            decimal tax138 = 0;

            #region
            //<139><09.01/2013>
            decimal dochodIsp = 0,
              rateIsp = 0,
              dohodIsp = 0,
              dohodValutIsp = 0,
              kursIsp = 0,
              countIsp=0;

            decimal valComm = 0;

            if (_masRubList.Contains(colValue[5]))
            {
                // A failed parse leaves dohodIsp at 0.
                decimal.TryParse(colValue[4], out dohodIsp);
            }
            else
            {
                // When the income or key 12 does not parse, dohodIsp stays 0, and any parsable
                // non-zero value in key 31 then warns.
                if (decimal.TryParse(colValue[4], out dochodIsp) && decimal.TryParse(colValue[12], out rateIsp))
                {
                    // A non-numeric key 27 counts as 1. A parsed 0 is kept here and reaches the
                    // guard below only for periods before 2025.
                    if (!decimal.TryParse(colValue[27], out countIsp))
                            countIsp = 1;

                        // From 2025 on, the count in key 27 is ignored and the divisor is 1.
                        if ( _rp.PeriodStart.Year >= 2025) countIsp = 1;

                        // Guards the division: with a count of 0 the expected value stays 0.
                        if (countIsp != 0)
                        {
                            // For example, income 200, rate 92.5 and count 1 give 18500. With
                            // count 100 before 2025, the result is 200 × 92.5 / 100 = 185.
                            dohodIsp = B2BaseFunctions.RoundRuss(dochodIsp * rateIsp / countIsp, 0);
                        }
                    }
            }
            //округляется до целых
            if (decimal.TryParse(colValue[31], out decimal taxIsp) && B2BaseFunctions.RoundRuss(dohodIsp, 0) !=
                taxIsp)
            {
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[31],
                    "<139> - В Р.3.2 стр.130 = стр.040 * стр.120, округленному до целого значения." +
                 "^Если доход в валюте РФ, то стр.130 = стр.040, округленному до целого значения", rowNum,
                    0, 0
                    , ErrorLevelEnum.Warning));
            }
            #endregion



            // Clears the working values left by the <139> block, where countIsp may still hold a
            // parsed divisor, so that <58> starts from 0.
            dohodValutIsp = 0;
            countIsp = 0;
            tax138 = 0;
            
            //<58><09.01/2013>
            //округляется до целых 
            if (colValue[7] != "99.99" && !B2KeyBindingContainer.IsZeroValue(colValue[7]) )
            {
                if (_masRubList.Contains(colValue[5]))
                {
                    if (decimal.TryParse(colValue[10], out valComm))
                    {
                        dohodValutIsp = B2BaseFunctions.RoundRuss(valComm, 0);
                    }
                }
                else
                {
                    if (decimal.TryParse(colValue[10], out valComm) && decimal.TryParse(colValue[12], out kursIsp))
                    {
                        // Unlike <139>, a parsed count of 0 is also replaced by 1 here, so the
                        // division below always has a non-zero divisor.
                        if (!decimal.TryParse(colValue[27], out countIsp) || countIsp == 0) countIsp = 1;
                        
                        // From 2025 on the count is always 1, as in <139>.
                        if ( _rp.PeriodStart.Year >= 2025) countIsp = 1;

                        dohodValutIsp = B2BaseFunctions.RoundRuss(valComm * kursIsp / countIsp, 0);
                    }
                }
            }

            // A blank or non-numeric key 14 is read as 0 and compared with the expected value.
            decimal.TryParse(colValue[14], out tax138);
            if (dohodValutIsp != tax138)
            {
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[14],
                    "<58> - В Р.3.2 стр.140 = стр.100 * стр.120, округленному до целого значения " +
                    "(если доход в валюте РФ, то стр.140 = стр.100), округленному до целого значения",
                    rowNum,
                    0, 0,
                    ErrorLevelEnum.Warning));
            }

            //<59><09.01/2013>
            if (!string.IsNullOrWhiteSpace(colValue[11]) &&
                (!DateTime.TryParse(colValue[11], out DateTime taxDay) || taxDay < _rp.PeriodStart))
            {
                // <59> fires when key 11 holds text that either fails to parse as a date under the
                // current culture or falls before _rp.PeriodStart.
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[11],
                    "<59> - В Р.3.2 стр. 110 \"Срок уплаты налога\" не должен быть раньше начала периода, за который заполнен Раздел 3",
                    rowNum,
                    0, 0
                    , ErrorLevelEnum.Warning));
            }
            //<65><09.01/2013>
            if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[6]) &&
                (!DateTime.TryParse(colValue[6], out DateTime paymentDate) || paymentDate > _rp.PeriodEnd))
            {
                // <65> warns when a non-blank payment date in key 6 does not parse or lies after
                // _rp.PeriodEnd. A date equal to PeriodEnd passes.
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[6],
                    "<65> - В Р.3.2 в стр.060 значение \"Дата выплаты дохода\" должно быть меньше либо равно даты окончания отчетного периода",
                    rowNum,
                    0, 0
                    , ErrorLevelEnum.Warning));
            }

            //<82><09.01/2013>
            if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[6]) &&
                (!DateTime.TryParse(colValue[6], out DateTime paymentDate82) || paymentDate82 < _rp.PeriodStart))
            {
                // <82> is the same test against _rp.PeriodStart, and a date equal to the start
                // passes. An unparsable payment date therefore logs both <65> and <82>.
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[6],
                    "<82> - В Р.3.2 в стр.060 значение \"Дата выплаты дохода\" не должно быть раньше начала отчетного периода.",
                    rowNum,
                    0, 0
                    , ErrorLevelEnum.Warning));
            }

            // These income codes are held to the 15% rate. Code "41" joins the list only for
            // periods starting in 2025 or later.
            var lKvdsox = new List<string> { "01", "02", "03", "04", "05" };
            if (_rp.PeriodStart.Year >= 2025)
                lKvdsox.Add("41"); //41 - Доходы от пользования жилищными облигациями дольщика (пайщика).

            // Text for the messages, e.g. "01, 02, 03, 04, 05, 41" from 2025 on.
            var strListKvdox = string.Join(", ", lKvdsox);

            // The same pair of checks reports as <143>/<144> from 2025 on and as <67>/<68> before.
            string errorNumber = _rp.PeriodStart.Year >= 2025 ? "143" : "67";

            //D295338
            if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
            {
                // cond stays false for codes outside lKvdsox and for a rate that does not parse.
                var cond = false;
                if (lKvdsox.Contains(colValue[2]) && decimal.TryParse(colValue[7], out decimal value295338))
                {
                    if ((value295338 < 15M && string.IsNullOrWhiteSpace(colValue[16])) ||
                        (colValue[7] == "99.99" && string.IsNullOrWhiteSpace(colValue[16])))
                    {
                        cond = true;
                    }
                }

                if (cond && string.IsNullOrWhiteSpace(colValue[16]))
                {
                    // This low-rate warning is anchored to the column of key 16, the line that
                    // should hold the reason.
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[16],
                        $"<{errorNumber}> - Для кодов дохода {strListKvdox} ставка в стр.070 должна быть равна 15%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum,
                        0,
                        0, ErrorLevelEnum.Warning));
                }
            }
            //D295341
            errorNumber = _rp.PeriodStart.Year >= 2025 ? "144" : "68";
            if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
            {
                var cond1 = false;
                if (lKvdsox.Contains(colValue[2]) && decimal.TryParse(colValue[7], out decimal value295341))
                {
                    if (value295341 > 15M && colValue[7] != "99.99")
                    {
                        cond1 = true;
                    }

                    if (cond1 && value295341 >= 15)
                    {
                        // Unlike the low-rate message, this one is anchored to the rate column,
                        // key 7.
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                            $"<{errorNumber}> - Для кодов дохода {strListKvdox} ставка стр.070 должна быть равна 15%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160", rowNum,
                            0,
                            0, ErrorLevelEnum.Warning));
                    }
                }
            }
            //D295344
            if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
            {
                var cond1 = false;
                //Коды 06, 07 и 08 указываются в случае, если доход облагается 30%-ой ставкой для нерезидента.
                if ((new List<string> { "06", "07", "08" }).Contains(colValue[2]) && decimal.TryParse(colValue[7], out decimal value295344))
                {
                    if (value295344 < 30M && string.IsNullOrWhiteSpace(colValue[16]))
                    {
                        cond1 = true;
                    }
                    else
                    {
                        if (colValue[7] == "99.99" && string.IsNullOrWhiteSpace(colValue[16]))
                        {
                            cond1 = true;
                        }
                    }
                }

                if (cond1 && string.IsNullOrWhiteSpace(colValue[16]))
                {
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[16],
                        "<69> - Для кодов дохода 06, 07, 08 ставка в стр.070 должна быть равна 30%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160"
                        , rowNum,
                        0,
                        0, ErrorLevelEnum.Warning));
                }
            }
             
            if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
            {
                var cond1 = false;
                //Коды 06, 07 и 08 указываются в случае, если доход облагается 30%-ой ставкой для нерезидента.
                if ((new List<string> { "06", "07", "08" }).Contains(colValue[2]) && decimal.TryParse(colValue[7], out decimal value295344))
                {
                    if (value295344 > 30M && colValue[7] != "99.99")
                    {
                        cond1 = true;
                    }

                    if (cond1 && value295344 >= 30)
                    {
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                            "<70> - Для кодов дохода 06, 07, 08 ставка в стр.070 должна быть равна 30%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160"
                            , rowNum,
                            0,
                            0, ErrorLevelEnum.Warning));
                    }
                }
            }


            //D297484
            if (_rp.PeriodStart.Year < 2025)
            {
                // Before 2025, codes 09, 11, 12, 13, 18, 28, 29 and 39 are held to 20% (<71>,
                // <72>), code 24 to 10% (<73>, <74>), and codes 21 and 23 to 10% or 20% (<77>,
                // <81>).
                if (!string.IsNullOrWhiteSpace(colValue[2]) && !B2KeyBindingContainer.IsZeroValue(colValue[7]))
                {
                    var cond1 = false;
                    //Коды 09, 11, 12, 13, 18, 28, 29 и 39 указываются в случае, если доход облагается 20%-ой ставкой для нерезидента.
                    if ((new List<string> { "09", "11", "12", "13", "18", "28", "29", "39" }).Contains(colValue[2])
                        && decimal.TryParse(colValue[7], out decimal value297484))
                    {
                        // <71> follows the same pattern as <69> with a 20% threshold. The outer
                        // test of this block uses IsZeroValue on key 7 instead of a blank test.
                        if (value297484 < 20M && string.IsNullOrWhiteSpace(colValue[16]))
                        {
                            cond1 = true;
                        }
                        else
                        {
                            if (colValue[7] == "99.99" &&
                                string.IsNullOrWhiteSpace(colValue[16]))
                            {
                                cond1 = true;
                            }
                        }
                    }

                    if (cond1 && string.IsNullOrWhiteSpace(colValue[16]))
                    {
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                            "<71> - Для кодов дохода 09, 11, 12, 13, 18, 28, 29, 39 ставка в стр.070 должна быть равна 20%." +
                            " Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                            rowNum,
                            0,
                            0, ErrorLevelEnum.Warning));
                    }
                }


                //D297487
                if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
                {
                    var cond1 = false;
                    //Коды 09, 11, 12, 13, 18, 28, 29 и 39 указываются в случае, если доход облагается 20%-ой ставкой для нерезидента.
                    if ((new List<string> { "09", "11", "12", "13", "18", "28", "29", "39" }).Contains(colValue[2])
                        && decimal.TryParse(colValue[7], out decimal value297487))
                    {
                        // <72>: with code 09, a rate of 25 warns, while 20 or "99.99" do not.
                        if (value297487 > 20M && colValue[7] != "99.99")
                        {
                            cond1 = true;
                        }

                        if (cond1 && value297487 >= 20)
                        {
                            messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                                "<72> - Для кодов дохода 09, 11, 12, 13, 18, 28, 29, 39 ставка в стр.070 должна быть равна 20%." +
                                " Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                                rowNum,
                                0,
                                0, ErrorLevelEnum.Warning));
                        }
                    }
                }

                //D297490
                //Морские.сжд перевозки с 24 кодом(Информация по коду 24:по доходу 24 может быть предусмотрена пониженная ставка)
                if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
                {
                    var cond1 = false;
                    if ((new List<string> { "24" }).Contains(colValue[2]) && decimal.TryParse(colValue[7], out decimal value297490))
                    {
                        if (value297490 < 10M && string.IsNullOrWhiteSpace(colValue[16]))
                        {
                            cond1 = true;
                        }
                        else
                        {
                            if (colValue[7] == "99.99" && string.IsNullOrWhiteSpace(colValue[16]))
                            {
                                cond1 = true;
                            }
                        }
                    }

                    if (cond1 && string.IsNullOrWhiteSpace(colValue[16]))
                    {
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                            "<73> - Для кода дохода 24 ставка в стр.070 должна быть равна 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160"
                            , rowNum,
                            0,
                            0, ErrorLevelEnum.Warning));
                    }
                }

                //D301891
                //Морские.сжд перевозки с 24 кодом(Информация по коду 24:по доходу 24 может быть предусмотрена пониженная ставка)
                if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
                {
                    var cond1 = false;
                    if ((new List<string> { "24" }).Contains(colValue[2]) && decimal.TryParse(colValue[7], out decimal value301891))
                    {
                        if (value301891 > 10M && colValue[7] != "99.99")
                        {
                            cond1 = true;
                        }

                        if (cond1)
                        {
                            messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                                "<74> - Для кода дохода 24 ставка в стр.070 должна быть равна 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160"
                                , rowNum,
                                0,
                                0, ErrorLevelEnum.Warning));
                        }
                    }
                }


                //D297478
                //21 -Доходы иностранных граждан от работы
                //23-Доходы иностранного работника, прибывшего из государства - члена Евразийского экономического союза, осуществляющего в Российской Федерации трудовую деятельность (в рамках трудового соглашения)
                if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
                {
                    var cond1 = false;
                    if ((new List<string> { "21", "23" }).Contains(colValue[2]))
                    {
                        if (decimal.TryParse(colValue[7], out decimal value297478))
                        {
                            // For codes 21 and 23: 10 passes, 13 sets cond1, 20 and 25 do not, and
                            // "99.99" always sets it.
                            if ((value297478 != 10M && value297478 < 20) || colValue[7] == "99.99")
                            {
                                cond1 = true;
                            }

                            if (cond1)
                            {
                                if (string.IsNullOrWhiteSpace(colValue[16]) || B2KeyBindingContainer.IsZeroValue(colValue[16]))
                                {
                                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[16],
                                        "<77> - Для кодов дохода 21, 23 ставка в стр.070 должна быть равна 10% или 20%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160"
                                        , rowNum,
                                        0,
                                        0, ErrorLevelEnum.Warning));
                                }
                            }
                        }
                    }
                }


                //D297476
                //21 -Доходы иностранных граждан от работы
                //23-Доходы иностранного работника, прибывшего из государства - члена Евразийского экономического союза, осуществляющего в Российской Федерации трудовую деятельность (в рамках трудового соглашения)
                if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
                {
                    var cond1 = false;
                    if ((new List<string> { "21", "23" }).Contains(colValue[2]) && decimal.TryParse(colValue[7], out decimal value297476))
                    {
                        // <81> catches rates above 20 for codes 21 and 23. A rate of 25 therefore
                        // warns here while <77> stays silent for it.
                        if (value297476 > 20 && colValue[7] != "99.99")
                        {
                            cond1 = true;
                        }

                        if (cond1)
                        {
                            messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                                "<81> - Для кодов дохода 21, 23 ставка в стр.070 должна быть равна 20% или 10%.", rowNum,
                                0,
                                0, ErrorLevelEnum.Warning));
                        }
                    }
                }
            }
            else
            {
                // From 2025 on, the rules are: 25% for codes 09, 11, 12, 13, 18, 28, 29, 31, 32,
                // 39 and 43 (<145>, <146>); 10% for codes 23 and 24 (<147>, <148>); and 10% or 25%
                // for code 21 (<149>, <150>).
                if (!string.IsNullOrWhiteSpace(colValue[2]) && !B2KeyBindingContainer.IsZeroValue(colValue[7]))
                {
                    var cond1 = false;
                    if ((new List<string> { "09", "11", "12", "13", "18", "28", "29", "39", "31", "32", "43" }).Contains(colValue[2])
                        && decimal.TryParse(colValue[7], out decimal value145))
                    {
                        if (value145 < 25M && string.IsNullOrWhiteSpace(colValue[16]))
                        {
                            cond1 = true;
                        }
                        else
                        {
                            if (colValue[7] == "99.99" && string.IsNullOrWhiteSpace(colValue[16]))
                            {
                                cond1 = true;
                            }
                        }
                    }

                    if (cond1 && string.IsNullOrWhiteSpace(colValue[16]))
                    {
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                            "<145> - Для кодов дохода 09, 11, 12, 13, 18, 28, 29, 31, 32, 39, 43 ставка в стр.070 должна быть равна 25%." +
                            " Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                            rowNum,
                            0,
                            0, ErrorLevelEnum.Warning));
                    }
                }

                if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
                {
                    var cond1 = false;
                    if ((new List<string> { "09", "11", "12", "13", "18", "28", "29", "39", "31", "32", "43" }).Contains(colValue[2])
                        && decimal.TryParse(colValue[7], out decimal value146))
                    {
                        // <146>: any parsed rate above 25, other than "99.99", warns.
                        if (value146 > 25M && colValue[7] != "99.99")
                        {
                            cond1 = true;
                        }

                        if (cond1 && value146 >= 25)
                        {
                            messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                                "<146> - Для кодов дохода 09, 11, 12, 13, 18, 28, 29, 31, 32, 39, 43 ставка в стр.070 должна быть равна 25%." +
                                " Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                                rowNum,
                                0,
                                0, ErrorLevelEnum.Warning));
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
                {
                    var cond1 = false;
                    if ((new List<string> { "23", "24" }).Contains(colValue[2]) && decimal.TryParse(colValue[7], out decimal value147))
                    {
                        if (value147 < 10M && string.IsNullOrWhiteSpace(colValue[16]))
                        {
                            cond1 = true;
                        }
                        else
                        {
                            if (colValue[7] == "99.99" && string.IsNullOrWhiteSpace(colValue[16]))
                            {
                                cond1 = true;
                            }
                        }
                    }

                    if (cond1 && string.IsNullOrWhiteSpace(colValue[16]))
                    {
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                            "<147> - Для кодов доходов 23, 24 ставка в стр.070 должна быть равна 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160"
                            , rowNum,
                            0,
                            0, ErrorLevelEnum.Warning));
                    }
                }

                if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
                {
                    var cond1 = false;
                    if ((new List<string> { "23", "24" }).Contains(colValue[2]) && decimal.TryParse(colValue[7], out decimal value148))
                    {
                        // <148>: for example, a rate of 13 for code 23 warns.
                        if (value148 > 10M && colValue[7] != "99.99")
                        {
                            cond1 = true;
                        }

                        if (cond1)
                        {
                            messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                                "<148> - Для кодов доходов 23, 24 ставка в стр.070 должна быть равна 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160"
                                , rowNum,
                                0,
                                0, ErrorLevelEnum.Warning));
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
                {
                    var cond1 = false;
                    if ((new List<string> { "21" }).Contains(colValue[2]))
                    {
                        if (decimal.TryParse(colValue[7], out decimal value149))
                        {
                            if ((value149 != 10M && value149 < 25) || colValue[7] == "99.99")
                            {
                                cond1 = true;
                            }

                            if (cond1)
                            {
                                if (string.IsNullOrWhiteSpace(colValue[16]) || B2KeyBindingContainer.IsZeroValue(colValue[16]))
                                {
                                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[16],
                                        "<149> - Для кода дохода 21 ставка в стр.070 должна быть равна 10% или 25%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160"
                                        , rowNum,
                                        0,
                                        0, ErrorLevelEnum.Warning));
                                }
                            }
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
                {
                    var cond1 = false;
                    if ((new List<string> { "21" }).Contains(colValue[2]) && decimal.TryParse(colValue[7], out decimal value150))
                    {
                        // <150>: code 21 with a rate above 25, other than "99.99", warns.
                        if (value150 > 25 && colValue[7] != "99.99")
                        {
                            cond1 = true;
                        }

                        if (cond1)
                        {
                            messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                                "<150> - Для кода дохода 21 ставка в стр.070 должна быть равна 25% или 10%.", rowNum,
                                0,
                                0, ErrorLevelEnum.Warning));
                        }
                    }
                }
            }

            //проверка контрОтлад - 641 контр. строка, если гр.016 заполнена, то запись в Отчет 76 строки гр.070 должна быть =10 или =20 (при 143 типе)
            if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
            {
                var cond1 = false;
                if ((new List<string> { "21", "23" }).Contains(colValue[2]))
                {
                    if (decimal.TryParse(colValue[7], out decimal value297482))
                    {
                        if (colValue[7] == "99.99" && string.IsNullOrWhiteSpace(colValue[16]))
                        {
                            cond1 = true;
                        }
                    }
                }

                if (cond1 && string.IsNullOrWhiteSpace(colValue[16]))
                {
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[16],
                        "<75> - Для кодов дохода 21, 23 ставка в стр.070 должна быть равна 20% или 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160"
                        , rowNum,
                        0,
                        0, ErrorLevelEnum.Warning));
                }
            }

            if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
            {
                var cond1 = false;
                if ((new List<string> { "21", "23" }).Contains(colValue[2]))
                {
                    if (decimal.TryParse(colValue[7], out decimal value297480))
                    {
                        if (value297480 > 20 && colValue[7] == "99.99" && string.IsNullOrWhiteSpace(colValue[16]))
                        {
                            cond1 = true;
                        }

                        if (cond1)
                        {
                            messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                                "<76> - Для кодов дохода 21, 23 ставка в стр.070 должна быть равна 20% или 10%. Если применяется пониженная ставка (или указано значение 99.99), то должна быть заполнена стр.160",
                                rowNum,
                                0,
                                0, ErrorLevelEnum.Warning));
                        }
                    }
                }
            }

            if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[7]))
            {
                var cond1 = false;
                // <78>: for these codes only the "99.99" marker is checked. No threshold applies
                // and the rate need not parse.
                if ((new List<string> { "10", "15", "16", "17", "20", "22", "26", "27", "34" }).Contains(colValue[2]))
                {
                    if (colValue[7] == "99.99" && string.IsNullOrWhiteSpace(colValue[16]))
                    {
                        cond1 = true;
                    }

                    if (cond1)
                    {
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[7],
                            "<78> - Для кодов дохода 10,15,16,17,20,22,26,27,34 ставка в Р.3.2 если в стр.070 если указано значение 99.99, то должна быть заполнена стр.160",
                            rowNum,
                            0,
                            0, ErrorLevelEnum.Warning));
                    }
                }
            }
           
                //<79><09.01/2013>
            if (!string.IsNullOrWhiteSpace(colValue[2]) && !string.IsNullOrWhiteSpace(colValue[8]) &&
                (colValue[8] != colValue[6]))
            {
                // <79> compares the texts of key 8 and key 6 exactly, so the same date written in
                // two formats still warns. A blank key 8 never warns.
                messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[8],
                    "<79> - В Р.3.2 в стр.080 значение \"Дата исчисления (удержания) налога \" должно быть равно значению стр.060 \"Дата выплаты дохода\".",
                    rowNum,
                    0, 0
                    , ErrorLevelEnum.Warning));
            }

            //<90><24/04/2013>
            const string valid90 =
                    @"IFEMPTY(0200022xxx28;0;1)";
            // valid90_32 counts matching rows through $LZ7, and invalid90 counts rows through
            // $LZ16, both selected by the unique number in key 28.
            const string valid90_32 =
                    @"LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ7;8);1;0200022xxx28))";
            const string invalid90 =
                    @"LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1);1;0200022xxx28))";
            const string text90 =
                "<90> - Указанный в Р.3.2 в стр.001 \"Уникальный номер\" должен быть отражен в Р.3.1";
                
            // <90> is added when BigDataCheckup returns false for this formula set under
            // Signs.Equally. It is anchored to key 28's column.
            if (!BigDataCheckup(valid90, valid90_32, invalid90, Signs.Equally, colValue, "0200022XXX"))
            {
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[28],
                        text90, rowNum,
                        0, 0
                        , ErrorLevelEnum.Warning));
                }

            // Used by <93> only for corrections. Calculate returns text, and the rule fires only
            // when that text is exactly "1".
            const string valid93_32 =
               @"IFMORE(LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1;3);1;0200022xxx28;2;#1));0;0;IFMORE(0200022xxx04;0.00;0;1))";

            var balanceCheck = Calculate(valid93_32, colValue, "0200022XXX");
            // <93> requires IsExist32. For CorrectionNumber 0 it warns when key 4 is unparsable or
            // at most 0. For corrections it uses the formula result instead of key 4.
            if (_calc.Bp.Bf.IsExist32 &&
                    (_rp.CorrectionNumber == 0 && (!decimal.TryParse(colValue[4], out decimal value93) || value93 <= 0) ||
                    _rp.CorrectionNumber > 0 && !string.IsNullOrWhiteSpace(balanceCheck) && balanceCheck == "1"))
            {
                    //<93><23/08/2019>
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[4],
                        "<93> - В Р.3.2 в стр.040 значение \"Сумма дохода до удержания налога\" должно быть больше 0."
                        , rowNum, 0, 0, ErrorLevelEnum.Warning));
                }

                // rate95 is the numeric rate, 0 when key 7 is blank or non-numeric, and it feeds
                // <94>, <99>, <95>, <100> and <101>. Here 99.99 is compared as a number, so
                // "99.990" also counts as the marker, unlike the string tests above.
                if (!decimal.TryParse(colValue[7], out decimal rate95))
                    rate95 = 0;

                // <94>: a rate that is neither 0 nor 99.99 requires the calculation date in key 8.
                if (rate95 != 0 && rate95 != 99.99M && string.IsNullOrWhiteSpace(colValue[8]))
                {
                    //<94><27/04/2013>
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[8],
                        "<94> - Если в Р.3.2 значение стр.070  не равно 0 и не равно 99.99, то стр.080 должна быть заполнена.",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }

                // <99>: the same rate condition requires the payment term in key 11.
                if (rate95 != 0 && rate95 != 99.99M && string.IsNullOrWhiteSpace(colValue[11]))
                {
                    //<99><06/06/2013> необходимо добавить в тип 143 контроль, указанный в D253346
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[11],
                        "<99> - Если в Р.3.2 значение стр.070 не равно 0 и не равно 99.99, то стр.110 должна быть заполнена.",
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }

                var valid95 =
                 @"IFMORE(LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1;3);1;0200022xxx28;2;#1));0;0;IFEQUAL(0200022xxx07;0.00;0;IFEQUAL(0200022xxx07;EQUAL(99.99);0;IFEQUAL(0200022xxx05;EQUAL(#643);0;1))))";
                // For corrections, <95> takes its decision from this formula, evaluated with the
                // same colValue and prefix as the other formulas.
                balanceCheck = this.Calculate(valid95, colValue, "0200022XXX");

                // <95>: for a primary report, the rate and the currency decide directly. For
                // corrections, only a formula result of "1" does. Key 10 must then parse to a
                // value above 0, and a blank key 10 warns.
                if ((_rp.CorrectionNumber == 0 && rate95 != 0 && rate95 != 99.99M && colValue[5] != "643") ||
                    (_rp.CorrectionNumber > 0 && !string.IsNullOrWhiteSpace(balanceCheck) && balanceCheck == "1"))
                {
                    var taxCond = decimal.TryParse(colValue[10], out decimal tax2015);
                    if (!taxCond || tax2015 <= 0)
                    {
                        //<95><27/08/2019>
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[10],
                            "<95> - Если в Р.3.2 значение стр.070 не равно 0 и не равно 99.99, а стр.050 не равна 643, то значение стр.100 должно быть больше 0.",
                            rowNum, 0, 0, ErrorLevelEnum.Warning));
                    }
                }


                // <100> has no correction branch. With a rate other than 0 or 99.99 and a currency
                // other than "643", key 12 must parse to a value above 0.
                if (rate95 != 0 && rate95 != 99.99M && colValue[5] != "643")
                {
                    var ratePermCond = decimal.TryParse(colValue[12], out decimal ratePerm2015);
                    if (!ratePermCond || ratePerm2015 <= 0)
                    {
                        //<100><12/12/2013>
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[12],
                            "<100> - Если в Р.3.2 значение стр.070 не равно 0 и не равно 99.99, а стр.050 не равна 643, то значение стр.120 должно быть больше 0.",
                            rowNum,
                            0, 0, ErrorLevelEnum.Warning));
                    }
                }

                //<101><11/09/2019>
                valid95 =
                    @"IFMORE(LISTCOUNT(LISTSELECTROWS(LISTUNIQUE($LZ16;1;3);1;0200022xxx28;2;#1));0;0;IFEQUAL(0200022xxx07;0.00;0;IFEQUAL(0200022xxx07;EQUAL(99.99);0;IFEQUAL(0200022xxx05;EQUAL(#643);0;1))))";
                // <101> evaluates the same formula as <95> to decide the correction case.
                balanceCheck = this.Calculate(valid95, colValue, "0200022XXX");

                if ((_rp.CorrectionNumber == 0 && rate95 != 0 && rate95 != 99.99M && colValue[5] != "643") ||
                    (_rp.CorrectionNumber > 0 && !string.IsNullOrWhiteSpace(balanceCheck) && balanceCheck == "1"))
                {
                    // <101>: under the same conditions as <95>, key 14 must parse to a value above
                    // 0.
                    var valCond = decimal.TryParse(colValue[14], out decimal taxVal2015);
                    if (!valCond || taxVal2015 <= 0)
                    {
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[14],
                            "<101> - Если в Р.3.2 значение стр.070 не равно 0 и не равно 99.99, а стр.050 не равна 643, то значение стр.140 должно быть больше 0.",
                            rowNum,
                            0, 0, ErrorLevelEnum.Warning));
                    }
                }

                //<97><18/11/2018>
                const string valid97 =
                    @"IFEQUAL(0200022xxx15;#02,03;1;0)";
                // valid97 tests key 15 against 02 or 03, and the variant reads key 28. invalid97
                // looks up rows through $PR4 by key 28.
                const string valid97_32 =       //temp29-03-2024, FS передалана форма: листроу-сравниваются 8я колонка (PR3) основной и прикладной, и от совпавшей строки берется первоначальная(879 строка в Р.3.3 соответствует 5-ой строке в Р.3.1, отчет, в Р.3.3 проверяется порядок именно по возрастанию 879,880,881), а не уникальная, как обычно
                    @"EQUAL(0200022xxx28)";
                const string invalid97 =
                    @"ListData(LISTSELECTROWS($PR4;1;0200022xxx28);1;1)";
                const string text97 =
                    @"<97> - Если для Уникального номера Р.3.2 значение стр.150 = 02 или 03, то в Р.3.3 для аналогичного Уникального номера должны быть заполнены стр. 080, 090 (или 120), или стр. 150, 220.";
                if (!BigDataCheckup(valid97, valid97_32, invalid97, Signs.Equally, colValue,
                    "0200022XXX"))
                {
                    // <97> is anchored to the column of key 15.
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[15],
                        text97,
                        rowNum, 0, 0, ErrorLevelEnum.Warning));
                }

                // <106>: with IsExist32, a flag of "4" in key 20 warns when the rate is non-blank,
                // not a zero value and not the exact text "99.99".
                if (_calc.Bp.Bf.IsExist32 && colValue[20] == "4" && !string.IsNullOrWhiteSpace(colValue[7]) && !B2KeyBindingContainer.IsZeroValue(colValue[7]) && colValue[7] != "99.99" && colValue[20] == "4")
                {
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[20],
                        "<106> - В Р.3.2 значение поля «Флаг*» должно принимать значение, соответствующее сроку уплаты и не должно принимать значение = «4». Необходимо скорректировать дату в стр. xxx гр.110 «Срок уплаты налога в бюджет». Из-за неверно указанной даты сумма налога не попадет в Р.1.",
                        rowNum,
                        0, 0, ErrorLevelEnum.Warning));
                }

                // <119>: when key 29 is "1", key 30 must be exactly 22 characters long. A blank
                // key 30 has length 0 and warns.
                if (_calc.Bp.Bf.IsExist32 && colValue[29] == "1" && colValue[30].Length != 22)
                {
                    // npot 15349
                    //119 - <27/08/2019>
                    messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[30],
                        "<119> - Если в Р.3.2 значение стр.014 равно 1, то значение стр.016 \"Номер ведомости банковского контроля\" обязательно к заполнению и должно содержать 22 символа.",
                        rowNum,
                        0, 0, ErrorLevelEnum.Warning));
                }

                if (_calc.Bp.Bf.IsExist32 && _masRubList.Contains(colValue[5]))
                {
                    if (colValue[12] != "0.0000" && !string.IsNullOrWhiteSpace(colValue[12]))
                    {
                        //02.10.2024
                        messageList.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_32_990[12],
                            "<134> - Если доход выплачивается в валюте РФ, то значение стр.120 \"Официальный курс рубля на дату выплаты дохода\" не заполняется.",
                            rowNum,
                            0, 0, ErrorLevelEnum.Warning));
                    }
                }

            #endregion
            
            // Returns every message gathered for the row, in rule order, possibly an empty list.
            return messageList;
		}

    }
}
