/*
 * Loads a single warrant summary from the SQL database through Entity Framework, either by a set
 * of filters or by its own id, and copies the matched row's fields into a new WarrantInfo with
 * CSLA's LoadProperty. Both overloads open the context the same way and fill the same five
 * properties. When no row matches they return an empty object rather than null, so callers must
 * check its fields.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Warrant.Criteria;
using DrasaVex.Domain.Warrant.Info;
using System;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Info
{
    public class WarrantInfoFactory : ObjectFactory
    {
        #region Методы фабрики объекта
        /// <summary>
        /// Возвращает инфо-объект доверенности по заданному критерию
        /// </summary>
        [RunLocal]
        public WarrantInfo Fetch(WarrantInfoCriteria criteria)
        {
            // Created before the query so an empty instance is returned when nothing matches.
            WarrantInfo warrant = new WarrantInfo();
            // The context comes from CSLA's DbContextManager under the connection name
            // "B2SqlDbContext" and is disposed when the using block ends.
            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // A warrant with no EmployeeId matches any employee. A DocFormReceiver of 0
                // switches off the ContoraType filter, for example 0 matches ContoraType 3, while
                // 3 matches only 3.
                B2NWarrant warrantList = context.DbContext.B2NWarrant.FirstOrDefault(f => f.OriginSubjectId == criteria.RepresentId && f.SubjectId == criteria.SubjectId && f.IsActive == criteria.IsActive && (!f.EmployeeId.HasValue || f.EmployeeId == criteria.EmployeeId) && (f.ContoraType == criteria.DocFormReceiver || criteria.DocFormReceiver == 0));

                if (warrantList != null)
                {
                    LoadProperty(warrant, WarrantInfo.IdProperty, warrantList.Id);
                    LoadProperty(warrant, WarrantInfo.TitNameProperty, warrantList.Caption);
                    LoadProperty(warrant, WarrantInfo.WarrantGuidProperty, warrantList.WarrantGuid);
                    LoadProperty(warrant, WarrantInfo.NumberProperty, warrantList.WrntNumber);
                    // WarrantType is cast to int because the info property holds an int.
                    LoadProperty(warrant, WarrantInfo.WarrantTypeProperty, (int)warrantList.WarrantType);
                }
            }
            return warrant;
        }

        /// <summary>
        /// Возвращает инфо-объект доверенности по её идентификатору
        /// </summary>
        [RunLocal]
        public WarrantInfo Fetch(Guid warantId)
        {
            WarrantInfo warrant = new WarrantInfo();
            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Looks the warrant up by its primary key Id, not by WarrantGuid.
                B2NWarrant warrantList = context.DbContext.B2NWarrant.FirstOrDefault(f => f.Id == warantId);

                // On a miss the object keeps its default property values.
                if (warrantList != null)
                {
                    LoadProperty(warrant, WarrantInfo.IdProperty, warrantList.Id);
                    LoadProperty(warrant, WarrantInfo.TitNameProperty, warrantList.Caption);
                    LoadProperty(warrant, WarrantInfo.WarrantGuidProperty, warrantList.WarrantGuid);
                    LoadProperty(warrant, WarrantInfo.NumberProperty, warrantList.WrntNumber);
                    LoadProperty(warrant, WarrantInfo.WarrantTypeProperty, (int)warrantList.WarrantType);
                }
            }
            return warrant;
        }
        #endregion
    }
}
