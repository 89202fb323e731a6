/*
 * Loads, saves and deletes all permission blocks of one role as a list. Each item is passed to the
 * single-block factory, either through the data portal or by calling it directly.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.Security.PermBlock.Edit
{
	using System;
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.Linq;
	using Csla;
	using Csla.Data.EF6;
	using Csla.Server;
	using DrasaVex.Domain.Security.PermBlock.Edit;

	/// <summary>
	/// Фабрика для списка связанных полномочиями блоков роли
	/// </summary>
	public class PermBlockEditListFactory : ObjectFactory
	{
		[RunLocal]
		public PermBlockEditList Fetch(Guid roleId)
		{
			var result = new PermBlockEditList();
			result.RaiseListChangedEvents = false;
			
			List<B2NPermBlock> db = null;
			using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				db = man.DbContext.B2NPermBlock
					.Include(b => b.B2NRole)
					.Include(b => b.B2NPermMultiBlock)
					.Include(b => b.B2NPermObject)
					.Where(b => b.RoleId == roleId)
					.OrderByDescending(b => b.OrderNum)
					.ToList();
			}

			foreach (var o in db)
			{
				var child = DataPortal.Fetch<PermBlockEdit>(o);
				MarkAsChild(child);
				result.Add(child);
			}
			
			result.RaiseListChangedEvents = true;
			MarkOld(result);
			return result;
		}


		[RunLocal]
		public PermBlockEditList Update(PermBlockEditList list)
		{
			list.RaiseListChangedEvents = false;
			// Deleted items are handled first. The deleted list is then cleared so a later save
			// does not delete them again. Each remaining item is inserted, updated or left alone
			// according to its own state.
			foreach (var dm in GetDeletedList<PermBlockEdit>(list))
			{
				UpdateItem(dm);
			}
			GetDeletedList<PermBlockEdit>(list).Clear();

			foreach (var dm in list)
			{
				UpdateItem(dm);
			}

			list.RaiseListChangedEvents = true;
			return list;
		}

		private void UpdateItem(PermBlockEdit obj)
		{
			var ins = new PermBlockEditFactory();
			ins.Update(obj);
		}

		[RunLocal]
		public void Delete(Guid roleId)
		{
			using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				var list = man.DbContext.B2NPermBlock
					.Where(b => b.RoleId == roleId)
					.ToList();
				foreach (var b2NPermBlock in list)
				{
					DataPortal.Delete<PermBlockEdit>(b2NPermBlock.Id);
				}

				// Each block delete runs nested inside this manager and does not commit by itself,
				// so this outermost scope commits all removals at once.
				if (man.RefCount == 1)
				{
					man.DbContext.SaveChanges();
				}
			}		
		}
	}
}
