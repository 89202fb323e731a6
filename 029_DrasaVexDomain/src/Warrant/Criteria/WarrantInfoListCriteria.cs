using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;
using System;

namespace DrasaVex.Domain.Warrant.Criteria
{
    /// <summary>
    /// Критерий. Получить информацию по списку доверенностей
    /// </summary>
    [Serializable]
    public class WarrantInfoListCriteria : CriteriaBase<WarrantInfoListCriteria>
    {
        #region Свойства

        /// <summary>
        /// Идентификатор представителя
        /// </summary>
        public static readonly PropertyInfo<System.Guid> SubjectIdProperty = RegisterProperty<System.Guid>(c => c.SubjectId);
        /// <summary>
        /// Идентификатор представителя
        /// </summary>
        public System.Guid SubjectId
        {
            // SubjectId and OriginSubjectId are both non-nullable Guids, so a caller cannot leave
            // either unset; only EmployeeId can be null.
            get { return ReadProperty(SubjectIdProperty); }
            set { LoadProperty(SubjectIdProperty, value); }
        }

        /// <summary>
        /// Идентификатор доверителя
        /// </summary>
        public static readonly PropertyInfo<System.Guid> OriginSubjectIdProperty = RegisterProperty<System.Guid>(c => c.OriginSubjectId);
        /// <summary>
        /// Идентификатор доверителя
        /// </summary>
        public System.Guid OriginSubjectId
        {
            // Kept apart from SubjectId so the list can be narrowed to one specific principal as
            // well as the representative.
            get { return ReadProperty(OriginSubjectIdProperty); }
            set { LoadProperty(OriginSubjectIdProperty, value); }
        }

        /// <summary>
        /// Идентификатор представляемого субъекта
        /// </summary>
        public static readonly PropertyInfo<System.Guid?> EmployeeIdProperty = RegisterProperty<System.Guid?>(c => c.EmployeeId);
        /// <summary>
        /// Идентификатор представляемого субъекта
        /// </summary>
        public System.Guid? EmployeeId
        {
            get { return ReadProperty(EmployeeIdProperty); }
            set { LoadProperty(EmployeeIdProperty, value); }
        }

        /// <summary>
        /// Тип получателя контоуры для присоединяемых доверенностей
        /// </summary>
        public static readonly PropertyInfo<WarrantContoraType> ContoraTypeProperty = RegisterProperty<WarrantContoraType>(c => c.ContoraType);
        /// <summary>
        /// Тип получателя контоуры для присоединяемых доверенностей
        /// </summary>
        public WarrantContoraType ContoraType
        {
            // The same enum that MakeActiveWarrantCommand takes, so a value taken from this
            // criteria can be passed to it without a cast.
            get { return ReadProperty(ContoraTypeProperty); }
            set { LoadProperty(ContoraTypeProperty, value); }
        }
        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        public WarrantInfoListCriteria(System.Guid subjectId, System.Guid originSubjectId, System.Guid? employeeId, WarrantContoraType cType)
        {
            // LoadProperty is used here, while the sibling WarrantInfoCriteria assigns through its
            // setters; the values end up the same either way.
            LoadProperty(SubjectIdProperty, subjectId);
            LoadProperty(OriginSubjectIdProperty, originSubjectId);
            LoadProperty(EmployeeIdProperty, employeeId);
            LoadProperty(ContoraTypeProperty, cType);
        }
        #endregion
    }
}
