/*
 * Reads one employee position by id into an info object holding its id, short name and full name.
 * It returns null when no row has that id.
 */
using System;
using Csla.Server;
using Csla.Rules;
using System.Linq;
using Csla.Data.EF6;

using DrasaVex.Domain.EmployeePosition.Info;
using DrasaVex.CoreLib;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.EmployeePosition.Info
{
    public class EmployeePositionInfoFactory : ObjectFactory
    {
        #region Методы

        /// <summary>
        /// Создает экземпляр объекта с данными, полученными из хранилища данных.
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>Ссылка на объект</returns>
        public EmployeePositionInfo Fetch(Guid id)
        {
            EmployeePositionInfo hrObj = null;
            B2NEmployeePosition p = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(B2ContextString.B2PgDbContext))
            {
                // The context is released before the object is filled, which works because only
                // scalar columns of the entity are read afterwards.
                p = ctx.DbContext.B2NEmployeePosition.FirstOrDefault(e => e.Id == id);
            }
            
            if (p != null)
            {
                hrObj = new EmployeePositionInfo();
                LoadProperty(hrObj, EmployeePositionInfo.IdProperty, p.Id);
                LoadProperty(hrObj, EmployeePositionInfo.ShortNameProperty, p.ShortName);
                LoadProperty(hrObj, EmployeePositionInfo.FullNameProperty, p.FullName);
            }
            return hrObj;
        }

        #endregion
    }
}
