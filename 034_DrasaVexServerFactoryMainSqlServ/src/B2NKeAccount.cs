using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Аккаунт организации
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NKeAccount
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Название
        /// </summary>
        public string AccName { get; set; } // AccName

        /// <summary>
        /// ИНН
        /// </summary>
        public string AccInn { get; set; } // AccInn

        /// <summary>
        /// КПП
        /// </summary>
        public string AccKpp { get; set; } // AccKpp

        /// <summary>
        /// Серийный номер сертификата
        /// </summary>
        public string CertificateSn { get; set; } // CertificateSn

        /// <summary>
        /// Идентификатор в оболочке УЭК
        /// </summary>
        public string KeAccId { get; set; } // KeAccId
        public B2NKeAccount()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
