using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// EBW_NsiOKATO
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiOkato
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; } // Code

        /// <summary>
        /// Название
        /// </summary>
        public string Name { get; set; } // Name
        public B2NNsiOkato()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
