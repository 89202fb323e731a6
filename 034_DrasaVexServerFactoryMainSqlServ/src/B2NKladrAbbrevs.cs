using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// EBW_KladrAbbrevs
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NKladrAbbrevs
    {
        /// <summary>
        /// Номер сообщения-ответа
        /// </summary>
        public short Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Краткое наименование объекта
        /// </summary>
        public string ShortName { get; set; } // ShortName

        /// <summary>
        /// Полное наименование объекта
        /// </summary>
        public string FullName { get; set; } // FullName

        /// <summary>
        /// Reverse navigation
        /// </summary>
        /// <summary>
        /// FK_B2N_KladrObjects_KladrAbbrevs
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NKladrObjects> B2NKladrObjects { get; set; } // B2N_KladrObjects.FK_B2N_KladrObjects_KladrAbbrevs

        public B2NKladrAbbrevs()
        {
            B2NKladrObjects = new System.Collections.Generic.List<B2NKladrObjects>();
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
