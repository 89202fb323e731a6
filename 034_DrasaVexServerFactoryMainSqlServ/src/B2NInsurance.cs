using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Страховщики имущества граждан
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NInsurance
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Идентификатор юридического лица
        /// </summary>
        public System.Guid? LegalPersonId { get; set; } // LegalPersonId

        /// <summary>
        /// Регистрационный номер
        /// </summary>
        public string RegNumber { get; set; } // RegNumber

        /// <summary>
        /// Parent (many-to-one) B2NLegalPerson
        /// </summary>
        public virtual B2NLegalPerson B2NLegalPerson { get; set; } // FK_Insurance_LegalPerson

        public B2NInsurance()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
