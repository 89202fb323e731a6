using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Адреса
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NPfrAddress
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Тип адреса (0 - фактический адрес, 1 - адрес регистрации)
        /// </summary>
        public byte AddressType { get; set; } // AddressType

        /// <summary>
        /// Код места
        /// </summary>
        public string KladrCode { get; set; } // KladrCode

        /// <summary>
        /// Id страны
        /// </summary>
        public int? CountryId { get; set; } // CountryId

        /// <summary>
        /// Почтовый индекс
        /// </summary>
        public string ZipCode { get; set; } // ZipCode

        /// <summary>
        /// Id кода объекта КЛАДР уровня регионов
        /// </summary>
        public int? RegionId { get; set; } // RegionId

        /// <summary>
        /// Район
        /// </summary>
        public string Area { get; set; } // Area

        /// <summary>
        /// Город
        /// </summary>
        public string City { get; set; } // City

        /// <summary>
        /// Населенный пункт
        /// </summary>
        public string Locality { get; set; } // Locality

        /// <summary>
        /// Улица
        /// </summary>
        public string Street { get; set; } // Street

        /// <summary>
        /// Номер дома
        /// </summary>
        public string House { get; set; } // House

        /// <summary>
        /// Номер строения
        /// </summary>
        public string Build { get; set; } // Build

        /// <summary>
        /// Номер помещения
        /// </summary>
        public string Apartment { get; set; } // Apartment

        /// <summary>
        /// Аббревиатура района
        /// </summary>
        public string AbArea { get; set; } // AbArea

        /// <summary>
        /// Аббревиатура города
        /// </summary>
        public string AbCity { get; set; } // AbCity

        /// <summary>
        /// Аббревиатура населенный пункт
        /// </summary>
        public string AbLocality { get; set; } // AbLocality

        /// <summary>
        /// Аббревиатура улицы
        /// </summary>
        public string AbStreet { get; set; } // AbStreet

        /// <summary>
        /// Аббревиатура номера дома
        /// </summary>
        public string AbHouse { get; set; } // AbHouse

        /// <summary>
        /// Аббревиатура номера строения
        /// </summary>
        public string AbBuild { get; set; } // AbBuild

        /// <summary>
        /// Аббревиатура номера помещения
        /// </summary>
        public string AbApartment { get; set; } // AbApartment

        /// <summary>
        /// Нестуктурированный адрес
        /// </summary>
        public string NonStruct { get; set; } // NonStruct

        /// <summary>
        /// Reverse navigation
        /// </summary>
        /// <summary>
        /// FK_B2NPfrPersons_B2NPfrAddress1
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPfrPersons> B2NPfrPersons_ActualAddressId { get; set; } // B2NPfrPersons.FK_B2NPfrPersons_B2NPfrAddress1

        /// <summary>
        /// FK_B2NPfrPersons_B2NPfrAddress2
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPfrPersons> B2NPfrPersons_RegAddressId { get; set; } // B2NPfrPersons.FK_B2NPfrPersons_B2NPfrAddress2

        /// <summary>
        /// Parent (many-to-one) B2NNsiCountry
        /// </summary>
        public virtual B2NNsiCountry B2NNsiCountry { get; set; } // FK_B2NPfrAddress_B2NNsiCountry

        /// <summary>
        /// Parent (many-to-one) B2NNsiRegion
        /// </summary>
        public virtual B2NNsiRegion B2NNsiRegion { get; set; } // FK_B2NPfrAddress_B2NNsiRegion1

        public B2NPfrAddress()
        {
            AddressType = 0;
            B2NPfrPersons_ActualAddressId = new System.Collections.Generic.List<B2NPfrPersons>();
            B2NPfrPersons_RegAddressId = new System.Collections.Generic.List<B2NPfrPersons>();
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
