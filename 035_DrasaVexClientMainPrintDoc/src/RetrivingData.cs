/*
 * Resolves template tags and cell keys into the values of the declaration being printed. All data
 * comes from the static PrintingDoc state: DocPrintInfo (taxpayer, signer, document, office),
 * Cells (parallel Keys and Values lists) and Dynamic (sheet and row records). GetAttribute maps a
 * tag through ParseInAttribute to a property path or a Bool., Calc. or CalcExt| form.
 * ProcessingAttributte then sends it to ExtractBool, to a public static method found by name
 * through reflection, or to the property walk in ExtractAttributeData. Cell lookups split 28-digit
 * keys with PentaSplit (2+5+5+8+8) and 12-character template keys with B2WSplit (2+2+3+3+2).
 * MutateKeyToB2N turns the latter into the former by using the Dynamic records.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using System.Xml;
using NLog;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Core;
using DrasaVex.Client.Main.PrintDoc.Containers;
using DrasaVex.Client.Main.PrintDoc.Dictionary;
using DrasaVex.Client.Main.PrintDoc.RnpDataProvider;
using DrasaVex.Domain.Document.Info.Dynamic;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Core.Utils;
using AttributeDictionary = DrasaVex.Client.Main.PrintDoc.Dictionary.AttributeDictionary;
using B2References = DrasaVex.Core.B2References;

namespace DrasaVex.Client.Main.PrintDoc
{
    // Подставляем данные декларации на место тэгов
    public class RetrivingData
    {
        // для деления tablename
        const string PentaSplit = @"([\d]{2})([\d]{5})([\d]{5})([\d]{8})([\d]{8})";

        // для деления B2N ключа
        const string B2WSplit = @"([\w]{2})([\w]{2})([\w]{3})([\w]{3})([\w]{2})";

        /// <summary>
        /// Marker that ParseInAttribute returns when a tag maps to nothing; ExtractAttributeData
        /// turns it into an empty string instead of walking properties.
        /// </summary>
        const string FakeAttribute = "FakeAttribute";

        /// <summary>
        /// Carries the replacement text from Flexia to WordScrambler, because a MatchEvaluator
        /// takes no extra arguments; it is set just before each Regex.Replace, so two Flexia calls
        /// must not interleave.
        /// </summary>
        private static string _newcase;
        public static List<string> Test = new List<string>();
        public static List<string[]> List { get; set; }

        #region Извлечение атрибута

        // Извлечение Bool
        private static  object ExtractBool(string tag)
        {
            // Each tag is tested in turn with no else, and every match returns a "1"/"0" string
            // rather than a bool; a tag none of the tests recognise returns null.
            object retValue = null;

            if (tag == "ПБОЮЛ")
                retValue = PrintingDoc.DocPrintInfo.TaxPayer.Type == TaxPayerTypeEnum.Individual ? "1" : "0";
            if (tag == "ЮЛ")
                retValue = PrintingDoc.DocPrintInfo.TaxPayer.SubjectType == SubjectType.LegalPerson ? "1" : "0";
            if (tag == "ПодписьРук")
                retValue = PrintingDoc.DocPrintInfo.DocumentSigner.IsHeadSign ? "1" : "0";
            if (tag == "ПодписьПредс")
                retValue = PrintingDoc.DocPrintInfo.DocumentSigner.IsEnvoySign ? "1" : "0";
            if (tag == "ПодписьБух")
                retValue = PrintingDoc.DocPrintInfo.DocumentSigner.IsAccGeneralSign ? "1" : "0";
            if (tag == "ПодписьИсп")
                retValue = PrintingDoc.DocPrintInfo.DocumentSigner.IsExecutorSign ? "1" : "0";
            if (tag == "ПодписьЮрПредс")
            {
                // Defaults to "0", so a missing envoy or envoy subject prints as
                // not-a-legal-representative instead of failing.
                retValue = "0";
                if (PrintingDoc.DocPrintInfo.DocumentSigner.Envoy != null && PrintingDoc.DocPrintInfo.DocumentSigner.Envoy.Subject != null)
                    retValue = (PrintingDoc.DocPrintInfo.DocumentSigner.Envoy.Subject.Type == SubjectType.LegalPerson) ? "1" : "0";
            }
            if (tag == "Подр") //Признак Подразделения
                retValue = PrintingDoc.DocPrintInfo.HeadLp != null ? "1" : "0";
            // The tag yields a value only when the envoy and its private person exist; otherwise
            // retValue stays null. A Gender of 0 gives "М" and any other value gives "Ж".
            if (tag == "Gender" && PrintingDoc.DocPrintInfo.DocumentSigner.Envoy != null && PrintingDoc.DocPrintInfo.DocumentSigner.Envoy.PrivatePerson != null)
                retValue = PrintingDoc.DocPrintInfo.DocumentSigner.Envoy.PrivatePerson.Gender == 0 ? "М" : "Ж";
            if (tag == "StateAgencyOffice.Code")
            {
                // Only a four-character code is passed through, for example "1234"; "123" or
                // "12345" becomes an empty string.
                string str = PrintingDoc.DocPrintInfo.StateAgencyOffice.Code;
                retValue = str.Length == 4 ? str : string.Empty;
            }

            return retValue;
        }

        /// <summary>
        /// Like the other public static methods here, this one can be called by name from a Calc.
        /// or CalcExt| tag, so renaming it or changing its signature breaks templates that use it.
        /// Rubles, ThousandRubles and MillionRubles give "383", "384" and "385"; any other unit
        /// gives "000".
        /// </summary>
        public static string GetOkeiCode()
        {
            string code = null;
            switch (PrintingDoc.DocPrintInfo.Document.Unit)
            {
                case DocumentUnit.Rubles:
                    code = "383";
                    break;
                case DocumentUnit.ThousandRubles:
                    code = "384";
                    break;
                case DocumentUnit.MillionRubles:
                    code = "385";
                    break;
                default:
                    code = "000";
                    break;
            }
            return code;
        }

        /// <summary>
        /// Uses the same unit switch as GetOkeiCode, but any unit other than the three ruble
        /// variants gives an empty string rather than a placeholder.
        /// </summary>
        public static string GetOkeiName()
        {
           string okeiName = null;
            
            switch (PrintingDoc.DocPrintInfo.Document.Unit)
            {
                case DocumentUnit.Rubles:
                    okeiName = "руб.";
                    break;
                case DocumentUnit.ThousandRubles:
                    okeiName = "тыс. руб.";
                    break;
                case DocumentUnit.MillionRubles:
                    okeiName = "млн. руб.";
                    break;
                default:
                    okeiName = string.Empty;
                    break;
            }
            return okeiName;
        }

        /// <summary>
        /// Casts the stream's declarant type to int and takes the first entry in
        /// B2References.OfrDeclarantTypes with that Id; an unset type or an unknown Id gives an
        /// empty string.
        /// </summary>
        public static string OfrDeclarantTypeName()
        {
            string formOfOrganization = string.Empty;

            if (PrintingDoc.DocPrintInfo.Stream.OfrDeclarantType != null)
            {
                var OfrDeclarantType = B2References.OfrDeclarantTypes.FirstOrDefault(w => w.Id == (int) PrintingDoc.DocPrintInfo.Stream.OfrDeclarantType);

                if (OfrDeclarantType != null)
                    formOfOrganization = OfrDeclarantType.Name;
            }

            return formOfOrganization;
        }

        /// <summary>
        /// Same lookup as OfrDeclarantTypeName, but returns the entry's Code.
        /// </summary>
        public static string OfrDeclarantTypeCode()
        {
            string formOfOrganization = string.Empty;

            if (PrintingDoc.DocPrintInfo.Stream.OfrDeclarantType != null)
            {
                var OfrDeclarantType = B2References.OfrDeclarantTypes.FirstOrDefault(w => w.Id == (int)PrintingDoc.DocPrintInfo.Stream.OfrDeclarantType);

                if (OfrDeclarantType != null)
                    formOfOrganization = OfrDeclarantType.Code;
            }

            return formOfOrganization;
        }

        // возвращает значение КПП. если PrintingDoc.DocPrintInfo.Stream.DeliveryKpp пуст, то возвращаетя значение PrintingDoc.DocPrintInfo.TaxPayer.Kpp
        public static string TaxPayerKpp()
        {
        
            // The ?? binds tighter than ?:, so the null-to-empty substitution applies only to the
            // TaxPayer.Kpp fallback; a non-empty DeliveryKpp is returned as is.
            return !string.IsNullOrEmpty(PrintingDoc.DocPrintInfo.Stream.DeliveryKpp) ? PrintingDoc.DocPrintInfo.Stream.DeliveryKpp : PrintingDoc.DocPrintInfo.TaxPayer.Kpp ?? string.Empty;
        }

        // возвращает значение ОКТМО в зависимости от наличия значений в Stream.Oktmo, TaxPayer.Oktmo, Stream.Okato, TaxPayer.Okato
        public static string Oktmo()
        {
            // The order of the checks is the priority: stream OKTMO, then taxpayer OKTMO, then the
            // OKATO values. An OKATO value is returned unchanged in place of the OKTMO, and an
            // empty string only when all four are empty.
            if (!string.IsNullOrEmpty(PrintingDoc.DocPrintInfo.Stream.Oktmo)) return PrintingDoc.DocPrintInfo.Stream.Oktmo;
            if (!string.IsNullOrEmpty(PrintingDoc.DocPrintInfo.TaxPayer.Oktmo)) return PrintingDoc.DocPrintInfo.TaxPayer.Oktmo;
            if (!string.IsNullOrEmpty(PrintingDoc.DocPrintInfo.Stream.Okato)) return PrintingDoc.DocPrintInfo.Stream.Okato;
            if (!string.IsNullOrEmpty(PrintingDoc.DocPrintInfo.TaxPayer.Okato)) return PrintingDoc.DocPrintInfo.TaxPayer.Okato;
            return string.Empty;
        }

        public static string FssRegNumber()
        {
            // When there is no legal person, the private person's FssRegnum is used, with null
            // becoming an empty string; for a legal person, FssRegNumber is returned without a
            // null check.
            return (PrintingDoc.DocPrintInfo.LegalPerson == null) 
                    ? (PrintingDoc.DocPrintInfo.PrivatePersonAdd.FssRegnum ?? string.Empty) 
                    : PrintingDoc.DocPrintInfo.LegalPerson.FssRegNumber; 
        }

        public static string FssRegNumberSelf()
        {
            // Differs from FssRegNumber only in the private-person branch, which reads
            // FssRegnumSelf; a legal person gets the same FssRegNumber in both methods.
            return (PrintingDoc.DocPrintInfo.LegalPerson == null)
                    ? (PrintingDoc.DocPrintInfo.PrivatePersonAdd.FssRegnumSelf ?? string.Empty)
                    : PrintingDoc.DocPrintInfo.LegalPerson.FssRegNumber; 
        }

        // возвращает ФИО подписанта
        public static string EnvoyFio()
        {
            // Without an envoy the result is empty. An envoy that is a private person gives that
            // person's Fio; otherwise Subject.FullName is read.
            string fio = string.Empty;

            if (PrintingDoc.DocPrintInfo.DocumentSigner.Envoy != null)

                fio = PrintingDoc.DocPrintInfo.DocumentSigner.Envoy.PrivatePerson != null 
                    ? PrintingDoc.DocPrintInfo.DocumentSigner.Envoy.PrivatePerson.Fio 
                    : PrintingDoc.DocPrintInfo.DocumentSigner.Envoy.Subject.FullName;

            return fio;
        }

        // Возвращает признак типа плательщика
        public static string TaxPayerType()
        {
            // Prints the enum's underlying integer, for example "1" for a member whose value is 1,
            // not the member name.
            return ((int)(PrintingDoc.DocPrintInfo.TaxPayer.Type)).ToString();
        }

        // Возвращает ПФР номер
        public static string Pfr()
        {
            // LegalPerson takes priority over PrivatePersonAdd; when both are null the result is
            // an empty string.
            var pfr = string.Empty;
            if (PrintingDoc.DocPrintInfo.LegalPerson != null)
                pfr = PrintingDoc.DocPrintInfo.LegalPerson.PfrNumber;
            else if (PrintingDoc.DocPrintInfo.PrivatePersonAdd != null)
                pfr = PrintingDoc.DocPrintInfo.PrivatePersonAdd.PfrRegnum;
            return pfr;
        }
        /// <summary>
        /// Puts the office name into a grammatical case. "Gen", "Dat", "Acc", "Ins" and "Pre"
        /// select ending columns 2–6; anything else keeps column 1, the nominative, so the name
        /// stays unchanged. For each table row, stem plus nominative ending is matched
        /// case-insensitively and replaced by stem plus the chosen ending. For example, "Инспекция"
        /// with "Gen" matches "инспекция" and becomes "Инспекции".
        /// </summary>
        [Obsolete]
        // Возвращает подставленное название НО
        public static string Flexia(string cases)
        {
            var retValue = String.Empty;
            // Each row holds a stem at index 0 and six endings indexed in step with n. Some
            // endings carry a trailing space, such as "отдел" + " ", so the pattern matches only
            // when the word is followed by a space and is not part of a longer word.
            var listCases = new List<string[]>
                {
                    new[] {"временн", "ая", "ой", "ой", "ую", "ой", "ой"},
                    new[] {"государственн", "ая", "ой", "ой", "ую", "ой", "ой"},
                    new[] {"инспекци", "я", "и", "и", "ю", "ей", "и"},
                    new[] {"межрайонн", "ая", "ой", "ой", "ую", "ой", "ой"},
                    new[] {"межрегиональн", "ая", "ой", "ой", "ую", "ой", "ой"},
                    new[] {"мест", "а ", " ", "ам ", "а ", "ами ", "ах "},
                    new[] {"мест", "о ", "а ", "у ", "о ", "ом ", "е "},
                    new[] {"налогов", "ая", "ой", "ой", "ую", "ой", "ой"},
                    new[] {"обособленн", "ое", "ого", "ому", "ое", "ым", "ом"},
                    new[] {"обособленн", "ые", "ых", "ым", "ые", "ыми", "ых"},
                    new[] {"отдел", " ", "а ", "у ", " ", "ом ", "е "},
                    new[] {"подразделени", "е", "я", "ю", "е", "ем", "и"},
                    new[] {"рабоч", "ее", "его", "ему", "ее", "им", "ем"},
                    new[] {"рабоч", "ие", "их", "им", "ие", "ими", "их"},
                    new[] {"специализированн", "ая", "ой", "ой", "ую", "ой", "ой"},
                    new[] {"структурн", "ое", "ого", "ому", "ое", "ым", "ом"},
                    new[] {"территориальн", "ый", "ого", "ому", "ый", "ым", "ом"},
                    new[] {"территориальн", "ая", "ой", "ой", "ую", "ой", "ой"},
                    new[] {"управлени", "е", "я", "ю", "е", "ем", "и"},
                    new[] {"участ", "ок", "ка", "ку", "ок", "ком", "ке"}
                };

            retValue = PrintingDoc.DocPrintInfo.StateAgencyOffice.Name;

            // 1 is the nominative column, so every pattern is replaced with itself when no known
            // case is given.
            var n = 1;
            if (cases == "Gen")
                n = 2; //родительный
            else if (cases == "Dat")
                n = 3; //дательный
            else if (cases == "Acc")
                n = 4; //винительный
            else if (cases == "Ins")
                n = 5; //творительный
            else if (cases == "Pre")
                n = 6; //предложный

            // Rows are applied one after another to the growing result, so a later row sees the
            // text already changed by earlier rows; the order of the table matters.
            var caseEvaluator = new MatchEvaluator(WordScrambler);
            string Adr1;
            foreach (string[] strings in listCases)
            {
                Adr1 = strings[0] + strings[1];
                // Must be assigned before Regex.Replace on the next line, because the evaluator
                // reads this field for every match.
                _newcase = strings[0] + strings[n];
                // The stem and ending are used directly as a regex pattern; the table strings
                // contain only letters and spaces, so they match literally.
                retValue = Regex.Replace(retValue, Adr1, caseEvaluator, RegexOptions.IgnoreCase);
            }
            return retValue;
        }

        public static string WordScrambler(Match match)
        {
            // Only the first letter's case is carried over. "ИНСПЕКЦИЯ" becomes "Инспекции",
            // because the rest of the replacement stays lower case as in the table.
            var val = _newcase;
            if (Char.IsUpper(match.Value, 0))
            {
                var arr = val.ToCharArray();
                arr[0] = Char.ToUpper(arr[0]);
                val = new String(arr);
            }

            return val;
        }

        // Helper функции
        // Выбираем первое не пустое значение
        public static string ValueAnyway(string value1, string value2)
        {
            // value2 is returned even when it is also null or empty, so the result can be null.
            return !string.IsNullOrEmpty(value1) ? value1 : value2;
        }

        // Выбираем значение value если boolean == "1"; иначе возвращаем пустую строку
        public static string ValueTrue(string value, string boolean)
        {
            // Matches the "1"/"0" strings produced by ExtractBool; any other text, including
            // "true", gives an empty string.
            return boolean == "1" ? value : string.Empty;
        }

        // Версия генератора печатных документов
        public static string VersionPo()
        {
            // Reports the entry assembly version in the four-part Major.Minor.Build.Revision form,
            // not the version of the assembly holding this class.
            return Assembly.GetEntryAssembly().GetName().Version.ToString();
            
        }
        #endregion

        #region Содержимое ячейки
        /// <summary>
        /// Short keys are padded with '0' to the 28 characters of a full cell key, so "0100100"
        /// matches "0100100" followed by 21 zeros. The match is found with a linear IndexOf on Keys
        /// and read from the parallel Values list. A missing Cells container or key gives an empty
        /// string.
        /// </summary>
        public static string GetCellValue(string cellKey)
        {
            var retVal = string.Empty;
            
            CellContainer cells = PrintingDoc.Cells;
            if (cells != null)
            {
                int indexWin1251 = cells.Keys.IndexOf(cellKey.PadRight(28, '0'));

                if (indexWin1251 != -1)
                {
                    retVal = cells.Values[indexWin1251];

                }
            }
            return retVal;
        }

        /// <summary>
        /// aXmlNodeCell must be null or an XmlElement, because the cast comes before the try. A
        /// b2n_key attribute on the node replaces aKey. The key is rewritten by MutateKeyToB2N for
        /// the given table and row, then looked up in Cells. An unresolved key leaves null.
        /// </summary>
        public static object GetVisualValueByKey(string aKey, int aCellKey, int aIndexTable, int aIndexRow, object aXmlNodeCell = null)
        {
            string key = aXmlNodeCell != null && ((XmlElement)(aXmlNodeCell)).HasAttribute("b2n_key")
                             ? ((XmlElement) (aXmlNodeCell)).GetAttribute("b2n_key")
                             : aKey;
            key = MutateKeyToB2N(key, aIndexTable, aIndexRow);

            var foundKeyIndex = PrintingDoc.Cells.Keys.IndexOf(key);
            object retValue = foundKeyIndex != -1
                                  ? PrintingDoc.Cells.Values[foundKeyIndex]
                                  : null;

            // Typing happens only when a node is given. value_type "N" or "M" gives a decimal and
            // "D" gives a DateTime, using the current culture. A missing value_type attribute or a
            // failed conversion is logged, and the raw string is returned.
            if (aXmlNodeCell != null)
            {
                try
                {
                    var node = (XmlElement)(aXmlNodeCell);
                    var valueType = node.Attributes["value_type"].Value;

                    if (retValue != null)
                    {
                        if (valueType == "N" || valueType == "M")
                        {
                            retValue = Convert.ToDecimal(retValue);
                        }
                        else if (valueType == "D")
                        {
                            retValue = Convert.ToDateTime(retValue);
                        }
                                             
                    }
                }
                catch (Exception exc)
                {
                    string excMessage = "Ошибка при определении типа по object aXmlNodeCell";
                    _logger.Error(exc, excMessage);
                }
            }
            return retValue;
        }

        
        /// <summary>
        /// Runs before any static member is used, so _logger is ready for the catch blocks in
        /// GetVisualValueByKey and ExtractAttributeData.
        /// </summary>
        static RetrivingData()
        {
            _logger = NLog.LogManager.GetCurrentClassLogger();
        }



        
        /// <summary>
        /// Every key that shares the template's first two characters must be a 28-digit key, or the
        /// group indexing throws. Row is group 4, dynamic is group 3, and column is characters 3–4
        /// of group 2. For key 01|00100|00203|00000001|00000005, column is 3, dynamic is 1 and row
        /// is 5. The first matching key's value is returned; no match gives an empty string.
        /// </summary>
        public string GetTableValue(string temple, int column, int row, int dynamic)
        {
            var retValue = string.Empty;
            CellContainer cells = PrintingDoc.Cells;

            IEnumerable<string> keyContains = cells.Keys.Where(w => w.StartsWith(temple.Substring(0, 2)));
            var keys = 
                (from item in keyContains
                 select new {item, parts = Regex.Split(item, PentaSplit).ToList().Where(s => s != string.Empty)} into t
                where (int.Parse(t.parts.ToArray()[4]) == row)
                 && (int.Parse(t.parts.ToArray()[2].Substring(3, 2)) == column)
                 && (int.Parse(t.parts.ToArray()[3]) == dynamic)
                 select t.item).FirstOrDefault();

            // Обычные таблицы - 0
            var index = cells.Keys.IndexOf(keys);
            // When no key matched, keys is null, IndexOf returns -1 and the empty default stays.
            if (index != -1)
                retValue = cells.Values[index];

            return retValue;
        }
        #endregion

        #region Получение данных по таблице
        /// <summary>
        /// Выгружает таблицу печатного пс
        /// </summary>
        /// <param name="temple">маска таблицы</param>
        /// <param name="dynamic">индекс таблицы</param>
        /// <returns>DataTable</returns>
        public DataTable GetDataTable(string temple, int dynamic)
        {
            // Keeps the keys with the template's two-character prefix on the sheet whose group 3
            // equals dynamic, ordered by column group and then row group. One string column is
            // made per distinct group 2, named from its full integer value, so "00203" becomes
            // "Column203". One row is made per distinct group 4. Cells that have no key stay
            // DBNull.
            var retTable = new DataTable();
            CellContainer cells = PrintingDoc.Cells;

            IEnumerable<string> keyContains = cells.Keys.Where(w => w.StartsWith(temple.Substring(0, 2)));
            var keys =
                (from item in keyContains
                let ff = new {item, parts = Regex.Split(item, PentaSplit).ToList().Where(s => s != string.Empty)}
                where int.Parse(ff.parts.ToArray()[3]) == dynamic
                orderby (ff.parts.ToArray()[2]), (ff.parts.ToArray()[4]) 
                select ff.item);

            // The keys query is deferred, so the split and filter run again for the column
            // grouping and again for the row grouping.
            var columns = from item in keys 
                          select new { key = item, parts = Regex.Split(item, PentaSplit).ToList().Where(s => s != string.Empty) } into split
                          group split.key by split.parts.ToArray()[2] into columnGroup
                          select columnGroup;

            foreach (var column in columns)
            {
                var intColumn = int.Parse(column.Key);
                retTable.Columns.Add(new DataColumn("Column" + intColumn) { DataType = typeof(string) });
            }

            DataRow row;
            // Groups keep first-appearance order of the column-then-row sequence. A row number
            // that appears only in later columns is therefore added after the rows of the first
            // column.
            var rows = from item in keys
                       select new { key = item, parts = Regex.Split(item, PentaSplit).ToList().Where(s => s != string.Empty) } into split
                       group split.key by split.parts.ToArray()[4] into rowGroup
                       select rowGroup;

            foreach (IGrouping<string, string> rowKeys in rows)
            {
                row = retTable.NewRow();
                foreach (string item in rowKeys)
                {
                    var parts = Regex.Split(item, PentaSplit).ToList().Where(w => w != string.Empty).ToList();
                    var columnName = "Column" + int.Parse(parts[2]);
                    var index = cells.Keys.IndexOf(item);
                    if (index != -1)
                        row[columnName] = cells.Values[index];
                }
                retTable.Rows.Add(row);
            }

            return retTable;
        }

        /// <summary>
        /// Размер динамической таблицы
        /// </summary>
        /// <param name="temple">маска таблицы</param>
        /// <returns>количество динамических таблиц в декларации</returns>
        public static uint GetDynamicCount(string temple)
        {
            // Template placeholders w, n and _ in any case become '0', and the result is padded to
            // 12 characters. For example, "01ww" becomes "010000000000". Only Type 1 records with
            // that exact SheetKey are counted; those are the sheet records, matched by SheetKey in
            // MutateKeyToB2N.
            temple = Regex.Replace(temple, "[wn_]", "0", RegexOptions.IgnoreCase).PadRight(12, '0');
            var dynamicCount = PrintingDoc.Dynamic.Count(w => w.Type == 1 && w.SheetKey == temple);
            return (uint)dynamicCount;
        }

        /// <summary>
        /// Размер динамической таблицы
        /// </summary>
        /// <param name="temple">маска таблицы</param>
        /// <returns>количество строк в таблице</returns>
        public static uint GetTotalRowsCount(string temple)
        { 
            // Splits the 12-character template into groups of 2, 2, 3, 3 and 2. Group 1 is the
            // sheet number, and group 0 padded to 4 plus group 2 padded to 8 is the row key. For
            // "010200300400", the sheet is 2 and the row key is "010000300000". The parsed number
            // is compared with SheetNum directly. A one-argument call binds here, because C#
            // prefers the overload with no omitted optional parameter.
            string[] array = Regex.Split(temple, B2WSplit).Where(s => s != string.Empty).ToArray();
            int dynamic = int.Parse(array[1]);
            string rowTmpl = array[0].PadRight(4, '0') + array[2].PadRight(8, '0');
            var count = PrintingDoc.Dynamic.Count(c => c.Type == 2
                                                       && c.RowKey == rowTmpl
                                                       && c.SheetNum == dynamic);
            return (uint)count;
        }

        /// <summary>
        /// Unlike the one-argument form, the number (aIndexTable, or group 1 when aIndexTable is 0)
        /// is a sheet order number. It is mapped to its SheetNum through the Type 1 record whose
        /// SheetKey is group 0 padded to 12. No such sheet gives SheetNum 0, and rows are then
        /// counted against sheet 0.
        /// </summary>
        public static uint GetTotalRowsCount(string temple, int aIndexTable = 0)
        {
            string[] array = Regex.Split(temple, B2WSplit).Where(s => s != string.Empty).ToArray();
            int dynamic = aIndexTable != 0 ? aIndexTable : int.Parse(array[1]);
            string rowTmpl = array[0].PadRight(4, '0') + array[2].PadRight(8, '0');
            string sheetTmpl = array[0].PadRight(12, '0');

            var sheet = PrintingDoc.Dynamic.FirstOrDefault(f => f.Type == 1
                                                             && f.SheetKey == sheetTmpl
                                                             && f.SheetOrderNum == dynamic);
            int orderNum = sheet != null ? sheet.SheetNum : 0;

            var count = PrintingDoc.Dynamic.Count(c => c.Type == 2
                                                       && c.RowKey == rowTmpl
                                                       && c.SheetNum == orderNum);
            return (uint)count;
        }

        /// <summary>
        /// Размер динамической таблицы
        /// </summary>
        /// <param name="temple">маска таблицы</param>
        /// <param name="rows">количество строк</param>
        /// <param name="column">количество столбцов</param>
        /// <param name="dynamic">индекс таблицы</param>
        public void GetTableSize(string temple, out int rows, out int columns, int dynamic)
        {
            // rows is the highest row number (group 4), and columns is the highest two-digit
            // column taken from characters 3–4 of group 2, both limited to the given sheet. For
            // keys with rows 1–5 and columns 01–03, the result is rows = 5 and columns = 3.
            // Appending 0 before Max gives 0 for an empty sheet instead of an exception.
            CellContainer cells = PrintingDoc.Cells;
            IEnumerable<string> keyContains = cells.Keys.Where(w => w.StartsWith(temple.Substring(0, 2)));

            var rowsList =
              from item in keyContains
              let row = Regex.Split(item, PentaSplit).ToList().Where(w => w != string.Empty).ToList()
              where int.Parse(row[3]) == dynamic
              orderby row[4]
              select int.Parse(row[4]);

            rows = Enumerable.Max(rowsList.Concat(new[] { 0 }));


            // Максимальне значениее создержит количество строк
            var columnsList =
              from item in keyContains
              let column = Regex.Split(item, PentaSplit).ToList().Where(w => w != string.Empty).ToList()
              where int.Parse(column[3]) == dynamic
              orderby column[4]
              select int.Parse(column[2].Substring(3, 2));

            columns = Enumerable.Max(columnsList.Concat(new[] { 0 }));
        }
        #endregion

        #region Работа с динамиеской таблицей
        /// <summary>
        /// Counts every cell key that shares the first two characters of aKeyTbl across all sheets,
        /// and returns true only when there are none. Each counted key is still split and parsed,
        /// so a key with that prefix that is not 28 digits throws.
        /// </summary>
        public static bool IsEmptyTable(string aKeyTbl, int aOff)
        {
            bool retValue = false;
            CellContainer cells = PrintingDoc.Cells;

            IEnumerable<string> keyContains = cells.Keys.Where(w => w.StartsWith(aKeyTbl.Substring(0, 2)));

            var dynamic = (from item in keyContains
                           let hhh = Regex.Split(item, PentaSplit).ToList().Where(w => w != string.Empty).ToList()
                           select int.Parse(hhh[4]))
                          .Count();

            retValue = dynamic <= 0;

            return retValue;
        }
        #endregion

        #region HasBigPart

        public static bool HasBigPart()
        {
            // A non-empty DbName marks a document whose data is served by BigDataProvider in
            // GetBigPart.
            return !string.IsNullOrEmpty(PrintingDoc.DocPrintInfo.Document.DbName);
        }

        public static object GetBigPart()
        {
            // Returned as object so the template engine can bind to it; the provider is built from
            // the document Id, DbName and TableNo.
            var bigDataProvider = new BigDataProvider(PrintingDoc.DocPrintInfo.Document.Id, PrintingDoc.DocPrintInfo.Document.DbName, PrintingDoc.DocPrintInfo.Document.TableNo);

            return bigDataProvider;

        }
        #endregion


        #region ПФР

        // Возвращает признак наличия ПФР части                                           
        public static bool HasPfrPart()
        {
            // The decision rests only on the document's form number, checked by
            // TemplateUtils.IsPfrForm.
            return TemplateUtils.IsPfrForm(PrintingDoc.DocPrintInfo.Document.DocFormNum);
        }

        // Возвращает ПФР часть
        public static object GetPfrPart(List<long> listSubdocument = null)
        {
            // listSubdocument limits the provider to those subdocuments and is passed through even
            // when null; the NDFL provider is built with sort type 0.
            var provider = new RnpDataProvider.RnpDataProvider(PrintingDoc.DocPrintInfo.Document)
            {
                SubdocIdList = listSubdocument
            };

            var ndfl = new NdflDataProvider(provider, 0);

            return ndfl;
        }

        // Возвращает кастомный объект с данными для секций
        public static object GetPfrPart(string formAlias, int sortType, List<long> listSubdocument = null)
        {
            // formAlias picks the provider: "2НДФЛ" gives NdflDataProvider with sortType, "СЗВМ"
            // gives SzvmDataProvider and "РСВ" gives RsvDataProvider. Any other alias returns
            // null, and sortType is used only for the first.
            var provider = new RnpDataProvider.RnpDataProvider(PrintingDoc.DocPrintInfo.Document)
            {
                SubdocIdList = listSubdocument
            };

            object d = null;

            if (formAlias == "2НДФЛ")
            {
                d = new NdflDataProvider(provider, sortType);
            }
            else if (formAlias == "СЗВМ")
            {
                d = new SzvmDataProvider(provider);
            }
            else if (formAlias == "РСВ")
            {
                d = new RsvDataProvider(provider);
            }
            return d;
        }

        #endregion

        #region MutateKeyToB2N

        /// <summary>
        /// Placeholders w, n, _ and # become '0', and the key must then have at least 12 word
        /// characters for B2WSplit. Groups 1 and 3 are the sheet and row order numbers, unless
        /// listNum or rowNum override them. These are mapped to the stored SheetNum and RowNum
        /// through the Dynamic records. The result is group 0 + "00" + group 2 + "000" + group 4 +
        /// sheet(8) + row(8), 28 characters in the PentaSplit layout.
        /// </summary>
        public static string MutateKeyToB2N(string cell, int listNum = 0, int rowNum = 0)
        {
            string dyntablenum = string.Empty;
            string dynrownum = string.Empty;

            var cellB2N = Regex.Replace(cell, "[wn_#]", "0", RegexOptions.IgnoreCase);
            DrasaVex.Domain.Util.CellKey.ConvertCellNumber(cellB2N, null, -1, -1);
            var array = Regex.Split(cellB2N, B2WSplit).Where(s => s != string.Empty).ToArray();

            // Builds the 12-character RowKey of the row records. For "010000300005" it is
            // "010000300000": group 0, "00", group 2, then zeros.
            var dynRowTmpl = array[0] + "00" + array[2] + "00000"; //обновим кусок содержащий номер строки
            var dynSheetTmpl = array[0].PadRight(12, '0');
            var dynRow = (rowNum != 0) ? rowNum : int.Parse(array[3]);
            var dynList = (listNum != 0) ? listNum : int.Parse(array[1]);
            if (PrintingDoc.Dynamic != null)
            {
                var dynlistNum = 0;
                // An unmatched sheet leaves dynlistNum at 0, so the row lookup below then searches
                // sheet 0.
                var dynlist = PrintingDoc.Dynamic.FirstOrDefault(d => (d.SheetKey == dynSheetTmpl)&&(d.SheetOrderNum == dynList)&&(d.Type == 1));
                
                if (dynlist != null) 
                { 
                    dynlistNum = dynlist.SheetNum;
                }

                // With SheetNum 7 and a row record of RowOrderNum 3 whose RowNum is 12, dynrownum
                // becomes "00000012". Row order 0 with no record is allowed and gives "00000000".
                var dynrow = PrintingDoc.Dynamic.FirstOrDefault(d => (d.RowKey == dynRowTmpl)&&(d.RowOrderNum == dynRow)&&(d.SheetNum == dynlistNum)&&(d.Type == 2));
                if (dynrow != null)
                {
                    dynrownum = dynrow.RowNum.ToString().PadLeft(8, '0');
                }
                else if ((dynrow == null) && (dynRow == 0))
                {
                    dynrownum = string.Empty.PadLeft(8, '0');
                }

                // Same sheet lookup as above; here it yields the padded SheetNum, with order 0 and
                // no record becoming "00000000".
                var dynlist2 = PrintingDoc.Dynamic.FirstOrDefault(d => (d.SheetKey == dynSheetTmpl) && (d.SheetOrderNum == dynList) && (d.Type == 1));
                if (dynlist2 != null)
                {
                    dyntablenum = dynlist2.SheetNum.ToString().PadLeft(8, '0');
                }
                else if ((dynlist2 == null) && (dynList == 0))
                {
                    dyntablenum = string.Empty.PadLeft(8, '0');
                }
            }
            // An unresolved sheet or row, or a null Dynamic list, gives an empty key, which then
            // matches no cell. Example: "01"+"00"+"003"+"000"+"05"+"00000007"+"00000012".
            string retKey = (dynrownum != string.Empty && dyntablenum != string.Empty) ? array[0] + "00" + array[2] + "000" + array[4] + dyntablenum + dynrownum : string.Empty;

            return retKey;
        }
        #endregion

        /// <summary>
        /// Entry point for template attributes: the tag is translated by ParseInAttribute and its
        /// value produced by ProcessingAttributte.
        /// </summary>
        public static object GetAttribute(string attribute, object aDefault = null)
        {
            object retValue = null;
            string tag = ParseInAttribute(attribute);
            if (tag == null)
                return retValue;

            retValue = ProcessingAttributte(tag);

            return retValue;
        }
        /// <summary>
        /// "Bool." is stripped and the rest goes to ExtractBool. "Calc.Name.Arg" calls public
        /// static Name with the single string Arg, or with no arguments when Arg is absent; parts
        /// beyond the third are ignored. For example, "Calc.Flexia.Gen" calls Flexia("Gen").
        /// Type.GetMethod by name alone throws AmbiguousMatchException for an overloaded name, so a
        /// tag must name a non-overloaded method. Invoke errors are not caught here. Anything else
        /// is a property path.
        /// </summary>
        private static object ProcessingAttributte(string tag)
        {
            object retValue = null;
            if (Regex.IsMatch(tag, "^Bool."))
            {
                string newTag = Regex.Replace(tag, "^Bool.", "");
                retValue = ExtractBool(newTag);
            }
            else if (Regex.IsMatch(tag, @"^Calc\."))
            {
                // Empty segments are dropped, so a doubled dot does not shift the method name or
                // argument positions.
                List<string> name = Regex.Split(tag, @"[.]").ToList().Where(w => w != string.Empty).ToList();

                Type t = typeof(RetrivingData);
                MethodInfo meth = t.GetMethod(name[1]);
                if (meth != null)
                {
                    retValue = meth.Invoke(null, name.Count < 3 ? null : new object[] { name[2] });
                }
            }
            else if (Regex.IsMatch(tag, @"^CalcExt\|"))
            {
                retValue = GetMethodValue(tag);
            }
            else
                retValue = ExtractAttributeData(tag);

            return retValue;
        }
        /// <summary>
        /// "CalcExt|Name" calls Name with no arguments. With more elements, each one after the name
        /// is first resolved as an attribute through ProcessingAttributte and passed as an
        /// argument; a result equal to the text "null" is replaced by the element's own text.
        /// Because positions come from IndexOf, an argument identical to "CalcExt" or to the method
        /// name is skipped. Any failure, including a non-string result or argument, gives an empty
        /// string.
        /// </summary>
        private static string GetMethodValue(string inputString)
        {
            string retValue = null;

            // Empty pieces are removed, so "CalcExt||Name" has the same element positions as
            // "CalcExt|Name".
            List<string> elements = Regex.Split(inputString, @"[|]").ToList().Where(w => w != string.Empty).ToList();
            int len = elements.Count;
            if (len < 2)
                retValue = string.Empty;
            else if (len == 2)
            {
                try
                {
                    Type t = typeof(RetrivingData);
                    MethodInfo meth = t.GetMethod(elements[1]);
                    retValue = (string)(meth.Invoke(null, null));
                }
                catch
                {
                    retValue = string.Empty;
                }
            }
            else if (len > 2)
            {
                try
                {
                    Type t = typeof(RetrivingData);
                    MethodInfo meth = t.GetMethod(elements[1]);
                    retValue = (string)(meth.Invoke(null,
                        (from item in elements.Where(item => elements.IndexOf(item) > 1)
                         let b = new { item, attrdata = ProcessingAttributte(item) }
                         select (object)((string)b.attrdata != "null" ? b.attrdata : b.item))
                        .Cast<object>()
                        .ToArray()));
                }
                catch
                {
                    retValue = string.Empty;
                }
            }

            return retValue;

        }

        /// <summary>
        /// Looks first in the general Attribute dictionary, then in prefix branches. "ПБОЮЛ."
        /// applies only when a private person exists, and "ЮЛ." only when a legal person exists. A
        /// nested passport or address sub-key is built as base key + "." + sub-key. Generic
        /// ".Паспорт." and ".Адрес." fallbacks come next, and FakeAttribute is returned when
        /// nothing matches.
        /// </summary>
        private static string ParseInAttribute(string inValue)
        {
            string retValue = null;
            
            AttributeDictionary.Attribute.TryGetValue(inValue, out retValue);

            if (retValue == null)
            {
                
                if (Regex.IsMatch(inValue, @"^ПБОЮЛ.") && PrintingDoc.DocPrintInfo.PrivatePerson != null)
                {
                    string triming = inValue.Replace("ПБОЮЛ.", string.Empty);
                    retValue = AttributeDictionary.AdditNpAttribute.FirstOrDefault(f => f.Key == triming).Value;

                    if (retValue == null)
                    {
                        if (Regex.IsMatch(inValue, @"^ПБОЮЛ.Паспорт."))
                        {
                            var triming1 = inValue.Replace("ПБОЮЛ.Паспорт.", "");
                            AttributeDictionary.AdditNpAttribute.TryGetValue("Паспорт.", out string resValue);
                            AttributeDictionary.AdditPassAttribute.TryGetValue(triming1, out string resValue1);
                            // Missing dictionary entries are not checked in this branch, so either
                            // half can be empty and the result can be just ".".
                            retValue = resValue + "." + resValue1;
                        }
                        else if (Regex.IsMatch(inValue, @"^ПБОЮЛ.Адрес."))
                        {
                            var triming1 = inValue.Replace("ПБОЮЛ.Адрес.", "");
                            AttributeDictionary.AdditNpAttribute.TryGetValue("Адрес.", out string resValue);
                            AttributeDictionary.AdditAddressAttribute.TryGetValue(triming1, out string resValue1);
                            retValue = resValue + "." + resValue1;
                        }
                    }
                }

                else if (Regex.IsMatch(inValue, @"^ЮЛ.") && PrintingDoc.DocPrintInfo.LegalPerson != null)
                {
                    string triming = inValue.Replace("ЮЛ.", string.Empty);
                    retValue = AttributeDictionary.AdditLpAttribute.FirstOrDefault(f => f.Key == triming).Value;

                    if (retValue == null)
                    {
                        if (Regex.IsMatch(inValue, @"^ЮЛ.АдресЮр."))
                        {
                            var triming1 = inValue.Replace("ЮЛ.АдресЮр.", "");
                            AttributeDictionary.AdditLpAttribute.TryGetValue("АдресЮр.", out string resValue);
                            AttributeDictionary.AdditAddressAttribute.TryGetValue(triming1, out string resValue1);
                            // In the ЮЛ branches a composite key is formed only when both halves
                            // are found; otherwise retValue stays null and the generic fallbacks
                            // below get a chance.
                            if (!string.IsNullOrEmpty(resValue) && !string.IsNullOrEmpty(resValue1))
                            {
                                retValue = resValue + "." + resValue1;
                            }                         
                        }
                        else if (Regex.IsMatch(inValue, @"^ЮЛ.АдресФакт."))
                        {
                            var triming1 = inValue.Replace("ЮЛ.АдресФакт.", "");
                            // With IsSameAddress set, the actual address reuses the legal address
                            // base key. "ЮЛ.АдресФакт.S" then resolves to the "АдресЮр." base plus
                            // the address sub-key for S.
                            var key = PrintingDoc.DocPrintInfo.LegalPerson.IsSameAddress ? "АдресЮр." : "АдресФакт.";
                            AttributeDictionary.AdditLpAttribute.TryGetValue(key, out string resValue);
                            AttributeDictionary.AdditAddressAttribute.TryGetValue(triming1, out string resValue1);
                            if (!string.IsNullOrEmpty(resValue) && !string.IsNullOrEmpty(resValue1))
                            {
                                retValue = resValue + "." + resValue1;
                            }
                        }
                        else if (Regex.IsMatch(inValue, @"^ЮЛ.Руководитель."))
                        {
                            var ManagerTMP = inValue.Replace("ЮЛ.Руководитель.", "");
                            AttributeDictionary.Attribute.TryGetValue("ЮЛ.Руководитель.", out string resValue);
                            AttributeDictionary.AdditNpAttribute.TryGetValue(ManagerTMP, out string resValue1);
                            if (!string.IsNullOrEmpty(resValue) && !string.IsNullOrEmpty(resValue1))
                            { 
                                retValue = resValue + "." + resValue1;
                            }
                        }
                        else if (Regex.IsMatch(inValue, @"^ЮЛ.ГлавныйБухгалтер."))
                        {
                            var GlavBuhTMP = inValue.Replace("ЮЛ.ГлавныйБухгалтер.", "");
                            AttributeDictionary.Attribute.TryGetValue("ЮЛ.ГлавныйБухгалтер.", out string resValue);
                            AttributeDictionary.AdditNpAttribute.TryGetValue(GlavBuhTMP, out string resValue1);
                            if (!string.IsNullOrEmpty(resValue) && !string.IsNullOrEmpty(resValue1))
                            { 
                                retValue = resValue + "." + resValue1;
                            }
                        }
                        else if (Regex.IsMatch(inValue, @"^ЮЛ.Головная."))
                        {
                            var GlavTMP = inValue.Replace("ЮЛ.Головная.", "");
                            AttributeDictionary.Attribute.TryGetValue("ЮЛ.Головная.", out string resValue);
                            AttributeDictionary.AdditLpAttribute.TryGetValue(GlavTMP, out string resValue1);
                            if (!string.IsNullOrEmpty(resValue) && !string.IsNullOrEmpty(resValue1))
                            { 
                                retValue = resValue + "." + resValue1;
                            }
                        }
                        else if (Regex.IsMatch(inValue, @"^ЮЛ.Исполнитель."))
                        {
                            var newTag = inValue.Replace("ЮЛ.", string.Empty);
                            // Drops every "ЮЛ." and resolves the remaining "Исполнитель..." tag
                            // again from the top, so it uses the general dictionary and fallbacks.
                            retValue = ParseInAttribute(newTag);
                        }
                    }
                }

                else if (Regex.IsMatch(inValue, @"^Представитель."))
                {
                    string emplTag = inValue.Replace("Представитель.", string.Empty);
                    AttributeDictionary.AdditEmplAttribute.TryGetValue(emplTag, out retValue);
                    if (retValue == null)
                    {
                        if (Regex.IsMatch(inValue, @"^Представитель.Паспорт."))
                        {
                            var triming = inValue.Replace("Представитель.Паспорт.", "");
                            AttributeDictionary.Attribute.TryGetValue("Представитель.Паспорт.", out string resValue);
                            AttributeDictionary.AdditPassAttribute.TryGetValue(triming, out string resValue1);
                            retValue = resValue + "." + resValue1;
                        }
                        else if (Regex.IsMatch(inValue, @"^Представитель.Адрес."))
                        {
                            var triming = inValue.Replace("Представитель.Адрес.", "");
                            AttributeDictionary.Attribute.TryGetValue("Представитель.Адрес.", out string resValue);
                            AttributeDictionary.AdditAddressAttribute.TryGetValue(triming, out string resValue1);
                            retValue = resValue + "." + resValue1;
                        }
                    }
                }

                
                // Also reached when a ПБОЮЛ or ЮЛ tag was skipped for lack of a private or legal
                // person, or when its branch found nothing.
                if (retValue == null && Regex.IsMatch(inValue, @".Паспорт."))
                {
                    // The greedy \S* keeps everything up to the last ".Паспорт." plus one
                    // character. "X.Паспорт.Номер" gives the key "X.Паспорт.", which is looked up
                    // in Attribute, and the remainder "Номер" is looked up in AdditPassAttribute.
                    var paspkey = Regex.Match(inValue, @"\S*.Паспорт.").Groups[0].ToString();
                    var triming = inValue.Replace(paspkey, "");
                    AttributeDictionary.Attribute.TryGetValue(paspkey, out string resValue);
                    AttributeDictionary.AdditPassAttribute.TryGetValue(triming, out string resValue1);
                    retValue = resValue + "." + resValue1;
                }
                else if(retValue == null && Regex.IsMatch(inValue, @".Адрес."))
                {
                    var adreskey = Regex.Match(inValue, @"\S*.Адрес.").Groups[0].ToString();
                    var triming = inValue.Replace(adreskey, "");
                    AttributeDictionary.Attribute.TryGetValue(adreskey, out string resValue);
                    AttributeDictionary.AdditAddressAttribute.TryGetValue(triming, out string resValue1);
                    retValue = resValue + "." + resValue1;
                }

                if (retValue == null)
                    retValue = FakeAttribute;
            }

            return retValue;
        }

        /// <summary>
        /// Walks the dot-separated path from DocPrintInfo, moving into each found property's value;
        /// "TaxPayer.Kpp" yields DocPrintInfo.TaxPayer.Kpp as an object, not always a string. A
        /// null value stops the walk with an empty string. A missing name sets "" (direct) or
        /// "null", then the loop continues on the same object. A later found segment therefore
        /// overwrites that result.
        /// </summary>
        private static object ExtractAttributeData(string tag, bool direct = true)
        {
            object retValue = null;

            if (tag == FakeAttribute)
                return string.Empty;

            string[] names = Regex.Split(tag, @"[.]");

            Type type = PrintingDoc.DocPrintInfo.GetType();
            object objInstance = PrintingDoc.DocPrintInfo;

            foreach (string t in names)
            {
                try
                {
                    PropertyInfo propInfo = type.GetProperty(t);
                    if (propInfo != null)
                    {
                        retValue = propInfo.GetValue(objInstance);
                        if (retValue == null)
                        {
                            retValue = string.Empty;
                            break;
                        }

                        object parv = propInfo.GetValue(objInstance);
                        type = parv.GetType();
                        objInstance = parv;
                                              
                    }
                    else
                    {
                        retValue = direct ? string.Empty : "null";
                    }
                }
                catch (Exception exc)
                {   
                    string msg = "Ошибка при разборе атрибута: " + tag + "\r\n отсутствует свойство: " + t;
                    _logger.Error(exc, msg);
                    retValue = direct ? string.Empty : "null";
                }
            }

            return retValue;
        }

        #region NLog
        /// <summary>
        /// Assigned in the static constructor and shared by every method here.
        /// </summary>
        private static readonly Logger _logger;
        #endregion

        #region АРХИВ

        private static StreamWriter fs;
        private static StreamWriter fs130;

#endregion


    }
}
