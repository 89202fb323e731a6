using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// ОКЕИ
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiOkei
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; } // Code

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; } // Name

        /// <summary>
        /// Ключ
        /// </summary>
        public int? Category { get; set; } // Category
        public B2NNsiOkei()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
