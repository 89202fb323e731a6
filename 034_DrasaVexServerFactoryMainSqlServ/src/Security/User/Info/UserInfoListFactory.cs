/*
 * Loads read-only lists of user summaries from the SQL Server database for the UserInfoList model.
 * Each Fetch overload opens a context through DbContextManager and queries users with their role
 * links eagerly included. It filters by its criteria and sorts by user name, then last name,
 * patronymic and first name. The shared DtoToInfoList step turns each row into a UserInfo and
 * appends it. Every overload unlocks the list before filling it and locks it again before
 * returning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Entity;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security.User.Criteria;
using DrasaVex.Domain.Security.User.Info;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.User.Info
{
    /// <summary>
    /// Объект доступа к данным для модели представления
    /// <see cref="DrasaVex.Domain.Security.User.Info.UserInfoList"/>.
    /// </summary>
    public class UserInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Запрос данных.
        /// </summary>
        /// <returns>Экземпляр класса <see cref="UserInfoList"/>.</returns>
        public UserInfoList Fetch(CheckExistCriteria criteria)
        {
            var list = new UserInfoList();
            // The list is unlocked so DtoToInfoList can add items, and it is locked again after
            // filling, so callers get a read-only list.
            SetIsReadOnly(list, false);

            List<B2NUser> dtoList = null;
            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Upper-casing both sides makes the name match case-insensitive, and the Id
                // condition leaves out the user being checked. For example, the name admin with Id
                // 5 finds user Admin with Id 7 but not user 5 itself, so an empty list means no
                // other user holds the name.
                dtoList = context.DbContext.B2NUser.Include(u => u.B2NUserRole)
                                                .Where(u => u.UserName.ToUpper() == criteria.Name.ToUpper() && u.Id != criteria.Id)
                                                .OrderBy(u => u.UserName)
                                                .ThenBy(u => u.LastName)
                                                .ThenBy(u => u.PatrName)
                                                .ThenBy(u => u.FirstName)
                                                .ToList();

                // Conversion runs inside the using block, while the context is still open.
                DtoToInfoList(dtoList, list);
            }

            SetIsReadOnly(list, true);
            return list;
        }

        /// <summary>
        /// Запрос данных.
        /// </summary>
        /// <returns>Экземпляр класса <see cref="UserInfoList"/>.</returns>
        public UserInfoList Fetch(UserTypeCriteria criteria)
        {
            var list = new UserInfoList();
            SetIsReadOnly(list, false);

            List<B2NUser> dtoList = null;
            using(var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The user type is turned into its integer value before the query, which compares
                // it with the stored number; the null check excludes users with no type.
                var impl = (int)criteria.TypeOfUser;
                dtoList = context.DbContext.B2NUser.Include(u => u.B2NUserRole)
                                                .Where(u => u.UserType != null && u.UserType.Value == impl)
                                                .OrderBy(u => u.UserName)
                                                .ThenBy(u => u.LastName)
                                                .ThenBy(u => u.PatrName)
                                                .ThenBy(u => u.FirstName)
                                                .ToList();
                
                DtoToInfoList(dtoList, list);
            }

            SetIsReadOnly(list, true);
            return list;
        }
        
        /// <summary>
        /// Запрос данных.
        /// </summary>
        /// <returns>Экземпляр класса <see cref="UserInfoList"/>.</returns>
        public UserInfoList Fetch()
        {
            var list = new UserInfoList();
            SetIsReadOnly(list, false);

            List<B2NUser> dtoList = null;
            using(var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                dtoList = context.DbContext.B2NUser.Include(u => u.B2NUserRole)
                                                .OrderBy(u => u.UserName)
                                                .ThenBy(u => u.LastName)
                                                .ThenBy(u => u.PatrName)
                                                .ThenBy(u => u.FirstName)
                                                .ToList();

                DtoToInfoList(dtoList, list);
            }

            SetIsReadOnly(list, true);
            return list;
        }

        /// <summary>
        /// Copies each user row into a new UserInfo in the order given, so the list keeps the
        /// query's sort.
        /// </summary>
        private void DtoToInfoList(List<B2NUser> dtoList, UserInfoList list)
        {
            foreach(var dto in dtoList)
            {
                var obj = new UserInfo();

                LoadProperty(obj, UserInfo.UserIdProperty, dto.Id);
                LoadProperty(obj, UserInfo.UserNameProperty, dto.UserName);
                // Parts are joined with single spaces and only outer spaces are trimmed: Ivanov,
                // Petr and a null patronymic give Ivanov Petr, while a null first name leaves a
                // double space inside.
                LoadProperty(obj, UserInfo.FioProperty, String.Format("{0} {1} {2}", dto.LastName, dto.FirstName, dto.PatrName).Trim());
                // The password is never carried into the summary.
                LoadProperty(obj, UserInfo.PasswordProperty, null);
                LoadProperty(obj, UserInfo.CommentProperty, dto.Comment);

                var sb = new StringBuilder();
                var first = true;
                // Role names are joined by descending OrderNum: OrderNum 1 Admin and 2 Operator
                // give Operator, Admin; a user with no roles gets an empty string.
                foreach (var role in dto.B2NUserRole.OrderByDescending(ur => ur.OrderNum))
                {
                    // The flag puts the separator before every name except the first, so no
                    // trailing comma appears.
                    if (!first)
                    {
                        sb.Append(", ");
                    }
                    else
                    {
                        first = false;
                    }
                    sb.Append(role.B2NRole.Name);
                }

                LoadProperty(obj, UserInfo.RolesProperty, sb.ToString());

                list.Add(obj);
            }
        }
    }
}
