/*
 * Builds read-only lists of branch office info objects from the B2SqlDbContext tables through
 * CSLA's object factory. Both fetches load branch office rows with their parent and child subject
 * links and build each child through DataPortal.Fetch. They then finish the list with the same
 * unlock, add, relock and MarkOld sequence. The check-box fetch also flags each office that
 * another permission block of the same role already uses.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.BranchOffice.Info;
using DrasaVex.Domain.Security.BranchOffice.Criteria;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.BranchOffice.Info
{
	public class BranchOfficeInfoListFactory : ObjectFactory
	{
		[RunLocal]
		public BranchOfficeInfoList Fetch(SelectForCheckBoxCriteria criteria)
		{
			BranchOfficeInfoList result = new BranchOfficeInfoList();
			// The list is unlocked and its change events are muted while items are added. The
			// lines after the loop restore both, and MarkOld then marks the list as existing data
			// rather than new.
			SetIsReadOnly(result, false);
			result.RaiseListChangedEvents = false;
			{
				List<B2NBranchOffice> dbList = null;
				List<Guid> permBranchOfficeIds = null;

				using (DbContextManager<B2SqlDbContext> ctxMgr =
					DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
				{
					dbList = ctxMgr.DbContext.B2NBranchOffice
						.Include(b => b.B2NSubject_ParentId)
						.Include(b => b.B2NSubject_ChildId)
						.ToList();

					Int32 val = 4;
					// Collects object ids from the criteria role's permission blocks with block
					// type 4, leaving out the block being edited. An office used only by that
					// block is therefore not flagged.
					permBranchOfficeIds = 
						ctxMgr.DbContext.B2NPermObject.Include(o => o.B2NPermBlock)
							.Where(o =>
								o.B2NPermBlock.RoleId == criteria.RoleId &&
								o.B2NPermBlock.BlockType.Value == val &&
								o.PermBlockId != criteria.PermBlockId
							).Select(o => o.ObjectId.Value).ToList();
				}

				foreach (var dbItem in dbList)
				{
					BranchOfficeInfo obj = DataPortal.Fetch<BranchOfficeInfo>(dbItem);
					LoadProperty(obj, BranchOfficeInfo.IsUseInRoleProperty, 
						permBranchOfficeIds.Contains(obj.Id));
					result.Add(obj);
				}
			}
			result.RaiseListChangedEvents = true;
			SetIsReadOnly(result, true);
			MarkOld(result);
			return result;
		}

		[RunLocal]
		public BranchOfficeInfoList Fetch(ByPermBlockCriteria criteria)
		{
			BranchOfficeInfoList result = new BranchOfficeInfoList();
			SetIsReadOnly(result, false);
			result.RaiseListChangedEvents = false;
			{
				List<B2NBranchOffice> dbList = null;

				using (DbContextManager<B2SqlDbContext> ctxMgr =
					DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
				{
					dbList = ctxMgr.DbContext.B2NBranchOffice
						.Include(b => b.B2NSubject_ParentId)
						.Include(b => b.B2NSubject_ChildId)
						.Where(b => criteria.BranchOfficeIds.Contains(b.Id))
						.ToList();
				}

				foreach (var dbItem in dbList)
					result.Add(DataPortal.Fetch<BranchOfficeInfo>(dbItem));
			}
			result.RaiseListChangedEvents = true;
			SetIsReadOnly(result, true);
			MarkOld(result);
			return result;
		}
	}
}
