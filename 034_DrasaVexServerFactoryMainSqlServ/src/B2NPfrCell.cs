using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// B2N_PfrCell
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NPfrCell
    {
        /// <summary>
        /// ID подшива
        /// </summary>
        public long SubdocId { get; set; } // SubdocId (Primary key)

        /// <summary>
        /// Ключ
        /// </summary>
        public int Key { get; set; } // Key (Primary key)

        /// <summary>
        /// Номер таблицы
        /// </summary>
        public int TableNum { get; set; } // TableNum (Primary key)

        /// <summary>
        /// Номер строки
        /// </summary>
        public int LineNum { get; set; } // LineNum (Primary key)

        /// <summary>
        /// Номер микроячейки
        /// </summary>
        public int MiniNum { get; set; } // MiniNum (Primary key)

        /// <summary>
        /// Номер под-микроячейки
        /// </summary>
        public int MicroNum { get; set; } // MicroNum (Primary key)

        /// <summary>
        /// Номер под-под-микроячейки
        /// </summary>
        public int NanoNum { get; set; } // NanoNum (Primary key)

        /// <summary>
        /// Значение
        /// </summary>
        public string Value { get; set; } // Value

        /// <summary>
        /// Parent (many-to-one) B2NPfrSubdoc
        /// </summary>
        public virtual B2NPfrSubdoc B2NPfrSubdoc { get; set; } // FK_B2N_PfrCell_B2N_PfrSubdoc

        public B2NPfrCell()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
