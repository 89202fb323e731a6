/*
 * Builds read-only lists of state agency offices for one agency type. Each Fetch unlocks a new
 * list, queries offices joined to their agency and subject, sorts them, and adds one info object
 * per row through LoadProperty. It then locks the list again before returning. The full criteria
 * overload can also narrow by office code and fills every field, while the short one fills only
 * id, code and short name.
 */
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.StateAgencyOffice.Criteria;
using DrasaVex.Domain.StateAgencyOffice.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.StateAgencyOffice.Info
{
    /// <summary>
    /// Фабрика получения списка ТО/СО. 
    /// </summary>
    public class StateAgencyOfficeInfoListFactory : ObjectFactory
    {
        public StateAgencyOfficeInfoList Fetch(StateAgencyTypeCriteria criteria)
        {
            var saolInfo = new StateAgencyOfficeInfoList();
            
            // A read-only list rejects Add, so it is unlocked while rows are loaded.
            SetIsReadOnly(saolInfo, false);

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The enum is cast outside the query so that the filter compares plain ints
                // against the stored column.
                int stateAgencyType = (int)criteria.StateAgencyType;
                string stateAgencyCode = criteria.AgencyOfficeCode;

                var items = ctx.DbContext.B2NStateAgencyOffice
                    .Include(o => o.B2NStateAgency)
                    .Include(o => o.B2NSubject)
                    .Where(o => o.B2NStateAgency.Type == stateAgencyType);

                // A null or empty code means no code filter. Otherwise only offices with exactly
                // that code remain, still within the type.
                if (!string.IsNullOrEmpty(stateAgencyCode))
                    items = items.Where(w => stateAgencyCode == w.Code);

                // Highest ShowOrder comes first, with ties ordered by code ascending. For example,
                // (5,"02"), (5,"01") and (1,"00") come out as "01", "02", "00".
                var list = items
                    .OrderByDescending(o => o.ShowOrder)
                    .ThenBy(o => o.Code)
                    .ToList();

                foreach (var stao in list)
                {
                    var info = new StateAgencyOfficeInfo();
                    LoadProperty(info, StateAgencyOfficeInfo.IdProperty, stao.Id);
                    LoadProperty(info, StateAgencyOfficeInfo.CodeProperty, stao.Code);
                    LoadProperty(info, StateAgencyOfficeInfo.NameProperty, stao.B2NSubject.ShortName);
                    LoadProperty(info, StateAgencyOfficeInfo.FullNameProperty, stao.B2NSubject.FullName);
                    LoadProperty(info, StateAgencyOfficeInfo.StateAgencyIdProperty, stao.StateAgencyId);
                    LoadProperty(info, StateAgencyOfficeInfo.AgencyTypeProperty, (StateAgencyType)stao.B2NStateAgency.Type);
                    saolInfo.Add(info);
                }
            }
            // Relocked so callers receive a list they cannot change.
            SetIsReadOnly(saolInfo, true);
            return saolInfo;
        }

        public StateAgencyOfficeInfoList Fetch(ShortStateAgencyTypeCriteria criteria)
        {
            var saolInfo = new StateAgencyOfficeInfoList();

            SetIsReadOnly(saolInfo, false);

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                int stateAgencyType = (int)criteria.StateAgencyType;

                var items = ctx.DbContext.B2NStateAgencyOffice
                    .Include(o => o.B2NStateAgency)
                    .Include(o => o.B2NSubject)
                    .Where(o => o.B2NStateAgency.Type == stateAgencyType);

                var list = items
                    .OrderByDescending(o => o.ShowOrder)
                    .ThenBy(o => o.Code)
                    .ToList();

                // Only Id, Code and Name are loaded here, so the other properties keep their
                // defaults.
                foreach (var stao in list)
                {
                    var info = new StateAgencyOfficeInfo();
                    LoadProperty(info, StateAgencyOfficeInfo.IdProperty, stao.Id);
                    LoadProperty(info, StateAgencyOfficeInfo.CodeProperty, stao.Code);
                    LoadProperty(info, StateAgencyOfficeInfo.NameProperty, stao.B2NSubject.ShortName);
                    saolInfo.Add(info);
                }
            }
            SetIsReadOnly(saolInfo, true);
            return saolInfo;
        }
    }
}
