/*
 * Records that a user on a computer is active by upserting one B2NActiveClient row, keyed on the
 * pair of user name and computer name sent in the command. An existing row has its domain, IP
 * address and last active time overwritten; otherwise a new row with a fresh Guid is inserted.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain;
using System.Security.Principal;
using DrasaVex.Domain.TreeContainer;
using Csla.Data.EF6;
using System.Data.Entity;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.User.Command
{
    /// <summary>
    /// Фабрика команды обновления активности сотрудника
    /// </summary>
    public class UserKeepaliveCommandFactory : ObjectFactory
    {
        /// <summary>
        /// Основной метод
        /// </summary>
        public Domain.User.Command.UserKeepaliveCommand Execute(Domain.User.Command.UserKeepaliveCommand cmd)
        {
            using (var ctx = ContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The match needs both names to be equal, so the same user on another computer
                // gets a row of its own.
                var record = ctx.DbContext.B2NActiveClient.FirstOrDefault(o => o.UserName == cmd.ComputerUserName && o.CompName == cmd.ComputerName);
                if (record == null)
                {
                    ctx.DbContext.B2NActiveClient.Add(new B2NActiveClient()
                        {
                            Id = Guid.NewGuid(),
                            UserName = cmd.ComputerUserName,
                            CompName = cmd.ComputerName,
                            CompDomain = cmd.Domain,
                            IpAddress = cmd.IpAddress,
                            LastActiveTime = cmd.LastActiveTime
                        }
                        );
                }
                else
                {
                    // The two key fields are given back the values they were matched on; only the
                    // other three fields can actually change.
                    record.UserName = cmd.ComputerUserName;
                    record.CompName = cmd.ComputerName;
                    record.CompDomain = cmd.Domain;
                    record.IpAddress = cmd.IpAddress;
                    record.LastActiveTime = cmd.LastActiveTime;
                }
                // One SaveChanges call writes either the insert or the update.
                ctx.DbContext.SaveChanges();
            }
            // The command is returned as received, and nothing from the saved row is copied back
            // into it.
            return cmd;
        }
    }
}
