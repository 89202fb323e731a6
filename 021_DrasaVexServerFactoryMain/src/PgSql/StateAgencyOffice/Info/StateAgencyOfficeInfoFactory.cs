/*
 * Builds read-only StateAgencyOfficeInfo objects from PostgreSQL rows, looked up either by office
 * Id or by code plus agency type. Each Fetch opens a CSLA-managed EF6 context, queries the office
 * with its subject and agency eagerly loaded, then hands the entity to LoadFromDto. LoadFromDto
 * copies the fields into the info object through LoadProperty. When no row matches, null is
 * returned.
 */
using System;
using System.Linq;
using System.Data.Entity;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain;
using DrasaVex.Server;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.StateAgencyOffice.Criteria;

namespace DrasaVex.Server.Factory.Main.PgSql.StateAgencyOffice.Info
{
    /// <summary>
    /// Фабрика для заполнения свойств объекта
    /// <see cref="StateAgencyOfficeInfo"/> в случае ее
    /// выборки из базы данных PostgreSQL
    /// </summary>
    public class StateAgencyOfficeInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Заполнение объекта-информер по
        /// заданному искомому значению.
        /// </summary>
        /// <param name="aOfficeID">Искомое значение</param>
        [RunLocal]
        public StateAgencyOfficeInfo Fetch(Guid aOfficeID)
        {
            B2NStateAgencyOffice dataObj;
            // The using block disposes the manager once the query completes, so all data must be
            // read inside it.
            using (var ctxMgr = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.KeyName))
            {
                // Include loads the subject and agency in the same query, so LoadFromDto can read
                // them after the context is gone.
                dataObj = ctxMgr.DbContext.B2NStateAgencyOffice
                    .Include(s => s.B2NSubject)
                    .Include(s => s.B2NStateAgency)
                    .FirstOrDefault(a => a.Id == aOfficeID);
            }
            return LoadFromDto(dataObj);
        }



        /// <summary>
        /// Метод, который загружает информер из объекта
        /// Data transfer object (DTO).
        /// </summary>
        /// <param name="aDto">DTO-объект с данными.</param>
        private StateAgencyOfficeInfo LoadFromDto(B2NStateAgencyOffice aDto)
        {
            // A missing row gives a null result rather than an empty info object.
            if (aDto == null) return null;

            StateAgencyOfficeInfo item = new StateAgencyOfficeInfo();
            LoadProperty(item, StateAgencyOfficeInfo.IdProperty, aDto.Id);
            LoadProperty(item, StateAgencyOfficeInfo.CodeProperty, aDto.Code);
            // The display names come from the linked subject, not from the office row itself.
            LoadProperty(item, StateAgencyOfficeInfo.NameProperty, aDto.B2NSubject.ShortName);
            LoadProperty(item, StateAgencyOfficeInfo.FullNameProperty, aDto.B2NSubject.FullName);
            LoadProperty(item, StateAgencyOfficeInfo.StateAgencyIdProperty, aDto.StateAgencyId);
            // The agency type is stored as an integer and is cast to the domain enum.
            LoadProperty(item, StateAgencyOfficeInfo.AgencyTypeProperty, (Domain.Enums.StateAgencyType)aDto.B2NStateAgency.Type);

            return item;
        }



        [RunLocal]
        public StateAgencyOfficeInfo Fetch(GetByCodeCriteria criteria)
        {

            B2NStateAgencyOffice dataObj;
            using (var ctxMgr = DbContextManager<B2PgDbContext>.GetManager(B2PgDbContext.KeyName))
            {
                // Both conditions must hold: an office with the right code under an agency of
                // another type is not returned.
                dataObj = ctxMgr.DbContext.B2NStateAgencyOffice
                    .Include(o => o.B2NSubject)
                    .Include(o => o.B2NStateAgency)
                    .FirstOrDefault(sao =>
                        sao.Code == criteria.Code &&
                        sao.B2NStateAgency.Type == (int)criteria.SaType);
            }
            // Null is returned when no office matches.
            return dataObj != null ? LoadFromDto(dataObj) : null;
        }
    }
}
