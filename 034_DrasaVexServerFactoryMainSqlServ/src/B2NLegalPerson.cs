using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Юридические лица
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NLegalPerson
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// ID субъекта
        /// </summary>
        public System.Guid? SubjectId { get; set; } // SubjectId

        /// <summary>
        /// ID адреса регистрации по КЛАДР
        /// </summary>
        public System.Guid? RegAddressId { get; set; } // RegAddressId

        /// <summary>
        /// Признак совпадения адреса регистрации и почтового адреса (при null не указано, при  true - совпадает, false - не совпадает)
        /// </summary>
        public bool? IsSameAddress { get; set; } // IsSameAddress

        /// <summary>
        /// ID почтового адреса, поле задействуется если признак IsSameAddress задан и равен false
        /// </summary>
        public System.Guid? PostAddressId { get; set; } // PostAddressId

        /// <summary>
        /// ОГРН
        /// </summary>
        public string Ogrn { get; set; } // Ogrn

        /// <summary>
        /// Рег.номер в ПФР
        /// </summary>
        public string PfrNumber { get; set; } // PfrNumber

        /// <summary>
        /// ОКПО
        /// </summary>
        public string Okpo { get; set; } // Okpo

        /// <summary>
        /// Отрасль промышленности 1-37, Undefined=-1
        /// </summary>
        public string IndustryName { get; set; } // IndustryName

        /// <summary>
        /// Телефон 
        /// </summary>
        public string Phone { get; set; } // Phone

        /// <summary>
        /// Факс
        /// </summary>
        public string Fax { get; set; } // Fax

        /// <summary>
        /// E-mail
        /// </summary>
        public string Email { get; set; } // Email

        /// <summary>
        /// Категория Юр Лица: Residents=0, Nonresident=2, FizForeign=3
        /// </summary>
        public int LpCategory { get; set; } // LpCategory

        /// <summary>
        /// ОКОГУ 5, null - не заполнено
        /// </summary>
        public string Ocogu { get; set; } // Ocogu

        /// <summary>
        /// ОКАТО 11, null - не заполнено
        /// </summary>
        public string Okato { get; set; } // Okato

        /// <summary>
        /// Рег. номер (ФСС)
        /// </summary>
        public string FssRegNumber { get; set; } // FssRegNumber

        /// <summary>
        /// Доп код (ФСС)
        /// </summary>
        public string FssAddCode { get; set; } // FssAddCode

        /// <summary>
        /// ОКТМО
        /// </summary>
        public string Oktmo { get; set; } // Oktmo

        /// <summary>
        /// ID Свидетельства о постановке на учет в налоговом органе
        /// </summary>
        public System.Guid? InnRegCertificateId { get; set; } // InnRegCertificateId

        /// <summary>
        /// Код ОКВЭД по справочнику (14 веток)
        /// </summary>
        public string OkvedCode { get; set; } // OkvedCode

        /// <summary>
        /// Произвольное наименование деятельности
        /// </summary>
        public string OkvedName { get; set; } // OkvedName

        /// <summary>
        /// Код ОКФС по справочнику 2
        /// </summary>
        public string OkfsCode { get; set; } // OkfsCode

        /// <summary>
        /// Произвольное наименование формы собственности
        /// </summary>
        public string OkfsName { get; set; } // OkfsName

        /// <summary>
        /// Код ОКОПФ
        /// </summary>
        public string OkopfCode { get; set; } // OkopfCode

        /// <summary>
        /// Произвольное наименование организационно-правовой формы
        /// </summary>
        public string OkopfName { get; set; } // OkopfName

        /// <summary>
        /// Номер реестровой записи в Книге государственной регистрации (если она есть)
        /// </summary>
        public string BookRegNum { get; set; } // BookRegNum

        /// <summary>
        /// Номер приказа Службы по финансовым рынкам в строках 1016373-1016374 формы 0420501 (если заполнен, то должен быть заполнен BookRegNum)
        /// </summary>
        public string BookOrderNum { get; set; } // BookOrderNum

        /// <summary>
        /// Reverse navigation
        /// </summary>
        /// <summary>
        /// Реквизиты о банке (об иностранном банке, о международной финансовой организации)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NBank> B2NBank { get; set; } // B2NBank.FK_Bank_LegalPerson

        /// <summary>
        /// Бюджетные организации
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NBudgetOrg> B2NBudgetOrg { get; set; } // B2NBudgetOrg.FK_B2NBudgetOrg_B2NLegalPerson

        /// <summary>
        /// Представительства иностранных организаций
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NForeignOrgRep> B2NForeignOrgRep { get; set; } // B2NForeignOrgRep.FK_ForeignOrgRep_LegalPerson

        /// <summary>
        /// Страховщики имущества граждан
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NInsurance> B2NInsurance { get; set; } // B2NInsurance.FK_Insurance_LegalPerson

        /// <summary>
        /// Parent (many-to-one) B2NAddress
        /// </summary>
        public virtual B2NAddress B2NAddress_PostAddressId { get; set; } // FK_LegalPerson_PostAddress

        /// <summary>
        /// Parent (many-to-one) B2NAddress
        /// </summary>
        public virtual B2NAddress B2NAddress_RegAddressId { get; set; } // FK_LegalPerson_RegAddress

        /// <summary>
        /// Parent (many-to-one) B2NCertificate
        /// </summary>
        public virtual B2NCertificate B2NCertificate { get; set; } // FK_LegalPerson_Certificate

        /// <summary>
        /// Parent (many-to-one) B2NSubject
        /// </summary>
        public virtual B2NSubject B2NSubject { get; set; } // FK_LegalPerson_Subject

        public B2NLegalPerson()
        {
            B2NBank = new System.Collections.Generic.List<B2NBank>();
            B2NBudgetOrg = new System.Collections.Generic.List<B2NBudgetOrg>();
            B2NForeignOrgRep = new System.Collections.Generic.List<B2NForeignOrgRep>();
            B2NInsurance = new System.Collections.Generic.List<B2NInsurance>();
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
