/*
 * Carries an employer subject Id and a WarrantContoraType value as criteria for a data-portal
 * call. The constructor sets both through the public setters, which use LoadProperty and so run no
 * rules or authorization checks.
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
	public class DocSignCriteria : CriteriaBase<DocSignCriteria>
	{
		public static readonly PropertyInfo<Guid> EmployerSubjIdProperty = RegisterProperty<Guid>(c => c.EmployerSubjId);
		public Guid EmployerSubjId
		{
			get { return ReadProperty(EmployerSubjIdProperty); }
			set { LoadProperty(EmployerSubjIdProperty, value); }
		}
		/// <summary>
		/// WarrantContoraType is a plain int, and no range is enforced here, so any value passes
		/// through unchanged.
		/// </summary>
		public static readonly PropertyInfo<int> WarrantContoraTypeProperty = RegisterProperty<int>(c => c.WarrantContoraType);
		public int WarrantContoraType
		{
			get { return ReadProperty(WarrantContoraTypeProperty); }
			set { LoadProperty(WarrantContoraTypeProperty, value); }
		}

		#region Factory Methods

		/// <summary>
		/// Criteria object default constructor.
		/// </summary>
		public DocSignCriteria(Guid employerSubjId, int warrantContoraType)
		{
			EmployerSubjId = employerSubjId;
			WarrantContoraType = warrantContoraType;
		}

		#endregion
	}
}
