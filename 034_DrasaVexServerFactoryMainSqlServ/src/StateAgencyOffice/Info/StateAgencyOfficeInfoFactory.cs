/*
 * Reads one state agency office row through Entity Framework and maps it into a read-only info
 * object. The two Fetch overloads find the row either by ID or by code plus agency type. Each
 * opens a context through the CSLA context manager and runs one query, then hands the row to
 * LoadFromDto after the using block.
 */
using System;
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
    public class StateAgencyOfficeInfoFactory : ObjectFactory
    {
        [RunLocal]
        public StateAgencyOfficeInfo Fetch(Guid aOfficeID)
        {
            B2NStateAgencyOffice sa;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // LoadFromDto reads B2NSubject and B2NStateAgency after the using block ends, so
                // both are fetched in this query.
                sa = ctx.DbContext.B2NStateAgencyOffice
                    .Include(s => s.B2NSubject)
                    .Include(s => s.B2NStateAgency)
                    .FirstOrDefault(a => a.Id == aOfficeID);
            }
            return LoadFromDto(sa);
        }

        private StateAgencyOfficeInfo LoadFromDto(B2NStateAgencyOffice aDto)
        {
            // A missing row gives null rather than an exception, so callers of either Fetch must
            // check for null.
            if (aDto == null)
                return null;

            var info = new StateAgencyOfficeInfo();
            LoadProperty(info, StateAgencyOfficeInfo.IdProperty, aDto.Id);
            LoadProperty(info, StateAgencyOfficeInfo.CodeProperty, aDto.Code);
            LoadProperty(info, StateAgencyOfficeInfo.NameProperty, aDto.B2NSubject.ShortName);
            LoadProperty(info, StateAgencyOfficeInfo.FullNameProperty, aDto.B2NSubject.FullName);
            LoadProperty(info, StateAgencyOfficeInfo.StateAgencyIdProperty, aDto.StateAgencyId);
            // The stored integer is cast to the enum, and a value with no named member still casts
            // without error.
            LoadProperty(info, StateAgencyOfficeInfo.AgencyTypeProperty, (StateAgencyType)aDto.B2NStateAgency.Type);
            return info;
        }


        [RunLocal]
        public StateAgencyOfficeInfo Fetch(GetByCodeCriteria criteria)
        {
            B2NStateAgencyOffice sa;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // If several rows share this code and type, FirstOrDefault takes the first the
                // database returns, as no ordering is given.
                sa = ctx.DbContext.B2NStateAgencyOffice
                    .Include(o => o.B2NSubject)
                    .Include(o => o.B2NStateAgency)
                    .FirstOrDefault(sao => sao.Code == criteria.Code
                                           && sao.B2NStateAgency.Type == (int) criteria.SaType);
            }
            return sa != null ? LoadFromDto(sa) : null;
        }
    }
}
