using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// EBW_PermDocType
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NPermDocType
    {
        /// <summary>
        /// Id
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Id
        /// </summary>
        public System.Guid PermMultiBlockId { get; set; } // PermMultiBlockId

        /// <summary>
        /// Id
        /// </summary>
        public System.Guid DocTypeId { get; set; } // DocTypeId

        /// <summary>
        /// Parent (many-to-one) B2NDocType
        /// </summary>
        public virtual B2NDocType B2NDocType { get; set; } // FK_B2N_PermDocType_B2N_DocType

        /// <summary>
        /// Parent (many-to-one) B2NPermMultiBlock
        /// </summary>
        public virtual B2NPermMultiBlock B2NPermMultiBlock { get; set; } // FK_B2N_PermDocType_B2N_PermMultiBlock

        public B2NPermDocType()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
