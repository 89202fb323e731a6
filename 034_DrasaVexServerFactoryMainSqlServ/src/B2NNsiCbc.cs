using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// B2N_NsiCbc
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiCbc
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Идентификатор EBW таблицы EBW_BudgetClassificationCode
        /// </summary>
        public int? IdB2W { get; set; } // IdB2W

        /// <summary>
        /// Код бюджетной классификации
        /// </summary>
        public string Code { get; set; } // Code

        /// <summary>
        /// Наименование КБК
        /// </summary>
        public string FullName { get; set; } // FullName

        /// <summary>
        /// Краткое наименование
        /// </summary>
        public string ShortName { get; set; } // ShortName

        /// <summary>
        /// Дата, с которой КБК введен в действие
        /// </summary>
        public System.DateTime? BeginDate { get; set; } // BeginDate

        /// <summary>
        /// Дата, с которой не используется / Дата удаления
        /// </summary>
        public System.DateTime? EndDate { get; set; } // EndDate

        /// <summary>
        /// Reverse navigation
        /// </summary>
        /// <summary>
        /// Историческая информация об изменениях
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NNsiCbcHistory> B2NNsiCbcHistory { get; set; } // B2N_NsiCbcHistory.FK_B2N_NsiCbcHistory_B2N_NsiCbc

        public B2NNsiCbc()
        {
            B2NNsiCbcHistory = new System.Collections.Generic.List<B2NNsiCbcHistory>();
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
