/*
 * Serializable CSLA criteria holding a single Guid, loaded once by the constructor and exposed
 * read-only as Id.
 */
using System;
using Csla;

namespace DrasaVex.Domain.Envoy.Criteria
{
	[Serializable]
	public class EnvoyByIdCriteria : CriteriaBase<EnvoyByIdCriteria>
	{
		public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
		public Guid Id
		{
			get { return ReadProperty(IdProperty); }
		}

		public EnvoyByIdCriteria(Guid principalId)
		{
			LoadProperty(IdProperty, principalId);
		}
	}
}
