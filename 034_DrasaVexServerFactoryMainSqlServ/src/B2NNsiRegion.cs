using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// B2N_NsiRegion
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiRegion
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
        /// Полное имя
        /// </summary>
        public string FullName { get; set; } // FullName

        /// <summary>
        /// Сокращенное название
        /// </summary>
        public string ShortName { get; set; } // ShortName

        /// <summary>
        /// Сокращенное имя
        /// </summary>
        public string Abbrev { get; set; } // Abbrev

        /// <summary>
        /// Номер для сортировки
        /// </summary>
        public int OrderNum { get; set; } // OrderNum

        /// <summary>
        /// Reverse navigation
        /// </summary>
        /// <summary>
        /// FK_Address_B2NNsiRegion
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NAddress> B2NAddress { get; set; } // B2NAddress.FK_Address_B2NNsiRegion

        /// <summary>
        /// FK_B2NPfrAddress_B2NNsiRegion1
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPfrAddress> B2NPfrAddress { get; set; } // B2NPfrAddress.FK_B2NPfrAddress_B2NNsiRegion1

        public B2NNsiRegion()
        {
            OrderNum = 1;
            B2NAddress = new System.Collections.Generic.List<B2NAddress>();
            B2NPfrAddress = new System.Collections.Generic.List<B2NPfrAddress>();
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
