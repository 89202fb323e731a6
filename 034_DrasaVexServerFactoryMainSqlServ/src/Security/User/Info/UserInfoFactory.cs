/*
 * Reads one user by id into an info object that carries only the id, the user name and the stored
 * password value, with none of the name parts, comment or roles that the list factory fills. When
 * no user row has the id, the method returns null instead of throwing.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Security.User.Info;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.User.Info
{
    /// <summary>
    /// Объект доступа к данным для модели представления
    /// <see cref="DrasaVex.Domain.Security.User.Info.UserInfo"/>.
    /// </summary>
    public class UserInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Запрос данных.
        /// </summary>
        /// <param name="id">Идентификатор.</param>
        /// <returns>Экземпляр класса <see cref="UserInfo"/>.</returns>
        public UserInfo Fetch(Guid id)
        {
            UserInfo obj = null;

            using(var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var dto = context.DbContext.B2NUser.FirstOrDefault(u => u.Id == id);
                if(dto != null)
                {
                    obj = new UserInfo();
                    LoadProperty(obj, UserInfo.UserIdProperty, dto.Id);
                    LoadProperty(obj, UserInfo.UserNameProperty, dto.UserName);
                    // Unlike UserEditFactory.Fetch, this loads the stored password value itself,
                    // not the mask.
                    LoadProperty(obj, UserInfo.PasswordProperty, dto.UserPassword);
                }
            }

            return obj;
        }
    }
}
