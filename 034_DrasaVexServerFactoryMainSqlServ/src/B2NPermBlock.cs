using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// Разрешения в разрезе блоков с 1 по 5
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NPermBlock
    {
        /// <summary>
        /// Код
        /// </summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Код роли
        /// </summary>
        public System.Guid? RoleId { get; set; } // RoleId

        /// <summary>
        /// Код типа блока: 1-ПоТипуДокументов,2-ПоМногоуровневомуВыборуТипаДокументов,3-ПоОбъектам
        /// </summary>
        public int? BlockType { get; set; } // BlockType

        /// <summary>
        /// Тип области в котором проверяются разрешения 0-основноый, 1- фиксированных, 2- фиксированных расширенных
        /// </summary>
        public int? AreaType { get; set; } // AreaType

        /// <summary>
        /// Порядок пречисления блоков
        /// </summary>
        public int? OrderNum { get; set; } // OrderNum

        /// <summary>
        /// Вспомогательный параметр для каждого блока
        /// </summary>
        public int? M1 { get; set; } // M1

        /// <summary>
        /// Параметр, зависящий от параметра типа блока
        /// </summary>
        public int? V1 { get; set; } // V1

        /// <summary>
        /// Вспомогательный параметр для каждого блока
        /// </summary>
        public int? M2 { get; set; } // M2

        /// <summary>
        /// Параметр, зависящий от параметра типа блока
        /// </summary>
        public int? V2 { get; set; } // V2

        /// <summary>
        /// Вспомогательный параметр для каждого блока
        /// </summary>
        public int? M3 { get; set; } // M3

        /// <summary>
        /// Параметр, зависящий от параметра типа блока
        /// </summary>
        public int? V3 { get; set; } // V3

        /// <summary>
        /// Вспомогательный параметр для каждого блока
        /// </summary>
        public int? M4 { get; set; } // M4

        /// <summary>
        /// Параметр, зависящий от параметра типа блока
        /// </summary>
        public int? V4 { get; set; } // V4

        /// <summary>
        /// Вспомогательный параметр для каждого блока
        /// </summary>
        public int? M5 { get; set; } // M5

        /// <summary>
        /// Параметр, зависящий от параметра типа блока
        /// </summary>
        public int? V5 { get; set; } // V5

        /// <summary>
        /// Reverse navigation
        /// </summary>
        /// <summary>
        /// Разрешения в блоке на тип документа
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPermMultiBlock> B2NPermMultiBlock { get; set; } // B2N_PermMultiBlock.FK_B2N_PermMultiBlock_B2N_PermBlock

        /// <summary>
        /// Разрешения в объектах
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NPermObject> B2NPermObject { get; set; } // B2N_PermObject.FK_B2N_PermObject_B2N_PermBlock

        /// <summary>
        /// Parent (many-to-one) B2NRole
        /// </summary>
        public virtual B2NRole B2NRole { get; set; } // FK_B2N_PermBlock_B2N_Role

        public B2NPermBlock()
        {
            B2NPermMultiBlock = new System.Collections.Generic.List<B2NPermMultiBlock>();
            B2NPermObject = new System.Collections.Generic.List<B2NPermObject>();
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
