/*
 * Read-only view of a permission block entry, used to decide whether the entry applies to a given
 * document type. Its properties have getters only and are filled through CSLA's data portal by the
 * factory named in the ObjectFactory attribute. IsDocMatch combines AreaType with the PermDocTypes
 * dictionary, whose keys are document type ids; this class never reads the dictionary values. It
 * mirrors PermMultiBlockEdit, but document types arrive as a dictionary keyed for fast lookup
 * instead of an editable list.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Domain.Security.PermMultiBlock.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.PermMultiBlock.Info.PermMultiBlockInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public sealed class PermMultiBlockInfo : ReadOnlyBase<PermMultiBlockInfo>
    {
        #region Свойства

        /// <summary>
        /// Идентификатор
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        /// <summary>
        /// Идентификатор
        /// </summary>
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary>
        /// Идентификатор блока разрешений
        /// </summary>
        public static readonly PropertyInfo<Guid> PermBlockIdProperty = RegisterProperty<Guid>(c => c.PermBlockId);

        /// <summary>
        /// Идентификатор блока разрешений
        /// </summary>
        public Guid PermBlockId
        {
            get { return GetProperty(PermBlockIdProperty); }
        }

        /// <summary>
        /// Тип записи
        /// </summary>
        public static readonly PropertyInfo<PermissionItemType> ItemTypeProperty = RegisterProperty<PermissionItemType>(c => c.ItemType);

        /// <summary>
        /// Тип записи
        /// </summary>
        public PermissionItemType ItemType
        {
            get { return GetProperty(ItemTypeProperty); }
        }

        /// <summary>
        /// Порядковый номер
        /// </summary>
        public static readonly PropertyInfo<int> OrderNumProperty = RegisterProperty<int>(c => c.OrderNum);

        /// <summary>
        /// Порядковый номер
        /// </summary>
        public int OrderNum
        {
            get { return GetProperty(OrderNumProperty); }
        }

        /// <summary>
        /// Тип области действия
        /// </summary>
        public static readonly PropertyInfo<PermissionDocAreaType> AreaTypeProperty = RegisterProperty<PermissionDocAreaType>(c => c.AreaType);

        /// <summary>
        /// Тип области действия
        /// </summary>
        public PermissionDocAreaType AreaType
        {
            get { return GetProperty(AreaTypeProperty); }
        }

        /// <summary>
        /// Маска M
        /// </summary>
        public static readonly PropertyInfo<int> MProperty = RegisterProperty<int>(c => c.M);

        /// <summary>
        /// Маска M
        /// </summary>
        public int M
        {
            get { return GetProperty(MProperty); }
        }

        /// <summary>
        /// Маска V
        /// </summary>
        public static readonly PropertyInfo<int> VProperty = RegisterProperty<int>(c => c.V);

        /// <summary>
        /// Маска V
        /// </summary>
        public int V
        {
            get { return GetProperty(VProperty); }
        }

        /// <summary>
        /// Типы документов
        /// </summary>
        public static readonly PropertyInfo<Dictionary<Guid, Guid>> PermDocTypesProperty = RegisterProperty<Dictionary<Guid, Guid>>(c => c.PermDocTypes);

        /// <summary>
        /// Типы документов
        /// </summary>
        public Dictionary<Guid, Guid> PermDocTypes
        {
            // Uses ReadProperty instead of GetProperty, so CSLA skips its per-property read
            // authorization check for this value.
            get { return ReadProperty(PermDocTypesProperty); }
        }

        #endregion

        /// <summary>
        /// Returns whether this entry covers docTypeId. Example with PermDocTypes keys {A}: for A,
        /// List gives true and AllExceptList gives false; for B, List gives false and AllExceptList
        /// gives true. All gives true for both without touching the dictionary.
        /// </summary>
        public bool IsDocMatch(Guid docTypeId)
        {
            switch (AreaType)
            {
                case PermissionDocAreaType.All:
                    return true;
                // Only the presence of the key matters and the out value is discarded. If
                // PermDocTypes is null, this case and the next one throw NullReferenceException.
                case PermissionDocAreaType.List:
                    Guid typeId;
                    return PermDocTypes.TryGetValue(docTypeId, out typeId);
                case PermissionDocAreaType.AllExceptList:
                    Guid typeId2;
                    return !PermDocTypes.TryGetValue(docTypeId, out typeId2);
                // Any AreaType value other than the three handled ones throws
                // ArgumentOutOfRangeException instead of falling back to allow or deny.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
