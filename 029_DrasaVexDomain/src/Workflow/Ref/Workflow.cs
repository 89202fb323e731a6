/*
 * Builds fixed in-memory reference tables once, when the WorkflowRefs type is initialized: a list
 * of workflows, a list of document types per workflow and a two-letter code to label dictionary
 * for additional files. The lookup methods search these tables, and GetAddName uses the dictionary
 * for one document kind code. The period helpers turn an exchange period code into a B2WMonth, and
 * from that into a Russian label or a two-date interval for a given year.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrasaVex.Core;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.Workflow.Ref
{
    /// <summary>
    /// Mutable record of one workflow entry; every entry created in FillWorkflow passes null for
    /// DataK.
    /// </summary>
    public class Workflow
    {
        public string Kodo { get; set; }
        public string Naim { get; set; }
        public string Opis { get; set; }
        public DateTime DataN { get; set; }
        public DateTime? DataK { get; set; }

        /// <summary>
        /// Copies the arguments as given and does no validation.
        /// </summary>
        public Workflow(string kodo, string naim, string opis, DateTime datan, DateTime? datak)
        {
            Kodo = kodo;
            Naim = naim;
            Opis = opis;
            DataN = datan;
            DataK = datak;
        }
    }

    /// <summary>
    /// One document type within a workflow; entries are matched on Kodo and KodKnd by the lookup
    /// methods below.
    /// </summary>
    public class WorkflowDocType
    {
        public string Kodo { get; set; }
        public string Kodd { get; set; }
        public string Naim { get; set; }
        public string KodKnd { get; set; }
        public string Comment { get; set; }
        public Int16 OrderNo { get; set; }

        /// <summary>
        /// Parameters arrive in the order kodo, kodd, naim, kodKnd, comment, orderNo, which differs
        /// from the assignment order below; orderNo defaults to 1000 when omitted.
        /// </summary>
        public WorkflowDocType(string kodo, string kodd, string naim, string kodKnd, string comment, Int16 orderNo = 1000)
        {
            Kodo = kodo;
            Naim = naim;
            Kodd = kodd;
            KodKnd = kodKnd;
            Comment = comment;
            OrderNo = orderNo;
        }
    }

    public static class WorkflowRefs
    {


        /// <summary>
        /// Заполнить лист документоборотов
        /// </summary>
        private static List<Workflow> FillWorkflow()
        {
            // This local shadows the static _workflow field; the list it builds becomes that
            // field's value.
            List<Workflow> _workflow = new List<Workflow>();

            // The date strings are in day.month.year order, so B2Culture.ClientCulture must read
            // that order; a FormatException here would fail the type initializer and make every
            // WorkflowRefs member unusable.
            _workflow.Add(new Workflow("01", "Декларация",
                "Документооборот по представлению налоговых деклараций (расчетов) и бухгалтерской отчетности",
                Convert.ToDateTime("19.11.2010", B2Culture.ClientCulture), null));
            _workflow.Add(new Workflow("02", "ОбращениеНП",
                "Документооборот по осуществлению письменных обращений абонентов в налоговые органы",
                Convert.ToDateTime("01.07.2011", B2Culture.ClientCulture), null));
            _workflow.Add(new Workflow("03", "ПисьмоНО",
                "Документооборот по осуществлению индивидуального информирования абонентов со стороны налоговых органов",
                Convert.ToDateTime("01.07.2011", B2Culture.ClientCulture), null));
            _workflow.Add(new Workflow("04", "Рассылка",
                "Документооборот по осуществлению информационной рассылки со стороны налоговых органов",
                Convert.ToDateTime("01.07.2011", B2Culture.ClientCulture), null));
            _workflow.Add(new Workflow("05", "РассылкаГрупповая",
                "Документооборот по осуществлению групповой информационной рассылки со стороны налоговых органов",
                Convert.ToDateTime("01.07.2011", B2Culture.ClientCulture), null));
            _workflow.Add(new Workflow("06", "ИОН",
                "Документооборот по информационному обслуживанию абонентов со стороны налоговых органов",
                Convert.ToDateTime("01.07.2011", B2Culture.ClientCulture), null));
            _workflow.Add(new Workflow("07", "ОшибкаОбработкиПакета", "Документооборот по уведомлению со стороны системы электронного документооборота о возникновении ошибки и невозможности обработки входящего пакета",
                Convert.ToDateTime("19.11.2010", B2Culture.ClientCulture), null));
            _workflow.Add(new Workflow("08", "Сведения2НДФЛ",
                "Документооборот по представлению сведений о доходах по форме № 2-НДФЛ",
                Convert.ToDateTime("19.11.2010", B2Culture.ClientCulture), null));
            _workflow.Add(new Workflow("09", "Заявление",
                "Документооборот по представлению в налоговый орган заявления о ввозе товаров и уплате косвенных налогов",
                Convert.ToDateTime("15.07.2011", B2Culture.ClientCulture), null));
            return _workflow;
        }



        /// <summary>
        /// Заполнить лист Документ - Документооборот
        /// </summary>
        private static List<WorkflowDocType> FillWorkflowDocType()
        {
            // Every entry uses Kodo "01". The first three have an empty KodKnd, so a lookup by an
            // empty knd finds the "01"/"01" entry. No method shown sorts by OrderNo, and several
            // entries share the value 40.
            List<WorkflowDocType> workflowDocType = new List<WorkflowDocType>();

            workflowDocType.Add(new WorkflowDocType("01", "01", "Декларация", "", "СППФД", 0));
            workflowDocType.Add(new WorkflowDocType("01", "02", "Описание", "", "Приказ ФНС России № ММВ-7-6/535@ от 9.11.2010", 1000));
            workflowDocType.Add(new WorkflowDocType("01", "10", "Приложение", "", "", 1000));

            workflowDocType.Add(new WorkflowDocType("01", "03", "Информационное сообщение о представительстве", "1167005", "СФНД", 10));
            workflowDocType.Add(new WorkflowDocType("01", "04", "Подтверждение даты отправки отчетности", "1167002", "СФНД", 12));
            workflowDocType.Add(new WorkflowDocType("01", "05", "Уведомление об отказе в приеме", "1166006", "СФНД", 60));
            workflowDocType.Add(new WorkflowDocType("01", "06", "Квитанция о приеме документа", "1166002", "СФНД", 40));
            workflowDocType.Add(new WorkflowDocType("01", "07", "Уведомление об уточнении", "1166009", "СФНД", 1000));
            workflowDocType.Add(new WorkflowDocType("01", "08", "Извещение о вводе сведений", "1166007", "СФНД", 50));
            workflowDocType.Add(new WorkflowDocType("01", "09", "Извещение о получении", "1167004", "СФНД", 30));
            workflowDocType.Add(new WorkflowDocType("01", "11", "Квитанция о приеме", "1167001", "СФНД", 40));
            workflowDocType.Add(new WorkflowDocType("01", "12", "Уведомление об отказе в приеме", "1167003", "СФНД", 40));
            return workflowDocType;
        }



        /// <summary>
        /// Имя файла с доп. информацией
        /// </summary>
        private static Dictionary<string, string> FillTableFileName()
        {
            // Dictionary.Add throws on a duplicate key, so each code may appear only once.
            Dictionary<string, string> _addFileName = new Dictionary<string, string>();

            // "UT" maps to an empty label, so callers cannot tell a hit on it from a miss.
            _addFileName.Add("UT", "");
            _addFileName.Add("IV", "извещения о вводе сведений");
            _addFileName.Add("KV", "квитанции о приеме");
            _addFileName.Add("PD", "подтверждения даты отправки");
            return _addFileName;
        }

        /// <summary>
        /// Static initializers run in textual order, and none of the Fill methods reads these
        /// fields, so the order does not matter.
        /// </summary>
        private static List<Workflow> _workflow = FillWorkflow();
        private static List<WorkflowDocType> _workflowDocType = FillWorkflowDocType();
        private static Dictionary<string, string> _addFileName = FillTableFileName();

        /// <summary>
        /// Получить имя доп. файла
        /// </summary>
        /// <param name="code">Код документооборота</param>
        public static string GetAddFileName(string code)
        {
            // On a miss TryGetValue leaves null in tableName, so the explicit "" below keeps the
            // result non-null; a null code makes the dictionary throw ArgumentNullException.
            string tableName = "";
            if (_addFileName.TryGetValue(code, out tableName))
                return tableName;
            return "";
        }
        #region [Методы опрашивающие справочник документооборота]



        /// <summary>
        /// Взять документооборот по виду документа - Статус - Код формата
        /// </summary>
        /// <param name="knd">Код вида представляемого документа</param>
        public static WorkflowDocType GetWorkflowKnd(string knd)
        {
            // Searches across all workflows and returns the first entry in list order whose KodKnd
            // equals knd, or null if none does.
            return _workflowDocType.FirstOrDefault(w => w.KodKnd == knd);
        }



        /// <summary>
        /// Взять документоборот
        /// </summary>
        /// <param name="code">Код документооборота</param>
        /// <param name="knd">Код вида представляемого документа</param>
        public static WorkflowDocType GetWorkflowAll(string code, string knd)
        {
            // An exact match on both code and knd wins. Otherwise it falls back to a match on knd
            // alone. For example, ("02", "1167004") finds no entry with Kodo "02" and returns the
            // "01"/"09" entry. The result is still null if knd matches nothing.
            WorkflowDocType wDocType = GetWorkflowDocType(code, knd);
            if (wDocType == null)
            {
                wDocType = GetWorkflowKnd(knd);
            }

            return wDocType;
        }



        /// <summary>
        /// Returns the first entry whose Kodo and KodKnd both match, or null.
        /// </summary>
        public static WorkflowDocType GetWorkflowDocType(string code, string knd)
        {
            return _workflowDocType.FirstOrDefault(w => w.Kodo == code && w.KodKnd == knd);
        }

        #endregion [Методы опрашивающие справочник документооборота]



        /// <summary>
        /// Взять имя файла доп. информации по коду, определенному на документы
        /// </summary>
        /// <param name="kndCode">Код документа</param>
        /// <param name="linkDocId">Доп. код формата</param>
        public static string GetAddName(string kndCode, string linkDocId)
        {
            // Only kndCode "1167004" yields a label; every other code gives "".
            string fileName = "";
            switch (kndCode)
            {
                case "1167004":
                    // Takes the first two characters of linkDocId as the dictionary key, so a
                    // linkDocId starting with "KV" gives "квитанции о приеме". A linkDocId shorter
                    // than two characters throws ArgumentOutOfRangeException, and a null one
                    // throws NullReferenceException.
                    fileName = GetAddFileName(linkDocId.Substring(0, 2));
                    break;
                default:
                    fileName = "";
                    break;
            }

            return fileName;
        }

        /// <summary>
        /// Наименование периода из abc_period
        /// </summary>
        public static string GetPeriod(string knd, string period)
        {
            // A null or empty period gives "" without parsing.
            if (string.IsNullOrEmpty(period))
                return "";
            return DefaultPeriod(period);
        }



        /// <summary>
        /// Период по умолчанию
        /// </summary>
        private static string DefaultPeriod(string period)
        {
            int exPeriod;
            // Non-numeric text gives "". For example, "21" parses to 21, maps to Quartal1 and
            // returns "I квартал", and "90" maps to RegDocs and returns "Документ".
            if (Int32.TryParse(period, out exPeriod))
            {
                B2WMonth aMonth = ConvertExchangePeriodToB2WMonth(exPeriod);
                if (aMonth == B2WMonth.None)
                    return "";
                return MonthToString(aMonth);
            }
            return "";
        }



        /// <summary>
        /// Преобразовать номер месяца обмена в стандартный месяц в В2W
        /// </summary>
        /// <param name="aExchangePeriod">Номер месяца в обмене</param>
        /// <returns>Стадартный месяц</returns>
        public static B2WMonth ConvertExchangePeriodToB2WMonth(int aExchangePeriod)
        {
            // C# has no octal literals, so 08 and 09 are plain decimal 8 and 9. Several codes map
            // to the same value (20 and 21 both give Quartal1), so the mapping cannot be reversed.
            // Codes outside the listed cases, such as 13–16, 19, 25–29, 49, 54–89 or anything
            // above 90, give None.
            switch (aExchangePeriod)
            {
                case 01:
                    return B2WMonth.Month01;
                case 02:
                    return B2WMonth.Month02;
                case 03:
                    return B2WMonth.Month03;
                case 04:
                    return B2WMonth.Month04;
                case 05:
                    return B2WMonth.Month05;
                case 06:
                    return B2WMonth.Month06;
                case 07:
                    return B2WMonth.Month07;
                case 08:
                    return B2WMonth.Month08;
                case 09:
                    return B2WMonth.Month09;
                case 10:
                    return B2WMonth.Month10;
                case 11:
                    return B2WMonth.Month11;
                case 12:
                    return B2WMonth.Month12;

                //Декларация из ФСРФ
                case 20:
                    return B2WMonth.Quartal1;
                case 21:
                    return B2WMonth.Quartal1;
                case 22:
                    return B2WMonth.Quartal2;
                case 23:
                    return B2WMonth.Quartal3;
                case 24:
                    return B2WMonth.Quartal4;

                //Декларация из НО
                case 30:
                    return B2WMonth.Quartal2;
                case 31:
                    return B2WMonth.Quartal2;
                case 32:
                    return B2WMonth.Quartal4;
                case 33:
                    return B2WMonth.Quartal3;
                case 34:
                    return B2WMonth.Quartal4;
                case 35:
                    return B2WMonth.Month01;
                case 36:
                    return B2WMonth.Month02;
                case 37:
                    return B2WMonth.Month03;
                case 38:
                    return B2WMonth.Month04;
                case 39:
                    return B2WMonth.Month05;
                case 40:
                    return B2WMonth.Month06;
                case 41:
                    return B2WMonth.Month07;
                case 42:
                    return B2WMonth.Month08;
                case 43:
                    return B2WMonth.Month09;
                case 44:
                    return B2WMonth.Month10;
                case 45:
                    return B2WMonth.Month11;
                case 46:
                    return B2WMonth.Month12;

                // In this group 50 maps to Quartal4, and 51–53 map to the first three quarters.
                case 50:
                    return B2WMonth.Quartal4;
                case 51:
                    return B2WMonth.Quartal1;
                case 52:
                    return B2WMonth.Quartal2;
                case 53:
                    return B2WMonth.Quartal3;
                //Декларация из ФСРФ открел
                case 17:
                    return B2WMonth.Quartal2;
                //Декларация из ФСРФ евусн
                case 18:
                    return B2WMonth.Quartal3;

                // The labels C1 and C2 on 47 and 48 are kept as written; they map to the second
                // and third quarters.
                case 47: //С1
                    return B2WMonth.Quartal2;
                case 48: //С2
                    return B2WMonth.Quartal3;

                //Электронные документы из НО
                case 90:
                    return B2WMonth.RegDocs;
                default:
                    return B2WMonth.None;

            }
        }

        /// <summary>
        /// Конвертировать период из перечисления в строку
        /// </summary>
        public static string MonthToString(B2WMonth aMonth)
        {
            // None, PfrMasters and any unlisted value all give "", so an empty result does not
            // show which of them was passed.
            switch (aMonth)
            {
                case B2WMonth.None:
                    return "";
                case B2WMonth.Month01:
                    return "Январь";
                case B2WMonth.Month02:
                    return "Февраль";
                case B2WMonth.Month03:
                    return "Март";
                case B2WMonth.Month04:
                    return "Апрель";
                case B2WMonth.Month05:
                    return "Май";
                case B2WMonth.Month06:
                    return "Июнь";
                case B2WMonth.Month07:
                    return "Июль";
                case B2WMonth.Month08:
                    return "Август";
                case B2WMonth.Month09:
                    return "Сентябрь";
                case B2WMonth.Month10:
                    return "Октябрь";
                case B2WMonth.Month11:
                    return "Ноябрь";
                case B2WMonth.Month12:
                    return "Декабрь";
                case B2WMonth.Quartal1:
                    return "I квартал";
                case B2WMonth.Quartal2:
                    return "II квартал";
                case B2WMonth.Quartal3:
                    return "III квартал";
                case B2WMonth.Quartal4:
                    return "IV квартал";
                case B2WMonth.OtherInYear:
                    return "Иное";
                case B2WMonth.GlobalOther:
                    return "Прочее";
                case B2WMonth.HalfYear1:
                    return "1-е полугодие";
                case B2WMonth.HalfYear2:
                    return "2-е полугодие";
                case B2WMonth.ReqsLetters:
                    return "Запросы и переписка";
                case B2WMonth.PfrMasters:
                    return "";
                case B2WMonth.PfrEndDocs:
                    return "(Конечные документы)";
                case B2WMonth.RegDocs:
                    return "Документ";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Вычислить интервал
        /// </summary>
        public static DateTime[] GetInterval(string aM, string year)
        {
            // iYear stays 0 only when year fails to parse, and then the method returns null.
            int iYear = 0;
            // The code is converted before the year is checked. Non-numeric aM throws
            // FormatException, while a null aM converts to 0, maps to None and gives null.
            B2WMonth aMonth = ConvertExchangePeriodToB2WMonth(Convert.ToInt32(aM));
            if (Int32.TryParse(year, out iYear))
            {
                // Each interval is a pair of midnight dates, the first day and the last day, so a
                // time later on the last day falls after the end value.
                switch (aMonth)
                {
                    case B2WMonth.None:
                        return null;
                    case B2WMonth.Month01:
                        return new[] { new DateTime(iYear, 1, 1), new DateTime(iYear, 1, 31) };
                    case B2WMonth.Month02:
                        // February uses DaysInMonth, so its end is day 29 in a leap year and day
                        // 28 otherwise.
                        return new[] { new DateTime(iYear, 2, 1), new DateTime(iYear, 2, DateTime.DaysInMonth(iYear, 2)) };
                    case B2WMonth.Month03:
                        return new[] { new DateTime(iYear, 3, 1), new DateTime(iYear, 3, 31) };
                    case B2WMonth.Month04:
                        return new[] { new DateTime(iYear, 4, 1), new DateTime(iYear, 4, 30) };
                    case B2WMonth.Month05:
                        return new[] { new DateTime(iYear, 5, 1), new DateTime(iYear, 5, 31) };
                    case B2WMonth.Month06:
                        return new[] { new DateTime(iYear, 6, 1), new DateTime(iYear, 6, 30) };
                    case B2WMonth.Month07:
                        return new[] { new DateTime(iYear, 7, 1), new DateTime(iYear, 7, 31) };
                    case B2WMonth.Month08:
                        return new[] { new DateTime(iYear, 8, 1), new DateTime(iYear, 8, 31) };
                    case B2WMonth.Month09:
                        return new[] { new DateTime(iYear, 9, 1), new DateTime(iYear, 9, 30) };
                    case B2WMonth.Month10:
                        return new[] { new DateTime(iYear, 10, 1), new DateTime(iYear, 10, 31) };
                    case B2WMonth.Month11:
                        return new[] { new DateTime(iYear, 11, 1), new DateTime(iYear, 11, 30) };
                    case B2WMonth.Month12:
                        return new[] { new DateTime(iYear, 12, 1), new DateTime(iYear, 12, 31) };
                    case B2WMonth.Quartal1:
                        // For example, aM "21" maps to Quartal1 and gives the first of January and
                        // the 31st of March of iYear.
                        return new[] { new DateTime(iYear, 1, 1), new DateTime(iYear, 3, 31) };
                    case B2WMonth.Quartal2:
                        return new[] { new DateTime(iYear, 4, 1), new DateTime(iYear, 6, 30) };
                    case B2WMonth.Quartal3:
                        return new[] { new DateTime(iYear, 7, 1), new DateTime(iYear, 9, 30) };
                    case B2WMonth.Quartal4:
                        return new[] { new DateTime(iYear, 10, 1), new DateTime(iYear, 12, 31) };
                    case B2WMonth.HalfYear1:
                        return new[] { new DateTime(iYear, 1, 1), new DateTime(iYear, 6, 30) };
                    case B2WMonth.HalfYear2:
                        return new[] { new DateTime(iYear, 7, 1), new DateTime(iYear, 12, 31) };
                    default:
                        // Values with no case of their own, such as RegDocs from code 90, get the
                        // whole year. A year outside 1–9999 makes the DateTime constructor throw.
                        return new[] { new DateTime(iYear, 1, 1), new DateTime(iYear, 12, 31) };
                }
            }
            // A year that does not parse as an integer gives null.
            return null;
        }

    }
}
