/*
 * Builds read-only LicenseInfo lists from B2NVlic rows. One overload filters by type, starting
 * period and Inn; the other takes all type 4 licenses valid from a given month. Both open the list
 * for writing and mute change notifications, query inside a short-lived context, and convert each
 * row through DtoToObj after the context is closed. They then restore notifications and lock the
 * list again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Csla.Data.EF6;
using DrasaVex.Domain.License.Criteria;
using DrasaVex.Domain.License.Info;
using DrasaVex.Core.EnumExtension;

namespace DrasaVex.Server.Factory.Main.SqlServer.License.Info
{
  public class LicenseInfoListFactory : Csla.Server.ObjectFactory
  {
    public LicenseInfoList Fetch(LicenseCriteria criteria)
    {
      var licenseInfoList = new LicenseInfoList();
      // для дочерних объектов GetIsSelf работает так, что здесь SetIsReadOnly надо вызывать до чтения всех свойств, 
      // после этого вызова установки значения свойств не отработаются, а выбрасывается исключение
      SetIsReadOnly(licenseInfoList, false);
      ((Csla.Core.ObservableBindingList<LicenseInfo>) licenseInfoList).RaiseListChangedEvents = false;

      List<B2NVlic> licensesDto;
      using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        IQueryable<B2NVlic> data = context.DbContext.B2NVlic;
        // -1 means any type.
        if (criteria.LicenseType != -1)
        {
          data = data.Where(l => l.Ltype == criteria.LicenseType);
        }

        if (criteria.FromYear != 0 || criteria.FromQuarter != -1) // not "Не задан"
        {
          // FromYear 0 means no year, and FromQuarter -1 means no quarter. With both set, say
          // FromYear Y and FromQuarter 2, a row passes if Lyear > Y, or if Lyear == Y and Lmonth
          // >= 6. With only a quarter set, Lmonth is compared across all years.
          data = data.Where(l =>
                              criteria.FromYear == 0 && l.Lmonth >= (criteria.FromQuarter * 3) ||
                              criteria.FromQuarter == -1 && l.Lyear >= criteria.FromYear ||
                              criteria.FromYear != 0 && criteria.FromQuarter != -1 &&
                              (l.Lyear > criteria.FromYear || l.Lyear == criteria.FromYear && l.Lmonth >= (criteria.FromQuarter * 3)));
        }

        if (!String.IsNullOrWhiteSpace(criteria.Inn))
        {
          // Matches either an exact Inn or a Contex that begins with the given text.
          data = data.Where(l => l.Inn == criteria.Inn || l.Contex.StartsWith(criteria.Inn));
        }

        //данные отсортируем для единообразности
        licensesDto = data.OrderBy(l => l.Contex).ThenBy(l => l.Inn).ThenByDescending(l => l.Lyear).ThenByDescending(l => l.Lmonth).ToList();
      }

      // Rows were materialized by ToList before the context closed, so this conversion needs no
      // database access.
      foreach (var licenseDto in licensesDto)
      {
        var license = DtoToObj(licenseDto);
        licenseInfoList.Add(license);
      }

      ((Csla.Core.ObservableBindingList<LicenseInfo>) licenseInfoList).RaiseListChangedEvents = true;
      // Locks the list again so callers cannot add or remove items.
      SetIsReadOnly(licenseInfoList, true);

      return licenseInfoList;
    }

    private LicenseInfo DtoToObj(B2NVlic dto)
    {
      LicenseInfo docObj = new LicenseInfo();
      LoadProperty(docObj, LicenseInfo.IdProperty, dto.Id);
      // When Inn is empty, the part of Contex before the first '/' is used, so "A/B" gives "A".
      // When both are empty, the result is an empty string.
      LoadProperty(docObj, LicenseInfo.InnProperty, String.IsNullOrEmpty(dto.Inn) ? 
        (String.IsNullOrEmpty(dto.Contex) ? string.Empty : dto.Contex.Split(new[] { '/' })[0]) : dto.Inn);
      LoadProperty(docObj, LicenseInfo.KppProperty, dto.Kpp);
      LoadProperty(docObj, LicenseInfo.YearProperty, dto.Lyear != 0 ? (int?)dto.Lyear : null);
      // Quarter here is Lmonth / 3 with no offset, so Lmonth 6 loads as 2 and Lmonth 0 loads as
      // null.
      LoadProperty(docObj, LicenseInfo.QuarterProperty, dto.Lmonth != 0 ? (int?)(dto.Lmonth / 3) : null);
      LoadProperty(docObj, LicenseInfo.LicenseTypeValueProperty, dto.Ltype);
      // Reads LicenseTypeValue loaded on the previous line, so that load must come first.
      LoadProperty(docObj, LicenseInfo.LicenseTypeStrProperty, docObj.LicenseTypeValue.GetDescription());
      LoadProperty(docObj, LicenseInfo.LicenseSubTypeStrProperty, LicenseInfo.GetLicenseSubTypeDesc(dto.Ltype, dto.Lsubtype));
      LoadProperty(docObj, LicenseInfo.LicenseKeyProperty, dto.Lkey);
      LoadProperty(docObj, LicenseInfo.SidProperty, dto.Lsid);

      return docObj;
    }

    public LicenseInfoList Fetch(PermLicenseCriteria criteria)
    {
      var licenseInfoList = new LicenseInfoList();
      SetIsReadOnly(licenseInfoList, false);
      ((Csla.Core.ObservableBindingList<LicenseInfo>)licenseInfoList).RaiseListChangedEvents = false;
      List<B2NVlic> licensesDto;
      using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        var year = criteria.Date.Year;
        var month = criteria.Date.Month;
        // Keeps type 4 rows at or after the criteria month. For month 5, same-year Lmonth 6, 9 and
        // 12 pass and 3 does not. The results are not sorted.
        licensesDto = context.DbContext.B2NVlic.Where(l => l.Ltype == 4 && 
          (l.Lyear > year || (l.Lyear == year && l.Lmonth >= month))).ToList();
      }

      foreach (var licenseDto in licensesDto)
      {
        var license = DtoToObj(licenseDto);
        licenseInfoList.Add(license);
      }

      ((Csla.Core.ObservableBindingList<LicenseInfo>)licenseInfoList).RaiseListChangedEvents = true;
      SetIsReadOnly(licenseInfoList, true);
      return licenseInfoList;
    }
  }
}
