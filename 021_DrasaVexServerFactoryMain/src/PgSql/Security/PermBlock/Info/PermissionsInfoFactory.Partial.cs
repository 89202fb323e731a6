/*
 * Builds read-only PermBlockInfo objects from B2NPermBlock entities, including their ordered
 * multi-block children and each child's document-type dictionary. The criteria Fetch searches for
 * the block of the implicit role with the fixed name and maps it; the entity Fetch maps an entity
 * the caller already holds. GetInfoFromDto copies the scalar columns, then LoadMultiBlockList
 * builds each child with LoadPermMultiBlockInfo. That step runs one more database query per
 * multi-block in LoadPermDocTypeDict. Every query gets its context from the same named manager.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Serialization;
using NLog;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermBlock.Criteria;
using DrasaVex.Domain.Security.PermBlock.Info;
using DrasaVex.Domain.Security.PermMultiBlock.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.PermBlock.Info
{
	/// <summary>
	/// Функциональный блок (factory) Основной бизнес-объект <see cref="PermBlockInfo"/>  <br/> 
	/// Functional block (factory)
	/// </summary>
	public class PermBlockInfoFactory : Csla.Server.ObjectFactory
	{
		#region Factory Methods

		/// <summary>
		/// PermissionInfo - фабрика загрузки
		/// блока базовой роли
		/// </summary>
		[RunLocal]
        public PermBlockInfo Fetch(FetchBaseCriteria criteria)
		{
			PermBlockInfo res = null;
            B2NPermBlock permBlock = null;
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				int impl = 1; // неявные роли
                // The role and its multi-blocks are included, so the mapping can read
                // B2NPermMultiBlock after the context is disposed.
                permBlock = ctx.DbContext.B2NPermBlock
                    .Include(b => b.B2NRole).Include(b => b.B2NPermMultiBlock)
					.Where(b => b.B2NRole.RoleType == impl && b.B2NRole.Name == "Базовая роль")
					.FirstOrDefault();
			}

            // When no block matches, the method returns null and not an empty object.
            if (permBlock != null)
            {
                B2NPermBlock itemPermBlock = permBlock;
                res = GetInfoFromDto(itemPermBlock);
                // Only this path marks the result old; GetInfoFromDto on its own does not.
                MarkOld(res);
            }
            return res;

		}

        /// <summary>
        /// PermissionInfo - factory getter of full PermissionInfo.
        /// </summary>
        /// <param name="permB">Data Transfer Object (DTO)</param>
        /// <returns>Requested PermissionInfo object.</returns>
        [RunLocal]
        public PermBlockInfo Fetch(B2NPermBlock permB)
        {
            return GetInfoFromDto(permB);
        }

		/// <summary> Фабричный метод для DataPortal_FetchFull </summary>
		/// <remarks>
        /// Обеспечивает полную загрузку данных в объект PermBlockInfo
		/// полученных из одного экземпляра B2NPermBlock
				/// </remarks>
        [RunLocal]
        public PermBlockInfo GetInfoFromDto(B2NPermBlock permB)
		{
            var res = new PermBlockInfo();
            LoadProperty(res, PermBlockInfo.IdProperty, permB.Id);
            // AreaType and BlockType are cast straight to the enums, so a stored number with no
            // matching member is kept as an unnamed enum value and raises no error.
            LoadProperty(res, PermBlockInfo.AreaTypeProperty,
                         (PermissionBlockAreaType) permB.AreaType);
            LoadProperty(res, PermBlockInfo.BlockTypeProperty,
                         (PermissionBlockType) permB.BlockType);
            LoadProperty(res, PermBlockInfo.OrderNumProperty, permB.OrderNum);
            LoadProperty(res, PermBlockInfo.M1Property, permB.M1);
            LoadProperty(res, PermBlockInfo.V1Property, permB.V1);
            LoadProperty(res, PermBlockInfo.M2Property, permB.M2);
            LoadProperty(res, PermBlockInfo.V2Property, permB.V2);
            LoadProperty(res, PermBlockInfo.M3Property, permB.M3);
            LoadProperty(res, PermBlockInfo.V3Property, permB.V3);
            LoadProperty(res, PermBlockInfo.M4Property, permB.M4);
            LoadProperty(res, PermBlockInfo.V4Property, permB.V4);
            LoadProperty(res, PermBlockInfo.M5Property, permB.M5);
            LoadProperty(res, PermBlockInfo.V5Property, permB.V5);
            LoadProperty(res, PermBlockInfo.RoleIdProperty, permB.RoleId);

            // добавляем PermMultiBlockInfoList
            LoadProperty(res, PermBlockInfo.MultiBlocksProperty, LoadMultiBlockList(permB));

			return res;
		}

        /// <summary>
        /// PermMultiBlockInfo - загрузка списка PermMultiBlockInfo
        /// </summary>
        /// <param name="dto">B2NPermBlock</param>
        private PermMultiBlockInfoList LoadMultiBlockList(B2NPermBlock dto)
        {
            var multiBlocksList = new PermMultiBlockInfoList();
            multiBlocksList.RaiseListChangedEvents = false;

            // The list is made writable only while it is filled and read-only again at the end;
            // without the first call, Add on the read-only list would fail.
            SetIsReadOnly(multiBlocksList, false);
            if (dto != null && dto.B2NPermMultiBlock != null)
            {
                // Children are added in ascending OrderNum; for example, values 3, 1, 2 produce
                // the order 1, 2, 3.
                foreach(var itemDtoMulti in dto.B2NPermMultiBlock.OrderBy(b => b.OrderNum))
                {
                    var childItem = LoadPermMultiBlockInfo(itemDtoMulti);
                    MarkAsChild(childItem);
                    multiBlocksList.Add(childItem);
                }
            }

            SetIsReadOnly(multiBlocksList, true);

            return multiBlocksList;
        }

        /// <summary>
        /// PermMultiBlockInfo - загрузка PermMultiBlockInfo
        /// </summary>
        /// <param name="dtoMultiB">B2NPermMultiBlock</param>
        public PermMultiBlockInfo LoadPermMultiBlockInfo(B2NPermMultiBlock dtoMultiB)
        {
            var permMultiB = new PermMultiBlockInfo();

            LoadProperty(permMultiB, PermMultiBlockInfo.IdProperty, dtoMultiB.Id);
            LoadProperty(permMultiB, PermMultiBlockInfo.AreaTypeProperty, dtoMultiB.AreaType);
            LoadProperty(permMultiB, PermMultiBlockInfo.ItemTypeProperty, dtoMultiB.ItemType);
            LoadProperty(permMultiB, PermMultiBlockInfo.OrderNumProperty, dtoMultiB.OrderNum);
            LoadProperty(permMultiB, PermMultiBlockInfo.PermBlockIdProperty, dtoMultiB.PermBlockId);
            LoadProperty(permMultiB, PermMultiBlockInfo.MProperty, dtoMultiB.M);
            LoadProperty(permMultiB, PermMultiBlockInfo.VProperty, dtoMultiB.V);

            // The dictionary lookup uses the Id that was just loaded onto the object, and it opens
            // its own query for each multi-block.
            LoadProperty(permMultiB, PermMultiBlockInfo.PermDocTypesProperty, LoadPermDocTypeDict(permMultiB.Id));

            // Each child is marked old, so it counts as existing data.
            MarkOld(permMultiB);

            return permMultiB;
        }

        /// <summary>
        /// Метод, получающий DocTypeId дочерних элементов.
        /// Read-only, потому что вызывается только при Fetch.
        /// </summary>
        public Dictionary<Guid, Guid> LoadPermDocTypeDict(Guid multiBlockId)
        {
            List<B2NPermDocType> list = null;
            // If an outer manager with this name is open, as one may be in the edit factory, its
            // context is reused.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                list =
                    ctx.DbContext.B2NPermDocType.Where(d => d.PermMultiBlockId == multiBlockId).ToList();
            }

            // DocTypeId serves as both key and value, so the dictionary acts as a set of document
            // types. With no rows it comes back empty, and two rows with the same DocTypeId make
            // ToDictionary throw.
            return list.ToDictionary(dto => dto.DocTypeId, dto => dto.DocTypeId);
        }



        #endregion
	}
}
