using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Адресные объекты из КЛАДР
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NKladrObjects
    {
        /// <summary>
        /// Номер записи
        /// </summary>
        public int Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Наименование объекта
        /// </summary>
        public string ObjectName { get; set; } // ObjectName

        /// <summary>
        /// Код (ID) типа объекта (КЛАДР)
        /// </summary>
        public short? AbbrevId { get; set; } // AbbrevId

        /// <summary>
        /// Код уровня адресного объекта
        /// </summary>
        public byte? Level { get; set; } // Level

        /// <summary>
        /// Код родительского адресного объекта
        /// </summary>
        public int? ParentId { get; set; } // ParentId

        /// <summary>
        /// Поч. индекс
        /// </summary>
        public string PostIndex { get; set; } // PostIndex

        /// <summary>
        /// Код ИФНС
        /// </summary>
        public string GniNum { get; set; } // GniNum

        /// <summary>
        /// Код объекта по ОКАТО (информация об указанных кодах предоставлена разработчику Классификатора ОКАТО)
        /// </summary>
        public string Okato { get; set; } // Okato

        /// <summary>
        /// Reverse navigation
        /// </summary>
        /// <summary>
        /// FK_B2N_KladrObjects_Parent
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NKladrObjects> B2NKladrObjects2 { get; set; } // B2N_KladrObjects.FK_B2N_KladrObjects_Parent

        /// <summary>
        /// Parent (many-to-one) B2NKladrAbbrevs
        /// </summary>
        public virtual B2NKladrAbbrevs B2NKladrAbbrevs { get; set; } // FK_B2N_KladrObjects_KladrAbbrevs

        /// <summary>
        /// Parent (many-to-one) B2NKladrObjects
        /// </summary>
        public virtual B2NKladrObjects B2NKladrObjects1 { get; set; } // FK_B2N_KladrObjects_Parent

        public B2NKladrObjects()
        {
            B2NKladrObjects2 = new System.Collections.Generic.List<B2NKladrObjects>();
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
