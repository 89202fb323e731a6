using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// B2N_NsiOKFS
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiOkfs
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Позиция
        /// </summary>
        public string Pos { get; set; } // Pos

        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; } // Code

        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; } // Name

        /// <summary>
        /// Алгоритм формирования
        /// </summary>
        public string CompileAlg { get; set; } // CompileAlg
        public B2NNsiOkfs()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
