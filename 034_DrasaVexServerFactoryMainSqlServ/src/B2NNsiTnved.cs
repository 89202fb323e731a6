using System.CodeDom.Compiler;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
// ReSharper disable PartialMethodWithSinglePart
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    /// <summary>
    /// B2N_NsiTNVED
    /// </summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NNsiTnved
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int Id { get; set; } // Id (Primary key)

        /// <summary>
        /// Тип «строки», справка:
        /// 0 - Не указан
        /// 1 - Группа товаров (раздел)
        /// 2 - Уточненное описание товаров
        /// 3 - Примечания и описания к разделу
        /// 4 - Подгруппа товаров
        /// 5 - Товар (уточненное описание товаров)
        /// 6 - Примечания и описания (к обычной группе или подгруппе)
        /// 7 - Примечания и описания к 101-й или 102-й группам
        /// 8 - Примечания и описания к 103-й, 104-й или 105-й группам
        /// 9 - Примечания и описания к 106-й, 107-й или 108-й группам
        /// 10 - Примечания и описания к 109-й или 110-й группам
        /// 11 - Группа товаров (доп. страница примечаний)
        /// </summary>
        public short RowType { get; set; } // RowType

        /// <summary>
        /// Код товара / код примечания (//Оба: Фактическое значение строки; // Если RowType = 0: Номер группы; /// Если RowType = 1: Номер группы. /// Если RowType = 2: Код товара. /// Если RowType = 3: Номер примечания. /// Если RowType = 4: Номер подгруппы ТН ВЭД. /// Если RowType = 5: Код товара. /// Если RowType = 6: Номер примечания. /// Если RowType = 7-11: Вспомогательное поле (не используется))
        /// </summary>
        public string Code { get; set; } // Code

        /// <summary>
        /// Описание товара / примечания (///Если RowType = 0: Всегда пустая строка;  //Иначе, если RowType = 1 или 11: Всегда пустая строка; //Иначе,если RowType = 2, 4 или 5: Описание товара; //Иначе, если RowType = 101 или 102: Пустая строка; //Иначе: Текст примечания).
        /// </summary>
        public string Name { get; set; } // Name

        /// <summary>
        /// Ссылка на группу (если RowType=0, то NULL). 
        /// </summary>
        public int? ParentId { get; set; } // ParentId

        /// <summary>
        /// Reverse navigation
        /// </summary>
        /// <summary>
        /// FK_B2N_NsiTNVED_Parent
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NNsiTnved> B2NNsiTnved2 { get; set; } // B2N_NsiTNVED.FK_B2N_NsiTNVED_Parent

        /// <summary>
        /// Parent (many-to-one) B2NNsiTnved
        /// </summary>
        public virtual B2NNsiTnved B2NNsiTnved1 { get; set; } // FK_B2N_NsiTNVED_Parent

        public B2NNsiTnved()
        {
            B2NNsiTnved2 = new System.Collections.Generic.List<B2NNsiTnved>();
            InitializePartial();
        }

        partial void InitializePartial();
    }
}
