using System;
using System.Collections.Generic;
using Csla;

namespace DrasaVex.Domain.NsiTnved.Info
{
    /// <summary>
    /// Корневая сущность, содержащая коллекцию всех информационных сущностей ТНВЭД из НСИ.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiTnved.Info.NsiTnvedInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NsiTnvedInfo : ReadOnlyBase<NsiTnvedInfo>
    {
        /// <summary>
        /// Holds the whole classifier as one plain List inside a single root object rather than a
        /// list of business objects.
        /// </summary>
        public static readonly PropertyInfo<List<Tnved>> TnvedProperty = RegisterProperty<List<Tnved>>(c => c.Tnved);
        /// <summary>
        /// Коллекция сущностей ТНВЭД
        /// </summary>
        public List<Tnved> Tnved
        {
            get { return GetProperty(TnvedProperty); }
        }

        /// <summary>
        /// Получить все группы
        /// </summary>
        /// <returns>Вся сущность</returns>
        public static NsiTnvedInfo GetAllTnved()
        {
            // Loads the entire classifier in a single fetch, so the result can be large.
            return DataPortal.Fetch<NsiTnvedInfo>();
        }
    }

    /// <summary>
    /// Класс ТНВэД
    /// </summary>
    [Serializable]
    public class Tnved
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Идентификатор группы
        /// </summary>
        public int ParentId { get; set; }
        /// <summary>
        /// Тип записи RowType (1 - группа, 2 - субпозиция, 3 - товар)
        /// </summary>
        public Int16 RowType { get; set; }
        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Наименование
        /// </summary>
        public string Name { get; set; }
    }
}
