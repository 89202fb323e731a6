/*
 * Read-only snapshot of a role: id, name, type, comment and disabled flag, exposed through getters
 * only. Values are loaded from outside when RoleInfoList is fetched, since this class has no
 * setters or factory methods of its own.
 */
using System;
using Csla;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Domain.Security.Role.Info
{
    #region Using

    #endregion

    //Интерфейс элемента списка 
    [Serializable]
    public class RoleInfo :
        ReadOnlyBase<RoleInfo>
    {
        /// <summary>
        /// Every getter here uses GetProperty, so CSLA read authorization rules apply to these
        /// values.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);

        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }

        public static readonly PropertyInfo<string> NameProperty = RegisterProperty<string>(c => c.Name);

        public string Name
        {
            get { return GetProperty(NameProperty); }
        }

        public static readonly PropertyInfo<RoleType> TypeProperty = RegisterProperty<RoleType>(c => c.Type);

        public RoleType Type
        {
            get { return GetProperty(TypeProperty); }
        }

        public static readonly PropertyInfo<string> CommentProperty = RegisterProperty<string>(c => c.Comment);

        public string Comment
        {
            get { return GetProperty(CommentProperty); }
        }

        public static readonly PropertyInfo<bool> DisabledProperty = RegisterProperty<bool>(c => c.Disabled);

        public bool Disabled
        {
            get { return GetProperty(DisabledProperty); }
        }
    }
}
