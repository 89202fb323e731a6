/*
 * Builds PermMultiBlockEdit objects, either new from CreateCriteria or from an existing
 * B2NPermMultiBlock row together with its document-type list. Create gives the block a fresh Guid
 * and sets M to -1 for a Deny block type and 0 otherwise. It then picks a display text from the
 * area type and throws for any area type it does not know.
 */
using System;
using System.Data.Entity;

using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermDocType.Edit;
using DrasaVex.Domain.Security.PermMultiBlock.Criteria;
using DrasaVex.Domain.Security.PermMultiBlock.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Expressions = System.Linq.Expressions.Expression;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.PermMultiBlock.Edit
{
    public class PermMultiBlockEditFactory : Csla.Server.ObjectFactory
    {
        [RunLocal]
        public PermMultiBlockEdit Create(CreateCriteria criteria)
        {
            // For example, a Deny block gives M = -1 and V = 0, while any other block type gives M
            // = 0 and V = 0.
            PermMultiBlockEdit obj = new PermMultiBlockEdit
            {
                Id = System.Guid.NewGuid(),
                AreaType = criteria.AreaType,
                OrderNum = criteria.OrderNum,
                PermBlockId = criteria.PermBlockId,
                M = criteria.BlockType == PermissionBlockType.Deny ? -1 : 0,
                V = 0,
                ItemType = PermissionItemType.MultiBlock
            };
            // Each known area type gets its own display text: all documents, documents from a
            // list, or all documents except a list.
            switch (obj.AreaType)
            {
                case PermissionDocAreaType.AllDocs:
                    LoadProperty(obj, PermMultiBlockEdit.DisplayTextProperty, "Все документы");
                    break;
                case PermissionDocAreaType.ListDocs:
                    LoadProperty(obj, PermMultiBlockEdit.DisplayTextProperty, "Документы из списка ...");
                    break;
                case PermissionDocAreaType.AllExceptListDocs:
                    LoadProperty(obj, PermMultiBlockEdit.DisplayTextProperty, "Все документы, кроме ...");
                    break;
                default:
                    // An area type outside the three known values cannot be displayed, so creation
                    // stops here.
                    throw new ArgumentOutOfRangeException();
            }
            // The block is created as a child because it is saved through its parent list, not on
            // its own.
            MarkAsChild(obj);

            return obj;
        }

        [RunLocal]
        public PermMultiBlockEdit Fetch(B2NPermMultiBlock dtoMultiB)
        {
            var obj = new PermMultiBlockEdit();

            LoadProperty(obj, PermMultiBlockEdit.IdProperty, dtoMultiB.Id);
            LoadProperty(obj, PermMultiBlockEdit.AreaTypeProperty, dtoMultiB.AreaType);
            LoadProperty(obj, PermMultiBlockEdit.ItemTypeProperty, dtoMultiB.ItemType);
            LoadProperty(obj, PermMultiBlockEdit.OrderNumProperty, dtoMultiB.OrderNum);
            LoadProperty(obj, PermMultiBlockEdit.PermBlockIdProperty, dtoMultiB.PermBlockId);
            LoadProperty(obj, PermMultiBlockEdit.MProperty, dtoMultiB.M);
            LoadProperty(obj, PermMultiBlockEdit.VProperty, dtoMultiB.V);
            // This relies on the Id being loaded first, because obj.Id is the criteria for
            // fetching the block's document-type rows.
            LoadProperty(obj, PermMultiBlockEdit.PermDocTypesProperty, DataPortal.Fetch<PermDocTypeEditList>(obj.Id));

            // Marking old last means the loads above do not leave the block dirty.
            MarkOld(obj);
            return obj;
        }
    }
}
