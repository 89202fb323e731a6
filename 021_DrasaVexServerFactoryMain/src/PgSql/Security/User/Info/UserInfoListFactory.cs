/*
 * Builds read-only lists of user summaries from the EF6 database context for a CSLA object
 * factory. Each Fetch overload opens a context through DbContextManager and queries B2NUser with
 * its role links eagerly loaded. It sorts the rows by user name, then last, patronymic and first
 * name, and passes them to DtoToInfoList, which fills the list. The list is made writable before
 * filling and locked again before it is returned.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Security.User.Criteria;
using DrasaVex.Domain.Security.User.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Text;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.User.Info
{
    /// <summary>
    /// Factory for retrieving UserInfoList object
    /// </summary>
    public class UserInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Фабричный Fetch для проверки наличия пользователей с определенными именами
        /// </summary>
        /// <param name="criteria">Критерий отбора</param>
        /// <returns>Список информационных объектов о пользователях</returns>
        public UserInfoList Fetch(CheckExistCriteria criteria)
        {
            var result = new UserInfoList();
            // The list must be writable while DtoToInfoList adds records; the call before return
            // locks it again.
            SetIsReadOnly(result, false);

            List<B2NUser> dto = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Upper-casing both sides makes the name match case-insensitive. The record whose
                // Id equals criteria.Id is excluded, so a user's own row never counts as a match.
                dto = ctx.DbContext.B2NUser.Include(u=>u.B2NUserRole)
                                           .Where(u => u.UserName.ToUpper() == criteria.Name.ToUpper() && u.Id != criteria.Id)
                                           .OrderBy(u => u.UserName).ThenBy(u => u.LastName).ThenBy(u => u.PatrName).ThenBy(u => u.FirstName).ToList();
                // Mapping runs while the context is still open because it reads each link's
                // B2NRole, which the Include does not name.
                DtoToInfoList(dto, result);
            }

            SetIsReadOnly(result, true);
            return result;
        }

        /// <summary>
        /// Фабричный Fetch для получения списка информационных объектов о пользователях заданного типа 
        /// </summary>
        /// <param name="criteria">Критерий отбора</param>
        /// <returns>Список информационных объектов о пользователях</returns>
        public UserInfoList Fetch(UserTypeCriteria criteria)
        {
            var result = new UserInfoList();
            SetIsReadOnly(result, false);

            List<B2NUser> dto = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Users whose UserType is null never match any requested type.
                var userType = (int)criteria.TypeOfUser;
                dto = ctx.DbContext
                    .B2NUser.Include(u => u.B2NUserRole)
                    .Where(u => u.UserType != null && u.UserType.Value == userType)
                    .OrderBy(u => u.UserName).ThenBy(u => u.LastName).ThenBy(u => u.PatrName).ThenBy(u => u.FirstName).ToList();

                DtoToInfoList(dto, result);
            }

            SetIsReadOnly(result, true);
            return result;
        }

        /// <summary>
        /// Фабричный Fetch для получения полного списка пользователей
        /// </summary>
        /// <returns>Список информационных объектов о пользователях</returns>
        public UserInfoList Fetch()
        {
            var result = new UserInfoList();
            SetIsReadOnly(result, false);

            List<B2NUser> dto = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // No filter is applied, so every user row is returned in the shared sort order.
                dto = ctx.DbContext.B2NUser.Include(u => u.B2NUserRole).OrderBy(u => u.UserName).ThenBy(u => u.LastName).ThenBy(u => u.PatrName).ThenBy(u => u.FirstName).ToList();
                DtoToInfoList(dto, result);
            }

            SetIsReadOnly(result, true);
            return result;
        }

        /// <summary>
        /// Вспомогательный метод маппинга DTO-список -> в бизнес-список
        /// </summary>
        /// <param name="dtoList">DTO-список Пользователей</param>
        /// <param name="list">Бизнес-список Пользователей</param>
        private void DtoToInfoList(List<B2NUser> dtoList, UserInfoList list)
        {
            foreach (var u in dtoList)
            {
                var record = new UserInfo();
                LoadProperty(record, UserInfo.UserIdProperty, u.Id);
                LoadProperty(record, UserInfo.UserNameProperty, u.UserName);
                // Trim only removes spaces at the ends: last "Smith", first "John", null
                // patronymic gives "Smith John". A null first name leaves a double space inside,
                // as in "Smith  Lee".
                LoadProperty(record, UserInfo.FioProperty, string.Format("{0} {1} {2}", u.LastName, u.FirstName, u.PatrName).Trim());
                // The password is never read from storage here and is always null in these
                // summaries.
                LoadProperty(record, UserInfo.PasswordProperty, null);
                LoadProperty(record, UserInfo.CommentProperty, u.Comment);

                var roles = new StringBuilder();
                var isFirst = true;

                // Role names are joined by descending OrderNum, and isFirst suppresses the
                // separator before the first name. For example, Admin (OrderNum 2) and User
                // (OrderNum 1) give "Admin, User". A user with no roles gets an empty string.
                foreach (var ur in u.B2NUserRole.OrderByDescending(ur => ur.OrderNum))
                {
                    if (!isFirst)
                    {
                        roles.Append(", ");
                    }
                    else
                    {
                        isFirst = false;
                    }

                    roles.Append(ur.B2NRole.Name);
                }

                LoadProperty(record, UserInfo.RolesProperty, roles.ToString());

                // Adding succeeds only because the caller unlocked the list beforehand.
                list.Add(record);
            }
        }
    }
}
