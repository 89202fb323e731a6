/*
 * Builds the read-only navigator list of branch offices under one head taxpayer from the
 * PostgreSQL EF6 context. Fetch loads the head taxpayer and builds a deferred query for branch
 * offices whose parent is the head's subject. It can filter that query by whether report streams
 * are closed, sorts it, then runs it. The list can start with a ".." entry, followed by one entry
 * per branch the current user may see. Address text comes from a separate data portal fetch for
 * each branch.
 */
using System;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Server;
using DrasaVex.Domain.NavigatorBranchOffice.Info;
using System.Linq;
using DrasaVex.Domain.NavigatorBranchOffice.Criteria;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Enums.Navigator;
using Csla;
using Csla.Data.EF6;
using System.Data.Entity;
using System.Linq.Expressions;

namespace DrasaVex.Server.Factory.Main.PgSql.NavigatorBranchOffice.Info
{
    /// <summary>
    /// Фабрика списка координат разделов навигатора.
    /// Поиск связанных с пользователем отделений и головных организаций в навигаторе.
    /// </summary>
    public class NavigatorBranchOfficeInfoListFactory
        : ObjectFactory
    {
        #region Методы

        /// <summary>
        /// Создает новый объект <see cref="NavigatorBranchOfficeInfoList"/> на основе заданного критерия.
        /// </summary>
        /// <param name="criteria">Критерий выборки.</param>
        /// <returns>Новый объект <see cref="NavigatorBranchOfficeInfoList"/>.</returns>
        public NavigatorBranchOfficeInfoList Fetch(NavigatorBranchOfficeCriteria criteria)
        {
            var contentList = new NavigatorBranchOfficeInfoList();
            // The list is unlocked so Add can be called, and is locked again before returning; any
            // new Add must stay between these two calls.
            SetIsReadOnly(contentList, false);

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // First throws if no taxpayer has HeadTaxPayerId. Including B2NSubject makes the
                // head's Inn available for every branch item.
                var headTp = ctx.DbContext.B2NTaxPayer
                    .Include(tp => tp.B2NSubject)
                    .First(t => t.Id == criteria.HeadTaxPayerId);

                // Это часть для всех, видящих головных организаций с отделениями
                var branchOffices =
                            from b in ctx.DbContext.B2NBranchOffice.Include(x => x.Child.B2NTaxPayer)
                            where b.ParentId == headTp.SubjectId
                            select b;

                // Если необходимо показать закрытые отделения
                if (criteria.ShowClosedBranches)
                {
                    // Для ФНС показывать только отделения, все потоки отчетности которых закрыты.
                    if (criteria.NavItemType == NavigatorItemType.FnsReports)
                    {
                        // DefaultIfEmpty turns a taxpayer with no streams into one null, which
                        // fails rs != null, so such a branch is dropped. A branch is kept only if
                        // every stream of every one of its taxpayers has both LastMonth and
                        // LastYear set.
                        branchOffices = branchOffices.Where(b => b.Child.B2NTaxPayer.All(tp =>
                            tp.B2NReportStream.DefaultIfEmpty().All(rs => rs != null && rs.LastMonth != null && rs.LastYear != null)
                        ));
                    }
                    // Для всех прочих показывать отделения, у которых есть незакрытые потоки отчетности
                    else
                    {
                        // Here the null from a taxpayer without streams passes, so that taxpayer
                        // counts as open. Each taxpayer of the branch needs at least one stream
                        // with both LastMonth and LastYear null.
                        branchOffices = branchOffices.Where(b => b.Child.B2NTaxPayer.All(tp =>
                            tp.B2NReportStream.DefaultIfEmpty().Any(rs => rs == null || (rs.LastMonth == null && rs.LastYear == null))
                        ));
                    }
                }

                #region Sorting

                // Sorting is added to the query, so the database orders rows before the permission
                // and archive checks below. Skipped rows do not change the order of the rest.
                switch (criteria.SortType)
                {
                    case NavSortType.ByKpp:
                        branchOffices = criteria.SortByAsc
                            ? branchOffices.OrderBy(q => q.Child.Kpp)
                            : branchOffices.OrderByDescending(q => q.Child.Kpp);
                        break;
                    default:
                        // Uses the same display-name rule as the item name: an empty ShortName
                        // falls back to FullName, so ShortName "" and FullName "X" sort as "X".
                        branchOffices = criteria.SortByAsc
                            ? branchOffices.OrderBy(q => string.IsNullOrEmpty(q.Child.ShortName) ? q.Child.FullName : q.Child.ShortName)
                            : branchOffices.OrderByDescending(q => string.IsNullOrEmpty(q.Child.ShortName) ? q.Child.FullName : q.Child.ShortName);
                        break;
                }

                #endregion

                // The query runs here, together with the branch filter and sort.
                var bos = branchOffices.ToList();

                // добавляем пункт головной организации в навигаторе.
                if (!criteria.WithoutNavItem)
                {
                    var item = new NavigatorBranchOfficeInfo();
                    // This entry matches no taxpayer, so it gets a fresh random Id and no
                    // TaxPayerId.
                    LoadProperty(item, NavigatorBranchOfficeInfo.IdProperty, Guid.NewGuid());
                    LoadProperty(item, NavigatorBranchOfficeInfo.BranchOfficeNameProperty, "..");
                    LoadProperty(item, NavigatorBranchOfficeInfo.ImageIndexProperty, 0);
                    LoadProperty(item, NavigatorBranchOfficeInfo.ItemTypeProperty, NavigatorItemType.OneBranch);
                    contentList.Add(item);
                }

                foreach (var bo in bos)
                {
                    // First throws if a branch's child subject has no taxpayer. Only the first
                    // taxpayer is used for the item, even though the stream filter checked all of
                    // them.
                    var taxPayer = bo.Child.B2NTaxPayer.First();

                    // Issues a separate query for each branch, and it runs before the permission
                    // check.
                    var legalPerson = ctx.DbContext.B2NLegalPerson.FirstOrDefault(lp => lp.SubjectId == taxPayer.SubjectId);

                    // Не добавляем отделения, для которых у пользователя недостаточно прав
                    if (!SC.Obj.IsGrantForTaxPayer(BranchPermissions.Visible, taxPayer.Id))
                        continue;

                    // Не показываем ЮЛ из архива, если не нужно
                    if (criteria.WithoutArchive && taxPayer.Archived)
                        continue;

                    var item = new NavigatorBranchOfficeInfo();
                    LoadProperty(item, NavigatorBranchOfficeInfo.IdProperty, taxPayer.Id);
                    LoadProperty(item, NavigatorBranchOfficeInfo.BranchOfficeNameProperty, string.IsNullOrEmpty(bo.Child.ShortName) ? bo.Child.FullName : bo.Child.ShortName);
                    LoadProperty(item, NavigatorBranchOfficeInfo.TaxPayerIdProperty, taxPayer.Id);
                    LoadProperty(item, NavigatorBranchOfficeInfo.ImageIndexProperty, 1);
                    LoadProperty(item, NavigatorBranchOfficeInfo.ItemTypeProperty, NavigatorItemType.Regular);
                    LoadProperty(item, NavigatorBranchOfficeInfo.HeadInnProperty, headTp.B2NSubject.Inn);
                    LoadProperty(item, NavigatorBranchOfficeInfo.BranchKppProperty, bo.Child.Kpp);
                    LoadProperty(item, NavigatorBranchOfficeInfo.HeadTaxPayerIdProperty, headTp.Id);
                    LoadProperty(item, NavigatorBranchOfficeInfo.TaxPayerTypeValueProperty, taxPayer.TaxPayerType);
                    LoadProperty(item, NavigatorBranchOfficeInfo.ArchivedProperty, taxPayer.Archived);

                    if (legalPerson != null)
                    {
                        LoadProperty(item, NavigatorBranchOfficeInfo.OktmoProperty, legalPerson.Oktmo);

                        // When a legal person has neither a postal nor a registered address, the
                        // Address property is left unset.
                        if (!(legalPerson.PostAddressId == null && legalPerson.RegAddressId == null))
                        {
                            string addressStr = null;
                            // The postal address wins over the registered one when both are set.
                            var addressId = legalPerson.PostAddressId ?? legalPerson.RegAddressId;

                            // Makes one more data portal fetch per branch, and only NavFullName is
                            // kept.
                            addressStr = DataPortal.Fetch<AddressInfo>(addressId).NavFullName;

                            LoadProperty(item, NavigatorBranchOfficeInfo.AddressProperty, addressStr);
                        }
                    }

                    contentList.Add(item);
                }
            }

            // Locks the list so callers get a read-only result.
            SetIsReadOnly(contentList, true);

            return contentList;
        }

        #endregion
    }
}
