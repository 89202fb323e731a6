/*
 * Reads one position row by Id and copies its Id, short name and full name into an info object. An
 * unknown Id returns null.
 */
using System;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.EmployeePosition.Info;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.EmployeePosition.Info
{
    public class EmployeePositionInfoFactory : ObjectFactory
    {
        public EmployeePositionInfo Fetch(Guid id)
        {
            EmployeePositionInfo res = null;
            B2NEmployeePosition employee;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                employee = (from e in ctx.DbContext.B2NEmployeePosition where e.Id == id select e).FirstOrDefault();
            }

            // The context is already closed here, so only the row's own scalar columns are read
            // from this point on.
            if (employee != null)
            {
                res = new EmployeePositionInfo();
                LoadProperty(res, EmployeePositionInfo.IdProperty, employee.Id);
                LoadProperty(res, EmployeePositionInfo.ShortNameProperty, employee.ShortName);
                LoadProperty(res, EmployeePositionInfo.FullNameProperty, employee.FullName);
            }

            return res;
        }

        
    }
}
