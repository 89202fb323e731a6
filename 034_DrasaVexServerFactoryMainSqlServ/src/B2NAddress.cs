using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;
using System.CodeDom.Compiler;
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    ///<summary>
    /// Адрес из ГАР
    ///</summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NAddress
    {
        ///<summary>
        /// Id SysGuid
        ///</summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        ///<summary>
        /// КЛАДР код SysKladr Да
        ///</summary>
        public string KladrCode { get; set; } // KladrCode (length: 17)

        ///<summary>
        /// Код страны по ОКСМ (классификаторы/Страны) OksmId Да
        ///</summary>
        public int? CountryId { get; set; } // CountryId

        ///<summary>
        /// Почтовый код SysZipCode Да
        ///</summary>
        public string ZipCode { get; set; } // ZipCode (length: 12)

        ///<summary>
        /// ID региона (классификаторы/Регионы) NsiRegionId Да
        ///</summary>
        public int? RegionId { get; set; } // RegionId

        ///<summary>
        /// Район SysName Да
        ///</summary>
        public string Area { get; set; } // Area (length: 500)

        ///<summary>
        /// Город SysName Да
        ///</summary>
        public string City { get; set; } // City (length: 500)

        ///<summary>
        /// Населенный пункт SysName Да
        ///</summary>
        public string Locality { get; set; } // Locality (length: 500)

        ///<summary>
        /// Улица SysName Да
        ///</summary>
        public string Street { get; set; } // Street (length: 500)

        ///<summary>
        /// Дом SysName Да
        ///</summary>
        public string Building { get; set; } // Building (length: 500)

        ///<summary>
        /// Корпус/строение/владение SysName Да
        ///</summary>
        public string Block { get; set; } // Block (length: 500)

        ///<summary>
        /// Квартира SysName Да
        ///</summary>
        public string Apartment { get; set; } // Apartment (length: 500)

        ///<summary>
        /// Нестуктурированный адрес для иностранных юр.лиц SysLongName Да
        ///</summary>
        public string NonStruct { get; set; } // NonStruct (length: 500)

        // Reverse navigation

        /// <summary>
        /// Child B2NLegalPerson where [B2NLegalPerson].[PostAddressId] point to this entity (FK_B2NLegalPerson_B2NAddress_Post)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NLegalPerson> B2NLegalPerson_PostAddressId { get; set; } // Юридические лица.Юр.лица (FK_B2NLegalPerson_B2NAddress_Post)

        /// <summary>
        /// Child B2NLegalPerson where [B2NLegalPerson].[RegAddressId] point to this entity (FK_B2NLegalPerson_B2NAddress_Reg)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NLegalPerson> B2NLegalPerson_RegAddressId { get; set; } // Юридические лица.Юр.лица (FK_B2NLegalPerson_B2NAddress_Reg)

        /// <summary>
        /// Child B2NPrivatePerson where [B2NPrivatePerson].[AddressId] point to this entity (FK_B2NPrivatePerson_B2NAddress)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPrivatePerson> B2NPrivatePerson { get; set; } // Физические лица (FK_B2NPrivatePerson_B2NAddress)

        /// <summary>
        /// Child B2NWrntSubject where [B2NWrntSubject].[AddressId] point to this entity (FK_B2NWrntSubject_B2NAddress)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NWrntSubject> B2NWrntSubject { get; set; } // Доверители (FK_B2NWrntSubject_B2NAddress)

        // Foreign keys

        /// <summary>
        /// Parent B2NNsiCountry (pk: OksmId) where [B2NAddress].[CountryId] = [B2NNsiCountry].[OksmId] (FK_B2NAddress_B2NNsiCountry)
        /// </summary>
        public virtual B2NNsiCountry B2NNsiCountry { get; set; } // FK_B2NAddress_B2NNsiCountry

        /// <summary>
        /// Parent B2NNsiRegion (pk: Id) where [B2NAddress].[RegionId] = [B2NNsiRegion].[Id] (FK_B2NAddress_B2NNsiRegion)
        /// </summary>
        public virtual B2NNsiRegion B2NNsiRegion { get; set; } // FK_B2NAddress_B2NNsiRegion

        public B2NAddress()
        {
            B2NLegalPerson_PostAddressId = new System.Collections.Generic.List<B2NLegalPerson>();
            B2NLegalPerson_RegAddressId = new System.Collections.Generic.List<B2NLegalPerson>();
            B2NPrivatePerson = new System.Collections.Generic.List<B2NPrivatePerson>();
            B2NWrntSubject = new System.Collections.Generic.List<B2NWrntSubject>();
        }
    }

}
// </auto-generated>
