using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// B2N_NsiOKOPF
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiOkopf
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public long Id { get; set; } // Id (Primary key)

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
        /// Сокращенное наименование
        /// </summary>
        public string ShortName { get; set; } // ShortName

        /// <summary>
        /// Наименование для ИП
        /// </summary>
        public string SoleName { get; set; } // SoleName

        /// <summary>
        /// Алгоритм формирования
        /// </summary>
        public string CompileAlg { get; set; } // CompileAlg

        /// <summary>
        /// Id родительской записи (не привязывался к ТА, т.к. записи могут удаляться и перезаливаться в этой ТА)
        /// </summary>
        public long? GnivcId { get; set; } // GNIVC_ID
        public B2NNsiOkopf()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
