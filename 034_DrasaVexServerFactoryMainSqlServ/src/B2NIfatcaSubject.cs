using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Предмет расследования (таблица значений)
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NIfatcaSubject
    {
        /// <summary>
        /// Код
        /// </summary>
        public int Id { get; set; } // Id (Primary key)

        /// <summary>
        /// ЮЛ-Получатель
        /// </summary>
        public string ReceiverType { get; set; } // ReceiverType

        /// <summary>
        /// Для юрлица
        /// </summary>
        public string OrganizationType { get; set; } // OrganizationType

        /// <summary>
        /// Название - вид
        /// </summary>
        public string NameType { get; set; } // NameType

        /// <summary>
        /// Для ФЛ - ФИО, для ЮЛ - ОГРН, для ПБОЮЛ - ФИО и ОГРНИП
        /// </summary>
        public string ReceiverName { get; set; } // ReceiverName

        /// <summary>
        /// Дата и Место рождения
        /// </summary>
        public string BirtDatePlace { get; set; } // BirtDatePlace

        /// <summary>
        /// Тип адреса
        /// </summary>
        public string AddressType { get; set; } // AddressType

        /// <summary>
        /// Страна
        /// </summary>
        public string AddressCountry { get; set; } // AddressCountry

        /// <summary>
        /// Стандартный адрес.
        /// </summary>
        public string AddressFix { get; set; } // AddressFix

        /// <summary>
        /// Стандартный адрес, включая но не ограничивая: номер строения, номер квартиры
        /// </summary>
        public string AddressFixFree { get; set; } // AddressFixFree

        /// <summary>
        /// Нестандартный адрес (если адрес не соответствует стандартной схеме адресов определенной внутренней схемой адресов, регионального регулятора)
        /// </summary>
        public string AddressFree { get; set; } // AddressFree

        /// <summary>
        /// Наличие признака закрытия счета(1 - Закрыт)
        /// </summary>
        public byte? ClosedSign { get; set; } // ClosedSign

        /// <summary>
        /// Номер счета / идентификатор застрахованного действия / идентификатор инвестиционной стратегии
        /// </summary>
        public string AccountNo { get; set; } // AccountNo

        /// <summary>
        /// Остаток на счете
        /// </summary>
        public decimal? AmountRest { get; set; } // AmountRest

        /// <summary>
        /// Начисленные дивиденды и их сумма в течении календарного года
        /// </summary>
        public decimal? AmountDiv { get; set; } // AmountDiv

        /// <summary>
        /// сумма полученных вознграждений в течении календарного года
        /// </summary>
        public decimal? AmountInt { get; set; } // AmountInt

        /// <summary>
        /// Начисленные доходы по депозитарным активам в свзи с депозитарным договором и его сумма
        /// </summary>
        public decimal? AmountTotal { get; set; } // AmountTotal

        /// <summary>
        /// Суммы выплат от продаж или выкупа финансовых активов и их сумма
        /// </summary>
        public decimal? AmountOthers { get; set; } // AmountOthers

        /// <summary>
        /// Валюта
        /// </summary>
        public string CurrencyCode { get; set; } // CurrencyCode

        /// <summary>
        /// Дата открытия счета
        /// </summary>
        public System.DateTime? OpenDate { get; set; } // OpenDate

        /// <summary>
        /// Дата закрытия счета
        /// </summary>
        public System.DateTime? CloseDate { get; set; } // CloseDate

        /// <summary>
        /// Причина, по которой была сформирована информация об идентификации
        /// </summary>
        public string IdentificationReason { get; set; } // IdentificationReason

        /// <summary>
        /// Дата согласия (для ДС). Для иностранных ФЛ, обязанных предоставить согласие на выяснение и проверку информации.
        /// </summary>
        public System.DateTime? DateConsent { get; set; } // DateConsent

        /// <summary>
        /// Номер договора,  комментарий
        /// </summary>
        public string ContractDetails { get; set; } // ContractDetails

        /// <summary>
        /// Код заказчика
        /// </summary>
        public string ClientNo { get; set; } // ClientNo

        /// <summary>
        /// Код куратора
        /// </summary>
        public string ClientCurator { get; set; } // ClientCurator

        /// <summary>
        /// Категория (классификация по префиксу хоста)
        /// </summary>
        public string ClientCategory { get; set; } // ClientCategory

        /// <summary>
        /// Reverse navigation
        /// </summary>
        /// <summary>
        /// Адреса проживания (реквизиты)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NIfatcaCitizenship> B2NIfatcaCitizenship { get; set; } // B2NIfatcaCitizenship.FK_B2NIfatcaCitizenship_B2NIfatcaSubject

        /// <summary>
        /// Страны налогового резиденства (обязательно, если предмет ДС является ФЛ) (реквизиты)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NIfatcaCountry> B2NIfatcaCountry { get; set; } // B2NIfatcaCountry.FK_B2NIfatcaCountry_B2NIfatcaSubject

        /// <summary>
        /// Владельцы контролирующие ПБОЮЛ (реквизиты)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NIfatcaOwner> B2NIfatcaOwner { get; set; } // B2NIfatcaOwner.FK_B2NIfatcaOwner_B2NIfatcaSubject

        /// <summary>
        /// TIN
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NIfatcaTin> B2NIfatcaTin { get; set; } // B2NIfatcaTin.FK_B2NIfatcaTin_B2NIfatcaSubject

        public B2NIfatcaSubject()
        {
            B2NIfatcaCitizenship = new System.Collections.Generic.List<B2NIfatcaCitizenship>();
            B2NIfatcaCountry = new System.Collections.Generic.List<B2NIfatcaCountry>();
            B2NIfatcaOwner = new System.Collections.Generic.List<B2NIfatcaOwner>();
            B2NIfatcaTin = new System.Collections.Generic.List<B2NIfatcaTin>();
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
