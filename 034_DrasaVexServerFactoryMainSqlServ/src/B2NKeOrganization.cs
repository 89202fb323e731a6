using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// B2N_KeOrganization
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NKeOrganization
    {
        /// <summary>
        /// Id
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Название
        /// </summary>
        public string OrgName { get; set; } // OrgName

        /// <summary>
        /// ИНН
        /// </summary>
        public string OrgInn { get; set; } // OrgInn

        /// <summary>
        /// КПП
        /// </summary>
        public string OrgKpp { get; set; } // OrgKpp

        /// <summary>
        /// Аккаунт
        /// </summary>
        public string AccountId { get; set; } // AccountId

        /// <summary>
        /// Серийный номер сертификата
        /// </summary>
        public string CertificateSn { get; set; } // CertificateSn

        /// <summary>
        /// Идентификатор в системе УЭК
        /// </summary>
        public string KeOrgId { get; set; } // KeOrgId
        public B2NKeOrganization()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
