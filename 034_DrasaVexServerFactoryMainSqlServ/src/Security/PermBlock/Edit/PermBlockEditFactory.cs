/*
 * Loads, saves and deletes one permission block of a role, mapping between the PermBlockEdit
 * object and the B2NPermBlock table through Entity Framework. The Fetch overloads read a row with
 * its role, multi-blocks and permission objects, then pass it to GetEditFromDto, which fills the
 * edit object and builds both child lists through the data portal. Update picks delete, insert or
 * update from the object's state. Writes open the shared context manager and call SaveChanges only
 * when they hold its outermost reference, so nested calls commit together.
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
	using DrasaVex.Domain.Security.PermBlock.Criteria;
	using DrasaVex.Domain.Security.PermBlock.Edit;
	using DrasaVex.Domain.Security.PermMultiBlock.Edit;
	using DrasaVex.Domain.Security.PermObject.Edit;

	/// <summary>
	/// Реализация фабрики для связанных полномочиями блоков
	/// </summary>
	public class PermBlockEditFactory : ObjectFactory
	{
		[RunLocal]
		public PermBlockEdit Create()
		{
			return new PermBlockEdit();
		}

		/// <summary>
		/// Returns the first block whose role has type 1 and the fixed base role name, or null if
		/// none matches. The row is converted after the manager scope closes, so its relations must
		/// already be loaded by the Include calls.
		/// </summary>
		[RunLocal]
		public PermBlockEdit Fetch(FetchBaseCriteria criteria)
		{
			PermBlockEdit result = null;
			B2NPermBlock dto = null;
			const int impl = 1;
			using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				dto = man.DbContext.B2NPermBlock
					.Include(b => b.B2NRole)
					.Include(b => b.B2NPermMultiBlock)
					.Include(b => b.B2NPermObject)
					.FirstOrDefault(b => b.B2NRole.RoleType == impl && b.B2NRole.Name == "Базовая роль");
			}

			if (dto != null)
			{
				var res = dto;
				result = GetEditFromDto(res);
				MarkOld(result);
			}

			return result;
		}

		[RunLocal]
		public PermBlockEdit Fetch(Guid permBlockId)
		{
			PermBlockEdit result = null;
			B2NPermBlock dto = null;
			using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				dto = man.DbContext.B2NPermBlock
					.Include(b => b.B2NRole)
					.Include(b => b.B2NPermMultiBlock)
					.Include(b => b.B2NPermObject)
					.FirstOrDefault(b => b.Id == permBlockId);
			}

			if (dto != null)
			{
				var res = dto;
				result = GetEditFromDto(res);
				MarkOld(result);
			}

			return result;
		}

		/// <summary>
		/// Used by the data portal when a list already holds the row. The row must carry its
		/// B2NRole, because GetEditFromDto reads the role name from it.
		/// </summary>
		[RunLocal]
		public PermBlockEdit Fetch(B2NPermBlock permB)
		{
			return GetEditFromDto(permB);
		}

		[RunLocal]
		private PermBlockEdit GetEditFromDto(B2NPermBlock permB)
		{
			var result = new PermBlockEdit();
			LoadProperty(result, PermBlockEdit.IdProperty, permB.Id);
			// Value throws if AreaType or BlockType is null, so stored rows must have both set.
			// The integers are cast straight to the enums.
			LoadProperty(result, PermBlockEdit.AreaTypeProperty, (DrasaVex.Domain.Security.Enum.PermissionBlockAreaType)(permB.AreaType.Value));
			LoadProperty(result, PermBlockEdit.BlockTypeProperty, (DrasaVex.Domain.Security.Enum.PermissionBlockType)(permB.BlockType.Value));
			LoadProperty(result, PermBlockEdit.OrderNumProperty, permB.OrderNum);
			LoadProperty(result, PermBlockEdit.M1Property, permB.M1);
			LoadProperty(result, PermBlockEdit.V1Property, permB.V1);
			LoadProperty(result, PermBlockEdit.M2Property, permB.M2);
			LoadProperty(result, PermBlockEdit.V2Property, permB.V2);
			LoadProperty(result, PermBlockEdit.M3Property, permB.M3);
			LoadProperty(result, PermBlockEdit.V3Property, permB.V3);
			LoadProperty(result, PermBlockEdit.M4Property, permB.M4);
			LoadProperty(result, PermBlockEdit.V4Property, permB.V4);
			LoadProperty(result, PermBlockEdit.M5Property, permB.M5);
			LoadProperty(result, PermBlockEdit.V5Property, permB.V5);
			LoadProperty(result, PermBlockEdit.RoleIdProperty, permB.RoleId);
			LoadProperty(result, PermBlockEdit.RoleNameProperty, permB.B2NRole.Name);
			LoadProperty(result, PermBlockEdit.MultiBlocksProperty, LoadMultiBlockList(permB));
			LoadProperty(result, PermBlockEdit.PermObjectsProperty, LoadPermObjectList(permB));

			// Runs after all properties and children are loaded, so the display text reflects
			// them. MarkOld then flags the object as existing and unchanged.
			result.RefreshDisplayText();
			MarkOld(result);
			return result;
		}

		private PermObjectEditList LoadPermObjectList(B2NPermBlock dto)
		{
			var result = new PermObjectEditList();
			// Change events are off while filling, so no notification fires for each added child.
			// They are turned back on before the list is returned, whether or not it is empty.
			result.RaiseListChangedEvents = false;
			if (dto != null && dto.B2NPermObject != null)
			{
				foreach (var permObject in dto.B2NPermObject)
				{
					var child = DataPortal.Fetch<PermObjectEdit>(permObject);
					MarkOld(child);
					MarkAsChild(child);
					result.Add(child);
				}
			}

			MarkOld(result);
			result.RaiseListChangedEvents = true;
			return result;
		}

		private PermMultiBlockEditList LoadMultiBlockList(B2NPermBlock dto)
		{
			var result = new PermMultiBlockEditList();
			result.RaiseListChangedEvents = false;
			if (dto != null && dto.B2NPermMultiBlock != null)
			{
				// Multi-blocks are added with the highest OrderNum first.
				var orderedMultiBlocks = dto.B2NPermMultiBlock.OrderByDescending(b => b.OrderNum);
				foreach (var multiBlock in orderedMultiBlocks)
				{
					var child = DataPortal.Fetch<PermMultiBlockEdit>(multiBlock);
					MarkOld(child);
					MarkAsChild(child);
					result.Add(child);
				}
			}

			MarkOld(result);
			result.RaiseListChangedEvents = true;
			return result;
		}

		[RunLocal]
		public PermBlockEdit Update(PermBlockEdit obj)
		{
			// if we're new then don't update, just return 
			if (obj.IsDeleted)
			{
				if (!obj.IsNew)
				{
					using (BypassPropertyChecks(obj))
					{
						Delete(obj.Id);
					}

					// Once the row is deleted, the object is marked new, so a later save of the
					// same object would insert it rather than update it.
					MarkNew(obj);
				}
			}
			else if (obj.IsNew)
			{
				using (BypassPropertyChecks(obj))
				{
					InsertObject(obj);
				}

				MarkOld(obj);
			}
			else if (obj.IsDirty)
			{
				using (BypassPropertyChecks(obj))
				{
					UpdateObject(obj);
				}

				MarkOld(obj);
			}

			return obj;
		}

		private void UpdateObject(PermBlockEdit obj)
		{
			using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				// If the row no longer exists, nothing is written and the child lists are not
				// saved. Id and RoleId are not copied, so an update keeps the block on its role.
				var existing = man.DbContext.B2NPermBlock.FirstOrDefault(p => p.Id == obj.Id);
				if (existing != null)
				{
					existing.AreaType = (int)obj.AreaType;
					existing.BlockType = (int)obj.BlockType;
					existing.M1 = obj.M1;
					existing.V1 = obj.V1;
					existing.M2 = obj.M2;
					existing.V2 = obj.V2;
					existing.M3 = obj.M3;
					existing.V3 = obj.V3;
					existing.M4 = obj.M4;
					existing.V4 = obj.V4;
					existing.M5 = obj.M5;
					existing.V5 = obj.V5;
					existing.OrderNum = obj.OrderNum;
					obj.MultiBlocks = obj.MultiBlocks.Save();
					obj.PermObjects = obj.PermObjects.Save();
					// The child saves above use the same context manager. Only the holder whose
					// count is one commits, so the block and its children go in one SaveChanges.
					if (man.RefCount == 1)
					{
						man.DbContext.SaveChanges();
					}
				}
			}
		}

		private void InsertObject(PermBlockEdit obj)
		{
			using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				var b2NPermBlock = new B2NPermBlock
				{
						Id = obj.Id,
						RoleId = obj.RoleId,
						AreaType = (int)obj.AreaType,
						BlockType = (int)obj.BlockType,
						M1 = obj.M1,
						V1 = obj.V1,
						M2 = obj.M2,
						V2 = obj.V2,
						M3 = obj.M3,
						V3 = obj.V3,
						M4 = obj.M4,
						V4 = obj.V4,
						M5 = obj.M5,
						V5 = obj.V5,
						OrderNum = obj.OrderNum
					};
				man.DbContext.B2NPermBlock.Add(b2NPermBlock);
					// Children are saved after the new row is added to the context, so the block
					// and its children are committed in the same SaveChanges.
					obj.MultiBlocks = obj.MultiBlocks.Save();
					obj.PermObjects = obj.PermObjects.Save();
					if (man.RefCount == 1)
					{
						man.DbContext.SaveChanges();
					}
				
			}
		}

		[RunLocal]
		public void Delete(Guid id)
		{
			using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				var existed = man.DbContext.B2NPermBlock
					.Include(b => b.B2NPermMultiBlock)
					.Include(b => b.B2NPermObject)
					.SingleOrDefault(b => b.Id == id);
				if (existed != null)
				{
					var mmbIds = existed.B2NPermMultiBlock.Select(b2NPermMultiBlock => b2NPermMultiBlock.Id);

					// Runs one query per multi-block to collect its B2NPermDocType rows. The outer
					// ToList runs these queries before anything is removed.
					var toDeleteList = mmbIds.SelectMany(pmbId =>
							man.DbContext.B2NPermDocType
								.Where(dt => dt.PermMultiBlockId == pmbId)
								.ToList()).ToList();


					
					// Dependents are removed before the block: doc types, then multi-blocks, then
					// permission objects. An unknown id changes nothing.
					man.DbContext.B2NPermDocType.RemoveRange(toDeleteList);
					man.DbContext.B2NPermMultiBlock.RemoveRange(existed.B2NPermMultiBlock);


					man.DbContext.B2NPermObject.RemoveRange(existed.B2NPermObject);
					man.DbContext.B2NPermBlock.Remove(existed);
					if (man.RefCount == 1)
					{
						man.DbContext.SaveChanges();
					}
				}
			}
		}
	}
}
