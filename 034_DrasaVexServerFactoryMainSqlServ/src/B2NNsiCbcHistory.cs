using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Историческая информация об изменениях
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiCbcHistory
    {
        /// <summary>
        /// Id записи в исторической информацие
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Id записи КБК
        /// </summary>
        public System.Guid? IdCbc { get; set; } // IdCbc

        /// <summary>
        /// ID умершего КБК в EBW_BudgetClassification/Code
        /// </summary>
        public int? Bqb2WId { get; set; } // BQB2W_ID

        /// <summary>
        /// ID воскрешенного КБК EBW_BudgetClassification/code
        /// </summary>
        public int? Bqcrb2WId { get; set; } // BQCRB2W_ID

        /// <summary>
        /// ID сменившего код КБК в EBW_BudgetClassification/code
        /// </summary>
        public int? Bqdsb2WId { get; set; } // BQDSB2W_ID

        /// <summary>
        /// Код бюджета для кода (удаляемого, заменяемого, возобновляемого) КБК
        /// </summary>
        public short? BudgetCode { get; set; } // BudgetCode

        /// <summary>
        /// Parent (many-to-one) B2NNsiCbc
        /// </summary>
        public virtual B2NNsiCbc B2NNsiCbc { get; set; } // FK_B2N_NsiCbcHistory_B2N_NsiCbc

        public B2NNsiCbcHistory()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
