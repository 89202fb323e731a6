using System;
using System.Collections.Generic;
using Csla;

namespace DrasaVex.Domain.NsiOkp.Info
{
    /// <summary>
    /// Корневая сущность, содержащая коллекцию всех информационных сущностей ОКП из НСИ.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiOkp.Info.NsiOkpInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NsiOkpInfo : ReadOnlyBase<NsiOkpInfo>
    {
        /// <summary>
        /// The list instance is returned directly, so a caller can add or remove items despite the
        /// read-only root.
        /// </summary>
        public static readonly PropertyInfo<List<Okp>> OkpProperty = RegisterProperty<List<Okp>>(c => c.Okp);
        /// <summary>
        /// Коллекция сущностей ОКП
        /// </summary>
        public List<Okp> Okp
        {
            get { return GetProperty(OkpProperty); }
        }
    }

    /// <summary>
    /// Класс Окп инфо
    /// </summary>
    [Serializable]
    public class Okp
    {
        /// <summary>
        /// Ключ
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// Код
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Родительский код
        /// </summary>
        public string ParentCode { get; set; }
        /// <summary>
        /// Контрольное число
        /// </summary>
        public short ControlNumber { get; set; }
        /// <summary>
        /// Признак использования внутри ДО (нет \ да = 1\0) 
        /// </summary>
        public short IsDown { get; set; }
        /// <summary>
        /// Код наименование
        /// </summary>
        public string CodeName { get; set; }
    }
}
