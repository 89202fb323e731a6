/*
 * Creates new PermMultiBlockEdit child objects and loads existing ones from an entity already
 * fetched by the caller. Create assigns a fresh Guid and the values from the criteria, then picks
 * a display text based on AreaType. Fetch copies the entity's columns and then fetches the block's
 * doc-type list through the data portal, using the block's Id.
 */
using System;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.PermDocType.Edit;
using DrasaVex.Domain.Security.PermMultiBlock.Criteria;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermMultiBlock.Edit;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.PermMultiBlock.Edit
{
    /// <summary>
    /// Реализует основные методы получения данных EDBPermMultiBlockEdit из БД
    /// </summary>
    public class PermMultiBlockEditFactory : ObjectFactory
    {
        /// <summary>
        /// Создание PermMultiBlockEdit
        /// </summary>
        [RunLocal]
        public PermMultiBlockEdit Create(CreateCriteria criteria)
        {
            // M starts at -1 when the criteria's BlockType is Security and at 0 for any other
            // type. V always starts at 0, and ItemType is always Document.
            var existsPermBlock = new PermMultiBlockEdit()
            {
                Id = Guid.NewGuid(),
                AreaType = criteria.AreaType,
                OrderNum = criteria.OrderNum,
                PermBlockId = criteria.PermBlockId,
                M = (criteria.BlockType == PermissionBlockType.Security) ? -1 : 0,
                V = 0,
                ItemType = PermissionItemType.Document
            };

            // All, SubSet and Rest each get their own display text. Any other AreaType throws
            // ArgumentOutOfRangeException, so no object is returned.
            switch (existsPermBlock.AreaType)
            {
                case PermissionDocAreaType.All:
                    this.LoadProperty(existsPermBlock, PermMultiBlockEdit.DisplayTextProperty, "Все документы");
                    break;
                case PermissionDocAreaType.SubSet:
                    this.LoadProperty(existsPermBlock, PermMultiBlockEdit.DisplayTextProperty, "Документы из списка ...");
                    break;
                case PermissionDocAreaType.Rest:
                    this.LoadProperty(existsPermBlock, PermMultiBlockEdit.DisplayTextProperty, "Все документы, кроме ...");
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The object is marked as a child but not as old, so it stays new and the list factory
            // inserts it on save.
            this.MarkAsChild(existsPermBlock);
            return existsPermBlock;
        }

        /// <summary>
        /// Загрузить блок включения/исключения из общих правил
        /// </summary>
        /// <param name="dtoMultiB">Транспортный объект</param>
        /// <returns>Объект c данными о блоке включения/исключения из общих правил</returns>
        [RunLocal]
        public PermMultiBlockEdit Fetch(B2NPermMultiBlock dtoMultiB)
        {
            var result = new PermMultiBlockEdit();

            this.LoadProperty(result, PermMultiBlockEdit.IdProperty, dtoMultiB.Id);
            this.LoadProperty(result, PermMultiBlockEdit.AreaTypeProperty, dtoMultiB.AreaType);
            this.LoadProperty(result, PermMultiBlockEdit.ItemTypeProperty, dtoMultiB.ItemType);
            this.LoadProperty(result, PermMultiBlockEdit.OrderNumProperty, dtoMultiB.OrderNum);
            this.LoadProperty(result, PermMultiBlockEdit.PermBlockIdProperty, dtoMultiB.PermBlockId);
            this.LoadProperty(result, PermMultiBlockEdit.MProperty, dtoMultiB.M);
            this.LoadProperty(result, PermMultiBlockEdit.VProperty, dtoMultiB.V);

            // Id must already be loaded, as it is above, because it is the argument passed to the
            // data portal fetch for this block's doc types.
            this.LoadProperty(result, PermMultiBlockEdit.PermDocTypesProperty, Csla.DataPortal.Fetch<PermDocTypeEditList>(result.Id));

            this.MarkOld(result);
            return result;
        }
    }
}
