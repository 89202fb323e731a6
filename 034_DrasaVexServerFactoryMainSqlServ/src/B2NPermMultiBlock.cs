using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Разрешения в блоке на многоуровневые типы документов
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NPermMultiBlock
    {
        /// <summary>
        /// Id
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Id
        /// </summary>
        public System.Guid PermBlockId { get; set; } // PermBlockId

        /// <summary>
        /// Тип Элемента (см Ebw_PermMultiBlock_ItemTypeCode) 0-корень, 1-папка, 2-тип документа
        /// </summary>
        public int ItemType { get; set; } // ItemType

        /// <summary>
        /// Порядок следования
        /// </summary>
        public int OrderNum { get; set; } // OrderNum

        /// <summary>
        /// Код типа области
        /// </summary>
        public int AreaType { get; set; } // AreaType

        /// <summary>
        /// Вспомогательный параметр для каждого блока
        /// </summary>
        public int M { get; set; } // M

        /// <summary>
        /// Параметр, зависящий от параметра типа блока
        /// </summary>
        public int V { get; set; } // V

        /// <summary>
        /// Reverse navigation
        /// </summary>
        /// <summary>
        /// Разрешения на тип документа
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPermDocType> B2NPermDocType { get; set; } // B2N_PermDocType.FK_B2N_PermDocType_B2N_PermMultiBlock

        /// <summary>
        /// Parent (many-to-one) B2NPermBlock
        /// </summary>
        public virtual B2NPermBlock B2NPermBlock { get; set; } // FK_B2N_PermMultiBlock_B2N_PermBlock

        public B2NPermMultiBlock()
        {
            B2NPermDocType = new System.Collections.Generic.List<B2NPermDocType>();
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
