/*
 * Builds a read-only list with one info item for every active-client row. It reads all rows into
 * memory and copies each row's fields onto a new item before adding it.
 */
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.User.Info
{
	/// <summary>
	/// Фабрика ActiveUserInfoList
	/// </summary>
	public class ActiveUserInfoListFactory : Csla.Server.ObjectFactory
	{
		/// <summary>
		/// Выборка информации об активных пользователях
		/// </summary>
		public DrasaVex.Domain.User.Info.ActiveUserInfoList Fetch()
		{
			var retVal = new DrasaVex.Domain.User.Info.ActiveUserInfoList();
			// The list is made writable only while it is being filled, and is set read-only again
			// just before it is returned.
			SetIsReadOnly(retVal, false);
			// List-changed events are suppressed, so adding each item raises no notification.
			using (retVal.SuppressListChangedEvents)
			{
				using (var context = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
				{
					// There is no filter and no ordering, so items follow whatever order the query
					// returns; an empty table gives an empty list.
					var branches = context.DbContext.B2NActiveClient.ToList();
					foreach (var branch in branches)
					{
						var item = new DrasaVex.Domain.User.Info.ActiveUserInfo();

						// LoadProperty fills the item without running its business rules.
						LoadProperty(item, DrasaVex.Domain.User.Info.ActiveUserInfo.IdProperty, branch.Id);
						LoadProperty(item, DrasaVex.Domain.User.Info.ActiveUserInfo.ComputerNameProperty, branch.CompName);
						LoadProperty(item, DrasaVex.Domain.User.Info.ActiveUserInfo.ComputerUserNameProperty, branch.UserName);
						LoadProperty(item, DrasaVex.Domain.User.Info.ActiveUserInfo.DomainProperty, branch.CompDomain);
						LoadProperty(item, DrasaVex.Domain.User.Info.ActiveUserInfo.IpAddressProperty, branch.IpAddress);
						LoadProperty(item, DrasaVex.Domain.User.Info.ActiveUserInfo.LastActiveTimeProperty, branch.LastActiveTime);
						// UserId comes from B2NUserId, which the keepalive command's insert and
						// update never set.
						LoadProperty(item, DrasaVex.Domain.User.Info.ActiveUserInfo.UserIdProperty, branch.B2NUserId);
						retVal.Add(item);
					}
				}
			}
			SetIsReadOnly(retVal, true);
			return retVal;
		}
	}
}
