/*
 * Editable link between a user and a role, also carrying the role's name and comment, an integer
 * order and a base-role flag. New wraps the two ids in CreateCriteria and asks the data portal to
 * create the object. The ObjectFactory attribute routes that call to the named SQL Server factory.
 * Properties use CSLA managed accessors, so setting one marks the object changed.
 */
#region using
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security.UserRole.Criteria;
using DrasaVex.Domain.Security.Enum;

#endregion

namespace DrasaVex.Domain.Security.UserRole.Edit
{
    //Интерфейс элемента списка 
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.UserRole.Edit.UserRoleEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UserRoleEdit : BusinessBase<UserRoleEdit>
    {
        public static readonly PropertyInfo<Guid> UserIdProperty = RegisterProperty<Guid>(c => c.UserId);
        public Guid UserId
        {
            get { return GetProperty(UserIdProperty); }
            set { SetProperty(UserIdProperty, value); }
        }

        public static readonly PropertyInfo<Guid> RoleIdProperty = RegisterProperty<Guid>(c => c.RoleId);
        public Guid RoleId
        {
            get { return GetProperty(RoleIdProperty); }
            set { SetProperty(RoleIdProperty, value); }
        }

        /// <summary>
        /// RoleName and RoleComment are copies held on the link itself. Editing them changes only
        /// this object, not the RoleEdit it points to.
        /// </summary>
        public static readonly PropertyInfo<string> RoleNameProperty = RegisterProperty<string>(c => c.RoleName);
        public string RoleName
        {
            get { return GetProperty(RoleNameProperty); }
            set { SetProperty(RoleNameProperty, value); }
        }

        public static readonly PropertyInfo<string> RoleCommentProperty = RegisterProperty<string>(c => c.RoleComment);

        public string RoleComment
        {
            get { return GetProperty(RoleCommentProperty); }
            set { SetProperty(RoleCommentProperty, value); }
        }

        public static readonly PropertyInfo<int> OrderProperty = RegisterProperty<int>(c => c.Order);
        public int Order
        {
            get { return GetProperty(OrderProperty); }
            set { SetProperty(OrderProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsBaseRoleProperty = RegisterProperty<bool>(c => c.IsBaseRole);
        public bool IsBaseRole
        {
            get { return GetProperty(IsBaseRoleProperty); }
            set { SetProperty(IsBaseRoleProperty, value); }
        }

        #region Constructors

        /// <summary>
        /// Both ids reach the factory's create step inside one CreateCriteria object, so that step
        /// must accept that type. The returned object is passed back unchanged.
        /// </summary>
        public static UserRoleEdit New(Guid userId, Guid roleId)
        {
            var retVal = DataPortal.Create<UserRoleEdit>(new CreateCriteria(userId, roleId));

            return retVal;
        }

        #endregion
    }
}
