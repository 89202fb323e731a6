/*
 * Editable CSLA business object that groups a required Id, optional subject, principal,
 * certificate and employee Guids, a ShowInBranches flag and a nested SubjectEdit. Each property is
 * registered once as a static PropertyInfo and read or written through GetProperty and
 * SetProperty, so assignments pass through CSLA change tracking and rules. Loading is performed by
 * the server factory named in the ObjectFactory attribute.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Subject.Edit;

namespace DrasaVex.Domain.Envoy.Edit
{
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Envoy.Edit.EnvoyEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class EnvoyEdit : BusinessBase<EnvoyEdit>
	{
		public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
		public Guid Id
		{
			get { return GetProperty(IdProperty); }
			set { SetProperty(IdProperty, value); }
		}

		/// <summary>
		/// Nullable Guids let the object exist with no subject, principal, certificate or employee
		/// set, while Id stays a non-nullable Guid.
		/// </summary>
		public static readonly PropertyInfo<Guid?> SubjectIdProperty = RegisterProperty<Guid?>(c => c.SubjectId);
		public Guid? SubjectId
		{
			get { return GetProperty(SubjectIdProperty); }
			set { SetProperty(SubjectIdProperty, value); }
		}

		public static readonly PropertyInfo<Guid?> PrincipalIdProperty = RegisterProperty<Guid?>(c => c.PrincipalId);
		public Guid? PrincipalId
		{
			get { return GetProperty(PrincipalIdProperty); }
			set { SetProperty(PrincipalIdProperty, value); }
		}

		public static readonly PropertyInfo<Guid?> EnvoyCertIdProperty = RegisterProperty<Guid?>(c => c.EnvoyCertId);
		public Guid? EnvoyCertId
		{
			get { return GetProperty(EnvoyCertIdProperty); }
			set { SetProperty(EnvoyCertIdProperty, value); }
		}

		public static readonly PropertyInfo<bool> ShowInBranchesProperty = RegisterProperty<bool>(c => c.ShowInBranches);
		public bool ShowInBranches
		{
			get { return GetProperty(ShowInBranchesProperty); }
			set { SetProperty(ShowInBranchesProperty, value); }
		}

		/// <summary>
		/// Holds a whole SubjectEdit next to SubjectId, and none of the shown setters keep the two
		/// in step.
		/// </summary>
		public static readonly PropertyInfo<SubjectEdit> SubjectProperty = RegisterProperty<SubjectEdit>(c => c.Subject);
		public SubjectEdit Subject
		{
			get { return GetProperty(SubjectProperty); }
			set { SetProperty(SubjectProperty, value); }
		}


		public static readonly PropertyInfo<Guid?> EmployeeIdProperty = RegisterProperty<Guid?>(c => c.EmployeeId);
		public Guid? EmployeeId
		{
			get { return GetProperty(EmployeeIdProperty); }
			set { SetProperty(EmployeeIdProperty, value); }
		}

		/// <summary>
		/// Passes the bare Guid as the fetch criteria, not an EnvoyByIdCriteria, so the factory
		/// needs a fetch method that accepts a Guid.
		/// </summary>
		public static EnvoyEdit Get(Guid id)
		{
			return DataPortal.Fetch<EnvoyEdit>(id);
		}
	}
}
