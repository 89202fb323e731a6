using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// B2N_PfrError
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NPfrError
    {
        /// <summary>
        /// ID
        /// </summary>
        public long Id { get; set; } // Id (Primary key)

        /// <summary>
        /// ID подшива
        /// </summary>
        public long SubdocId { get; set; } // SubdocId

        /// <summary>
        /// Код ошибки в Vcml-финализаторе, enumErrorCode
        /// </summary>
        public string Code { get; set; } // Code

        /// <summary>
        /// Путь к объекту ошибки
        /// </summary>
        public string Place { get; set; } // Place

        /// <summary>
        /// Уровень ошибки, enumErrorLevel
        /// </summary>
        public byte Level { get; set; } // Level

        /// <summary>
        /// Описание ошибки
        /// </summary>
        public string Text { get; set; } // Text

        /// <summary>
        /// Parent (many-to-one) B2NPfrSubdoc
        /// </summary>
        public virtual B2NPfrSubdoc B2NPfrSubdoc { get; set; } // FK_B2N_PfrError_B2N_PfrSubdoc

        public B2NPfrError()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
