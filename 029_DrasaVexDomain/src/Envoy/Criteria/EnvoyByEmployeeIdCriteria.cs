/*
 * Serializable CSLA criteria carrying one employee Guid, set only by the constructor through
 * LoadProperty and read-only afterwards.
 */
using System;
using Csla;

namespace DrasaVex.Domain.Envoy.Criteria
{
	[Serializable]
	public class EnvoyByEmployeeIdCriteria : CriteriaBase<EnvoyByEmployeeIdCriteria>
	{
		public static readonly PropertyInfo<Guid> EmployeeIdProperty = RegisterProperty<Guid>(c => c.EmployeeId);
		public Guid EmployeeId
		{
			get { return ReadProperty(EmployeeIdProperty); }
		}

		public EnvoyByEmployeeIdCriteria(Guid employeeId)
		{
			LoadProperty(EmployeeIdProperty, employeeId);
		}
	}
}
