using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// TIN (реквизиты)
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NIfatcaTin
    {
        /// <summary>
        /// Код
        /// </summary>
        public int Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Код субъекта (таблица EBW_IfatcaSubject), или ошибка зануления по внешнему ключу
        /// </summary>
        public int? SubjectId { get; set; } // SubjectId

        /// <summary>
        /// TIN
        /// </summary>
        public string TinCode { get; set; } // TinCode

        /// <summary>
        /// Страна выдавшая TIN, из кодового слова СТР
        /// </summary>
        public string TinCountry { get; set; } // TinCountry

        /// <summary>
        /// Parent (many-to-one) B2NIfatcaSubject
        /// </summary>
        public virtual B2NIfatcaSubject B2NIfatcaSubject { get; set; } // FK_B2NIfatcaTin_B2NIfatcaSubject

        public B2NIfatcaTin()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
