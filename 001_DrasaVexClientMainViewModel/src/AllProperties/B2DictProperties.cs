using System;

namespace DrasaVex.Client.Main.ViewModel.AllProperties
{
    /// <summary>
    /// Serializable so that copies of a control keep their dictionary settings when the owning
    /// control is serialized.
    /// </summary>
    [Serializable]
    public class B2DictProperties
    {
        public string Id { get; set; }

        public string DictionaryKey { get; set; }

        public string DictionarySet { get; set; }

        public bool DictionaryInput { get; set; }

        public short? NumCol { get; set; }

        public string DictionaryPreview { get; set; }

        /// <summary>
        /// Возможность чистки набора полей в случае невалидного ввода
        /// </summary>
        public bool DictionarySetDel { get; set; }

        /// <summary>
        /// Динамический фильтр для полей внутри записи справочника.
        /// Для передачи динамических фильтров для справочников при вызове из нового бланка.
        /// Например: Для фильтрации в списке валют по графе 0 и 3 в формате код типа "0=RUB,3=USD"
        /// </summary>
        public string DictFilter { get; set; }

        /// <summary>
        /// Клонирует объект типа B2DictProperties
        /// </summary>
        /// <returns>B2DictProperties - новый объект, который содержит данные скопированные из исходного объекта </returns>
        public B2DictProperties Clone()
        {
            // Shallow copy. All fields are strings, bools or a nullable short, so the copy shares
            // no mutable state with the source.
            return (B2DictProperties)MemberwiseClone();
        }
    }
}
