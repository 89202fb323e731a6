using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Страны
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiCountry
    {
        /// <summary>
        /// Идентификатор страны в БД
        /// </summary>
        public int Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Короткое имя
        /// </summary>
        public string ShortName { get; set; } // ShortName

        /// <summary>
        /// Полное имя
        /// </summary>
        public string FullName { get; set; } // FullName

        /// <summary>
        /// Код цифровой
        /// </summary>
        public string NumberCode { get; set; } // NumberCode

        /// <summary>
        /// Код по асссоциации международной стандартизации 2-буквенный
        /// </summary>
        public string Alpha2 { get; set; } // Alpha2

        /// <summary>
        /// Код по асссоциации международной стандартизации 3-буквенный
        /// </summary>
        public string Alpha3 { get; set; } // Alpha3

        /// <summary>
        /// Видимость
        /// </summary>
        public short? Visible { get; set; } // Visible

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; } // Comment

        /// <summary>
        /// Номер для сортировки
        /// </summary>
        public int OrderNum { get; set; } // OrderNum

        /// <summary>
        /// Название на английском
        /// </summary>
        public string EngName { get; set; } // EngName

        /// <summary>
        /// Reverse navigation
        /// </summary>
        /// <summary>
        /// Адреса
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NAddress> B2NAddress { get; set; } // B2NAddress.FK_Address_B2NNsiCountry

        /// <summary>
        /// FK_ForeignOrgRep_LocationCountryId
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NForeignOrgRep> B2NForeignOrgRep_LocationCountryId { get; set; } // B2NForeignOrgRep.FK_ForeignOrgRep_LocationCountryId

        /// <summary>
        /// FK_ForeignOrgRep_RegCountryId
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NForeignOrgRep> B2NForeignOrgRep_RegCountryId { get; set; } // B2NForeignOrgRep.FK_ForeignOrgRep_RegCountryId

        /// <summary>
        /// Реквизиты в рамках FATCA
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NNsiFatcaCountryCurrency> B2NNsiFatcaCountryCurrency { get; set; } // B2N_NsiFatcaCountryCurrency.FK_B2N_NsiFatcaCountryCurrency_B2N_NsiCountry

        /// <summary>
        /// Адрес
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPfrAddress> B2NPfrAddress { get; set; } // B2NPfrAddress.FK_B2NPfrAddress_B2NNsiCountry

        /// <summary>
        /// FK_B2NPfrPersons_B2NNsiCountry1
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPfrPersons> B2NPfrPersons_CitizenshipId { get; set; } // B2NPfrPersons.FK_B2NPfrPersons_B2NNsiCountry1

        /// <summary>
        /// FK_B2NPfrPersons_B2NNsiCountry2
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPfrPersons> B2NPfrPersons_ForeignCountryId { get; set; } // B2NPfrPersons.FK_B2NPfrPersons_B2NNsiCountry2

        /// <summary>
        /// FK_PrivatePerson_Country
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPrivatePerson> B2NPrivatePerson { get; set; } // B2NPrivatePerson.FK_PrivatePerson_Country

        /// <summary>
        /// Выходные данные отчетов подразделений
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NWrntSubject> B2NWrntSubject { get; set; } // B2NWrntSubject.FK_B2NWrntSubject_Country

        public B2NNsiCountry()
        {
            Visible = 1;
            OrderNum = 1;
            B2NAddress = new System.Collections.Generic.List<B2NAddress>();
            B2NForeignOrgRep_LocationCountryId = new System.Collections.Generic.List<B2NForeignOrgRep>();
            B2NForeignOrgRep_RegCountryId = new System.Collections.Generic.List<B2NForeignOrgRep>();
            B2NNsiFatcaCountryCurrency = new System.Collections.Generic.List<B2NNsiFatcaCountryCurrency>();
            B2NPfrAddress = new System.Collections.Generic.List<B2NPfrAddress>();
            B2NPfrPersons_CitizenshipId = new System.Collections.Generic.List<B2NPfrPersons>();
            B2NPfrPersons_ForeignCountryId = new System.Collections.Generic.List<B2NPfrPersons>();
            B2NPrivatePerson = new System.Collections.Generic.List<B2NPrivatePerson>();
            B2NWrntSubject = new System.Collections.Generic.List<B2NWrntSubject>();
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
