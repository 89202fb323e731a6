using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// ОКВЭД
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiOkved
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Код раздела
        /// </summary>
        public string DivCode { get; set; } // DivCode

        /// <summary>
        /// Код подраздела
        /// </summary>
        public string SubdivCode { get; set; } // SubdivCode

        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; } // Code

        /// <summary>
        /// Название
        /// </summary>
        public string Name { get; set; } // Name

        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; } // Description
        public B2NNsiOkved()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
