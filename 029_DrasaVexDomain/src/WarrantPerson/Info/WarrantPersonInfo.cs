using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.WarrantPerson.Info
{
    /// <summary>
    /// Информация о лице
    /// </summary>
    [Serializable]
    public class WarrantPersonInfo : ReadOnlyBase<WarrantPersonInfo>
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(p => p.Id);

        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid Id
        {
            // GetProperty applies read authorization, unlike ReadProperty used by the commands;
            // values are only loaded by the server factory since these properties have no setters.
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Идентификатор Субъекта
        /// </summary>
        public static readonly PropertyInfo<Guid> SubjectIdProperty = RegisterProperty<Guid>(p => p.SubjectId);

        /// <summary>
        /// Идентификатор Субъекта
        /// </summary>
        public Guid SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
        }

        /// <summary>
        /// Полное наименование лица
        /// </summary>
        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(p => p.Name);

        /// <summary>
        /// Полное наименование лица
        /// </summary>
        public string Name
        {
            get { return GetProperty(NameProperty); }
        }

        /// <summary>
        /// ИНН
        /// </summary>
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(p => p.Inn);

        /// <summary>
        /// ИНН
        /// </summary>
        public string Inn
        {
            get { return GetProperty(InnProperty); }
        }

        /// <summary>
        /// КПП
        /// </summary>
        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(p => p.Kpp);

        /// <summary>
        /// КПП
        /// </summary>
        public string Kpp
        {
            get { return GetProperty(KppProperty); }
        }

        /// <summary>
        /// Тип субъекта
        /// </summary>
        public static readonly PropertyInfo<int> PersonTypeProperty = RegisterProperty<int>(p => p.PersonType);

        /// <summary>
        /// Тип субъекта
        /// </summary>
        public int PersonType
        {
            get { return GetProperty(PersonTypeProperty); }
        }

        /// <summary>
        /// Идентификатор активной доверенности представителя
        /// </summary>
        public static readonly PropertyInfo<Guid> ActiveWarrantIdProperty = RegisterProperty<Guid>(p => p.ActiveWarrantId);

        /// <summary>
        /// Идентификатор активной доверенности представителя
        /// </summary>
        public Guid ActiveWarrantId
        {
            // A Guid, not nullable, so a person with no active warrant can only show Guid.Empty
            // here if the factory loads nothing.
            get { return GetProperty(ActiveWarrantIdProperty); }
        }

        /// <summary>
        /// Регистрационный номер активной доверенности представителя
        /// </summary>
        public static readonly PropertyInfo<string> ActiveWarrantNameProperty = RegisterProperty<string>(p => p.ActiveWarrantName);

        /// <summary>
        /// Регистрационный номер активной доверенности представителя
        /// </summary>
        public string ActiveWarrantName
        {
            get { return GetProperty(ActiveWarrantNameProperty); }
        }

        /// <summary>
        /// Уникальный код активной доверенности представителя
        /// </summary>
        public static readonly PropertyInfo<string> ActiveWarantGuidProperty = RegisterProperty<string>(p => p.ActiveWarantGuid);

        /// <summary>
        /// Уникальный код активной доверенности представителя
        /// </summary>
        public string ActiveWarantGuid
        {
            // Declared as a string, separate from ActiveWarrantId; the private setter uses
            // LoadProperty, so it cannot be set from outside this class.
            get { return GetProperty(ActiveWarantGuidProperty); }
            private set { LoadProperty(ActiveWarantGuidProperty, value); }
        }

        /// <summary>
        /// Наименование должности лица
        /// </summary>
        public static readonly PropertyInfo<string> PositionNameProperty = RegisterProperty<string>(p => p.PositionName);

        /// <summary>
        /// Наименование должности лица
        /// </summary>
        public string PositionName
        {
            get { return GetProperty(PositionNameProperty); }
        }

        /// <summary>
        /// Идентификатор должности
        /// </summary>
        public static readonly PropertyInfo<Guid?> PositionIdProperty = RegisterProperty<Guid?>(p => p.PositionId);

        /// <summary>
        /// Идентификатор должности
        /// </summary>
        public Guid? PositionId
        {
            // Nullable, unlike Id and SubjectId; a person may come back with no position, and
            // PositionName may then also be empty.
            get { return GetProperty(PositionIdProperty); }
        }

        /// <summary>
        /// Идентификатор физлица
        /// </summary>
        public static readonly PropertyInfo<Guid?> PrivatePersonIdProperty = RegisterProperty<Guid?>(p => p.PrivatePersonId);

        /// <summary>
        /// Идентификатор физлица
        /// </summary>
        public Guid? PrivatePersonId
        {
            // Nullable, so a missing natural-person link stays null rather than Guid.Empty.
            get { return GetProperty(PrivatePersonIdProperty); }
        }

        /// <summary>
        /// Место работы
        /// </summary>
        public static readonly PropertyInfo<string> WorkPlaceProperty = RegisterProperty<string>(p => p.WorkPlace);

        /// <summary>
        /// Место работы
        /// </summary>
        public string WorkPlace
        {
            get { return GetProperty(WorkPlaceProperty); }
        }
    }
}
