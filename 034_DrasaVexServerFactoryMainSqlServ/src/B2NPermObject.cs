using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Разрешения в объектах
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NPermObject
    {
        /// <summary>
        /// Id
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Кодовый идентификатор объекта
        /// </summary>
        public System.Guid? ObjectId { get; set; } // ObjectId

        /// <summary>
        /// Код блока
        /// </summary>
        public System.Guid? PermBlockId { get; set; } // PermBlockId

        /// <summary>
        /// Parent (many-to-one) B2NPermBlock
        /// </summary>
        public virtual B2NPermBlock B2NPermBlock { get; set; } // FK_B2N_PermObject_B2N_PermBlock

        public B2NPermObject()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
