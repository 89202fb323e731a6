/*
 * Validates the field values of a document 716 workbook against a fixed table of rules and
 * collects Russian-language error messages in the caller's list. The static constructor fills
 * RuleList once. Verify then picks every rule whose 12-character key is a prefix of the field key.
 * It can split the value on a delimiter to pick one part, then runs required, list, mask and
 * length checks. Each message is prefixed by GetRowHeader, which reads shared static state:
 * section flags set by SetPartType and row counters moved by SetRowNum. Callers therefore set the
 * section and row before calling Verify, and use the null forms to reset them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DrasaVex.Core;
namespace DrasaVex.Client.Desktop.ConvertExcelXml
{
    /// <summary>
    /// Правила контроля для документа 716
    /// </summary>
    public static class Verify716RuleList
    {
        //статические переменные для отображения номеров строк перед попаданием в правило валидации
        const int _rowStaticAccFL = 3;
        /// <summary>
        /// Starting row numbers that SetRowNum(null) restores. Account counters start at 3 and
        /// controlling-person counters at 4, and each later SetRowNum call for a section moves its
        /// counter on from there.
        /// </summary>
        const int _rowStaticAccUl = 3;
        const int _rowStaticControlFL = 4;
        const int _rowStaticControlUl = 4;
        /// <summary>
        /// Признак для вывода сообщения о строке при валидации
        /// </summary>
        static bool _isAccFL = false;
        /// <summary>
        /// Признак для вывода сообщения о строке при валидации
        /// </summary>
        static bool _isAccUL = false;
        /// <summary>
        /// Признак для вывода сообщения о строке при валидации
        /// </summary>
        static bool _isControlFL = false;
        /// <summary>
        /// Признак для вывода сообщения о строке при валидации
        /// </summary>
        static bool _isControlUL = false;
        /// <summary>
        /// Номер строки счетов ФЛ для вывода сообщения при валидации
        /// </summary>
        static int _rowAccFL = _rowStaticAccFL;
        /// <summary>
        /// Номер строки счетов ЮЛ для вывода сообщения при валидации
        /// </summary>
        static int _rowAccUl = _rowStaticAccUl;
        /// <summary>
        /// Номер строки счетов контрол.лиц ФЛ для вывода сообщения при валидации
        /// </summary>
        static int _rowControlFL = _rowStaticControlFL;
        /// <summary>
        /// Номер строки счетов контрол.лиц ЮЛ для вывода сообщения при валидации
        /// </summary>
        static int _rowControlUl = _rowStaticControlUl;
        /// <summary>
        /// Регулярное выражение для не русских символов
        /// </summary>
        static Regex _notRusSym = new Regex("^[^АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯабвгдеёжзийклмнопрстуфхцчшщъыьэюя]+$");
        /// <summary>
        /// Выражение для английского текста с цифрами
        /// </summary>
        static Regex _enSym = new Regex("^[a-zA-Z0-9.,( )-/&amp;&quot;]{1,1000}$");

        /// <summary>
        /// Все правила
        /// </summary>
        public static List<Verify716Rule> RuleList;

        #region Методы контроля
        /// <summary>
        /// Проверка значения в соответствие с правилом
        /// </summary>
        /// <param name="key">Поле</param>
        /// <param name="val">Значение</param>
        /// <param name="mess">Список сообщений об ошибках</param>
        /// <returns>
        /// True - все нормально
        /// False - есть ошибки
        /// </returns>
        public static bool Verify(string key, string val, List<string> mess)
        {
            string currentValue, typeAttr; 
            string[] arVal;
            int len;
            bool res = true;


            // Every rule key built in the static constructor is 12 characters long, so only the
            // first 12 characters of the field key take part in matching. A field key shorter than
            // 12 characters matches no rule, and Verify returns true with no messages.
            if (key.Length>12)
            {
                key = key.Substring(0, 12);
            }

            // Several rules can share one key, for example an identifier and its country code
            // taken from different parts of one value. Each matching rule runs all of its checks.
            // Every failure adds its own message, so one value can produce several messages, and
            // res stays false once any check fails.
            foreach (Verify716Rule rule in RuleList.Where(r => key.StartsWith(r.templateKey)))
            {
                //текущая строка
                currentValue = val;
                // The word is inserted into each message; the later messages append "а" to it to
                // get the grammatical case the sentence needs.
                typeAttr = rule.isTag ? "тэг" : "атрибут";
                //Если есть атрибуты, то выделяем значение
                if (rule.numAttr.HasValue && !string.IsNullOrWhiteSpace(val))
                {
                    // Every character of the delimiter string acts as a separator. Example: with
                    // delimiter "/" and part index 1, "US/AB12" splits into "US" and "AB12", and
                    // "AB12" is checked.
                    arVal = val.Split(rule.delimeter.ToCharArray());
                    // If the value has too few parts, for instance "AB12" with index 1,
                    // currentValue stays the whole unsplit value and every check below runs on it.
                    if (arVal.Count() > rule.numAttr && rule.numAttr.HasValue)
                    {
                        currentValue = arVal[(int)rule.numAttr];
                    }
                }

                //Проверяем обязательность
                if (rule.isRequire && string.IsNullOrWhiteSpace(currentValue))
                {
                    // A value made only of spaces counts as missing here, so a required field
                    // filled with blanks is reported.
                    mess.Add($"{GetRowHeader()}" + "Не заполнен обязательный " + typeAttr + " " + rule.attrName + ".");
                    res = false;
                }

                //Проверяем вхождение в список
                if (rule.paramEnum != null && !string.IsNullOrWhiteSpace(currentValue))
                {
                    // The comparison is an exact, case-sensitive match, so "crs701" fails where
                    // "CRS701" passes. Blank values skip this check, which leaves them to the
                    // required check alone.
                    if (!rule.paramEnum.Contains(currentValue))
                    {
                        mess.Add($"{GetRowHeader()}" + "Недопустимое значение из списка " + typeAttr + "а " + rule.attrName + ": "
                            + currentValue + ", допустимы: " + string.Join(",", rule.paramEnum) + ".");
                        res = false;
                    }
                }
                //Проверяем маску
                if (rule.reg != null && !string.IsNullOrEmpty(currentValue))
                {
                    //по маске даты будем проверять в формате yyyy-MM-dd
                    if (rule.isDate)
                    {
                        // GetDate turns a dd.MM.yyyy value into yyyy-MM-dd before matching, so
                        // "05.03.1980" is tested as "1980-03-05". That converted text is also what
                        // the message shows and what the length check below measures.
                        currentValue = GetDate(currentValue);
                    }

                    if (!rule.reg.IsMatch(currentValue))
                    {
                        // When the rule carries a hint, the message ends with ", должно быть" and
                        // the hint; otherwise it ends with a plain full stop.
                        mess.Add($"{GetRowHeader()}" + "Недопустимое по формату значение "
                            + typeAttr + "а " + rule.attrName + ": " + currentValue + (string.IsNullOrEmpty(rule.addMess) ? ".": ", должно быть " + rule.addMess + ".")
                            );
                        res = false;
                    }
                }
                //проверяем длину
                len = currentValue == null ? 0 : currentValue.Length;
                // Rules that leave both limits at 0, such as the birth-date rules, skip the length
                // check entirely.
                if (rule.maxLen > 0 || rule.minLen > 0)
                {
                    if (len > rule.maxLen || len < rule.minLen)
                    {
                        // A zero length is never reported here, so a missing value is left to the
                        // required check. Example: the phone rule allows 1 to 25 characters, so a
                        // 30-character phone gives one message citing 30, while an empty phone
                        // gives none from this block.
                        if (len != 0)
                        {
                            mess.Add($"{GetRowHeader()}" + "Недопустимая длина значения " + typeAttr
                                + "а " + rule.attrName + ": " + len + ". Допустимый диапазон от " + rule.minLen +
                                " до " + rule.maxLen + ".");
                            res = false;
                        }
                    }
                }
            }
            // True only when no matching rule added a message. With no matching rule at all the
            // result is also true.
            return res;
        }

        public static void AccBalance(string accState, string balance, List<string> mess)
        {
        }

        public static void AccTypeContrPerson(string accType, bool isYesCr, List<string> mess)
        {
        }

        public static void AccStateCitizenShip(string accState, List<string> citizenShip, List<string> mess)
        {
        }
        #endregion 
        #region Методы валидации

        public static void RequireRow(int cnt, string filed, List<string> mess)
        {
        }

        public static void VariantTag(string filed, List<string> mess)
        {
        }

        /// <summary>
        /// Получить дату в формате yyyy-mm-dd
        /// </summary>
        /// <param name="dat">Дата произвольного формат</param>
        /// <returns></returns>
        public static string GetDate(string dat)
        {
            // Input that fits neither format is returned unchanged and untruncated, so the date
            // mask then reports the original text.
            string res = dat;
            DateTime d;
            // Only the first 10 characters are parsed, which drops a trailing time part:
            // "05.03.2020 00:00:00" becomes "05.03.2020".
            if (dat.Length > 10)
            {
                dat = dat.Substring(0, 10);
            }
            // The dd.MM.yyyy form is parsed with the client culture and rewritten as yyyy-MM-dd,
            // so "05.03.2020" gives "2020-03-05".
            if (DateTime.TryParseExact(dat, @"dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out d))
            {
                res = d.ToString("yyyy-MM-dd");
                if (res.Length > 10)
                {
                    res = res.Substring(0, 10);
                }
            }
            else if (DateTime.TryParseExact(dat, @"yyyy-MM-dd", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out d))
            {
                // Input already in yyyy-MM-dd is returned as its first 10 characters, not
                // reformatted.
                res = dat;
            }
            return res;
        }

        /// <summary>
        /// Заполнение внутренних переменных для отображения номера строки при обработке сообщений.
        /// </summary>
        /// <param name="en">Раздел книги. Если NULL стартовать с начала</param>
        /// <param name="num">Номер строки</param>
        public static void SetRowNum(Verify716Enum? en = null, int num = -1)
        {
            // Calling with no section puts all four counters back to their starting values and
            // ignores num.
            if (!en.HasValue)
            {
                _rowAccFL = _rowStaticAccFL;
                _rowAccUl = _rowStaticAccUl;
                _rowControlFL = _rowStaticControlFL;
                _rowControlUl = _rowStaticControlUl;
                return; 
            }
            switch (en.GetValueOrDefault())
            {
                case Verify716Enum.AccountFl:
                    // Account rows always advance by exactly one; the num argument has no effect
                    // for the two account sections.
                    _rowAccFL++;
                    break;
                case Verify716Enum.AccountUl:
                    _rowAccUl++;
                    break;
                case Verify716Enum.ControlFl:
                    // A controlling-person row either jumps to an explicit row number or, with the
                    // default -1, advances by one. Example: after a reset, SetRowNum(ControlFl)
                    // gives 5 and SetRowNum(ControlFl, 12) then gives 12.
                    _rowControlFL = num == -1 ? _rowControlFL + 1 : num;
                    break;
                case Verify716Enum.ControlUl:
                    _rowControlUl = num == -1 ? _rowControlUl + 1 : num;
                    break;
            }
        }

        /// <summary>
        /// Получить значение для выводы сообщения при валидации
        /// </summary>
        /// <param name="en">Раздел в XML</param>
        /// <returns></returns>
        public static int GetRowNum(Verify716Enum en)
        {
            switch (en)
            {
                case Verify716Enum.AccountFl:
                    return _rowAccFL;
                case Verify716Enum.AccountUl:
                    return _rowAccUl;
                case Verify716Enum.ControlFl:
                    return _rowAccFL;
                case Verify716Enum.ControlUl:
                    return _rowAccUl;
                // Any value outside the four listed sections yields -1.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Установка признака раздела счета при формировании сообщения об ошибке. Если Null, то не выводить текста об ошиюках
        /// </summary>
        /// <param name="en">Раздел в XML</param>
        public static void SetPartType(Verify716Enum? en = null)
        {
            // All four flags are cleared first, so at most one section is active at a time. With
            // null none stays set, and GetRowHeader then falls back to the document-header prefix.
            _isAccFL = false;
            _isAccUL = false;
            _isControlFL = false;
            _isControlUL = false;
            if (en == null)
            {
                return; 
            }
            switch (en.GetValueOrDefault())
            {
                case Verify716Enum.AccountFl:
                    _isAccFL = true;
                    break;
                case Verify716Enum.AccountUl:
                    _isAccUL = true;
                    break;
                case Verify716Enum.ControlFl:
                    _isControlFL = true;
                    break;
                case Verify716Enum.ControlUl:
                    _isControlUL = true;
                    break;
            }
        }

        /// <summary>
        /// Получить текст о расположении в книге (лист+номер строки)
        /// </summary>
        /// <returns></returns>
        private static string GetRowHeader()
        {
            string s;
            // The UL account sheet is tested before the FL one. The controlling-person row is
            // appended while the matching controlling-person flag is set. Example: "Счета ЮЛ,
            // строка №7, контролирующие лица, строка №12: ".
            if (_isAccUL || _isControlUL)
            {
                s = "Счета ЮЛ, строка №" + _rowAccUl;
                if (_isControlUL)
                {
                    s = s + ", контролирующие лица, строка №" + _rowControlUl;
                }
                s = s + ": ";
            }
            else if (_isAccFL || _isControlFL)
            {
                s = "Счета ФЛ, строка №" + _rowAccFL;
                if (_isControlFL)
                {
                    s = s + ", контролирующие лица, строка №" + _rowControlFL;
                }
                s = s + ": "; 
            }
            else
            {
                // Reached when SetPartType was last called with null, or before any call, so
                // messages are attributed to the document header.
                s = "Заголовок документа: ";
            }
            return s;
        }
        #endregion

        #region создание списка (_ok)
        /// <summary>
        /// Создание списка валидации.
        /// </summary>
        static Verify716RuleList()
        {
            // Runs once, on first use of the class. The same field key may appear in several rules
            // that read different parts of the same value.
            List<Verify716Rule> rl = new List<Verify716Rule>();
            // The 12-digit string is the key Verify matches against. The mask expects 10 digits,
            // one separator character and 13 digits, e.g. "1234567890.1234567890123".
            rl.Add(new Verify716Rule(true, "600002000002", "«ИНН.ОГРН финансового учреждения» (SendingCompanyIN)", true, null, (short?)null, null, new Regex(@"^[0-9]{10}.[0-9]{13}$"), "ИНН(10 цифр).ОГРН(13 цифр)"));


            // List rules reject anything outside the list by exact match.
            rl.Add(new Verify716Rule(true, "600000200003", "«Признак отчёта» (MessageTypeIndic)"
                , true, new List<string> { "CRS701", "CRS702", "CRS703"}));

            rl.Add(new Verify716Rule(true, "600000400002", "«Идентификатор отчёта» (MessageRefId)"
                , true));

            // This rule has length limits only, so a non-empty phone just has to be 1 to 25
            // characters long.
            rl.Add(new Verify716Rule(true, "600001700002", "«Телефон» (Phone)", false, null,
                (short?)null, null, null, null, 1, 25));

            rl.Add(new Verify716Rule(true, "600001800002", "«Электронная почта» (Email)", false, null,
                (short?)null, null, null, null, 1, 50));

            rl.Add(new Verify716Rule(true, "600001300002", "«Фамилия» (LastName)", false, null,
                (short?)null, null, null, null, 1, 60));
            rl.Add(new Verify716Rule(true, "600001400002", "«Имя» (FirstName)", false, null,
                (short?)null, null, null, null, 1, 60));
            rl.Add(new Verify716Rule(false, "600001500002", "«Отчество» (MiddleName)", false, null,
                (short?)null, null, null, null, 1, 60));


            rl.Add(new Verify716Rule(true, "700000900002", "«Наименование» (Name)"
                , true));

            rl.Add(new Verify716Rule(false, "700000800003", "«Тип наименования» (nameType)"
                , false, new List<string> { "OECD206", "OECD207" }));

            rl.Add(new Verify716Rule(true, "010000400003", "«Тип номера счета или его аналога» (AcctNumberType)"
                , false, new List<string> { "OECD601", "OECD602", "OECD603", "OECD604", "OECD605" }));

            rl.Add(new Verify716Rule(true, "010000600002", "«Дата открытия» (DateOpen)"
                , false, null, null, null, null, null, 0, 0, true));


            rl.Add(new Verify716Rule(true, "010006000003", "«Категория договора/счета» (AcctNumberClass)"
                , false, new List<string> { "1", "2" }));


            rl.Add(new Verify716Rule(true, "010000700003", "«Состояние» счета (UndocumentedAccount, ClosedAccount, DormantAccount)"
                , false, new List<string> { "Open", "UndocumentedAccount", "ClosedAccount", "DormantAccount" }));

            rl.Add(new Verify716Rule(true, "010000500002", "«Номер счета» (AccountNumber)",
                true));

            rl.Add(new Verify716Rule(true, "010003500003", "«Информация представлена для» (ReportingPersonCode)"
                , false, new List<string> { "1", "2" }));

            //Тип держателя строка поставщика
            rl.Add(new Verify716Rule(true, "010003200003",
                "«Тип держателя счета» (AcctHolderType)"
                , true, new List<string> { "CRS101", "CRS102", "CRS103" }));



            #region Реквизиты держ TIN
            // The TIN and its issuing country share one key and read parts of the same value split
            // on "/": part 1 must contain no Russian letters, and part 0 is the country. Example:
            // "US/AB12" checks "AB12" against the mask and "US" as the country.
            rl.Add(new Verify716Rule(true, "010006300004", "«Налоговый идентификационный номер» (TIN)"
                , true, null, (short?)1, "/", _notRusSym, "без русских букв"));
            rl.Add(new Verify716Rule(true, "010006300004", "«Код страны, выпустившей TIN» (issuedBy)"
                , false, null, (short?)0, "/"));
            
            rl.Add(new Verify716Rule(false, "010006300007", "«Код причины непредставления TIN» (ReasonCodeInd)"
                , false, new List<string> { "01", "02", "03", "04", "05", "10" }));

            rl.Add(new Verify716Rule(false, "010006300006", "«Описание причины непредставления TIN» (ReasonDescription)"
                , false, null, (short?)null, null, null, null, 1, 200));
            #endregion

            #region Реквизиты держ физ
            // Accepts 10 or 12 digits whose first two are not both zero: "7701234567" passes,
            // while "0012345678" and any 11-digit value fail.
            rl.Add(new Verify716Rule(false, "010006500002", "«ИНН» (TINRus)"
                , true, null, (short?)null, null, new Regex(@"^([0-9]{1}[1-9]{1}|[1-9]{1}[0-9]{1})([0-9]{10}|[0-9]{8})$"), "10 или 12 цифр, первые две не 00"));


            // The three name rules read one comma-separated value: part 0 is the last name, part 1
            // the first name and part 2 the middle name. Each must be 1 to 60 characters with no
            // Latin letters. A value without commas is checked whole by each rule.
            rl.Add(new Verify716Rule(true, "010006700002", "«Имя» (FirstName)"
                , true, null, (short?)1, ",", new Regex(@"^[^a-zA-Z]{1,60}$")
                , null, 1, 60));


            rl.Add(new Verify716Rule(true, "010006700002", "«Фамилия» (LastName)"
                , true, null, (short?)0, ",", new Regex(@"^[^a-zA-Z]{1,60}$")
                , null, 1, 60));
            rl.Add(new Verify716Rule(false, "010006700002", "«Отчество» (MiddleName)"
                , true, null, (short?)2, ",", new Regex(@"^[^a-zA-Z]{1,60}$")
                , null, 1, 60));

            rl.Add(new Verify716Rule(false, "010006600003", "«Код причины непредставления ИНН» (ReasonCodeInd)"
                , true, new List<string> { "11", "12", "13" }));

            rl.Add(new Verify716Rule(false, "010006800003", "«Код причины непредставления даты рождения» (ReasonCodeInd)"
                , true, new List<string> { "20" }));


            #endregion

            #region адреса -------------------

            rl.Add(new Verify716Rule(true, "010004300003", "«Код страны, к которой относится адрес» (CountryCode)"
                , true));

            rl.Add(new Verify716Rule(true, "010005300010", "«Код страны, к которой относится адрес» (CountryCode)"
                , true));

            rl.Add(new Verify716Rule(false, "700001100003", "«Вид адреса» (legalAddressType)"
                , false, new List<string> { "OECD301", "OECD302", "OECD303", "OECD304", "OECD305" }));
            rl.Add(new Verify716Rule(false, "010004300007", "«Вид адреса» (legalAddressType)"
                , false, new List<string> { "OECD301", "OECD302", "OECD303", "OECD304", "OECD305" }));
            rl.Add(new Verify716Rule(false, "010005300009", "«Вид адреса» (legalAddressType)"
                , false, new List<string> { "OECD301", "OECD302", "OECD303", "OECD304", "OECD305" }));

            // The address rules below split one value on commas and read part 0 street, 1
            // building, 2 suite, 3 floor, 4 district, 5 post box, 6 postcode and 7 city, repeated
            // for three address keys. An address with fewer than eight parts has its whole text
            // checked as the city.
            rl.Add(new Verify716Rule(true, "700001400002", "«Город» (City)"
                , true, null, (short?)7, ","));
            rl.Add(new Verify716Rule(true, "010004300004", "«Город» (City)"
                , true, null, (short?)7, ","));
            rl.Add(new Verify716Rule(true, "010005300011", "«Город» (City)"
                , true, null, (short?)7, ","));

            // Masked address parts allow Latin letters, digits and the listed punctuation, 1 to
            // 1000 characters, so a Cyrillic street fails. An empty part between two commas skips
            // the mask.
            rl.Add(new Verify716Rule(false, "700001400002", "«Улица» (Street)"
                , true, null, (short?)0, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010004300004", "«Улица» (Street)"
                , true, null, (short?)0, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010005300011", "«Улица» (Street)"
                , true, null, (short?)0, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));

            rl.Add(new Verify716Rule(false, "700001400002", "«Номер дома» (BuildingIdentifier)"
                , true, null, (short?)1, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010004300004", "«Номер дома» (BuildingIdentifier)"
                , true, null, (short?)1, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010005300011", "«Номер дома» (BuildingIdentifier)"
                , true, null, (short?)1, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));

            rl.Add(new Verify716Rule(false, "700001400002", "«Номер квартиры, офиса» (SuiteIdentifier)"
                , true, null, (short?)2, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010004300004", "«Номер квартиры, офиса» (SuiteIdentifier)"
                , true, null, (short?)2, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010005300011", "«Номер квартиры, офиса» (SuiteIdentifier)"
                , true, null, (short?)2, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));

            rl.Add(new Verify716Rule(false, "700001400002", "«Этаж» (FloorIdentifier)"
                , true, null, (short?)3, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010004300004", "«Этаж» (FloorIdentifier)"
                , true, null, (short?)3, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010005300011", "«Этаж» (FloorIdentifier)"
                , true, null, (short?)3, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));

            rl.Add(new Verify716Rule(false, "700001400002", "«Район или регион» (DistrictName)"
                , true, null, (short?)4, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010004300004", "«Район или регион» (DistrictName)"
                , true, null, (short?)4, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010005300011", "«Район или регион» (DistrictName)"
                , true, null, (short?)4, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));

            rl.Add(new Verify716Rule(false, "700001400002", "«А/я» (POB)"
                , true, null, (short?)5, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010004300004", "«А/я» (POB)"
                , true, null, (short?)5, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010005300011", "«А/я» (POB)"
                , true, null, (short?)5, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));

            rl.Add(new Verify716Rule(false, "700001400002", "«Почтовый индекс» (PostCode)"
                , true, null, (short?)6, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010004300004", "«Почтовый индекс» (PostCode)"
                , true, null, (short?)6, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));
            rl.Add(new Verify716Rule(false, "010005300011", "«Почтовый индекс» (PostCode)"
                , true, null, (short?)6, ",", new Regex(@"^[a-zA-Z0-9.,'( )-/&amp;&quot;]{1,1000}$")));

            // The birth date is the first comma-separated part and is normalized by GetDate before
            // matching. The mask also allows a one-digit month or day, as in "1980-3-5".
            rl.Add(new Verify716Rule(false, "010002800002", "«Дата рождения» (BirthDate)"
                , true, null, (short?)0, ",", new Regex(@"^\d{4}\-(0?[1-9]|1[012])\-(0?[1-9]|[12][0-9]|3[01])$")
                , "ГГГГ-MM-ДД", 0, 0, true));
            rl.Add(new Verify716Rule(false, "010005300017", "«Дата рождения» (BirthDate)"
                , true, null, (short?)0, ",", new Regex(@"^\d{4}\-(0?[1-9]|1[012])\-(0?[1-9]|[12][0-9]|3[01])$")
                , "ГГГГ-MM-ДД", 0, 0, true));

            rl.Add(new Verify716Rule(false, "010005300007", "«Тип наименования» (nameType)"
                , false, new List<string> { "OECD202", "OECD203", "OECD204", "OECD205", "OECD208" }));
            rl.Add(new Verify716Rule(false, "010002600002", "«Тип наименования» (nameType)"
                , false, new List<string> { "OECD202", "OECD203", "OECD204", "OECD205", "OECD208" }));

            // The same key also feeds the first-name and last-name rules below, which take parts 2
            // and 8 of the comma-split value. A shorter value makes those rules check the whole
            // text.
            rl.Add(new Verify716Rule(true, "010002700002", "«Имя физического лица на латинице» (Name)"
                , true));
            rl.Add(new Verify716Rule(true, "010005300008", "«Имя физического лица на латинице» (Name)"
                , true));

            rl.Add(new Verify716Rule(true, "010002700002", "«Имя» (FirstName)"
                , true, null, (short?)2, ","));
            rl.Add(new Verify716Rule(true, "010005300008", "«Имя» (FirstName)"
              , true, null, (short?)2, ","));
            rl.Add(new Verify716Rule(true, "010002700002", "«Фамилия» (LastName)"
                , true, null, (short?)8, ","));
            rl.Add(new Verify716Rule(true, "010005300008", "«Фамилия» (LastName)"
               , true, null, (short?)8, ","));
            #endregion

            #region Реквизиты держ юр

            // The organization identifier value is split on "/": part 0 is the identifier type
            // from the list, part 1 the identifier with no Russian letters, and part 2 the issuing
            // country. Example: "GIIN/X1/US" checks "GIIN", "X1" and "US".
            rl.Add(new Verify716Rule(true, "010007300004", "«Идентификационный номер организации» (IN)",
                true, null, (short?)1, "/", _notRusSym, "без русских букв"));
            rl.Add(new Verify716Rule(true, "010007300004", "«Код страны, выпустившей IN» (issuedBy)",
                false, null, (short?)2, "/"));

            rl.Add(new Verify716Rule(true, "010007300004", "«Тип идентификационного номера» (INType)",
                false, new List<string> { "TIN", "GIIN", "EIN", "Other" }, (short?)0, "/"));

            rl.Add(new Verify716Rule(false, "010007300007", "«Код причины непредставления IN» (ReasonCodeEnt)"
                , false, new List<string> { "01", "02", "03", "04", "09" }));

            rl.Add(new Verify716Rule(false, "010007300006", "«Описание причины непредставления IN» (ReasonDescription)"
                , false, null, (short?)null, null, null, null, 1, 200));

            rl.Add(new Verify716Rule(false, "010003300003", "«Тип наименования» (nameType)"
                , false, new List<string> { "OECD202", "OECD203", "OECD204", "OECD205", "OECD206", "OECD207", "OECD208" }));

            // Allows Latin letters, digits, space and the listed punctuation, including the double
            // quote and the apostrophe, from 1 to 1000 characters.
            rl.Add(new Verify716Rule(true, "010003400002", "«Имя организации» (name)"
                , true, null, (short?)null, null, new Regex(@"^[a-zA-Z0-9.,( )-/""&']{1,1000}$")));

            rl.Add(new Verify716Rule(false, "010007600003", "«Код причины непредставления ИНН» (ReasonCodeInd)"
                , true, new List<string> { "10", "11", "12" }));
            rl.Add(new Verify716Rule(true, "010007700002", "«Наименование на русском» (NameRus)",
                true, null, (short?)null, null, null, null, 1, 200));
            // Nine characters: four digits, then two digits or capital Latin letters, then three
            // digits, e.g. "7701AB001".
            rl.Add(new Verify716Rule(false, "010006400002", "«КПП» (KPPRus)",
                true, null, (short?)null, null, new Regex(@"^[0-9]{4}[0-9A-Z]{2}[0-9]{3}$"), "9 цифр, первые две не 00"));

            #endregion
            #region Контролирующие лица
            // Uses the same "/" split as the holder TIN, but the identifier part has no mask here.
            rl.Add(new Verify716Rule(true, "010005300004", "«Идентификационный номер Контролирующего Лица» (TIN)",
                true, null, (short?)1, "/"));
            rl.Add(new Verify716Rule(true, "010005300004", "«Код страны, выпустившей TIN» (issuedBy)",
                false, null, (short?)0, "/"));
            rl.Add(new Verify716Rule(true, "010005300003", "«Код страны юрисдикции» (ResCountryCode)"
                , true, null, (short?)null));

            rl.Add(new Verify716Rule(false, "010005300026", "«Код причины непредставления TIN» (ReasonCodeInd)"
               , false, new List<string> { "01", "02", "03", "04", "05", "10" }));
            rl.Add(new Verify716Rule(false, "010005300005", "«Описание причины непредставления TIN» (ReasonDescription)"
                , false, null, (short?)null, null, null, null, 1, 200));

            // Only 12 digits pass here, with the first two not both zero, unlike the
            // 10-or-12-digit rule for the account holder.
            rl.Add(new Verify716Rule(false, "010005300020", "«ИНН» (TINRus)",
                true, null, (short?)null, null, new Regex(@"^([0-9]{1}[1-9]{1}|[1-9]{1}[0-9]{1})[0-9]{10}$"), "12 цифр, первые две не 00"));
            // Part order matches the holder name rules, with part 0 the last name and part 1 the
            // first name. These parts have length limits of 1 to 60 but no mask.
            rl.Add(new Verify716Rule(true, "010005300023", "«Имя» (FirstName)",
                true, null, (short?)1, ",", null, null, 1, 60));
            rl.Add(new Verify716Rule(true, "010005300023", "«Фамилия» (LastName)",
               true, null, (short?)0, ",", null, null, 1, 60));

            rl.Add(new Verify716Rule(false, "010005300022", "«Код причины непредставления ИНН» (ReasonCodeInd)"
                , true, new List<string> { "11", "12", "13" }));
            rl.Add(new Verify716Rule(false, "010005300019", "«Код причины непредставления даты рождения» (ReasonCodeInd)"
                , true, new List<string> { "20" }));
            rl.Add(new Verify716Rule(false, "010005300001", "«Тип контролирующего лица» (CtrlgPersonType)"
                , true, new List<string> { "CRS801", "CRS802", "CRS803", "CRS804", "CRS805", "CRS806", "CRS807", "CRS808", "CRS809", "CRS810", "CRS811", "CRS812", "CRS813" }));

            #endregion

            #region Вид дохода
            // The income currency rules carry only a key, a name and flags, so no list, mask or
            // length check applies to them.
            rl.Add(new Verify716Rule(true, "010001500003", "«Код валюты дивидентов» (currCode)"
                , false));
            rl.Add(new Verify716Rule(true, "010001600003", "«Код валюты процентов» (currCode)"
                , false));
            rl.Add(new Verify716Rule(true, "010001700003", "«Код валюты валовой суммы» (currCode)"
                , false));
            rl.Add(new Verify716Rule(true, "010000800003", "«Код валюты прочих поступлений» (currCode)"
                , false));
            #endregion

            // Assigned after every rule has been added.
            RuleList = rl;
        }
        #endregion
    }
}
