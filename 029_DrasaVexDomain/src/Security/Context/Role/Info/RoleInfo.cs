/*
 * Read-only role with its id, type and permission blocks grouped under string keys. SecController
 * finds a role by id in the security context. It then reads BlockDict with keys from
 * PermBlockInfo.GetKey for each block type and object id, and folds every matching block into the
 * permission bits.
 */
using System;
using System.Collections.Generic;
using Csla;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.PermBlock.Info;

namespace DrasaVex.Domain.Security.Context.Role.Info
{
    /// <summary>
    /// Роль.
    /// </summary>
    [Serializable]
    public class RoleInfo : ReadOnlyBase<RoleInfo>
    {
        #region Свойства

        /// <summary> Id. </summary>
        public static readonly PropertyInfo<Guid> IdProperty =
            RegisterProperty<Guid>(c => c.Id, "Id");
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        /// <summary> Тип роли. </summary>
        public static readonly PropertyInfo<RoleType> TypeProperty =
            RegisterProperty<RoleType>(c => c.Type);
        public RoleType Type
        {
            get { return GetProperty(TypeProperty); }
        }

        /// <summary> Словарь правил безопасности объектов, сгруппированных по сущности. </summary>
        public static readonly PropertyInfo<Dictionary<string, List<PermBlockInfo>>> BlockDictProperty =
            RegisterProperty<Dictionary<string, List<PermBlockInfo>>>(c => c.BlockDict);
        /// <summary>
        /// Can be null; SecController's block-list methods then skip this role without changing the
        /// permissions.
        /// </summary>
        public Dictionary<string, List<PermBlockInfo>> BlockDict
        {
            get { return GetProperty(BlockDictProperty); }
        }

        #endregion
    }
}
