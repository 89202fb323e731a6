/*
 * Holds one editable user record as CSLA managed properties: name parts, password, flags, type and
 * a child list of role entries. The ObjectFactory attribute sends data portal create, fetch and
 * save calls to a factory type named by string in a server assembly. New and Get therefore only
 * pass criteria or an id through DataPortal. HashPassword replaces the password in place and uses
 * Id as part of its input, so Id must hold its final value first. GetInfoForView builds a one-line
 * summary from the current field values.
 */
using System;

using Csla;
using Csla.Server;

using System.Data.SqlClient;
using DrasaVex.Core;

using DrasaVex.Domain.Security.User.Criteria;
using DrasaVex.Domain.Security.UserRole.Edit;

namespace DrasaVex.Domain.Security.User.Edit
{
	[Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.User.Edit.UserEditFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UserEdit : BusinessBase<UserEdit>
    {

        /// <summary>
        /// Id is also passed to the hash call in HashPassword along with the password, so it should
        /// be set before hashing.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
            set { SetProperty(IdProperty, value); }
        }

        public static readonly PropertyInfo<String> NameProperty = RegisterProperty<String>(c => c.Name);
        public String Name
        {
            get { return GetProperty(NameProperty); }
            set { SetProperty(NameProperty, value); }
        }

        public static readonly PropertyInfo<String> PasswordProperty = RegisterProperty<String>(c => c.Password);
        public String Password
        {
            get { return GetProperty(PasswordProperty); }
            set { SetProperty(PasswordProperty, value); }
        }

        public static readonly PropertyInfo<String> LastNameProperty = RegisterProperty<String>(c => c.LastName);
        public String LastName
        {
            get { return GetProperty(LastNameProperty); }
            set { SetProperty(LastNameProperty, value); }
        }

        public static readonly PropertyInfo<String> PatrNameProperty = RegisterProperty<String>(c => c.PatrName);
        public String PatrName
        {
            get { return GetProperty(PatrNameProperty); }
            set { SetProperty(PatrNameProperty, value); }
        }

        public static readonly PropertyInfo<String> FirstNameProperty = RegisterProperty<String>(c => c.FirstName);
        public String FirstName
        {
            get { return GetProperty(FirstNameProperty); }
            set { SetProperty(FirstNameProperty, value); }
        }

        public static readonly PropertyInfo<String> CommentProperty = RegisterProperty<String>(c => c.Comment);
        public String Comment
        {
            get { return GetProperty(CommentProperty); }
            set { SetProperty(CommentProperty, value); }
        }

        public static readonly PropertyInfo<Boolean> DisabledProperty = RegisterProperty<Boolean>(c => c.Disabled);
        public Boolean Disabled
        {
            get { return GetProperty(DisabledProperty); }
            set { SetProperty(DisabledProperty, value); }
        }

        public static readonly PropertyInfo<DrasaVex.Domain.Security.Enum.UserType> TypeProperty = RegisterProperty<DrasaVex.Domain.Security.Enum.UserType>(c => c.Type);
        public DrasaVex.Domain.Security.Enum.UserType Type
        {
            get { return GetProperty(TypeProperty); }
            set { SetProperty(TypeProperty, value); }
        }

        /// <summary>
        /// Roles holds the child list of role entries; the constructor assigns a fresh list
        /// instance so a new object never starts with a null Roles.
        /// </summary>
        public static readonly PropertyInfo<UserRoleEditList> RolesProperty = RegisterProperty<UserRoleEditList>(c => c.Roles);
        public UserRoleEditList Roles
        {
            get { return GetProperty(RolesProperty); }
            set { SetProperty(RolesProperty, value); }
        }

        public static readonly PropertyInfo<Boolean> DomainUserProperty = RegisterProperty<Boolean>(c => c.DomainUser);
        public Boolean DomainUser
        {
            get { return GetProperty(DomainUserProperty); }
            set { SetProperty(DomainUserProperty, value); }
        }

        public UserEdit()
        {
            Roles = new DrasaVex.Domain.Security.UserRole.Edit.UserRoleEditList();
        }

        /// <summary>
        /// The criteria go to the data portal, which creates the object through the factory named
        /// in the attribute; Get does the same for a fetch by id.
        /// </summary>
        public static UserEdit New(UserCreateCriteria criteria)
        {
            return DataPortal.Create<UserEdit>(criteria);
        }

        public static UserEdit Get(Guid id)
        {
            return DataPortal.Fetch<UserEdit>(id);
        }

        public void HashPassword()
        {
            // Hashes the current Password with the Id string and stores the result with
            // LoadProperty, which bypasses the setter's rule handling; calling this twice hashes
            // the already hashed value.
            LoadProperty(PasswordProperty, Core.B2NSecurity.GetPasswordHash(this.Id.ToString(), this.Password));
        }

        public string GetInfoForView(bool isDelete = false)
        {
            // Null name parts concatenate as empty strings, and isDelete takes precedence over
            // Disabled. Example: all three name parts null, Name "ab", not a domain user, not
            // admin, Disabled true gives "   / ab / пользователь / блокирован".
            var presult = this.FirstName + " " + this.PatrName + " " + this.LastName + " / " +
                          this.Name + " / " +
                          (this.DomainUser ? "доменный / " : "") +
                          ((this.Type == DrasaVex.Domain.Security.Enum.UserType.Admin) ? "администратор" : "пользователь") + " / " +
                          (isDelete ? "удален" : this.Disabled ? "блокирован" : "активен");
            // Trimming spaces and slashes from both ends removes that leading "   / " when the
            // name parts are empty, giving "ab / пользователь / блокирован"; the inner separators
            // stay.
            return presult.Trim(new char[] { ' ', '/' });
        }


    }
}
