/*
 * Loads read-only RoleInfoList instances of roles with RoleType 0, sorted by name. One Fetch
 * returns all such roles, one returns roles whose name clashes with a given role, and one returns
 * enabled roles outside an exclusion list. Each Fetch queries B2NRole inside a DbContextManager
 * scope and releases it. It then copies the rows through DtoToInfo while the list is temporarily
 * writable.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.Domain.Security.Role.Info;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.Role.Criteria;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.User.Criteria;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.Role.Info
{
	public class RoleInfoListFactory : ObjectFactory
	{
		#region Fetch


		/// <summary>
		/// Copies each row into a new RoleInfo through LoadProperty and keeps the input order.
		/// RoleType.Value throws on a null stored type.
		/// </summary>
		private void DtoToInfo(List<B2NRole> dtoList, RoleInfoList res)
		{
		    foreach (var item in dtoList)
		    {
		        RoleInfo obj = new RoleInfo();
		        LoadProperty(obj,RoleInfo.IdProperty, item.Id);
		        LoadProperty(obj, RoleInfo.NameProperty, item.Name);
		        LoadProperty(obj, RoleInfo.TypeProperty, (RoleType)item.RoleType.Value);
		        LoadProperty(obj, RoleInfo.CommentProperty, item.Comment);
		        LoadProperty(obj, RoleInfo.DisabledProperty, item.Disabled);
		        res.Add(obj);
		    }
		}

        public RoleInfoList Fetch()
        {
            var result = new RoleInfoList();
            result.SetIsReadOnly(false);
            List<B2NRole> dtoList = null;
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // An empty table gives an empty, locked list.
                dtoList =  manager.DbContext.B2NRole.Where(r => r.RoleType == 0).OrderBy(r => r.Name).ToList();
            }

            DtoToInfo(dtoList, result);
            result.SetIsReadOnly(true);
            return result;
        }

        public RoleInfoList Fetch(CheckExistCriteria criteria)
        {
            var result = new RoleInfoList();
            result.SetIsReadOnly(false);
            List<B2NRole> dtoList = null;
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The name match ignores case because both sides are upper-cased, and excluding
                // criteria.Id keeps a role from clashing with itself. For example, saving role A
                // as "admin" while role B is named "Admin" returns B. Keeping A's own name returns
                // nothing.
                dtoList =
                    manager.DbContext.B2NRole.Where(r => r.RoleType == 0 && r.Name.ToUpper() == criteria.Name.ToUpper() && r.Id != criteria.Id).OrderBy(r => r.Name).ToList();
            }

            DtoToInfo(dtoList, result);
            result.SetIsReadOnly(true);
            return result;
        }

        public RoleInfoList Fetch(ActualCriteria criteria)
        {
            var result = new RoleInfoList();
            result.SetIsReadOnly(false);
            List<B2NRole> dtoList = null;
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // ExceptList.Contains becomes an SQL NOT IN, so an empty ExceptList excludes
                // nothing.
                dtoList =
                    manager.DbContext.B2NRole.Where(r => r.RoleType == 0 && r.Disabled == false && !criteria.ExceptList.Contains(r.Id)).OrderBy(r => r.Name).ToList();
            }

            DtoToInfo(dtoList, result);
            result.SetIsReadOnly(true);
            return result;
        }
		#endregion
	}
}
