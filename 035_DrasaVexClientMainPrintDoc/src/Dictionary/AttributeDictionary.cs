/*
 * Holds six static lookup tables that map attribute names used in print templates (Russian, often
 * dotted paths) to dotted data paths: Attribute for the main document, the other five for addit
 * sheets of a legal entity, a private person, a passport, an address and an employee. Every field
 * is public, static and not readonly, so all callers share the same dictionaries and any change
 * one makes is seen by the rest. The tables are built in the static initializer. A duplicate key
 * in any initializer would throw there, so the first access to the class would fail with a
 * TypeInitializationException. Keys use the default case-sensitive comparer, which is why "EMail"
 * and "Email" can stand as two separate entries. The passport and address tables hold bare
 * property names such as "Series" or "ZipCode", with no root segment.
 */
using System.Collections.Generic;

namespace DrasaVex.Client.Main.PrintDoc.Dictionary
{
    /// <summary>
    /// Справочник аттрибутов основоного документа
    /// </summary>
    public static class AttributeDictionary
    {
        /// <summary>
        /// Values are rooted at segments such as DocumentSigner, TaxPayer, Calc, Bool, Stream,
        /// LegalPersonAdd and HeadLp. Several keys alias one path; for example,
        /// "ЮЛ.Руководитель.РабТелефон" and "ЮЛ.Руководитель.Телефон" both give
        /// DocumentSigner.Head.Phone. Keys ending in a dot, such as "ЮЛ." or
        /// "ЮЛ.Руководитель.Паспорт.", map to an object path rather than a leaf, and they sit
        /// beside longer keys that begin with the same text. A plain dictionary lookup matches only
        /// the whole string, so "ЮЛ.ОКОГУ" never hits the "ЮЛ." entry. Values starting with
        /// "CalcExt" pack several '|'-separated parts: a mode word (ValueAnyway or ValueTrue)
        /// followed by paths.
        /// </summary>
        public static Dictionary<string, string> Attribute = new Dictionary
            <string, string>
            {
                { "Баланс2", "" },
                {"DocumentID", ""},
                {"TemplateID", ""},
                {"TimeID", ""},
                {"AccStreamID", ""},
                {"PersonID", ""},
                { "ЮЛ.Руководитель.ФИО", "DocumentSigner.HeadSignName" },
                { "ЮЛ.ГлавныйБухгалтер.ФИО", "DocumentSigner.AccGeneralSignName" },

                { "ЮЛ.Руководитель.Фамилия", "DocumentSigner.Head.PrivatePerson.LastName" },
                { "ЮЛ.Руководитель.Имя", "DocumentSigner.Head.PrivatePerson.FirstName" },
                { "ЮЛ.Руководитель.Отчество", "DocumentSigner.Head.PrivatePerson.PatrName" },
                { "ЮЛ.Руководитель.Должность", "DocumentSigner.HeadSignPosition" },
                { "ЮЛ.Руководитель.ИНН", "DocumentSigner.Head.PrivatePerson.Inn" },
                { "ЮЛ.Руководитель.РабТелефон", "DocumentSigner.Head.Phone" },
                { "ЮЛ.Руководитель.Телефон", "DocumentSigner.Head.Phone" },
                { "ЮЛ.Руководитель.Факс", "DocumentSigner.Head.Fax" },
                { "ЮЛ.Руководитель.Паспорт.", "DocumentSigner.Head.PrivatePerson.Certificate" },
                { "ЮЛ.Руководитель.Адрес.", "DocumentSigner.Head.PrivatePerson.Address" },
                { "Руководитель.Доверенность.GUID", "DocumentSigner.Head.ActiveWarantGuid" },
                { "ЮЛ.ГлавныйБухгалтер.Фамилия", "DocumentSigner.ChiefAcc.PrivatePerson.LastName" },
                { "ЮЛ.ГлавныйБухгалтер.Имя", "DocumentSigner.ChiefAcc.PrivatePerson.FirstName" },
                { "ЮЛ.ГлавныйБухгалтер.Отчество", "DocumentSigner.ChiefAcc.PrivatePerson.PatrName" },
                { "ЮЛ.ГлавныйБухгалтер.Должность", "DocumentSigner.AccGeneralSignPosition" },
                { "ЮЛ.ГлавныйБухгалтер.ИНН", "DocumentSigner.ChiefAcc.PrivatePerson.Inn" },
                { "ЮЛ.ГлавныйБухгалтер.РабТелефон", "DocumentSigner.ChiefAcc.Phone" },
                { "ЮЛ.ГлавныйБухгалтер.Телефон", "DocumentSigner.ChiefAcc.Phone" },
                { "ЮЛ.ГлавныйБухгалтер.Факс", "DocumentSigner.ChiefAcc.Fax" },
                { "ЮЛ.ГлавныйБухгалтер.Паспорт.", "DocumentSigner.ChiefAcc.PrivatePerson.Certificate" },
                { "ЮЛ.ГлавныйБухгалтер.Адрес.", "DocumentSigner.ChiefAcc.PrivatePerson.Address" },
                { "ГлавныйБухгалтер.Доверенность.GUID", "DocumentSigner.ChiefAcc.ActiveWarantGuid" },
                { "ЮЛ.ГлавныйБухгалтер.Доверенность.GUID", "DocumentSigner.ChiefAcc.ActiveWarantGuid" },


                { "Исполнитель.ФИО", "DocumentSigner.ExecutorSignName" },
                { "Исполнитель.Фамилия", "DocumentSigner.Executor.PrivatePerson.LastName" },
                { "Исполнитель.Имя", "DocumentSigner.Executor.PrivatePerson.FirstName" },
                { "Исполнитель.Отчество", "DocumentSigner.Executor.PrivatePerson.PatrName" },
                { "Исполнитель.Тел", "DocumentSigner.Executor.Phone" },
                { "Исполнитель.Телефон", "DocumentSigner.Executor.Phone" },
                { "Исполнитель.Факс", "DocumentSigner.Executor.Fax" },
                { "Исполнитель.Должность", "DocumentSigner.Executor.PositionName" },
                { "Исполнитель.Доверенность.GUID", "DocumentSigner.Executor.ActiveWarantGuid" },

                { "ДатаРегДок", "" },
                { "ИНН", "TaxPayer.Inn" },
                { "КПП", "Calc.TaxPayerKpp" },
                { "КНД", "Document.Knd" },
                { "ПФР", "Calc.Pfr" },
                { "ПФР.ЗаСебя", "PrivatePersonAdd.PfrRegnumSelf" },
                { "ОКАТО", "TaxPayer.Okato" },
                { "ОКТМО", "Calc.Oktmo" },
                { "НО.Код", "Bool.StateAgencyOffice.Code" },
                { "НО.Наименование", "StateAgencyOffice.FullName" },
                { "НО.Наименование.р", "Calc.Flexia.Gen" },
                { "НО.Наименование.д", "Calc.Flexia.Dat" },
                { "НО.Наименование.в", "Calc.Flexia.Acc" },
                { "НО.Наименование.т", "Calc.Flexia.Ins" },
                { "НО.Наименование.п", "Calc.Flexia.Pre" },
                { "ИФНС.Код", "StateAgencyOffice.Code" },
                { "ИФНС.Наименование", "StateAgencyOffice.Name" },
                { "ФСС.Код", "StateAgencyOffice.Code" },
                { "ФСС.Наименование", "StateAgencyOffice.Name" },
                { "ПФР.Код", "StateAgencyOffice.Code" },
                { "ПФР.Наименование", "StateAgencyOffice.Name" },
                { "Росстат.Код", "StateAgencyOffice.Code" },
                { "Росстат.Наименование", "StateAgencyOffice.Name" },
                { "ФСРАР.Код", "StateAgencyOffice.Code" },
                { "ФСРАР.Наименование", "StateAgencyOffice.Name" },
                { "ФРЭТАН.Код", "StateAgencyOffice.Code" },
                { "ФРЭТАН.Наименование", "StateAgencyOffice.Name" },
                { "НомерУточнения", "Document.CorrectionNumber" },
                { "Период", "Document.B2WLevelId" },
                { "ОтчетныйПериодС", "Document.BeginDate" },
                { "ОтчетныйПериодПо", "Document.EndDate" },
                { "НомерЭкземпляра", "Document.InstanceNumber" },
                { "ЕдиницаИзмеренияПоОКЕИ.Наименование", "Calc.GetOkeiName" },
                { "ЕдиницаИзмеренияПоОКЕИ.ОКЕИ", "Calc.GetOkeiCode" },
                { "ДатаПодписиДокумента", "DocumentSigner.SigningDate" },

                { "ПодписьРук", "Bool.ПодписьРук" },
                { "ПодписьБух", "Bool.ПодписьБух" },
                { "ПодписьПредс", "Bool.ПодписьПредс" },
                { "ПодписьИсполнителя", "Bool.ПодписьИсполнителя" },
                { "ПБОЮЛ", "Bool.ПБОЮЛ" },
                { "ЮЛ", "Bool.ЮЛ" },
                { "Подр", "Bool.Подр" },
                { "ЮЛ.Подразделение", "Bool.Подр" },

                { "ЮЛ.", "LegalPersonAdd" },
                { "БИК", "LegalPersonAdd.BankTaxPayer.Bik" },
                { "ЮЛ.ИностраннаяОрг.", "LegalPersonAdd.ForeignOrgRepTaxPayer." },
                { "ЮЛ.ИностраннаяОрг.СтранаПМНахождения.Код", "LegalPersonAdd.ForeignOrgRepTaxPayer.LocationCountry.NumberCode" },
                { "ЮЛ.ИностраннаяОрг.СтранаПМНахождения.Наименование", "LegalPersonAdd.ForeignOrgRepTaxPayer.LocationCountry.ShortName" },
                { "ЮЛ.ИностраннаяОрг.СтранаРегистрации.Код", "LegalPersonAdd.ForeignOrgRepTaxPayer.RegCountry.NumberCode" },
                { "ЮЛ.ИностраннаяОрг.СтранаРегистрации.Наименование", "LegalPersonAdd.ForeignOrgRepTaxPayer.RegCountry.ShortName" },
                { "ЮЛ.ИностраннаяОрг.Наименование", "LegalPersonAdd.ForeignOrgRepTaxPayer.OrgName" },
                { "РегНомерФСС", "Calc.FssRegNumber" },
                { "РегНомерФСС.ЗаСебя", "Calc.FssRegNumberSelf" },
                { "КодПодчФСС", "Stream.FssSubCode" },
                { "ОФР.КодАбонента", "Stream.OfrAbonentCode" },
                { "ОФР.ВидЗаявителя", "Calc.OfrDeclarantTypeCode" },
                { "ОФР.ВидЗаявителяНаим", "Calc.OfrDeclarantTypeName" },
                { "ОФР.СВИФТ", "Stream.SwiftCode" },
                { "ОФР.НацБИК", "Stream.OfrNationalBic" },
                { "ОФР.ИнНомер", "Stream.OfrForeignTaxCode" },
                { "ОФР.GIIN", "Stream.OfrForeignTaxCode" },
                { "ЮЛ.СтраховаяОрг.", "" },
                { "ЮЛ.СтраховаяОрг.ЕГРССД", "LegalPersonAdd.Egrssd" },
                { "Головная.ОКАТО", "HeadLp.Okato" },
                { "Головная.ОКТМО", "HeadLp.Oktmo" },
                { "ЮЛ.Головная.ИностраннаяОрг.", "LegalPersonAdd.ForeignOrgRepTaxPayer." },
                { "ЮЛ.Головная.ИностраннаяОрг.Наименование", "LegalPersonAdd.ForeignOrgRepTaxPayer.OrgName" },
                { "ЮЛ.Головная.НаименованиеПолное", "CalcExt|ValueAnyway|HeadLp.FullName|HeadLp.ShortName" },
                { "ЮЛ.Головная.НаименованиеСокращенное", "HeadLp.ShortName" },
                { "Головная.РегНомерФСС", "HeadLp.FssRegNumber" },
                { "Головная.ДопКодОП", "HeadLp.Okpo" },
                { "ЮЛ.Руководитель.", "LegalPersonAdd.Head." },
                { "ЮЛ.ГлавныйБухгалтер.", "LegalPersonAdd.ChiefAcc." },
                { "ТипОрг", "Calc.TaxPayerType" },
                { "ПБОЮЛ.", "TaxPayer" },
                { "СНИЛС", "PrivatePersonAdd.Snils" },
                { "Представитель", "" },
                { "Представитель.РабТелефон", "DocumentSigner.Envoy.PrivatePerson.WorkPhone" },
                { "Представитель.РабФакс", "" },
                { "Представитель.Телефон", "DocumentSigner.Envoy.PrivatePerson.WorkPhone" },
                { "Представитель.Факс", "" },
                { "Представитель.МестоРождения", "DocumentSigner.Envoy.PrivatePerson.BirthPlace" },
                { "Представитель.Гражданство", "DocumentSigner.Envoy.PrivatePerson.Country" },
                { "Представитель.Гражданство.КодСтраны", "DocumentSigner.Envoy.PrivatePerson.CountryCode" },
                { "Представитель.ТелефонДомашний", "DocumentSigner.Envoy.PrivatePerson.HomePhone" },
                { "Представитель.", "" },
                { "Представитель.Паспорт.", "DocumentSigner.Envoy.PrivatePerson.Certificate" },
                { "Представитель.Адрес.", "DocumentSigner.Envoy.PrivatePerson.Address" },
                { "Представитель.ФИО", "Calc.EnvoyFio" },
                { "Представитель.ИНН", "DocumentSigner.Envoy.Subject.Inn" },
                { "Представитель.КПП", "DocumentSigner.Envoy.Subject.Kpp" },
                { "Представитель.Имя", "DocumentSigner.Envoy.PrivatePerson.FirstName" },
                { "Представитель.Фамилия", "DocumentSigner.Envoy.PrivatePerson.LastName" },
                { "Представитель.Отчество", "DocumentSigner.Envoy.PrivatePerson.PatrName" },
                { "Представитель.ДатаРождения", "DocumentSigner.Envoy.PrivatePerson.BirthDate" },
                { "Представитель.Пол", "Bool.Gender" },
                { "Представитель.Должность", "DocumentSigner.Envoy.Position" },
                { "Представитель.Доверенность", "DocumentSigner.Envoy.WrntPrintCaption" },
                { "Представитель.Доверенность.GUID", "DocumentSigner.Envoy.WrntGuid" },
                { "Представитель.ВЛице.ФИО", "DocumentSigner.Envoy.EnvoyPrivatePerson.Fio" },
                { "Представитель.ВЛице.Фамилия", "DocumentSigner.Envoy.EnvoyPrivatePerson.LastName" },
                { "Представитель.ВЛице.Имя", "DocumentSigner.Envoy.EnvoyPrivatePerson.FirstName" },
                { "Представитель.ВЛице.Отчество", "DocumentSigner.Envoy.EnvoyPrivatePerson.PatrName" },
                { "Представитель.ВЛице.ИНН", "DocumentSigner.Envoy.EnvoyPrivatePerson.Inn" },
                { "ДокЮрПредставителя", "DocumentSigner.Envoy.WrntPrintCaption" },
                { "ПодписьЮрПредс", "Bool.ПодписьЮрПредс" },
                { "ЮрПредставитель", "CalcExt|ValueTrue|DocumentSigner.Envoy.Subject.ShortName|Bool.ПодписьЮрПредс" },
                { "komm001", "" },
                { "ПО.Версия", "Calc.VersionPo" },
                { "ЮЛ.ОКОГУ", "LegalPerson.Okogu" },
                { "ЮЛ.ФормаСобственностиПоОКФС.ОКФС", "LegalPerson.OkfsCode" }
            };


        /// <summary>
        /// Справочник аттрибутов додаткового листа Юр. лица
        /// </summary>
        public static Dictionary<string, string> AdditLpAttribute = new Dictionary
            <string, string>
            {
                {
                    "ИНН", "TaxPayer.Inn"
                },
                {
                    "КПП", "TaxPayer.Kpp"
                },
                {
                    "Наименование", "TaxPayer.TaxPayerShortName"
                },
                { "НаименованиеСокращенное", "TaxPayer.TaxPayerShortName" },
                { "НаименованиеПолное", "CalcExt|ValueAnyway|TaxPayer.TaxPayerFullName|TaxPayer.TaxPayerShortName" },
                {
                    "ОГРН", "LegalPerson.Ogrn"
                },
                {
                    "ПФР", "LegalPerson.PfrNumber"
                },
                {
                    "ОКПО", "LegalPerson.Okpo"
                },
                {
                    "ОКАТО", "LegalPerson.Okato"
                },
                {
                    "ОКТМО", "LegalPerson.Oktmo"
                },
                { "ВидДеятельностиПоОКВЭД.Наименование", "LegalPerson.OkvedName" },
                { "ВидДеятельностиПоОКВЭД.ОКВЭД", "LegalPerson.OkvedCode" },
                { "ОрганизационноПравоваяФормаПоОКОПФ.Наименование", "LegalPerson.OkopfName" },
                { "ОрганизационноПравоваяФормаПоОКОПФ.ОКОПФ", "LegalPerson.OkopfCode" },
                { "ФормаСобственностиПоОКФС.Наименование", "LegalPerson.OkfsName" },
                { "ФормаСобственностиПоОКФС.ОКФС", "LegalPerson.OkfsCode" },
                {
                    "АдресЮр.", "LegalPersonAdd.RegAddress"
                },
                {
                    "АдресЮр.Полный", "LegalPersonAdd.RegAddressFull"
                },
                {
                    "АдресЮр.Телефон", "LegalPerson.Phone"
                },
                { "АдресЮр.Телефон.Код", "" },
                { "АдресЮр.Факс", "LegalPerson.Fax" },
                { "АдресФакт.РавенЮр", "LegalPerson.IsSameAddress" },
                { "АдресФакт.", "LegalPersonAdd.PostAddress" },
                { "АдресФакт.Полный", "LegalPersonAdd.RegAddressFull" },
                { "АдресФакт.Телефон", "LegalPerson.Phone" },
                { "АдресФакт.Телефон.Код", "" },
                { "АдресФакт.Факс", "LegalPerson.Fax" },
                {
                    "Телефон", "LegalPerson.Phone"
                },
                {
                    "Факс", "LegalPerson.Fax"
                },
                {
                    "EMail", "LegalPerson.Email"
                },
                {
                    "Email", "LegalPerson.Email"
                },
                { "СтранаПМНахождения.Код", "LegalPersonAdd.PostCountry.NumberCode" },
                { "СтранаПМНахождения.Наименование", "LegalPersonAdd.PostCountry.ShortName" },
                { "СтранаРегистрации.Код", "LegalPersonAdd.RegCountry.NumberCode" },
                { "СтранаРегистрации.Наименование", "LegalPersonAdd.RegCountry.ShortName" },
                { "ПорНом_вКГРКО", "LegalPerson.BookOrderNumber" },
                { "РегНом_вКГРКО", "LegalPerson.BookRegNumber" },
                { "РегНомерФСС", "LegalPerson.FssRegNumber" }                
            };

        /// <summary>
        /// Справочник аттрибутов додаткового листа Физ. лица
        /// </summary>
        public static Dictionary<string, string> AdditNpAttribute = new Dictionary
            <string, string>
            {
                {
                    "ФИО", "PrivatePerson.Fio"
                },
                {
                    "Фамилия", "PrivatePerson.LastName"
                },
                {
                    "Имя", "PrivatePerson.FirstName"
                },
                {
                    "Отчество", "PrivatePerson.PatrName"
                },
                {
                    "ИНН", "PrivatePerson.Inn"
                },
                {
                    "ПФР", "PrivatePerson.PfrRegnum"
                },
                {
                    "ОГРНИП", "PrivatePersonAdd.Ogrnip"
                },
                {
                    "СНИЛС", "PrivatePersonAdd.Snils"
                },
                {
                    "Пол", "PrivatePerson.Gender"
                },
                {
                    "ДатаРождения", "PrivatePerson.BirthDate"
                },
                {
                    "МестоРождения", "PrivatePerson.BirthPlace"
                },
                {
                    "Гражданство", "PrivatePersonAdd.Citizenship"
                },
                {
                    "Гражданство.КодСтраны", "PrivatePersonAdd.CitizenshipCode"
                },
                {
                    "КодСтраны", "PrivatePersonAdd.CitizenshipCode"
                },
                {
                    "Паспорт.", "PrivatePersonAdd.Certificate"
                },
                {
                    "Адрес.", "PrivatePersonAdd.PrivatePerson.Address"
                },
                {
                    "Адрес.ЗаРубежом", "PrivatePerson.ForeignAddress"
                },
                {
                    "Телефон", "PrivatePerson.WorkPhone"
                },
                {
                    "ТелефонДомашний", "PrivatePerson.HomePhone"
                },
                {
                    "EMail", "PrivatePerson.Email"
                },
                {
                    "Email", "PrivatePerson.Email"
                },
                { "ВидДеятельностиПоОКВЭД.Наименование", "PrivatePersonAdd.OkvedName" },
                { "ВидДеятельностиПоОКВЭД.ОКВЭД", "PrivatePersonAdd.OkvedCode" },
                { "РегНомерФСС", "PrivatePersonAdd.FssRegnum" },
                { "РегНомерФСС.ЗаСебя", "PrivatePersonAdd.FssRegnumSelf" },
                { "ОКПО", "PrivatePersonAdd.Okpo" },
                { "ОрганизационноПравоваяФормаПоОКОПФ.Наименование", "PrivatePersonAdd.OkopfName" },
                { "ОрганизационноПравоваяФормаПоОКОПФ.ОКОПФ", "PrivatePersonAdd.OkopfCode" },
                { "ФормаСобственностиПоОКФС.Наименование", "PrivatePersonAdd.OkfsName" },
                { "ФормаСобственностиПоОКФС.ОКФС", "PrivatePersonAdd.OkfsCode" },
                { "РегНом_вКГРКО", "PrivatePersonAdd.BookRegNum" },
                { "ПорНом_вКГРКО", "PrivatePersonAdd.BookOrderNum" },
                { "ПБОЮЛ.ФормаСобственностиПоОКФС.ОКФС", "PrivatePerson.OkfsCode" }
            };

        /// <summary>
        /// Справочник аттрибутов додаткового листа паспорта
        /// </summary>
        public static Dictionary<string, string> AdditPassAttribute = new Dictionary
            <string, string>
            {
                {
                    "Код", "CertificateCode"
                },
                {
                    "Вид", "CertificateName"
                },
                {
                    "Серия", "Series"
                },
                {
                    "Номер", "Number"
                },
                {
                    "ДатаВыдачи", "IssueDate"
                },
                {
                    "КемВыдан", "IssueOrg"
                },
                {
                    "КемВыдано.Код", "IssueOrgCode"
                },
                {
                    "КемВыдано.Наименование", "IssueOrg"
                }
            };

        /// <summary>
        /// Справочник аттрибутов додаткового листа адреса
        /// </summary>
        public static Dictionary<string, string> AdditAddressAttribute = new Dictionary
            <string, string>
            {
                {
                    "Полный", "FullName"
                },
                {
                    "Индекс", "ZipCode"
                },
                {
                    "Субъект.Название", "SubjectName"
                },
                {
                    "Субъект.Кладр", "CodeAndName"
                },
                {
                    "Субъект.Код", "SubjectCode"
                },
                {
                    "Район", "Area"
                },
                {
                    "Город", "City"
                },
                {
                    "НаселенныйПункт", "Locality"
                },
                {
                    "Улица", "Street"
                },
                {
                    "Дом", "Building"
                },
                {
                    "Корпус", "Block"
                },
                {
                    "Квартира", "Apartment"
                },
                {
                    "Неструктурированный", "NonStruct"
                }
            };

        /// <summary>
        /// Справочник аттрибутов додаткового листа сотрудника
        /// </summary>
        public static Dictionary<string, string> AdditEmplAttribute = new Dictionary
            <string, string>
            {
                {
                    "Должность", "PositionName"
                },
                {
                    "ИНН", "PrivatePerson.Inn"
                },
                {
                    "РабТелефон", "Phone"
                },
                {
                    "РабФакс", "Fax"
                },
                {
                    "Фамилия", "LastName"
                },
                {
                    "Имя", "FirstName"
                },
                {
                    "Отчество", "PatrName"
                },
                {
                    "Босс", ""
                },
                {
                    "Доверенность", ""
                }
            };
    }
}
