/*
 * Builds read-only PermBlockInfo objects from EF6 entity rows. Fetch(criteria) looks up one
 * permission block whose role has RoleType 1 and the name "Базовая роль", then passes it to
 * GetInfoFromDto. GetInfoFromDto copies the scalar columns and builds the child
 * PermMultiBlockInfoList, sorted by OrderNum. LoadPermMultiBlockInfo fills each child and calls
 * LoadPermDocTypeDict, which runs a separate query to collect that child's document type ids.
 * Fetch(B2NPermBlock) skips the lookup and converts an entity the caller has already loaded.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.PermBlock.Criteria;
using DrasaVex.Domain.Security.PermBlock.Info;
using DrasaVex.Domain.Security.PermMultiBlock.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.PermBlock.Info
{
    /// <summary>
    /// Реализует основные методы получения данных EDBPermBlockInfo из БД
    /// </summary>
    public class PermBlockInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Загрузить информацию об ограничениях доступа к документам
        /// </summary>
        /// <param name="criteria">Основные критерии</param>
        /// <returns>Информация об ограничениях доступа к документам</returns>
        [RunLocal]
        public PermBlockInfo Fetch(FetchBaseCriteria criteria)
        {
            // Stays null when no row matches, so the caller receives null rather than an empty
            // info object.
            PermBlockInfo result = null;
            B2NPermBlock dtoPermB = null;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var impl = 1;
                // Include eagerly loads the role and the multi-block collection while the context
                // is open, because LoadMultiBlockList reads B2NPermMultiBlock after this using
                // block has ended.
                dtoPermB = ctx.DbContext.B2NPermBlock.Include(b => b.B2NRole).Include(b => b.B2NPermMultiBlock)
                    .FirstOrDefault(b => b.B2NRole.RoleType == impl &&
                                        b.B2NRole.Name == "Базовая роль");
            }

            if (dtoPermB != null)
            {
                result = this.GetInfoFromDto(dtoPermB);

                // Flags the object as loaded from the database, that is, neither new nor dirty.
                MarkOld(result);
            }

            return result;
        }

        /// <summary>
        /// Загрузить информацию об одном правиле доступа к документам
        /// </summary>
        /// <param name="permB">Транспортный EDBPermBlock-объект</param>
        /// <returns>Информационный объект c данными об одной ограничении доступа к документам</returns>
        /// <remarks>Используется для загрузки из базы одного объекта</remarks>
        [RunLocal]
        public PermBlockInfo Fetch(B2NPermBlock permB)
        {
            // permB must not be null, because GetInfoFromDto reads its properties directly. If its
            // B2NPermMultiBlock collection is null, the info gets an empty multi-block list.
            return this.GetInfoFromDto(permB);
        }

        /// <summary>
        /// Скопировать данные из транспортного EDBPermBlock-объекта в PermBlockInfo
        /// </summary>
        /// <param name="permB">Транспортный объект</param>
        /// <returns>Информационный объект c данными об ограничении доступа к документам</returns>
        [RunLocal]
        public PermBlockInfo GetInfoFromDto(B2NPermBlock permB)
        {
            var result = new PermBlockInfo();
            this.LoadProperty(result, PermBlockInfo.IdProperty, permB.Id);
            // AreaType and BlockType are stored as integers and cast straight to the enums. An
            // integer that matches no named member still casts without error.
            this.LoadProperty(result, PermBlockInfo.AreaTypeProperty, (Domain.Security.Enum.PermissionBlockAreaType)permB.AreaType);
            this.LoadProperty(result, PermBlockInfo.BlockTypeProperty, (Domain.Security.Enum.PermissionBlockType)permB.BlockType);

            this.LoadProperty(result, PermBlockInfo.OrderNumProperty, permB.OrderNum);
            this.LoadProperty(result, PermBlockInfo.M1Property, permB.M1);
            this.LoadProperty(result, PermBlockInfo.V1Property, permB.V1);
            this.LoadProperty(result, PermBlockInfo.M2Property, permB.M2);
            this.LoadProperty(result, PermBlockInfo.V2Property, permB.V2);
            this.LoadProperty(result, PermBlockInfo.M3Property, permB.M3);
            this.LoadProperty(result, PermBlockInfo.V3Property, permB.V3);
            this.LoadProperty(result, PermBlockInfo.M4Property, permB.M4);
            this.LoadProperty(result, PermBlockInfo.V4Property, permB.V4);
            this.LoadProperty(result, PermBlockInfo.M5Property, permB.M5);
            this.LoadProperty(result, PermBlockInfo.V5Property, permB.V5);

            this.LoadProperty(result, PermBlockInfo.RoleIdProperty, permB.RoleId);

            // The child list is built last, after the scalar properties, from the same entity's
            // multi-block collection.
            this.LoadProperty(result, PermBlockInfo.MultiBlocksProperty, this.LoadMultiBlockList(permB));

            return result;
        }

        private PermMultiBlockInfoList LoadMultiBlockList(B2NPermBlock dto)
        {
            // List-changed events are turned off and read-only is lifted so children can be added.
            // The list is locked again before it is returned. A null entity or null collection
            // yields an empty read-only list.
            var result = new PermMultiBlockInfoList { RaiseListChangedEvents = false };
            this.SetIsReadOnly(result, false);
            if (dto != null && dto.B2NPermMultiBlock != null)
            {
                // Children are added in OrderNum order, so entities with OrderNum 3, 1, 2 end up
                // in the list as 1, 2, 3.
                foreach (var dtoMultiB in dto.B2NPermMultiBlock.OrderBy(b => b.OrderNum))
                {
                    var child = this.LoadPermMultiBlockInfo(dtoMultiB);
                    this.MarkAsChild(child);
                    result.Add(child);
                }
            }

            this.SetIsReadOnly(result, true);
            return result;
        }

        /// <summary>
        /// Загрузить информацию о блоке включения/исключения из общих правил
        /// </summary>
        /// <param name="dtoMultiB">Транспортный объект</param>
        /// <returns>Информационный объект с данными о блоке включения/исключения из общих правил</returns>
        public PermMultiBlockInfo LoadPermMultiBlockInfo(B2NPermMultiBlock dtoMultiB)
        {
            var result = new PermMultiBlockInfo();

            this.LoadProperty(result, PermMultiBlockInfo.IdProperty, dtoMultiB.Id);
            this.LoadProperty(result, PermMultiBlockInfo.AreaTypeProperty, dtoMultiB.AreaType);
            this.LoadProperty(result, PermMultiBlockInfo.ItemTypeProperty, dtoMultiB.ItemType);
            this.LoadProperty(result, PermMultiBlockInfo.OrderNumProperty, dtoMultiB.OrderNum);
            this.LoadProperty(result, PermMultiBlockInfo.PermBlockIdProperty, dtoMultiB.PermBlockId);
            this.LoadProperty(result, PermMultiBlockInfo.MProperty, dtoMultiB.M);
            this.LoadProperty(result, PermMultiBlockInfo.VProperty, dtoMultiB.V);

            // Each child runs its own doc-type query, so a block with N multi-blocks costs N extra
            // database round trips.
            this.LoadProperty(result, PermMultiBlockInfo.PermDocTypesProperty, this.LoadPermDocTypeDict(result.Id));

            this.MarkOld(result);
            return result;
        }

        /// <summary>
        /// Keys and values are both DocTypeId, so the dictionary acts as a set of doc-type ids for
        /// one multi-block. No matching rows give an empty dictionary. Two rows with the same
        /// DocTypeId make ToDictionary throw an ArgumentException.
        /// </summary>
        public System.Collections.Generic.Dictionary<Guid, Guid> LoadPermDocTypeDict(Guid multiBlockId)
        {
            var dtoList = new System.Collections.Generic.List<B2NPermDocType>();
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                dtoList = ctx.DbContext.B2NPermDocType.Where(d => d.PermMultiBlockId == multiBlockId).ToList();
            }

            var dict =
                dtoList.ToDictionary(dto => dto.DocTypeId, dto => dto.DocTypeId);

            return dict;
        }
    }
}
