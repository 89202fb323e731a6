/*
 * Builds a read-only list of all employee positions, sorted by OrderNum and then by ShortName.
 * Each position row is copied into an EmployeePositionInfo item. The list is unlocked while items
 * are added and locked before it is returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.EmployeePosition.Info;
using DrasaVex.Server.Factory.Main.SqlServer;

namespace DrasaVex.Server.Factory.Main.SqlServer.EmployeePosition.Info
{
    public class EmployeePositionInfoListFactory : ObjectFactory
    {
        public EmployeePositionInfoList Fetch() {
      var obj = new EmployeePositionInfoList();
      SetIsReadOnly(obj, false);
      List<B2NEmployeePosition> positions;
      using (var dbctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext")) {
        var ctx = dbctx.DbContext;
        // ToList runs the query before the context manager is disposed; the loop then works only
        // on the rows in memory.
        positions = ctx.B2NEmployeePosition.OrderBy(p => p.OrderNum).ThenBy(p => p.ShortName).ToList();
      }
      foreach (var dto in positions)
      {
        var item = new EmployeePositionInfo();
        LoadProperty(item, EmployeePositionInfo.IdProperty, dto.Id);
        LoadProperty(item, EmployeePositionInfo.FullNameProperty, dto.FullName);
        LoadProperty(item, EmployeePositionInfo.ShortNameProperty, dto.ShortName);
        obj.Add(item);
      }
      // Locking after the loop keeps callers from adding or removing items.
      SetIsReadOnly(obj, true);
      return obj;
    }
    }
}
