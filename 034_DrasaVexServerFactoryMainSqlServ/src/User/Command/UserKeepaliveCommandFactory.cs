/*
 * Records that a given user is active on a given computer. It looks up the active-client row by
 * user name and computer name. If no row exists, it inserts a new one with a fresh id. Otherwise
 * it overwrites that row's fields with the command's values. It then saves and returns the same
 * command object.
 */
using System;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.User.Command
{
	/// <summary>
	/// Фабрика UserKeepaliveCommand
	/// </summary>
	public class UserKeepaliveCommandFactory : Csla.Server.ObjectFactory
	{
		/// <summary>
		/// Обновить время последней проверки активности пользователя конкретной машины
		/// </summary>
		public DrasaVex.Domain.User.Command.UserKeepaliveCommand Execute(DrasaVex.Domain.User.Command.UserKeepaliveCommand cmd)
		{
			using (var dbContext = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				// The match needs both names to agree; if several rows match, only the first one
				// returned is changed.
				var clientBO = dbContext.DbContext.B2NActiveClient.FirstOrDefault(o => o.UserName == cmd.ComputerUserName && o.CompName == cmd.ComputerName);

				if (clientBO == null)
				{
					dbContext.DbContext.B2NActiveClient.Add(
						new B2NActiveClient
						{
							Id = Guid.NewGuid(),
							UserName = cmd.ComputerUserName, 
							CompName = cmd.ComputerName, 
							CompDomain = cmd.Domain,
							IpAddress = cmd.IpAddress, 
							LastActiveTime = cmd.LastActiveTime
						});
				}
				else
				{
					clientBO.UserName = cmd.ComputerUserName;
					clientBO.CompName = cmd.ComputerName;
					clientBO.CompDomain = cmd.Domain;
					clientBO.IpAddress = cmd.IpAddress;
					clientBO.LastActiveTime = cmd.LastActiveTime;
				}

				// One SaveChanges call writes either the insert or the update.
				dbContext.DbContext.SaveChanges();
            }
			// The generated row id is not copied back, so the caller gets the command as it was
			// sent.
			return cmd;
		}
	}
}
