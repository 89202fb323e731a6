/*
 * Decides whether a domain user may connect. Only in individual-list mode is access denied, and
 * then only when no granting entry exists for that domain and user name, both compared without
 * regard to case.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.App.AppSettings.Edit;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.Command
{
	public class PermConnectCommandFactory : ObjectFactory
	{
		public PermConnectCommand Execute(PermConnectCommand cmd)
		{
			var keyName = AppSettingsEdit.PermConnectModeProperty.FriendlyName;
			using (DbContextManager<B2SqlDbContext> ctxMgr =
				DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				// A missing setting leaves the mode at its default. A stored value that is not an
				// integer makes Convert.ToInt32 throw.
				var mode = default(PermConnectMode);
				B2NSettings setting = ctxMgr.DbContext.B2NSettings
					.FirstOrDefault(rec => rec.Key.ToUpper() == keyName.ToUpper());
				if (setting != null)
					mode = (PermConnectMode)Convert.ToInt32(setting.Value);
				if (mode == PermConnectMode.IndividualList)
				{
					var dbRow = ctxMgr.DbContext.B2NPermConnect
						.FirstOrDefault(rec =>
							rec.DomainName.ToUpper() == cmd.DomainName.ToUpper() &&
							rec.UserName.ToUpper() == cmd.UserName.ToUpper() &&
							rec.GrantConnect);
					// In any other mode ConnectDenide keeps the value the command arrived with.
					cmd.ConnectDenide = (dbRow == null);
				}
			}
			return cmd;
		}
	}
}
