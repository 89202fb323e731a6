using System.Collections.Generic;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Main.PrintDoc.Containers
{
    /// <summary>
    /// Контейнер, предназначенный для представления
    /// родительских записей и их дочерних записей,
    /// например [Подстрока(281)] к [Раздел7] или [ВычислСумНал(72)] к
    /// [СумНал]
    /// Дочерние записи могут быть одной записью,
    /// так и целым списком записей, например [Сотрудники(904]
    /// </summary>
    public class BigDataContainer
    {
        /// <summary>
        /// Идентификатор записи
        /// Для записей Подстроки и Сотрудники - это порядковый номер
        /// в DBF файле
        /// </summary>
        public int Id
        {
            // For sub-row and employee records this holds the record's ordinal position in the DBF
            // file, as the summary states. It is not a database key.
            get;
            set;
        }
        /// <summary>
        /// Список ячеек
        /// </summary>
        public List<B2BgCell> Cells
        {
            // The property has no initializer, so Cells is null until a list is assigned. A
            // container created with new therefore has no cells list, and code that reads it must
            // check for null.
            get;
            set;
        }
        /// <summary>
        /// The type is nullable, so a container may have no parent cell at all. Null here is a
        /// separate state from any numeric Id.
        /// </summary>
        public long?  ParentCellId
        {
            get;
            set;
        }
 
    }
}
