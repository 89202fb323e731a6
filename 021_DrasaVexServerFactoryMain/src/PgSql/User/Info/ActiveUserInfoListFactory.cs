/*
 * Reads every row of B2NActiveClient, the table the keepalive command upserts, into an
 * ActiveUserInfoList with one ActiveUserInfo per row, with no filtering and no explicit ordering.
 * The list is unlocked for adding, filled with change events suppressed, and locked again before
 * it is returned.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.User;
using Csla.Data.EF6;
using System.Data.Entity;
using System.Security.Principal;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.User.Info
{
    /// <summary>
    /// Фабрика для вычитывания списка активных сотрудников
    /// </summary>
    public class ActiveUserInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Основной метод
        /// </summary>
        public Domain.User.Info.ActiveUserInfoList Fetch()
        {
            var r = new Domain.User.Info.ActiveUserInfoList();
            // The list must be writable for Add to succeed; it is made read-only again once
            // filling is done.
            SetIsReadOnly(r, false);
            using (r.SuppressListChangedEvents)
            {
                using (var ctx = ContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                {
                    // ToList runs one query over the whole table with no OrderBy, so the rows come
                    // in whatever order the database returns them.
                    var resp = ctx.DbContext.B2NActiveClient.ToList();
                    foreach (var o in resp)
                    {
                        var info = new Domain.User.Info.ActiveUserInfo();
                        // LoadProperty sets each value directly, without running business rules
                        // and without marking the child as changed.
                        LoadProperty<Guid>(info, Domain.User.Info.ActiveUserInfo.IdProperty, o.Id);
                        LoadProperty<string>(info, Domain.User.Info.ActiveUserInfo.ComputerNameProperty, o.CompName);
                        LoadProperty<string>(info, Domain.User.Info.ActiveUserInfo.ComputerUserNameProperty, o.UserName);
                        LoadProperty<string>(info, Domain.User.Info.ActiveUserInfo.DomainProperty, o.CompDomain);
                        LoadProperty<string>(info, Domain.User.Info.ActiveUserInfo.IpAddressProperty, o.IpAddress);
                        LoadProperty<DateTime>(info, Domain.User.Info.ActiveUserInfo.LastActiveTimeProperty, o.LastActiveTime);
                        // B2NUserId is nullable, so a client row that is not linked to a user
                        // gives a null UserId.
                        LoadProperty<Guid?>(info, Domain.User.Info.ActiveUserInfo.UserIdProperty, o.B2NUserId);

                        r.Add(info);
                    }
                }
            }
            // Read-only is restored after the using block, so callers get a list they cannot add
            // to or remove from.
            SetIsReadOnly(r, true);

            return r;
        }
    }
}
