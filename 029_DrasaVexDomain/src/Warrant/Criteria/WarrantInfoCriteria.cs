using System;

using Csla;
using Csla.Serialization;

namespace DrasaVex.Domain.Warrant.Criteria
{
    /// <summary>
    /// Критерий. Получить информацию по доверенности
    /// </summary>
    [Serializable]
    public class WarrantInfoCriteria : CriteriaBase<WarrantInfoCriteria>
    {
        #region Свойства

        /// <summary>
        /// Идентификатор док - файла
        /// </summary>
        public static readonly PropertyInfo<System.Guid> RepresentIdProperty = RegisterProperty<System.Guid>(c => c.RepresentId);
        /// <summary>
        /// Идентификатор док - файла
        /// </summary>
        public System.Guid RepresentId
        {
            // Every property has a public setter, so a criteria object can be changed after
            // construction and before it is passed to a fetch.
            get { return ReadProperty(RepresentIdProperty); }
            set { LoadProperty(RepresentIdProperty, value); }
        }

        /// <summary>
        /// Идентификатор доверителя
        /// </summary>
        public static readonly PropertyInfo<System.Guid> SubjectIdProperty = RegisterProperty<System.Guid>(c => c.SubjectId);
        /// <summary>
        /// Идентификатор доверителя
        /// </summary>
        public System.Guid SubjectId
        {
            get { return ReadProperty(SubjectIdProperty); }
            set { LoadProperty(SubjectIdProperty, value); }
        }

        /// <summary>
        /// Только действующие доверенности
        /// </summary>
        public static readonly PropertyInfo<bool> IsActiveProperty = RegisterProperty<bool>(c => c.IsActive);
        /// <summary>
        /// Только действующая доверенность
        /// </summary>
        public bool IsActive
        {
            // When true, the fetch is meant to be limited to valid warrants only; false leaves
            // that filter off.
            get { return ReadProperty(IsActiveProperty); }
            set { LoadProperty(IsActiveProperty, value); }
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
            // Nullable, unlike SubjectId and RepresentId, so this is the one id filter a caller
            // can leave unset.
            get { return ReadProperty(EmployeeIdProperty); }
            set { LoadProperty(EmployeeIdProperty, value); }
        }

        /// <summary>
        /// Идентификатор получателя документов (из параметра доверенности)
        /// </summary>
        public static readonly PropertyInfo<int> DocFormReceiverProperty = RegisterProperty<int>(c => c.DocFormReceiver);
        /// <summary>
        /// Идентификатор получателя документов (из параметра доверенности)
        /// </summary>
        public int DocFormReceiver
        {
            // Plain int taken from a warrant parameter; the code attaches no range to it.
            get { return ReadProperty(DocFormReceiverProperty); }
            set { LoadProperty(DocFormReceiverProperty, value); }
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="representId">Идентификатор док - файла </param>
        /// <param name="subjectId">Идентификатор доверителя</param>
        /// <param name="isActive">Только действующие доверенности</param>
        /// <param name="employeeId">Идентификатор представляемого субъекта</param>
        /// <param name="docFormReceiver">Идентификатор получателя документов (из параметра доверенности)</param>
        public WarrantInfoCriteria(System.Guid representId, System.Guid subjectId, bool isActive, System.Guid? employeeId, int docFormReceiver)
        {
            // Goes through the public setters rather than LoadProperty, unlike the other classes
            // here; with the plain ReadProperty and LoadProperty accessors shown, the stored
            // values are the same.
            RepresentId = representId;
            SubjectId = subjectId;
            IsActive = isActive;
            EmployeeId = employeeId;
            DocFormReceiver = docFormReceiver;
        }
        #endregion
    }
}
