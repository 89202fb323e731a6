/*
 * Stores the boolean security mode in a SecurityMode settings row, inserting the row when it is
 * absent and updating it otherwise, then saving.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Core;
using DrasaVex.Domain.Security.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.Command
{
	public class SetSecurityModeCommandFactory : ObjectFactory
	{
		public SetSecurityModeCommand Execute(SetSecurityModeCommand cmd)
		{
			using (DbContextManager<B2SqlDbContext> ctxMgr =
				DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
			{
				B2NSettings sm = ctxMgr.DbContext.B2NSettings.FirstOrDefault(s => s.Key.Equals("SecurityMode", StringComparison.CurrentCultureIgnoreCase));
				if (sm == null)
				{
					ctxMgr.DbContext.B2NSettings.Add(new B2NSettings()
					{
						Key = "SecurityMode",
						Value = cmd.Mode ? "1" : "0",
						DisplayName = "Режим безопасности"
					});
				}
				else
				{
					sm.Value = cmd.Mode ? "1" : "0";
				}
				// One SaveChanges covers both the insert and update branches.
				ctxMgr.DbContext.SaveChanges();
			}
			return cmd;
		}
	}
}
