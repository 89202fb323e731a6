using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Таблица связи объектов B2N и B2W
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NImportLinkB2W
    {
        /// <summary>
        /// Id
        /// </summary>
        public System.Guid B2NId { get; set; } // B2NId (Primary key)

        /// <summary>
        /// Id
        /// </summary>
        public int B2WId { get; set; } // B2WId (Primary key)

        /// <summary>
        /// Id конфигурации
        /// </summary>
        public byte ObjectType { get; set; } // ObjectType (Primary key)

        /// <summary>
        /// Контекст связи
        /// </summary>
        public string ObjectContext { get; set; } // ObjectContext

        public B2NImportLinkB2W()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
