/*
 * Provides read-only user rows for display and lookups, each property carrying a friendly name,
 * plus a read-only list type whose static methods choose what to fetch. Each list method hands a
 * criteria object, or none, to the data portal. The data portal routes the fetch to the factory
 * named in the attribute, which fills the rows. LongName is recomputed from UserName and Fio on
 * every read.
 */
using System;
using System.Linq;

using Csla;
using Csla.Server;
using System.Data.SqlClient;
using DrasaVex.Core;
using DrasaVex.Domain.Security.User.Criteria;

namespace DrasaVex.Domain.Security.User.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.User.Info.UserInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UserInfo : ReadOnlyBase<UserInfo>
    {

        /// <summary>
        /// The second argument to RegisterProperty is the property's friendly name; these
        /// properties expose only getters, so their values are loaded by the factory.
        /// </summary>
        public static readonly PropertyInfo<Guid> UserIdProperty = RegisterProperty<Guid>(c => c.UserId, "Id");
        public Guid UserId
        {
            get { return GetProperty(UserIdProperty); }
        }

        public static readonly PropertyInfo<string> UserNameProperty = RegisterProperty<string>(c => c.UserName, "Пользователь");
        public string UserName
        {
            get { return GetProperty(UserNameProperty); }
        }

        public static readonly PropertyInfo<string> PasswordProperty = RegisterProperty<string>(c => c.Password, "Пароль");
        public string Password
        {
            get { return GetProperty(PasswordProperty); }
        }



        public static readonly PropertyInfo<string> FioProperty = RegisterProperty<string>(c => c.Fio, "ФИО");
        public string Fio
        {
            get { return GetProperty(FioProperty); }
        }

        public static readonly PropertyInfo<string> RolesProperty = RegisterProperty<string>(c => c.Roles, "Роли");
        public string Roles
        {
            get { return GetProperty(RolesProperty); }
        }


        public static readonly PropertyInfo<string> CommentProperty = RegisterProperty<string>(c => c.Comment, "Комментарий");
        public string Comment
        {
            get { return GetProperty(CommentProperty); }
        }

        public static readonly PropertyInfo<string> LongNameProperty = RegisterProperty<string>(c => c.LongName);
        public string LongName
        {
            // The registered LongName value is never read; the getter builds the text instead.
            // Example: UserName "ab" and Fio " A B " give "ab (A B)", while a null or blank Fio
            // gives just "ab".
            get
            {
                var fio = (Fio ?? string.Empty).Trim();
                var result = UserName;
                if (!string.IsNullOrWhiteSpace(fio))
                {
                    result += string.Format(" ({0})", fio);
                }

                return result;
            }
        }

        public UserInfo() { }
    }

    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Security.User.Info.UserInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UserInfoList : ReadOnlyListBase<UserInfoList, UserInfo>
    {

        public static UserInfoList GetAllUsers()
        {
            // The two type-filtered fetches differ only in the UserType placed in the criteria,
            // while GetAll sends no criteria at all.
            return DataPortal.Fetch<UserInfoList>(new UserTypeCriteria(DrasaVex.Domain.Security.Enum.UserType.User));
        }


        public static UserInfoList GetAllAdmins()
        {
            return DataPortal.Fetch<UserInfoList>(new UserTypeCriteria(DrasaVex.Domain.Security.Enum.UserType.Admin));
        }
        public static UserInfoList GetAll()
        {
            return DataPortal.Fetch<UserInfoList>();
        }

        public static bool CheckExist(string name, Guid id)
        {
            // Returns true when the fetch for this name and id yields at least one row; which rows
            // match is decided by the factory.
            var list = DataPortal.Fetch<UserInfoList>(new CheckExistCriteria(name, id));
            return list.Any();
        }
    }
}
