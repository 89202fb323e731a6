/*
 * Builds the taxpayer lists for the navigator from the B2SqlDbContext entity model.
 * Fetch(criteria) queries taxpayers whose subject has no B2NBranchOffice_ChildId rows and
 * optionally drops archived ones. It sorts them in the database, keeps only those the current
 * security context grants Entry to, and fills each item with identity, name, OGRN and address.
 * Fetch() loads every taxpayer without filtering or sorting and marks each as a branch or not by
 * the same child-row test. Both methods unlock the list with SetIsReadOnly before adding items.
 */
using Csla;
using DrasaVex.Domain.Security.Context.User;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Enums;
using TaxPayerKind = DrasaVex.Domain.Enums.SubjectType;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.NavigatorTaxPayer.Info;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using System.Data.Entity;
using DrasaVex.Domain.Security.Enum;

namespace DrasaVex.Server.Factory.Main.SqlServer.NavigatorTaxPayer.Info
{
    /// <summary>
    /// Класс содержит методы для получения списка списков НП.
    /// </summary>
    public class NavigatorTaxPayerInfoListFactory : ObjectFactory
    {
        #region NavigatorTaxPayer.Info.NavigatorTaxPayerInfoList Fetch(NavTreeDefaultCriteria criteria)

        /// <summary>
        /// Метод получает список списков НП. </summary>
        public NavigatorTaxPayerInfoList Fetch(NavTreeDefaultCriteria criteria)
        {
            NavigatorTaxPayerInfoList list = new NavigatorTaxPayerInfoList();

            // The list has to be unlocked here because Add is called on it inside the loop below.
            SetIsReadOnly(list, false);

            IList<B2NTaxPayer> preTaxPayers;
            // This using block encloses the whole loop below, so the context stays open for the
            // per-item B2NSelfEmployed query.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
               // The Includes load the subject with its branch-child, legal-person and
               // private-person rows in one query, and the loop reads all of them. The filter
               // keeps only subjects with no B2NBranchOffice_ChildId rows. WithoutArchive set to
               // true also drops archived taxpayers, while false keeps both archived and active
               // ones.
               var taxPayerQueriable = ctx.DbContext.B2NTaxPayer
                       .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId)
                       .Include(tp => tp.B2NSubject.B2NLegalPerson)
                       .Include(tp => tp.B2NSubject.B2NPrivatePerson)
                       .Where(t => t.B2NSubject.B2NBranchOffice_ChildId.Count == 0 && ( criteria.WithoutArchive == false || t.Archived == false));

                // ByInnKpp sorts by Inn and then Kpp. Any other sort type sorts by ShortName, or
                // by FullName when ShortName is null or empty. Only SortByAscTp equal to true
                // gives ascending order; any other value sorts descending.
                taxPayerQueriable = criteria.SortTypeTp == Domain.Enums.Navigator.NavSortType.ByInnKpp
                    ? criteria.SortByAscTp == true
                        ? taxPayerQueriable.OrderBy(tp => tp.B2NSubject.Inn).ThenBy(tp => tp.B2NSubject.Kpp)
                        : taxPayerQueriable.OrderByDescending(tp => tp.B2NSubject.Inn).ThenByDescending(tp => tp.B2NSubject.Kpp)
                    : criteria.SortByAscTp == true
                        ? taxPayerQueriable.OrderBy(tp => string.IsNullOrEmpty(tp.B2NSubject.ShortName) ? tp.B2NSubject.FullName : tp.B2NSubject.ShortName)
                        : taxPayerQueriable.OrderByDescending(tp => string.IsNullOrEmpty(tp.B2NSubject.ShortName) ? tp.B2NSubject.FullName : tp.B2NSubject.ShortName);

              // The sorted rows are materialized here, and the permission check below runs in
              // memory, so taxpayers it drops are still read from the database.
              preTaxPayers = taxPayerQueriable.ToList();

            foreach (var item in preTaxPayers)
            {
                // Taxpayers without Entry permission for the current context are skipped, and the
                // rest keep the database sort order.
                if (SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.Entry, item.Id))
                {
                    NavigatorTaxPayerInfo info = new NavigatorTaxPayerInfo();
                    LoadProperty(info, NavigatorTaxPayerInfo.IdProperty, item.Id);
                    LoadProperty(info, NavigatorTaxPayerInfo.SubjectIdProperty, item.B2NSubject.Id);
                    LoadProperty(info, NavigatorTaxPayerInfo.SubjectTypeProperty, item.B2NSubject.Type);
                    LoadProperty(info, NavigatorTaxPayerInfo.InnProperty, item.B2NSubject.Inn);
                    LoadProperty(info, NavigatorTaxPayerInfo.KppProperty, item.B2NSubject.Kpp);
                    LoadProperty(info, NavigatorTaxPayerInfo.ArchivedProperty, item.Archived);

                    // Both stay empty when the taxpayer is neither an individual with a
                    // private-person row nor a subject with a legal-person row.
                    var ogrnString = string.Empty;
                    var address = string.Empty;
                    // An individual with a private-person row takes its address from HomeAdressId
                    // and its OGRN from a matching B2NSelfEmployed row. Otherwise the legal-person
                    // branch applies.
                    if (item.TaxPayerType == (short)TaxPayerTypeEnum.Individual && item.B2NSubject.B2NPrivatePerson.Any())
                    {
                        var privatePerson = item.B2NSubject.B2NPrivatePerson.FirstOrDefault();
                        if (privatePerson != null && privatePerson.HomeAdressId != null)
                        {
                            // Each address is a separate DataPortal fetch per taxpayer, and only
                            // its NavFullName is kept.
                            address = DataPortal.Fetch<AddressInfo>(privatePerson.HomeAdressId.Value).NavFullName;
                        }

                        if (privatePerson != null)
                        {
                            // Without a self-employed row for this person, ogrnString stays empty.
                            var selfEmployed =
                                ctx.DbContext.B2NSelfEmployed.FirstOrDefault(
                                    f => f.PrivatePersonId == privatePerson.Id);
                            if (selfEmployed != null)
                            {
                                ogrnString = selfEmployed.Ogrnip;
                            }
                        }
                    }
                    else if ( item.B2NSubject.B2NLegalPerson.Any() )
                    {
                        var legalPerson = item.B2NSubject.B2NLegalPerson.FirstOrDefault();
                        if (legalPerson != null && (legalPerson.PostAddressId != null || legalPerson.RegAddressId != null))
                        {
                            // The postal address wins over the registration address: if
                            // PostAddressId is set it is used, otherwise RegAddressId, which the
                            // condition above guarantees is set.
                            address = DataPortal.Fetch<AddressInfo>(legalPerson.PostAddressId != null ? legalPerson.PostAddressId.Value : legalPerson.RegAddressId.Value).NavFullName;
                        }

                        if (legalPerson != null)
                        {
                            ogrnString = legalPerson.Ogrn;
                        }
                    }

                    LoadProperty(info, NavigatorTaxPayerInfo.OgrnProperty, ogrnString);
                    LoadProperty(info, NavigatorTaxPayerInfo.AddressProperty, address);

                    // A subject of type PrivatePerson is shown as "ИП " plus FullName. Other
                    // subjects show ShortName, or FullName when ShortName is null, empty or
                    // whitespace.
                    LoadProperty(info, NavigatorTaxPayerInfo.TaxPayerNameProperty, item.B2NSubject.Type == (int)TaxPayerKind.PrivatePerson
                        ? "ИП " + item.B2NSubject.FullName
                        : string.IsNullOrWhiteSpace(item.B2NSubject.ShortName)
                            ? item.B2NSubject.FullName
                            : item.B2NSubject.ShortName);

                    // Each taxpayer row must carry a TaxPayerType, because Value throws
                    // InvalidOperationException on null.
                    LoadProperty(info, NavigatorTaxPayerInfo.TaxPayerTypeValueProperty, (TaxPayerTypeEnum)item.TaxPayerType.Value);

                    list.Add(info);
                }
            }
            }

            SetIsReadOnly(list, false);
            return list;
        }
        #endregion

        #region NavigatorTaxPayerInfoList Fetch()

        public NavigatorTaxPayerInfoList Fetch()
        {
            NavigatorTaxPayerInfoList list = new NavigatorTaxPayerInfoList();

            SetIsReadOnly(list, false);

            IList<B2NTaxPayer> preTaxPayers;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var taxPayerQueriable = ctx.DbContext.B2NTaxPayer
                        .Include(tp => tp.B2NSubject.B2NBranchOffice_ChildId);

                // The rows are materialized before the context is released. The loop then reads
                // only the subject and its branch-child rows, both loaded by the Include.
                preTaxPayers = taxPayerQueriable.ToList();
            }

            // No permission check or archive filter applies here, so every taxpayer row becomes an
            // item.
            foreach (var item in preTaxPayers)
            {
                NavigatorTaxPayerInfo info = new NavigatorTaxPayerInfo();
                LoadProperty(info, NavigatorTaxPayerInfo.IdProperty, item.Id);
                LoadProperty(info, NavigatorTaxPayerInfo.SubjectIdProperty, item.B2NSubject.Id);
                LoadProperty(info, NavigatorTaxPayerInfo.SubjectTypeProperty, item.B2NSubject.Type);
                LoadProperty(info, NavigatorTaxPayerInfo.InnProperty, item.B2NSubject.Inn);
                LoadProperty(info, NavigatorTaxPayerInfo.KppProperty, item.B2NSubject.Kpp);
                LoadProperty(info, NavigatorTaxPayerInfo.TaxPayerTypeValueProperty, (TaxPayerTypeEnum)item.TaxPayerType.Value);

                // Unlike Fetch(criteria), the name gets no "ИП " prefix: it is ShortName, or
                // FullName when ShortName is null, empty or whitespace.
                LoadProperty(info, NavigatorTaxPayerInfo.TaxPayerNameProperty, string.IsNullOrWhiteSpace(item.B2NSubject.ShortName)
                        ? item.B2NSubject.FullName
                        : item.B2NSubject.ShortName);
                // IsBranch is true when the subject has at least one B2NBranchOffice_ChildId row.
                // These are the same rows whose absence Fetch(criteria) requires.
                LoadProperty(info, NavigatorTaxPayerInfo.IsBranchProperty, item.B2NSubject.B2NBranchOffice_ChildId.Count != 0);

                list.Add(info);
            }

            SetIsReadOnly(list, false);
            return list;
        }
        #endregion
    }
}
