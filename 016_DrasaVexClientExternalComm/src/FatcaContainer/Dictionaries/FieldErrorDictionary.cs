/*
 * Turns a field-level error, given as its English error text and the name of the field it
 * concerns, into the report part it belongs to and a Russian error text. FieldErrorItem holds one
 * row of that mapping, and FieldErrorDictionary keeps all rows in a static list built when the
 * type is initialised. Translate scans the list in declared order and takes the first row whose
 * English text equals the given text and whose FieldPath contains the field name. Row order
 * therefore decides which row wins when several share the same English text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.ExternalComm.FatcaContainer.Dictionaries
{
    /// <summary>
    /// One row of the field-error table: an English error text used as the match key, its Russian
    /// counterpart, the report part, the element path or paths it applies to, and a longer Russian
    /// explanation.
    /// </summary>
    public class FieldErrorItem
    {
        /// <summary>
        /// Compared with == in Translate, so it must equal the incoming error text exactly, with
        /// case and spelling included.
        /// </summary>
        public String ErrorTxtEn { get; set; }
        /// <summary>
        /// Passed back to Translate's caller through descriptRu when this row matches.
        /// </summary>
        public String ErrorTxtRu { get; set; }
        public String ReportPart { get; set; }
        /// <summary>
        /// Searched with a substring test, so one value may hold several element paths in a single
        /// string, and a field name found in any of them selects the row. It must not be null on a
        /// row whose ErrorTxtEn can match, because Translate calls Contains on it.
        /// </summary>
        public String FieldPath { get; set; }
        /// <summary>
        /// Longer Russian explanation of the error and of what the sender should correct.
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// Stores the five strings as given, without checks. reportPart and fieldPath are both
        /// strings, so swapping them at a call site still compiles but breaks matching.
        /// </summary>
        public FieldErrorItem(String errorTxtEn, String errorTxtRu, String reportPart, String fieldPath, String description)
        {
            this.ErrorTxtEn = errorTxtEn;
            this.ErrorTxtRu = errorTxtRu;
            this.ReportPart = reportPart;
            this.FieldPath = fieldPath;
            this.Description = description;
        }
    }
    /// <summary>
    /// Static holder for the table and its lookup; Translate is the only way in.
    /// </summary>
    public static class FieldErrorDictionary
    {
        /// <summary>
        /// Both out parameters are set on every return, to the matched row's values or both to null
        /// when no row matches. For example, errorFieldTxt "TIN not valid" with errorFieldName
        /// "SubstantialOwner/TIN" skips the Part II row, whose paths lack that text, and yields
        /// "Part III" and "Неверный TIN". errorFieldName must be non-null whenever the text matches
        /// a row, since Contains throws ArgumentNullException on null.
        /// </summary>
        public static void Translate(String errorFieldName, String errorFieldTxt, out String reportPart, out String descriptRu)
        {
            // The first match wins, so a short name can stop at an earlier row. "TIN not valid"
            // with errorFieldName "TIN" ends at the Part II row, because its path contains "TIN",
            // and never reaches Part III. An empty errorFieldName is contained in every path, so
            // the first row with matching text is chosen. Because of &&, Contains runs only when
            // the English text already matches.
            FieldErrorItem item = FieldErrorDictionary._instance.FirstOrDefault(i => i.ErrorTxtEn == errorFieldTxt && i.FieldPath.Contains(errorFieldName));
            // A null from FirstOrDefault means no row met both conditions.
            if (item == null)
            {
                // Null in both outs signals that no translation exists, so callers must cope with
                // a missing report part and text.
                reportPart = null;
                descriptRu = null;
            }
            else
            {
                // Values come from the first matching row only; later rows with the same text and
                // a fitting path are ignored.
                reportPart = item.ReportPart;
                descriptRu = item.ErrorTxtRu;
            }
            
        } 
        
        /// <summary>
        /// Filled by a static field initialiser, so the list exists before Translate first reads
        /// it. Rows that share English text, such as the two "DOB not valid" or the two "TIN not
        /// populated" rows, are told apart only by FieldPath, and their order here settles
        /// overlaps. A new row is picked for a field only if its FieldPath contains that field's
        /// name.
        /// </summary>
        private static List<FieldErrorItem> _instance = new List<FieldErrorItem>()
        {
            new FieldErrorItem("Account Balance not > $0", "Баланс счета <=$0", "Part IV", "FATCA/ReportingGroup/AccountReport/AccountBalance", "Баланс счета меньше либо равен нулю. Это значение должно быть больше нуля."),
            new FieldErrorItem("City or town not Populated", "Город или поселок не заполнены", "Part I Lines 1-5", "FATCA/ReportingFI/Address/AddressFix/CityFATCA/ReportingFI/Address/AddressFree", "Элементы данных AddressFree или Address/City из тега ReportingFI не заполнены. Город или поселок должны быть включены в ReportingFI."),
            new FieldErrorItem("City or Town Not Provided for Account Holder or Recipient", "Для акционера или выгодополучателя не представлен город или поселок", "Part II", "FATCA/ReportingGroup/AccountReport/AccountHolder/Individual/Address/AddressFix/City FATCA/ReportingGroup/AccountReport/AccountHolder/Individual/Address/AddressFree FATCA/ReportingGroup/AccountReport/AccountHolder/Organisation/Address/AddressFix/City FATCA/ReportingGroup/AccountReport/AccountHolder/Organisation/Address/AddressFree", "Элементы данных AddressFree или Address/City для акционера или выгодополучателя не заполнены. Город или поселок для акционера или выгодополучателя должны быть включены."),
            new FieldErrorItem("City or Town Not Provided for Asset Owner", "Город или поселок не представлен для собственника активов.", "Part III", "FATCA/ReportingGroup/AccountReport/SubstantialOwner/Individual/Address/AddressFix/City FATCA/ReportingGroup/AccountReport/SubstantialOwner/Individual/Address/AddressFree", "Не заполнены элементы данных AddressFree или Address/City для значимого американского владельца (Substantial US Owner), управляющего лица (Controlling Person), или определенного лица, владеющего долгом или долевым участием в иностранном финансовом институте (FFI)."),
            new FieldErrorItem("Country Not Provided for Sponsor or Intermediary", "Не представлена страна поручителя или посредника", "Part I Lines 6-10", "FATCA/ReportingFI/ResCountryCode FATCA/ReportingGroup/Intermediary/ResCountryCode", "При отправке в электронном виде должен быть заполнен код страны для поручителя или посредника."),
            new FieldErrorItem("DOB not pupulated", "Дата рождения не заведена", "Part II", "FATCA/ReportingGroup/AccountReport/AccountHolder/Individual/BirthInfo", "При отправке по модели 1 в TY2014, 2015, и 2016, и отсутствии TIN владельца счета, открытого в банке по состоянию на 30 июня 2014 года, может предоставляться дата рождения. Представлен неправильный формат даты рождения владельца. Отправить запись повторно в правильном ГГГГ-мм-ДД формате."),
            new FieldErrorItem("DOB not pupulated", "Дата рождения не заведена", "Part III", "FATCA/ReportingGroup/AccountReport/SubstantialOwner/BirthInfo", "При отправке по модели 1 в TY2014, 2015, и 2016 может предоставляться дата рождения управляющего лица, если у него отсутствует TIN, в отношении счета не американской организации, открытого по состоянию на 30 июня 2014. Представлен неправильный формат даты рождения. Отправить запись повторно в правильном ГГГГ-мм-ДД формате."),
            new FieldErrorItem("DOB not valid", "Дата рождения не верна", "Part II", "FATCA/ReportingGroup/AccountReport/AccountHolder/Individual/BirthInfo", "Представленная дата рождения не соответствует фамилии владельца счета."),
            new FieldErrorItem("DOB not valid", "Дата рождения не верна", "Part III", "FATCA/ReportingGroup/AccountReport/SubstantialOwner/BirthInfo", "Представленная дата рождения не соответствует фамилии управляющего лица."),
            new FieldErrorItem("EIN Format Not Valid for Intermediary", "Неправильный формат EIN для посредника", "Part I Lines 6-10", "FATCA/ReportingGroup/Intermediary/TIN", "Представленный EIN посредника должен иметь правильный формат (9 цифр)."),
            new FieldErrorItem("GIIN Does Not Match Registered Entity for Filer", "GIIN не соответствует зарегистрированной организации отправителя", "Part I Lines 1-5", "FATCA/ReportingFI/TIN", "Представленный в отчете GIIN не соответствует GIIN зарегистрированной организации из списка FATCA FFI, выпущенному в прошедшем году."),
            new FieldErrorItem("GIIN Format Not Valid for Filer", "Неверный формат GIIN отправителя", "Part I Lines 1-5", "FATCA/ReportingFI/TIN", "GIIN отправителя должен быть в правильном формате."),
            new FieldErrorItem("GIIN Format Not Valid for Sponsor", "Неверный формат GIIN поручителя", "Part I Lines 1-5", "FATCA/ReportingFI/TIN", "Требуется GIIN посредника, который должен быть в правильном формате."),
            new FieldErrorItem("GIIN not Populated", "Не заведен GIIN", "Part I Lines 1-5", "FATCA/ReportingFI/TIN", "GIIN отправителя должен быть заполнен в правильном формате."),
            new FieldErrorItem("GIIN Not Valid for Intermediary", "Неверный формат GIIN посредника", "Part I Lines 6-10", "FATCA/ReportingGroup/Intermediary/TIN", "Представленный GIIN посредника должен быть в правильном формате."),
            new FieldErrorItem("Name / DOB match error", "Ошибка несоответствия фамилии и даты рождения", "Part II", "FATCA/ReportingGroup/AccountReport/AccountHolder/Individual/BirthInfo", "Дата рождения владельца счета не соответствует его фамилии."),
            new FieldErrorItem("Name not populated", "Не заполнено наименование отправителя отчета", "Part I Lines 1-5", "FATCA/ReportingFI/Name", "Должно быть заполнено наименование отправителя отчета, оно не может быть пустым."),
            new FieldErrorItem("Name of Account Holder or Recipient Not Provided", "Не представлена фамилия владельца счета или наименование выгодополучателя", "Part II", "FATCA/ReportingGroup/AccountReport/AccountHolder/Individual/Name FATCA/ReportingGroup/AccountReport/AccountHolder/Organisation/Name", "Должна быть указана фамилия владельца счета или наименование получателя платежа. Это поле не может быть пустым"),
            new FieldErrorItem("No GIIN or EIN Provided for Intermediary", "Для посредника не указан ни GIIN, ни EIN", "Part I Lines 6-10", "FATCA/ReportingGroup/Intermediary/TIN", "Для посредника не был указан ни GIIN, ни EIN. Если посреднику не требуется иметь ни GIIN, ни EIN, тогда поле TIN следует заполнить нулями"),
            new FieldErrorItem("No Name of US Owner", "Не указан американский собственник", "Part III", "FATCA/ReportingGroup/AccountReport/SubstantialOwner/Individual/Name", "Элемент данных “наименование” для значимого американского владельца (Substantial US Owner), управляющего лица (Controlling Person), или определенного лица, владеющего долгом или долевым участием в иностранном финансовом институте (FFI) - пустой. Наименование должно быть представлено в соответствующем поле"),
            new FieldErrorItem("Number of Accounts not > 0", "Число счетов должно быть больше нуля", "Part V", "FATCA/ReportingGroup/PoolReport/AccountCount", "Число счетов в сводном отчете должно быть больше нуля"),
            new FieldErrorItem("Number of Accounts not valid", "Некорректное число счетов", "Part V", "FATCA/ReportingGroup/PoolReport/AccountCount", "Число счетов в сводном отчете должно быть корректное"),
            new FieldErrorItem("TIN not populated", "TIN не заполнен", "Part I Lines 1-5", "FATCA/ReportingFI/TIN", "Должен быть представлен TIN или GIIN отчитывающейся организации. Элемент данных TIN не должен быть пустым"),
            new FieldErrorItem("TIN not populated", "TIN не заполнен", "Part II", "FATCA/ReportingGroup/AccountReport/AccountHolder/Individual/TIN FATCA/ReportingGroup/AccountReport/AccountHolder/Organisation/TIN", "TIN владельца счетов должен быть указан и подэлемент TIN не должен быть пустым."),
            new FieldErrorItem("TIN not valid", "Неверный TIN", "Part II", "FATCA/ReportingGroup/AccountReport/AccountHolder/Individual/TIN FATCA/ReportingGroup/AccountReport/AccountHolder/Organisation/TIN", "TIN владельца счета имеет некорректный формат. U.S. TIN содержит девять цифр. Если организация владелец счета не имеет TIN, этот подэлемент должен быть заполнен девятью нулями."),
            new FieldErrorItem("TIN not valid", "Неверный TIN", "Part III", "FATCA/ReportingGroup/AccountReport/SubstantialOwner/TIN", "TIN, представленный для значимого американского владельца (Substantial US Owner), управляющего лица (Controlling Person), или определенного лица, владеющего долгом или долевым участием в иностранном финансовом институте (FFI) имеет некорректный U.S. формат. TIN должен состоять из 9 цифр.")
        };

            
        }
    }
