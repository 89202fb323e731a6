/*
 * Holds a legal-entity subject Id, a head-of-organization flag and a position string as criteria
 * for a data-portal call. All three are loaded once in the constructor and exposed through getters
 * only, so the object cannot change after it is built.
 */
using System;

using Csla;
using Csla.Serialization;

using DrasaVex.Domain.PrivatePerson.Edit;
namespace DrasaVex.Domain.Employee.Criteria
{
	/// <summary>
	/// Criteria by Employee.
	/// </summary>
	[Serializable]
	public class SpecialEmployeeCriteria : CriteriaBase<SpecialEmployeeCriteria>
	{
		/// <summary>
		/// Id юр лица
		/// </summary>
		public static readonly PropertyInfo<Guid> SubjectIdProperty = RegisterProperty<Guid>(c => c.SubjectId);
		/// <summary>
		/// Id юр лица
		/// </summary>
		public Guid SubjectId
		{
			// There is no setter, so the value comes only from the constructor's LoadProperty
			// call.
			get { return ReadProperty(SubjectIdProperty); }
		}
		/// <summary>
		/// Признак что руководитель организации
		/// </summary>
		public static readonly PropertyInfo<bool> IsHeadProperty = RegisterProperty<bool>(c => c.IsHead);
		/// <summary>
		/// Признак что руководитель организации
		/// </summary>
		public bool IsHead
		{
			get { return ReadProperty(IsHeadProperty); }
		}

		/// <summary>
		/// Должность
		/// </summary>
		public static readonly PropertyInfo<string> PositionProperty = RegisterProperty<string>(c => c.Position);
		/// <summary>
		/// Должность
		/// </summary>
		public string Position
		{
			// Position is stored exactly as passed, null or empty included, because nothing here
			// validates it.
			get { return ReadProperty(PositionProperty); }
		}

		#region Factory Methods

		/// <summary>
		/// Criteria object default constructor.
		/// </summary>
		/// <param name="subjectId"> ID юр лица</param>
		/// <param name="isHead"> признак является ли сотрудник руководителем организации</param>
		/// <param name="position"> должность</param>
		public SpecialEmployeeCriteria(Guid subjectId, Boolean isHead, string position)
		{
			// LoadProperty is needed because the properties have no setters, and it skips
			// authorization and business rules.
			LoadProperty(SubjectIdProperty, subjectId);
			LoadProperty(IsHeadProperty, isHead);
			LoadProperty(PositionProperty, position);
		}

		#endregion
	}
}
