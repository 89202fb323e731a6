/*
 * Builds StateAgencyOfficeInfoList collections of offices that belong to one state agency type, in
 * two shapes. The full overload can also narrow the result by office code, and it fills every
 * field. The short overload fills only Id, Code and Name. Both unlock the list, query through
 * DbContextManager, and materialize the rows with ToList inside the context scope. They map the
 * entities to info items after that scope ends, then lock the list again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain;
using DrasaVex.Server;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Domain.StateAgencyOffice.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.StateAgencyOffice.Info
{
    /// <summary>
    /// Фабрика для заполнения свойств объекта
    /// <see cref="StateAgencyOfficeInfoList"/> в случае ее
    /// выборки из базы данных PostgreSQL.
    /// </summary>
    public class StateAgencyOfficeInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Заполнение объкта-списка.
        /// </summary>
        /// <param name="criteria">Тип ШОГВ и, если задан, код ШОГВ</param>
        public StateAgencyOfficeInfoList Fetch(
            StateAgencyTypeCriteria criteria)
        {
            var retVal = new StateAgencyOfficeInfoList();
            // Чтобы мы могли заполнить объект-список.
            // Иначе все будет только для чтения.
            SetIsReadOnly(retVal, false);

            List<B2NStateAgencyOffice> dbSAOffices = null;
            using (var ctxMgr = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.KeyName))
            {
                // The enum is converted to a local int so the query compares plain integers with
                // the Type column, and the captured local becomes a query parameter.
                int stateAgencyType = (int)criteria.StateAgencyType;
                string stateAgencyCode = criteria.AgencyOfficeCode;

                IQueryable<B2NStateAgencyOffice> data =
                    ctxMgr.DbContext.B2NStateAgencyOffice
                    .Include(o => o.B2NStateAgency)
                    .Include(o => o.B2NSubject)
                    .Where(o => o.B2NStateAgency.Type == stateAgencyType);
                // A null or empty code adds no code filter, so every office of the type is
                // returned.
                if (!string.IsNullOrEmpty(stateAgencyCode))
                {
                    data = data.Where(w => stateAgencyCode == w.Code);
                }

                // Offices with the highest ShowOrder come first, and ties are ordered by code
                // ascending. For example, (2,"B"), (5,"Z"), (2,"A") come out as Z, A, B.
                dbSAOffices = data
                    .OrderByDescending(o => o.ShowOrder)
                    .ThenBy(o => o.Code).ToList();
            }

            // Mapping runs after the context is gone; the Includes above make B2NSubject and
            // B2NStateAgency available here.
            foreach (var dbSAO in dbSAOffices)
            {
                var item = new StateAgencyOfficeInfo();
                LoadProperty(item, StateAgencyOfficeInfo.IdProperty, dbSAO.Id);
                LoadProperty(item, StateAgencyOfficeInfo.CodeProperty, dbSAO.Code);
                LoadProperty(item, StateAgencyOfficeInfo.NameProperty, dbSAO.B2NSubject.ShortName);
                LoadProperty(item, StateAgencyOfficeInfo.FullNameProperty, dbSAO.B2NSubject.FullName);
                LoadProperty(item, StateAgencyOfficeInfo.StateAgencyIdProperty, dbSAO.StateAgencyId);
                LoadProperty(item, StateAgencyOfficeInfo.AgencyTypeProperty, (Domain.Enums.StateAgencyType)dbSAO.B2NStateAgency.Type);

                retVal.Add(item);
            }
            // The list is locked again so that callers receive a read-only collection.
            SetIsReadOnly(retVal, true);

            return retVal;
        }


        /// <summary>
        /// Заполнение объкта-списка.
        /// </summary>
        /// <param name="criteria">Тип ШОГВ</param>
        public StateAgencyOfficeInfoList Fetch(ShortStateAgencyTypeCriteria criteria)
        {
            var retVal = new StateAgencyOfficeInfoList();
            // Чтобы мы могли заполнить объект-список.
            // Иначе все будет только для чтения.
            SetIsReadOnly(retVal, false);

            List<B2NStateAgencyOffice> dbSAOffices = null;
            using (var ctxMgr = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.KeyName))
            {
                int stateAgencyType = (int)criteria.StateAgencyType;

                // Unlike the full overload, this query has no code filter, so it always returns
                // every office of the given type.
                IQueryable<B2NStateAgencyOffice> data =
                    ctxMgr.DbContext.B2NStateAgencyOffice
                    .Include(o => o.B2NStateAgency)
                    .Include(o => o.B2NSubject)
                    .Where(o => o.B2NStateAgency.Type == stateAgencyType);


                // Same ordering as the full overload: ShowOrder descending, then Code ascending.
                dbSAOffices = data
                    .OrderByDescending(o => o.ShowOrder)
                    .ThenBy(o => o.Code).ToList();
            }

            foreach (var dbSAO in dbSAOffices)
            {
                var item = new StateAgencyOfficeInfo();
                LoadProperty(item, StateAgencyOfficeInfo.IdProperty, dbSAO.Id);
                LoadProperty(item, StateAgencyOfficeInfo.CodeProperty, dbSAO.Code);
                // Only Id, Code and Name are loaded in this shape. FullName, StateAgencyId and
                // AgencyType keep their default values on each item.
                LoadProperty(item, StateAgencyOfficeInfo.NameProperty, dbSAO.B2NSubject.ShortName);
                retVal.Add(item);
            }
            SetIsReadOnly(retVal, true);

            return retVal;
        }
    }
}
