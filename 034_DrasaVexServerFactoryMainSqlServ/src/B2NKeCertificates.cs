using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// EBW_KeCertificates
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NKeCertificates
    {
        /// <summary>
        /// Id
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Владелец
        /// </summary>
        public string Owner { get; set; } // Owner

        /// <summary>
        /// Дата начала действия
        /// </summary>
        public System.DateTime? DateFrom { get; set; } // DateFrom

        /// <summary>
        /// Дата окончания действия
        /// </summary>
        public System.DateTime? DateTo { get; set; } // DateTo

        /// <summary>
        /// ФИО
        /// </summary>
        public string Fio { get; set; } // Fio

        /// <summary>
        /// Серийный номер
        /// </summary>
        public string Sn { get; set; } // Sn

        /// <summary>
        /// ИНН ЮЛ
        /// </summary>
        public string UlInn { get; set; } // UlInn

        /// <summary>
        /// Выдавший сертификат
        /// </summary>
        public string Issuer { get; set; } // Issuer

        /// <summary>
        /// Тип сервера
        /// </summary>
        public short? ServerType { get; set; } // ServerType
        public B2NKeCertificates()
        {
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
