/*
 * Loads and saves the permission blocks of one role as an editable child list. Fetch materializes
 * the role's B2NPermBlock rows, with their role, multi-blocks and permission objects, and turns
 * each row into a child PermBlockEdit through the data portal. Update hands the deleted items and
 * then the remaining items to PermBlockEditFactory one at a time. Delete removes each of a role's
 * blocks through the data portal inside one shared context and saves only when it owns that
 * context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using DrasaVex.Domain.Security.PermBlock.Edit;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.PermBlock.Info;
using DrasaVex.Domain.Security.PermObject.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.PermBlock.Edit
{
	/// <summary>
	/// Набор доступных функциональных блоков <see cref="PermBlockEditList"/> (factory).<br/>
	/// Collection of permission blocks for functional block settings
	/// </summary>
	public class PermBlockEditListFactory : Csla.Server.ObjectFactory
	{

		#region Factory Methods

		/// <summary>
		/// Collection of permission blocks factory fetch method
		/// </summary>
		[RunLocal]
		public PermBlockEditList Fetch(Guid roleId)
		{
			var result = new PermBlockEditList();
			// List-changed events stay off while the list is filled and are turned back on just
			// before returning, so bindings get no event per added item.
			result.RaiseListChangedEvents = false;

			List<B2NPermBlock> records = null;

			// The manager is fetched by name, so a call made while an outer manager with that name
			// is open reuses its context.
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				// ToList runs the query while the context is still open, so the included
				// navigations are already loaded when the items are built after disposal; blocks
				// come with the highest OrderNum first.
				records =
					ctx.DbContext.B2NPermBlock
						.Include(b => b.B2NRole)
						.Include(b => b.B2NPermMultiBlock)
						.Include(b => b.B2NPermObject)
							.Where(b => b.RoleId == roleId)
						.OrderByDescending(b => b.OrderNum)
						.ToList();
			}

			foreach (var record in records)
			{
				// Each entity goes through the data portal to build a PermBlockEdit and is then
				// marked as a child, so it is saved as part of this list and not on its own.
				var dtoRecord = DataPortal.Fetch<PermBlockEdit>(record);
				MarkAsChild(dtoRecord);
				result.Add(dtoRecord);
			}

			result.RaiseListChangedEvents = true;
			// Marking the filled list old makes a later save treat it as existing data rather than
			// a new insert.
			MarkOld(result);
			return result;
		}

		/// <summary>
		/// Collection of permission blocks factory update method
		/// </summary>
		[RunLocal]
		public PermBlockEditList Update(PermBlockEditList list)
		{
            list.RaiseListChangedEvents = false;
            // Deleted items are sent first and the deleted list is then cleared, so a second save
            // does not send the same deletions again.
            foreach (PermBlockEdit objEdit in GetDeletedList<PermBlockEdit>(list))
            {
                UpdateItem(objEdit);
            }
            GetDeletedList<PermBlockEdit>(list).Clear();

            // Every remaining item, whatever its state, is passed to the single-item factory.
            foreach (PermBlockEdit objEdit in list)
            {
                UpdateItem(objEdit);
            }
            list.RaiseListChangedEvents = true;
			return list;
		}

        private void UpdateItem(PermBlockEdit obj)
        {
            var factory = new PermBlockEditFactory();
            factory.Update(obj);
        }



        /// <summary>
        /// Блоки полномочий по роли - удалялка
        /// </summary>
        /// <param name="roleId">Id роли</param>
		[RunLocal]
        public void Delete(Guid roleId)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // удаляем все записи таблицы B2NPermBlock с указанным roleId
                var list = ctx.DbContext.B2NPermBlock
                                        .Where(b => b.RoleId == roleId)
                                        .ToList();

                foreach (var permBlock in list)
                {
                    // The delete runs while this manager is still open, so a nested delete that
                    // asks for the same named manager shares this context.
                    DataPortal.Delete<PermBlockEdit>(permBlock.Id);
                }

                // Only the outermost holder of the context (RefCount 1) saves; when this method
                // runs inside another manager, saving is left to that caller.
                if (ctx.RefCount == 1)
                    ctx.DbContext.SaveChanges();
            }
        }

		#endregion
	}
}
