using System;
using System.Collections.Generic;
using Csla;

namespace DrasaVex.Domain.NsiOkpd2.Info
{
    /// <summary>
    /// Корневая сущность, содержащая коллекцию всех информационных сущностей ОКПД_2 из НСИ.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiOkpd2.Info.NsiOkpd2InfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NsiOkpd2Info : ReadOnlyBase<NsiOkpd2Info>
    {
        /// <summary>
        /// The whole classifier is held as one plain List, not a CSLA child list, so edits to it
        /// are not tracked by the business object.
        /// </summary>
        public static readonly PropertyInfo<List<Okpd2>> Okpd2Property = RegisterProperty<List<Okpd2>>(c => c.Okpd2);
        /// <summary>
        /// Коллекция сущностей ОКПД_2
        /// </summary>
        public List<Okpd2> Okpd2
        {
            get { return GetProperty(Okpd2Property); }
        }
    }

    /// <summary>
    /// Класс Окпд_2 инфо
    /// </summary>
    [Serializable]
    public class Okpd2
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
        /// Признак использования внутри ДО (нет \ да = 1\0) 
        /// </summary>
        public short IsDown { get; set; }
        /// <summary>
        /// Код наименование
        /// </summary>
        public string CodeName { get; set; }
    }
}
