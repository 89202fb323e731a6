/*
 * Fetch reads one user row by Id into a UserInfo holding the Id, name and password, or returns
 * null when no row matches.
 */
using System;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.User.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.User.Info
{
    public class UserInfoFactory : Csla.Server.ObjectFactory
    {
        public UserInfo Fetch(Guid id)
        {
            UserInfo obj = null;
            using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var user = mgr.DbContext.B2NUser.FirstOrDefault(u => u.Id == id);

                if (user != null)
                {
                    obj = new UserInfo();

                    LoadProperty(obj, UserInfo.UserIdProperty, user.Id);
                    LoadProperty(obj, UserInfo.UserNameProperty, user.UserName);
                    // Unlike UserEdit.Fetch, this loads the password as stored rather than masked.
                    LoadProperty(obj, UserInfo.PasswordProperty, user.UserPassword);
                }
            }

            return obj;
        }
    }
}
