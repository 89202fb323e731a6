/*
 * Builds the read-only list of employee positions, ordered by OrderNum and then by ShortName,
 * copying the id, full name and short name from each row.
 */
using Csla;
using Csla.Server;

using DrasaVex.Domain.EmployeePosition.Info;

using Csla.Data.EF6;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.EmployeePosition.Info
{
    public class EmployeePositionInfoListFactory : ObjectFactory
    {
        public EmployeePositionInfoList Fetch()
        {
            var list = new EmployeePositionInfoList();

            // The list is unlocked while it is filled and locked again before it is returned, so
            // callers receive it read-only.
            SetIsReadOnly(list, false);

            List<B2NEmployeePosition> dbEmployeePositions;
            // ToList runs the query while the context is still open, and the rows are mapped after
            // the context is disposed.
            using (var managerDispose = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                dbEmployeePositions = managerDispose.DbContext
                                .B2NEmployeePosition
                                .OrderBy(p => p.OrderNum)
                                .ThenBy(p => p.ShortName).ToList();

            foreach (var employeePosition in dbEmployeePositions)
            {
                var employeePositionInfo = new EmployeePositionInfo();

                LoadProperty(employeePositionInfo, EmployeePositionInfo.IdProperty, employeePosition.Id);
                LoadProperty(employeePositionInfo, EmployeePositionInfo.FullNameProperty, employeePosition.FullName);
                LoadProperty(employeePositionInfo, EmployeePositionInfo.ShortNameProperty, employeePosition.ShortName);

                list.Add(employeePositionInfo);
            }

            SetIsReadOnly(list, true);

            return list;
        }
    }
}
