/*
 * Wraps one Guid in a CSLA criteria object: the constructor loads it through LoadProperty and
 * WrntSubjectId only reads it back, so the value is fixed once the object is constructed.
 */
using System;
using Csla;
namespace DrasaVex.Domain.PrivatePerson.Criteria
{
	/// <summary>
    /// Критерий поиска физлиц по документу.
    /// </summary>
	public class PrPersFromWarrantSubject: CriteriaBase<PrPersFromWarrantSubject>
	{
		#region Свойства
        public static readonly PropertyInfo<System.Guid> WrntSubjectIdProperty = RegisterProperty<System.Guid>(c => c.WrntSubjectId);
        /// <summary>
        /// Получить идентификатор документа
        /// </summary>
        public Guid WrntSubjectId
        {
            get { return this.ReadProperty(WrntSubjectIdProperty); }
        }

		#endregion

		#region Конструкторы

        public PrPersFromWarrantSubject(System.Guid wrntSubjectId)
        {
            // LoadProperty sets the value directly, skipping CSLA rule and authorization checks.
            LoadProperty(WrntSubjectIdProperty, wrntSubjectId);
        }

		#endregion
    }
}
