using System;
using Csla;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.ReportForms.Info {
    /// <summary>
    /// Реализация бизнес-объекта "Информация о типах декларации" (WF_VDoc_Type) только для чтения
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.ReportFormsInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportFormsInfo : ReadOnlyBase<ReportFormsInfo>, IDummable {
        #region Поля

        /// <summary>
        /// Порядковый номер
        /// </summary>
        public static readonly PropertyInfo<Int32> propIndex = RegisterProperty<Int32>(p => p.Index, "Порядковый номер");

        /// <summary>
        /// GUID
        /// </summary>
        public static readonly PropertyInfo<Guid> propId = RegisterProperty<Guid>(p => p.Id, "GUID");

        /// <summary>
        /// Описание типа
        /// </summary>
        public static readonly PropertyInfo<String> propDescription = RegisterProperty<String>(p => p.Description, "Описание типа");

        /// <summary>
        /// Системное наименование типа
        /// </summary>
        public static readonly PropertyInfo<String> propTypeName = RegisterProperty<String>(p => p.TypeName, "Системное наименование типа");

        /// <summary>
        /// Наименование типа
        /// </summary>
        public static readonly PropertyInfo<String> propRegularName = RegisterProperty<String>(p => p.RegularName, "Наименование типа");

        /// <summary>
        /// КНД
        /// </summary>
        public static readonly PropertyInfo<String> propKND = RegisterProperty<String>(p => p.KND, "КНД");

        /// <summary>
        /// Начало действия
        /// </summary>
        public static readonly PropertyInfo<DateTime> propBeginDate = RegisterProperty<DateTime>(p => p.BeginDate, "Начало действия");

        /// <summary>
        /// Окончание действия
        /// </summary>
        public static readonly PropertyInfo<DateTime?> propEndDate = RegisterProperty<DateTime?>(p => p.EndDate, "Окончание действия");

        /// <summary>
        /// Срок действия
        /// </summary>
        public static readonly PropertyInfo<String> propTerm = RegisterProperty<String>(p => p.Term, "Срок действия");
        #endregion
        #region Конструкторы

        /// <summary>
        /// Внутренний конструктор для создания объекта
        /// </summary>
        /// <param name="aId">ID записи</param>
        /// <param name="aDesc">Описание типа</param>
        /// <param name="aDocTypeName">Системное наименование типа</param>
        public ReportFormsInfo(Guid aId, String aRegName, String aKND, String aDesc, String aDocTypeName, DateTime? aBeginDate, DateTime? aEndDate)
            : this(aId, aRegName, aKND, aDesc, aDocTypeName) {
                // A null aBeginDate is loaded into a DateTime property, so what BeginDate returns
                // then depends on how CSLA converts the null; callers should pass a begin date.
                LoadProperty(propBeginDate, aBeginDate);
            LoadProperty(propEndDate, aEndDate);
        }

        /// <summary>
        /// Внутренний конструктор для создания объекта
        /// </summary>
        /// <param name="aId">ID записи</param>
        /// <param name="aDesc">Описание типа</param>
        /// <param name="aDocTypeName">Системное наименование типа</param>            
        public ReportFormsInfo(Guid aId, String aRegName, String aKND, String aDesc = "", String aDocTypeName = "") {
            // This constructor sets neither date, so BeginDate stays at its default and Term then
            // starts with that default date.
            LoadProperty(propId, aId);
            LoadProperty(propRegularName, aRegName);            
            LoadProperty(propKND, aKND);
            LoadProperty(propDescription, aDesc);
            LoadProperty(propTypeName, aDocTypeName);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public ReportFormsInfo() { }
        #endregion

        #region Свойства

        /// <summary>
        /// Порядковый номер
        /// </summary>
        public Int32 Index {
            get { return GetProperty(propIndex); }
            // Index is writable on an otherwise read-only object, and its setter uses
            // LoadProperty, so assigning it runs no authorization or rules.
            set { LoadProperty(propIndex, value); }
        }

        #region IDummable

        /// <summary>
        /// Dummy is a plain field, not a registered CSLA property, so it is not among the managed
        /// values this object loads and reads.
        /// </summary>
        private Boolean _dummy;

        /// <summary>
        /// Признак пустой записи
        /// </summary>
        public Boolean Dummy {
            get { return _dummy; }
            set {
                // Returning early on an unchanged value keeps onChangeDummy from firing when the
                // flag is assigned the value it already has.
                if (_dummy == value)
                    return;
                _dummy = value;
                // The handler is a public field that anyone can replace, so it is read once and
                // invoked only when set; it receives this record.
                if (onChangeDummy != null)
                    onChangeDummy(this);
            }
        }
        public onChangeField onChangeDummy;
        #endregion

        /// <summary>
        /// Имя для сортировки
        /// </summary>
        public String SortingName {
            // Sorting goes by the display name RegularName, not by KND or TypeName.
            get { return RegularName; }
        }
        
        /// <summary>
        /// GUID
        /// </summary>
        public Guid Id {
            get { return GetProperty(propId); }
        }

        /// <summary>
        /// Описание типа
        /// </summary>
        public String Description {
            get { return GetProperty(propDescription); }
        }

        /// <summary>
        /// Системное наименование типа
        /// </summary>
        public String TypeName {
            get { return GetProperty(propTypeName); }
        }

        /// <summary>
        /// Наименование типа
        /// </summary>
        public String RegularName {
            get { return GetProperty(propRegularName); }
        }

        /// <summary>
        /// КНД
        /// </summary>
        public String KND {
            get { return GetProperty(propKND); }
        }
        /// <summary>
        /// Начало действия
        /// </summary>
        public DateTime BeginDate {
            get { return GetProperty(propBeginDate); }
        }
        /// <summary>
        /// Окончание действия
        /// </summary>
        public DateTime? EndDate {
            get { return GetProperty(propEndDate); }
        }
        /// <summary>
        /// Срок действия
        /// </summary>
        public String Term {
            // Term is worked out on every read from the dates, not stored, even though propTerm is
            // registered.
            get { return getTerm(); }
        }
        private String getTerm() {
            // Appends " по <date>" only when EndDate has a value, so an open-ended form reads just
            // "с <date>". Both dates use the current culture's short date format, e.g. 01.01.2020
            // and 31.12.2020 give "с 01.01.2020 по 31.12.2020" under a Russian culture.
            return "с " + this.BeginDate.ToShortDateString() + (this.EndDate.HasValue ? " по " + this.EndDate.Value.Date.ToShortDateString():String.Empty);
        }
        #endregion
    }
    /// <summary>
    /// Реализация объекта "Список информаций о типах декларации" (WF_VDoc_Type). 
    /// </summary>            
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.ReportFormsInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ReportFormsInfoList : ReadOnlyListBase<ReportFormsInfoList, ReportFormsInfo> {

        /// <summary>
        /// Получение списка ReportFormsInfoList по фильтру
        /// </summary>
        /// <param name="filter">Фильтр</param>
        /// <returns>Список информаций о типах декларации</returns>
        public static ReportFormsInfoList GetReadOnlyList(String filter) {
            // The fetch goes to the server-side factory named in ObjectFactory. This code does not
            // set how the filter string is read.
            return DataPortal.Fetch<ReportFormsInfoList>(filter);
        }
        /// <summary>
        /// Получение списка всех ReportFormsInfoList
        /// </summary>
        /// <returns>Список ReportFormsInfoList</returns>
        public static ReportFormsInfoList GetAll() {
            // The parameterless fetch returns every record the factory loads, with no filtering
            // here.
            return DataPortal.Fetch<ReportFormsInfoList>();
        }
    }
}
