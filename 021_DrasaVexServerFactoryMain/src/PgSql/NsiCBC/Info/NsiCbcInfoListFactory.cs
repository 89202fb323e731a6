/*
 * Builds a read-only list of NsiCbcInfo entries. When the criteria holds a comma-separated id
 * list, each id is fetched through DataPortal.Fetch with an NsiCbcCriteria carrying the list's
 * dates. Otherwise B2NNsiCbc is queried directly for entries valid now, and each row is mapped
 * here. In both paths, entries with a blank code are left out. The list is writable only while it
 * is being filled.
 */
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.NsiCbc.Criteria;
using DrasaVex.Domain.NsiCbc.Info;
using System.Collections.Generic;
using System;

namespace DrasaVex.Server.Factory.Main.PgSql.NsiCbc.Info
{
    public class NsiCbcInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public NsiCbcInfoList Fetch(NsiCbcListCriteria criteria)
        {
            var lst = new NsiCbcInfoList();
            
            // The list must be writable while items are added; it is locked again just before it
            // is returned.
            SetIsReadOnly(lst, false);

            if (!string.IsNullOrWhiteSpace(criteria.List))
            {
                var arrIdCbc = criteria.List.Split(',');
                // Each piece is parsed with Convert.ToInt32, so a non-numeric or empty piece, as
                // in "5,,12", throws FormatException.
                var cbcCol = arrIdCbc.Select(e => Convert.ToInt32(e)).ToList();
                foreach (var cc in cbcCol)
                {
                    NsiCbcInfo cbc = new NsiCbcInfo();
                    // Builds criteria from the id, the list's begin and end dates and an empty
                    // string. For "5,12" this runs two portal fetches, for 5 and then for 12, and
                    // keeps that order in the list.
                    var crtCbc = new NsiCbcCriteria(cc, criteria.BeginDate, criteria.EndDate, "");
                    cbc = Csla.DataPortal.Fetch<NsiCbcInfo>(crtCbc);
                    // Results whose Code is blank are not added.
                    if (!string.IsNullOrWhiteSpace(cbc.Code))
                        lst.Add(cbc);
                }
            }
            else
            {
                IList<DrasaVex.Server.Factory.Main.PgSqlServer.B2NNsiCbc> detLst = null;
                // A single timestamp is taken so every row is tested against the same instant.
                var dat = DateTime.Now;
                using (var ctx = DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
                {
                    // A row is kept when it is valid at that instant and its IdB2W is above 1180,
                    // is 634, or is at most 1180 with a code starting with "182". The results are
                    // ordered by code.
                    detLst = ctx.DbContext.B2NNsiCbc.Where(
                        c =>
                            (c.IdB2W <= 1180 && c.Code.StartsWith("182") && c.BeginDate <= dat && (c.EndDate == null || c.EndDate >= dat)) ||
                            (c.IdB2W > 1180 && c.BeginDate <= dat && (c.EndDate == null || c.EndDate >= dat)) ||
                            (c.IdB2W == 634 && c.BeginDate <= dat && (c.EndDate == null || c.EndDate >= dat))
                            ).OrderBy(c=>c.Code).ToList();

                }
                foreach (var det in detLst)
                {
                    NsiCbcInfo cbc = new NsiCbcInfo();
                    // Each item is writable only while it is loaded and is locked before it is
                    // added.
                    SetIsReadOnly(cbc, false);
                    LoadProperty(cbc, NsiCbcInfo.IdProperty, det.Id);
                    LoadProperty(cbc, NsiCbcInfo.BeginDateProperty, det.BeginDate);
                    LoadProperty(cbc, NsiCbcInfo.CodeProperty, det.Code);
                    LoadProperty(cbc, NsiCbcInfo.EndDateProperty, det.EndDate);
                    LoadProperty(cbc, NsiCbcInfo.FullNameProperty, det.FullName);
                    LoadProperty(cbc, NsiCbcInfo.IdB2WProperty, det.IdB2W);
                    LoadProperty(cbc, NsiCbcInfo.ShortNameProperty, det.ShortName);
                    SetIsReadOnly(cbc, true);
                    if (!string.IsNullOrWhiteSpace(cbc.Code))
                        lst.Add(cbc);
                }
            }

            SetIsReadOnly(lst, true);

            return lst;
        }
    }
}
