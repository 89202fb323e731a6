/*
 * Builds a read-only branch office summary for the subject that plays the child role in a branch
 * link. It looks up that branch row through Entity Framework, together with the child subject, and
 * copies its keys and the child's Kpp. The head legal person is loaded by a separate data portal
 * fetch keyed on the parent subject id.
 */
using DrasaVex.Domain.BranchOffice.Info;
using Csla.Server;
using Csla;
using System.Linq;
using Csla.Data.EF6;
using System.Data.Entity;
using System;
using DrasaVex.Domain.LegalPerson.Criteria;

namespace DrasaVex.Server.Factory.Main.SqlServer.BranchOffice.Info
{
	public class BranchOfficeInfoFactory : ObjectFactory
	{
		[Csla.RunLocal()]
		public BranchOfficeInfo Fetch(Guid subjectId)
		{
			var obj = new BranchOfficeInfo();
			// LoadProperty needs the object writable, and it is made read-only again before
			// returning whether or not a row matched.
			SetIsReadOnly(obj, false);
			B2NBranchOffice branch;
			using (var d = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				branch = d.DbContext.B2NBranchOffice.Include(b => b.B2NSubject_ChildId).FirstOrDefault(a => a.ChildId == subjectId);
			}
			// When no branch has this child subject, an object with default property values is
			// returned rather than null.
			if (branch != null)
			{
				LoadProperty(obj, BranchOfficeInfo.IdProperty, branch.Id);
				LoadProperty(obj, BranchOfficeInfo.ParentIdProperty, branch.ParentId);
				LoadProperty(obj, BranchOfficeInfo.ChildIdProperty, branch.ChildId);
				LoadProperty(obj, BranchOfficeInfo.KppProperty, branch.B2NSubject_ChildId.Kpp);
				// This fetch runs after the context is disposed and uses the parent subject id, so
				// HeadLp describes the head organisation, not the branch.
				LoadProperty(obj, BranchOfficeInfo.HeadLpProperty, DataPortal.Fetch<Domain.LegalPerson.Info.LegalPersonInfo>(new LegalPersonBySubjectID(branch.ParentId)));

			}
			SetIsReadOnly(obj, true);
			return obj;
		}

	}
}
