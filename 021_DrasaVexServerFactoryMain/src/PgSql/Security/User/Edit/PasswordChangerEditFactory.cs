/*
 * Writes a new password onto an existing user row through the CSLA object-factory save path.
 * Update picks insert, update or delete from the object's state. For a new object, InsertObject
 * looks the user up by Id, overwrites its stored password, and the object is then marked old.
 */
#region Using Directive

using System.Linq;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.User.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;

#endregion

namespace DrasaVex.Server.Factory.Main.PgSql.Security.User.Edit
{
	public partial class PasswordChangerEditFactory : Csla.Server.ObjectFactory
	{
		[RunLocal]
		public PasswordChangerEdit Update(PasswordChangerEdit obj)
		{
			if (obj.IsDeleted)
			{
				if (!obj.IsNew)
				{
					using (BypassPropertyChecks(obj))
					{
						Delete(obj.Id);
					}

					MarkNew(obj);
				}
			}
			else
			{
				if (obj.IsNew)
				{
					using (BypassPropertyChecks(obj))
					{
						InsertObject(obj);
					}

					MarkOld(obj);
				}
				else
				{
					if (obj.IsDirty)
					{
						using (BypassPropertyChecks(obj))
						{
							UpdateObject(obj);
						}

                        MarkOld(obj);
					}
				}
			}

			return obj;
		}

		private void InsertObject(PasswordChangerEdit obj)
		{
			using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				var user = mgr.DbContext.B2NUser.FirstOrDefault(u => u.Id == obj.Id);
				if (user == null)
				{
					// When no row has this Id nothing is saved, yet Update still marks the object
					// old.
					return;
				}

				user.UserPassword = obj.Password;

				mgr.DbContext.SaveChanges();
			}
		}
	}
}
