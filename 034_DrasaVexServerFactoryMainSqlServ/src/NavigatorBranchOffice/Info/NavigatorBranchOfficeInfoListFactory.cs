/*
 * Builds the read-only navigator list of branch offices under one head taxpayer. Branches whose
 * parent is the head's subject are queried, optionally filtered by report-stream state, sorted by
 * KPP or name, and then materialised. Each branch's first taxpayer then passes a permission check
 * and an optional archive filter before an info object is filled from the taxpayer, its legal
 * person and an address fetched through the data portal. An optional ".." item is placed ahead of
 * the branches. The list is unlocked for adding and locked again before it is returned.
 */
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Enums.Navigator;
using DrasaVex.Domain.NavigatorBranchOffice.Criteria;
using DrasaVex.Domain.NavigatorBranchOffice.Info;
using System;
using System.Linq;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.Enum;
using System.Data.Entity;
using System.Linq.Expressions;

namespace DrasaVex.Server.Factory.Main.SqlServer.NavigatorBranchOffice.Info
{
    /// <summary>
    /// Фабрика списка информации для филиалов (Навигатор)
    /// </summary>
    public class NavigatorBranchOfficeInfoListFactory : ObjectFactory
    {
        public NavigatorBranchOfficeInfoList Fetch(NavigatorBranchOfficeCriteria criteria)
        {
            NavigatorBranchOfficeInfoList list = new NavigatorBranchOfficeInfoList();
            // The list is unlocked so that Add works while it is being filled. It is locked again
            // just before the return.
            SetIsReadOnly(list, false);
            using (var dcManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // First throws if no taxpayer has the given id. The subject is included because
                // its Inn is copied into every branch item.
                var headTp = dcManager.DbContext.B2NTaxPayer.Include(tp => tp.B2NSubject).First(t => t.Id == criteria.HeadTaxPayerId);
                // This query is deferred. The filters and ordering below are composed onto it and
                // run in a single database call at ToList.
                var branchOffices = dcManager.DbContext.B2NBranchOffice
                    .Include(b => b.B2NSubject_ChildId.B2NTaxPayer)
                    .Where(b => b.ParentId == headTp.SubjectId);

                if (criteria.ShowClosedBranches)
                {
                    // For C_UNN, a branch is kept only if each of its taxpayers has every report
                    // stream with both LastMonth and LastYear set. DefaultIfEmpty turns a taxpayer
                    // with no streams into one null, which fails this check.
                    if (criteria.NavItemType == NavigatorItemType.C_UNN)
                    {
                        branchOffices = branchOffices
                            .Where(b => b.B2NSubject_ChildId.B2NTaxPayer.All(tp => tp.B2NReportStream.DefaultIfEmpty().All(rs => rs != null && rs.LastMonth != null && rs.LastYear != null)));
                    }
                    else
                    {
                        // Otherwise a branch is kept if each taxpayer has no streams, or has some
                        // stream missing both LastMonth and LastYear.
                        branchOffices = branchOffices
                            .Where(b => b.B2NSubject_ChildId.B2NTaxPayer.All(tp => tp.B2NReportStream.DefaultIfEmpty().Any(rs => rs == null || (rs.LastMonth == null && rs.LastYear == null))));
                    }
                }

                //сортировка 
                if (criteria.SortType == NavSortType.ByKpp)
                {
                    branchOffices = criteria.SortByAsc
                    ? branchOffices.OrderBy(q => q.B2NSubject_ChildId.Kpp)
                    : branchOffices.OrderByDescending(q => q.B2NSubject_ChildId.Kpp);
                }
                else
                {
                    branchOffices = criteria.SortByAsc
                    ? branchOffices.OrderBy(q => string.IsNullOrEmpty(q.B2NSubject_ChildId.ShortName) ? q.B2NSubject_ChildId.FullName : q.B2NSubject_ChildId.ShortName)
                    : branchOffices.OrderByDescending(q => string.IsNullOrEmpty(q.B2NSubject_ChildId.ShortName) ? q.B2NSubject_ChildId.FullName : q.B2NSubject_ChildId.ShortName);

                }

                // The order set here is kept. Later skips for permission or archive only remove
                // items from it.
                var lstb = branchOffices.ToList();

                // Добавляем ".."
                if (!criteria.WithoutNavItem)
                {
                    // The up-navigation item gets a fresh random id and image index 0, so it is
                    // never confused with a real taxpayer.
                    var navItemUp = new NavigatorBranchOfficeInfo();
                    LoadProperty(navItemUp, NavigatorBranchOfficeInfo.IdProperty, Guid.NewGuid());
                    LoadProperty(navItemUp, NavigatorBranchOfficeInfo.BranchOfficeNameProperty, "..");
                    LoadProperty(navItemUp, NavigatorBranchOfficeInfo.ImageIndexProperty, 0);
                    LoadProperty(navItemUp, NavigatorBranchOfficeInfo.ItemTypeProperty, NavigatorItemType.C_UP);
                    list.Add(navItemUp);
                }

                // Заполнение объекта Info
                foreach (var br in lstb)
                {
                    // Only the first taxpayer of the child subject represents the branch. First
                    // throws if the subject has none.
                    B2NTaxPayer taxPayer = br.B2NSubject_ChildId.B2NTaxPayer.First();
                    // This runs a separate query for each branch.
                    var lp = dcManager.DbContext.B2NLegalPerson.FirstOrDefault(lPer => lPer.SubjectId == taxPayer.SubjectId);
                    // Branches the current user is not granted are skipped without notice.
                    var hasBranchPermission = SC.Obj.IsGrantForTaxPayer(BranchPermissions.NavBranchUlInnKpp, taxPayer.Id);
                    if (hasBranchPermission)
                    {
                        // Only an Archived value of true is skipped, and only when WithoutArchive
                        // is requested.
                        if (criteria.WithoutArchive && taxPayer.Archived == true)
                            continue;

                        var info = new NavigatorBranchOfficeInfo();
                        // Id and TaxPayerId both hold the taxpayer id.
                        LoadProperty(info, NavigatorBranchOfficeInfo.IdProperty, taxPayer.Id);
                        LoadProperty(info, NavigatorBranchOfficeInfo.BranchOfficeNameProperty, string.IsNullOrEmpty(br.B2NSubject_ChildId.ShortName) ? br.B2NSubject_ChildId.FullName : br.B2NSubject_ChildId.ShortName);
                        LoadProperty(info, NavigatorBranchOfficeInfo.TaxPayerIdProperty, taxPayer.Id);
                        LoadProperty(info, NavigatorBranchOfficeInfo.ImageIndexProperty, 1);
                        LoadProperty(info, NavigatorBranchOfficeInfo.ItemTypeProperty, NavigatorItemType.C_UnnBranch);
                        LoadProperty(info, NavigatorBranchOfficeInfo.HeadInnProperty, headTp.B2NSubject.Inn);
                        LoadProperty(info, NavigatorBranchOfficeInfo.BranchKppProperty, br.B2NSubject_ChildId.Kpp);
                        LoadProperty(info, NavigatorBranchOfficeInfo.HeadTaxPayerIdProperty, headTp.Id);
                        LoadProperty(info, NavigatorBranchOfficeInfo.TaxPayerTypeValueProperty, taxPayer.TaxPayerType);
                        LoadProperty(info, NavigatorBranchOfficeInfo.ArchivedProperty, taxPayer.Archived);
                        if (lp != null)
                        {
                            LoadProperty(info, NavigatorBranchOfficeInfo.OktmoProperty, lp.Oktmo);
                            // The post address wins over the registration address. For example, if
                            // both ids are set, the post address is the one fetched.
                            if (lp.PostAddressId != null || lp.RegAddressId != null)
                            {
                                // Each address is a further data portal fetch, and only its
                                // NavFullName is kept.
                                var addr = Csla.DataPortal.Fetch<Domain.Address.Info.AddressInfo>(lp.PostAddressId != null ? lp.PostAddressId.Value : lp.RegAddressId);
                                LoadProperty(info, NavigatorBranchOfficeInfo.AddressProperty, addr.NavFullName);
                            }
                        }
                        list.Add(info);
                    }
                }
            }

            SetIsReadOnly(list, true);
            return list;
        }
    }
}
