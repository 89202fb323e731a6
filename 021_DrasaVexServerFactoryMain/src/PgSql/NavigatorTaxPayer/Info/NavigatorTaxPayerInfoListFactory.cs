/*
 * Builds navigator lists of taxpayer summaries from the PostgreSQL EF6 context, filling each item
 * through the ObjectFactory LoadProperty helper. The criteria overload drops branch subjects and,
 * on request, archived taxpayers, and sorts in the database. It then skips taxpayers the current
 * user may not view and looks up an address and registration number for each remaining one. The
 * parameterless overload loads every taxpayer with only its branch links and marks branches
 * instead of filtering them out.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.NavigatorTaxPayer.Info;
using DrasaVex.Domain.NavigatorTaxPayer;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Enums.Navigator;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.Address.Info;


namespace DrasaVex.Server.Factory.Main.PgSql.NavigatorTaxPayer.Info
{
    public class NavigatorTaxPayerInfoListFactory : ObjectFactory
    {
        public NavigatorTaxPayerInfoList Fetch(NavTreeDefaultCriteria criteria)
        {
            var list = new NavigatorTaxPayerInfoList();
            // The list must not be read-only while it is filled, because Add is called on it
            // inside the loop below.
            SetIsReadOnly(list, false);

            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                IQueryable<B2NTaxPayer> query;
                // The Include calls load the subject together with its branch-child, legal-person
                // and private-person rows, so the loop can read them without separate queries. The
                // filter keeps only subjects with no branch-child rows, and it also drops archived
                // taxpayers when WithoutArchive is true.
                query = ctx.DbContext.B2NTaxPayer
                    .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(tp => tp.B2NSubject.B2NLegalPerson)
                    .Include(tp => tp.B2NSubject.B2NPrivatePerson)
                    .Where(t => t.B2NSubject.B2NBranchOffice_ChildId.Count == 0
                        && (!criteria.WithoutArchive || !t.Archived));


                // Sorting by subject orders by Inn, then by Kpp. Any other sort type orders by
                // ShortName and falls back to FullName when ShortName is null or empty, so
                // ShortName "" with FullName "Alpha" sorts as "Alpha".
                if (criteria.SortTypeTp == NavSortType.BySubject)
                {
                    if (!criteria.SortByAscTp)
                        query = query.OrderByDescending(tp => tp.B2NSubject.Inn)
                            .ThenByDescending(tp => tp.B2NSubject.Kpp);
                    else
                        query = query.OrderBy(tp => tp.B2NSubject.Inn)
                            .ThenBy(tp => tp.B2NSubject.Kpp);
                }
                else
                {
                    if (!criteria.SortByAscTp)
                        query = query.OrderByDescending(tp => (string.IsNullOrEmpty(tp.B2NSubject.ShortName) ? tp.B2NSubject.FullName : tp.B2NSubject.ShortName));
                    else
                        query = query.OrderBy(tp => (string.IsNullOrEmpty(tp.B2NSubject.ShortName) ? tp.B2NSubject.FullName : tp.B2NSubject.ShortName));
                }


                // The query runs here while the context is open. The permission filter below works
                // in memory, so it keeps the database order.
                List<B2NTaxPayer> result = query.ToList();

                foreach (B2NTaxPayer tp in result)
                {
                    // Taxpayers without the NavAndSummaryOnlyView grant are left out, so the list
                    // can be shorter than the query result.
                    if (SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.NavAndSummaryOnlyView, tp.Id) == false)
                        continue;

                    var ninfo = new NavigatorTaxPayerInfo();
                    LoadProperty(ninfo, NavigatorTaxPayerInfo.IdProperty, tp.Id);
                    LoadProperty(ninfo, NavigatorTaxPayerInfo.SubjectIdProperty, tp.B2NSubject.Id);
                    LoadProperty(ninfo, NavigatorTaxPayerInfo.SubjectTypeProperty, (int) tp.B2NSubject.Type);
                    LoadProperty(ninfo, NavigatorTaxPayerInfo.InnProperty, tp.B2NSubject.Inn);
                    LoadProperty(ninfo, NavigatorTaxPayerInfo.KppProperty, tp.B2NSubject.Kpp);
                    LoadProperty(ninfo, NavigatorTaxPayerInfo.ArchivedProperty, tp.Archived);

                    // Both values stay empty when no matching person row or address id exists.
                    string ogrn = "";
                    string addr = "";

                    // This branch is chosen by TaxPayerType, while the name prefix further down is
                    // chosen by the subject's Type, so the two choices can differ for one
                    // taxpayer.
                    if (tp.TaxPayerType == (int)TaxPayerTypeEnum.Individual && tp.B2NSubject.B2NPrivatePerson.Any())
                    {
                        B2NPrivatePerson privatePerson = tp.B2NSubject.B2NPrivatePerson.FirstOrDefault();
                        if (privatePerson != null && privatePerson.HomeAdressId != null)
                        {
                            addr = DataPortal.Fetch<AddressInfo>(privatePerson.HomeAdressId.Value).NavFullName;
                        }
                        if (privatePerson != null)
                        {
                            // This is one extra database query for each individual taxpayer. It is
                            // made through the same context, which is still open.
                            B2NSelfEmployed see = ctx.DbContext.B2NSelfEmployed.FirstOrDefault(f => f.PrivatePersonId == privatePerson.Id);
                            if (see != null)
                                ogrn = see.Ogrnip;
                        }
                    }
                    else if (tp.B2NSubject.B2NLegalPerson.Any())
                    {
                        B2NLegalPerson legalPerson = tp.B2NSubject.B2NLegalPerson.FirstOrDefault();

                        if (legalPerson != null && (legalPerson.PostAddressId != null || legalPerson.RegAddressId != null))
                        {
                            // The postal address is used first, and the registration address only
                            // when the postal address id is null.
                            addr = DataPortal.Fetch<AddressInfo>(legalPerson.PostAddressId ?? legalPerson.RegAddressId).NavFullName;
                        }
                        if (legalPerson != null)
                        {
                            ogrn = legalPerson.Ogrn;
                        }
                    }
                    LoadProperty(ninfo, NavigatorTaxPayerInfo.OgrnProperty, ogrn);
                    LoadProperty(ninfo, NavigatorTaxPayerInfo.AddressProperty, addr);
                    // Private-person subjects are shown as "ИП " plus FullName. The check here
                    // uses IsNullOrWhiteSpace, while sorting uses IsNullOrEmpty, so a ShortName of
                    // " " sorts as itself but is displayed as FullName.
                    LoadProperty(ninfo, NavigatorTaxPayerInfo.TaxPayerNameProperty, tp.B2NSubject.Type == (int)SubjectType.PrivatePerson ?
                        "ИП " + tp.B2NSubject.FullName : (string.IsNullOrWhiteSpace(tp.B2NSubject.ShortName) ? tp.B2NSubject.FullName : tp.B2NSubject.ShortName));

                    LoadProperty(ninfo, NavigatorTaxPayerInfo.TaxPayerTypeValueProperty, (TaxPayerTypeEnum) tp.TaxPayerType);

                    list.Add(ninfo);
                }
            }

            SetIsReadOnly(list, false);
            return list;
        }

        /// <summary>
        /// Loads every taxpayer, archived ones and branches included, with no permission check and
        /// no sorting. Ogrn, Address and Archived are not loaded, so they keep their defaults.
        /// </summary>
        public NavigatorTaxPayerInfoList Fetch()
        {
            var list = new NavigatorTaxPayerInfoList();
            SetIsReadOnly(list, false);

            List<B2NTaxPayer> result;
            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The include path also loads B2NSubject, which lets the loop read it after the
                // context has been disposed.
                result =  ctx.DbContext.B2NTaxPayer
                    .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId)
                    .ToList();
            }

            foreach (B2NTaxPayer tp in result)
            {
                var ninfo = new NavigatorTaxPayerInfo();
                LoadProperty(ninfo, NavigatorTaxPayerInfo.IdProperty, tp.Id);
                LoadProperty(ninfo, NavigatorTaxPayerInfo.SubjectIdProperty, tp.B2NSubject.Id);
                LoadProperty(ninfo, NavigatorTaxPayerInfo.SubjectTypeProperty, (int)tp.B2NSubject.Type);
                LoadProperty(ninfo, NavigatorTaxPayerInfo.InnProperty, tp.B2NSubject.Inn);
                LoadProperty(ninfo, NavigatorTaxPayerInfo.KppProperty, tp.B2NSubject.Kpp);
                LoadProperty(ninfo, NavigatorTaxPayerInfo.TaxPayerTypeValueProperty, (TaxPayerTypeEnum)tp.TaxPayerType);
                LoadProperty(ninfo, NavigatorTaxPayerInfo.TaxPayerNameProperty, string.IsNullOrWhiteSpace(tp.B2NSubject.ShortName) ? tp.B2NSubject.FullName : tp.B2NSubject.ShortName);
                // A subject counts as a branch when it has at least one branch-child row. These
                // are the same rows the criteria overload uses to exclude taxpayers.
                LoadProperty(ninfo, NavigatorTaxPayerInfo.IsBranchProperty, tp.B2NSubject.B2NBranchOffice_ChildId.Count == 0 ? false : true);
                list.Add(ninfo);
            }

            SetIsReadOnly(list, false);
            return list;
        }
    }
}
