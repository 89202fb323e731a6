/*
 * Builds read-only lists of license summaries from B2NVlic rows. One Fetch filters by license
 * type, starting reporting period and INN, and sorts the result. The other returns type 4 licenses
 * whose period reaches a given date. Both load the rows inside the context scope and convert each
 * one with DtoToObj after the context is released, lifting the list's read-only flag and change
 * notifications around the adds.
 */
using System;
using System.Linq;
using Csla.Server;
using DrasaVex.Domain.License.Info;
using DrasaVex.Domain.License.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;
using DrasaVex.Core.EnumExtension;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSql.License.Info
{
    public class LicenseInfoListFactory : ObjectFactory
    {
        public LicenseInfoList Fetch(LicenseCriteria criteria)
        {
            var objList = new LicenseInfoList();
            // Callers get a read-only list, so the flag is lifted while the list is filled and
            // restored before it is returned. Change events are suppressed during the bulk add.
            SetIsReadOnly(objList, false);

            objList.RaiseListChangedEvents = false;

            var list = new List<B2NVlic>();
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                IQueryable<B2NVlic> vlist = ctx.DbContext.B2NVlic;

                //Фильтрация

                //Лицензии
                if (criteria.LicenseType != -1)
                    vlist = vlist.Where(l => l.Ltype == criteria.LicenseType);

                //Отчетный период
                if (criteria.FromYear!=0 || criteria.FromQuarter != -1)
                {
                    // FromYear 0 and FromQuarter -1 mean "not set". With only a quarter, months
                    // from FromQuarter*3 on pass in any year, so quarter 2 keeps months 6 and
                    // later. With only a year, that year and later pass. With both, later years
                    // pass, and so do months from FromQuarter*3 on in the same year.
                    vlist = vlist.Where(l => (criteria.FromYear == 0 && (l.Lmonth >= criteria.FromQuarter * 3)) ||
                                                (criteria.FromQuarter == -1 && (l.Lyear >= criteria.FromYear)) ||
                                                (criteria.FromYear != 0 && criteria.FromQuarter != -1 &&
                                                 ((l.Lyear > criteria.FromYear) || 
                                                  (l.Lyear == criteria.FromYear && l.Lmonth>=criteria.FromQuarter * 3))));
                }

                //ИНН
                if (!string.IsNullOrWhiteSpace(criteria.Inn))
                    vlist = vlist.Where(l => l.Inn == criteria.Inn || l.Contex.StartsWith(criteria.Inn));

                // Rows are sorted by context and then INN, and within those the newest period
                // comes first.
                list = vlist.OrderBy(l => l.Contex).ThenBy(l => l.Inn).ThenByDescending(l => l.Lyear).ThenByDescending(l=>l.Lmonth).ToList();
            }
            foreach (var item in list)
            {
                var obj = DtoToObj(item);
                objList.Add(obj);
            }

            objList.RaiseListChangedEvents = true;
            SetIsReadOnly(objList, true);

            return objList;
        }

        private LicenseInfo DtoToObj(B2NVlic dto)
        {
            var obj = new LicenseInfo();
            LoadProperty(obj, LicenseInfo.IdProperty, dto.Id);
            // When INN is empty, the part of Contex before the first '/' is shown instead, or an
            // empty string if Contex is empty too.
            LoadProperty(obj, LicenseInfo.InnProperty, string.IsNullOrEmpty(dto.Inn)?(string.IsNullOrEmpty(dto.Contex)?string.Empty:dto.Contex.Split('/')[0]):dto.Inn);
            LoadProperty(obj, LicenseInfo.KppProperty, dto.Kpp);
            LoadProperty(obj, LicenseInfo.YearProperty, dto.Lyear == 0 ? (int?)null : dto.Lyear);
            // The quarter here is month/3, so month 12 gives 4 and month 3 gives 1. A month or
            // year of 0 gives null.
            LoadProperty(obj, LicenseInfo.QuarterProperty, dto.Lmonth == 0 ? (int?)null : dto.Lmonth / 3);
            LoadProperty(obj, LicenseInfo.LicenseTypeValueProperty, dto.Ltype);
            LoadProperty(obj, LicenseInfo.LicenseTypeStrProperty, obj.LicenseTypeValue.GetDescription());
            LoadProperty(obj, LicenseInfo.LicenseSubTypeStrProperty, LicenseInfo.GetLicenseSubTypeDesc(dto.Ltype, dto.Lsubtype));
            LoadProperty(obj, LicenseInfo.LicenseKeyProperty, dto.Lkey);
            LoadProperty(obj, LicenseInfo.SidProperty, dto.Lsid);

            return obj;
        }

        public LicenseInfoList Fetch(PermLicenseCriteria criteria)
        {
            var objList = new LicenseInfoList();
            SetIsReadOnly(objList, false);

            objList.RaiseListChangedEvents = false;

            List<B2NVlic> list;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var year = criteria.Date.Year;
                var month = criteria.Date.Month;

                // A row passes if its year is later than the date's year, or if it is the same
                // year with a month at or after the date's month. For a date in month 5, same-year
                // months 6 and 9 pass but month 3 does not. The result is not sorted.
                list = ctx.DbContext.B2NVlic.Where(l => l.Ltype == 4 && (l.Lyear > year || (l.Lyear == year && l.Lmonth >= month))).ToList();
            }
            foreach (var item in list)
            {
                var obj = DtoToObj(item);
                objList.Add(obj);
            }

            objList.RaiseListChangedEvents = true;
            SetIsReadOnly(objList, true);

            return objList;
        }
    }
}
