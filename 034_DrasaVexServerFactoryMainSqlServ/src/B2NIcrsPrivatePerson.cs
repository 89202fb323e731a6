namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NIcrsPrivatePerson
    {
        public int Id { get; set; } // Id (Primary key)
        public string AccountType { get; set; } // AccountType
        public string AccountNoType { get; set; } // AccountNoType
        public string AccountNo { get; set; } // AccountNo
        public string AcctcontractType { get; set; } // ACCTCONTRACTTYPE
        public DateTime? OpenDate { get; set; } // OpenDate
        public string Category { get; set; } // Category
        public string AccountState { get; set; } // AccountState
        public byte? EnforceAccountClosed { get; set; } // EnforceAccountClosed
        public byte? AccountJoint { get; set; } // AccountJoint
        public decimal? AmountRest { get; set; } // AmountRest
        public string AmountRestCurr { get; set; } // AmountRestCurr
        public decimal? AmountDiv { get; set; } // AmountDiv
        public string AmountDivCurr { get; set; } // AmountDivCurr
        public DateTime? PayDateDiv { get; set; } // PayDateDiv
        public decimal? AmountInt { get; set; } // AmountInt
        public string AmountIntCurr { get; set; } // AmountIntCurr
        public DateTime? PayDateInt { get; set; } // PayDateInt
        public decimal? AmountTotal { get; set; } // AmountTotal
        public string AmountTotalCurr { get; set; } // AmountTotalCurr
        public DateTime? PayDateTotal { get; set; } // PayDateTotal
        public decimal? AmountOthers { get; set; } // AmountOthers
        public string AmountOthersCurr { get; set; } // AmountOthersCurr
        public DateTime? PayDateOthers { get; set; } // PayDateOthers
        public byte? ThirdParty { get; set; } // ThirdParty
        public byte? ClientType { get; set; } // ClientType
        public string Inn { get; set; } // Inn
        public string ReasonNoInn { get; set; } // ReasonNoInn
        public string NamePersonType { get; set; } // NamePersonType
        public byte? TranslitType { get; set; } // TranslitType
        public string NamePersonLat { get; set; } // NamePersonLat
        public string NamePersonCyr { get; set; } // NamePersonCyr
        public string BirthDatePlace { get; set; } // BirthDatePlace
        public string ReasonNoBirthDatePlace { get; set; } // ReasonNoBirthDatePlace
        public byte? ConfirmDiffCountryCode { get; set; } // ConfirmDiffCountryCode
        public string AccountAbsId { get; set; } // AccountAbsId
        public string LegalPersonAbsId { get; set; } // LegalPersonAbsId
        public string DocRefId { get; set; } // DocRefId
        public string CorrDocRefId { get; set; } // CorrDocRefId
        public byte? ChangeSign { get; set; } // ChangeSign
        public string QueryResult { get; set; } // QueryResult
        public string ReasonNoContractHolder { get; set; } // ReasonNoContractHolder
        public string IdType { get; set; } // IDType
        public string ForeighPhone { get; set; } // ForeighPhone
        public string StandingOrder { get; set; } // StandingOrder
        public string Warrant { get; set; } // Warrant
        public string AddressPostRestante { get; set; } // AddressPostRestante
        public string JustForExclusion { get; set; } // JustForExclusion
        public byte? InclusionSign { get; set; } // InclusionSign
        public string ClientNo { get; set; } // ClientNo
        public string ClientCurator { get; set; } // ClientCurator
        public string ClientCategory { get; set; } // ClientCategory
        public DateTime? CloseDate { get; set; } // CloseDate
        public string AccountAbsIdOld { get; set; } // AccountAbsIdOld
        public string AccountNoOld { get; set; } // AccountNoOld
        public DateTime? MigrationDate { get; set; } // MigrationDate

        // Reverse navigation

        /// <summary>
        /// Child B2NIcrsAddress where [B2NIcrsAddress].[PrivatePersonId] = [B2NIcrsPrivatePerson].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NIcrsAddress> B2NIcrsAddress { get; set; }

        /// <summary>
        /// Child B2NIcrsCitizenship where [B2NIcrsCitizenship].[PrivatePersonId] = [B2NIcrsPrivatePerson].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NIcrsCitizenship> B2NIcrsCitizenship { get; set; }

        /// <summary>
        /// Child B2NIcrsControlPerson where [B2NIcrsControlPerson].[PrivatePersonId] = [B2NIcrsPrivatePerson].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NIcrsControlPerson> B2NIcrsControlPerson { get; set; }

        /// <summary>
        /// Child B2NIcrsDul where [B2NIcrsDul].[PrivatePersonId] = [B2NIcrsPrivatePerson].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NIcrsDul> B2NIcrsDul { get; set; }

        /// <summary>
        /// Child B2NIcrsThirdparty where [B2NIcrsThirdparty].[PrivatePersonId] = [B2NIcrsPrivatePerson].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NIcrsThirdparty> B2NIcrsThirdparty { get; set; }

        public B2NIcrsPrivatePerson()
        {
            B2NIcrsAddress = new List<B2NIcrsAddress>();
            B2NIcrsCitizenship = new List<B2NIcrsCitizenship>();
            B2NIcrsControlPerson = new List<B2NIcrsControlPerson>();
            B2NIcrsDul = new List<B2NIcrsDul>();
            B2NIcrsThirdparty = new List<B2NIcrsThirdparty>();
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
