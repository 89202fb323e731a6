/*
 * Builds a read-only navigator list for one taxpayer: a synthetic ".." folder row first, then one
 * row per employee of the taxpayer's subject, then one row per envoy whose principal belongs to
 * that taxpayer. Employees, envoys and the branch flag are all read inside a single database
 * context scope, which closes before any row is built. Each person row then makes its own
 * DataPortal fetch for a warrant, so building the list costs one extra fetch per employee and per
 * envoy.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Criteria;
using DrasaVex.Domain.NavigatorExecutiveOrEnvoy.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Warrant.Info;
using DrasaVex.Domain.Warrant.Criteria;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.NavigatorExecutiveOrEnvoy.Info
{
    public class NavigatorExecutiveOrEnvoyInfoListFactory : ObjectFactory
    {
        public NavigatorExecutiveOrEnvoyInfoList Fetch(ExecutiveOrEnvoyByTaxPayerCriteria criteria)
        {
            var list = new NavigatorExecutiveOrEnvoyInfoList();
            // The list is read-only, so Add is rejected until this flag is cleared; it is set back
            // just before returning.
            SetIsReadOnly(list, false);
            bool isBranch = false;
            List<B2NEmployee> employees;
            List<B2NEnvoy> envoys;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The Include calls load the position and the private person's subject eagerly,
                // because the loop below reads them after the context is disposed.
                employees = ctx.DbContext.B2NEmployee
                    .Include(e => e.B2NEmployeePosition)
                    .Include(e => e.B2NSubject.B2NTaxPayer)
                    .Include(e => e.B2NPrivatePerson.B2NSubject)
                    .Where(e => e.B2NSubject.B2NTaxPayer.Any(t => t.Id == criteria.TaxPayerId))
                    .ToList();
                // Only envoys whose own subject has the Envoy type are kept; both enum values are
                // compared as int.
                envoys = ctx.DbContext.B2NEnvoy
                    .Include(e => e.Principal.B2NTaxPayer)
                    .Include(e => e.Subject)
                    .Where(e => e.Principal.B2NTaxPayer.Any(t => t.Id == criteria.TaxPayerId)
                         && (int)e.Subject.Type == (int)SubjectType.Envoy)
                    .ToList();
                // True when the taxpayer's subject has at least one branch-office child row. It is
                // copied onto the root and every employee row, but envoy rows keep the property
                // default.
                isBranch = ctx.DbContext.B2NTaxPayer
                    .Include(t => t.B2NSubject.B2NBranchOffice_ChildId)
                    .Any(t => t.Id == criteria.TaxPayerId
                         && t.B2NSubject.B2NBranchOffice_ChildId.Count > 0);
            }

            // The root row gets a new Guid on each call, so its Id differs between fetches of the
            // same taxpayer.
            var root = new NavigatorExecutiveOrEnvoyInfo();
            LoadProperty(root, NavigatorExecutiveOrEnvoyInfo.IdProperty, Guid.NewGuid());
            LoadProperty(root, NavigatorExecutiveOrEnvoyInfo.ItemNameProperty, "..");
            LoadProperty(root, NavigatorExecutiveOrEnvoyInfo.ImageIndexProperty, 0);
            LoadProperty(root, NavigatorExecutiveOrEnvoyInfo.ItemTypeProperty, NavigatorItemType.FOLDER);
            LoadProperty(root, NavigatorExecutiveOrEnvoyInfo.PositionProperty, string.Empty);
            LoadProperty(root, NavigatorExecutiveOrEnvoyInfo.PowerOfAttorneyProperty, string.Empty);
            LoadProperty(root, NavigatorExecutiveOrEnvoyInfo.TaxPayerIdProperty, criteria.TaxPayerId);
            LoadProperty(root, NavigatorExecutiveOrEnvoyInfo.IsBranchProperty, isBranch);
            list.Add(root);

            foreach (var employee in employees)
            {
                var info = new NavigatorExecutiveOrEnvoyInfo();
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.IdProperty, employee.Id);
                // Cast to Guid? because the property is nullable, matching envoy.SubjectId below.
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.SubjectIdProperty, (Guid?)employee.B2NPrivatePerson.B2NSubject.Id);
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.IsExecutiveProperty, true);
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.IsEnvoyProperty, false);
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.ImageIndexProperty, 1);
                // The display name joins three fields with single spaces; a null field formats as
                // empty, leaving a double or trailing space.
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.ItemNameProperty,
                    string.Format("{0} {1} {2}",
                        employee.B2NPrivatePerson.LastName,
                        employee.B2NPrivatePerson.FirstName,
                        employee.B2NPrivatePerson.PatrName));
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.PositionProperty, employee.B2NEmployeePosition.ShortName);
                // A null EmployerId is passed as Guid.Empty. A null warrant result leaves the
                // power-of-attorney text empty instead of failing.
                var warrant = DataPortal.Fetch<WarrantInfo>(new WarrantInfoCriteria(
                    employee.EmployerId ?? Guid.Empty,
                    employee.B2NPrivatePerson.SubjectId,
                    true,
                    employee.Id,
                    0));
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.PowerOfAttorneyProperty, warrant != null ? warrant.TitName : string.Empty);
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.TaxPayerIdProperty, criteria.TaxPayerId);
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.IsBranchProperty, isBranch);
                // Only employee rows set IsChiefExecutive; envoy rows keep the default.
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.IsChiefExecutiveProperty, employee.IsChiefExecutive);
                list.Add(info);
            }

            foreach (var envoy in envoys)
            {
                var info = new NavigatorExecutiveOrEnvoyInfo();
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.IdProperty, envoy.Id);
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.SubjectIdProperty, envoy.SubjectId);
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.IsExecutiveProperty, false);
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.IsEnvoyProperty, true);
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.ImageIndexProperty, 2); // Индекс иконки для представителей
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.ItemNameProperty, envoy.Subject.ShortName);
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.TaxPayerIdProperty, criteria.TaxPayerId);
                // Envoys have no position record, so a fixed label is shown in its place.
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.PositionProperty, "(организация - представитель)");
                // Each nullable id falls back to Guid.Empty, so the criteria is always built even
                // when the envoy has no principal, subject or employee.
                var warrant = DataPortal.Fetch<WarrantInfo>(new WarrantInfoCriteria(
                    envoy.PrincipalId ?? Guid.Empty,
                    envoy.SubjectId ?? Guid.Empty,
                    true,
                    envoy.EmployeeId ?? Guid.Empty,
                    0));
                LoadProperty(info, NavigatorExecutiveOrEnvoyInfo.PowerOfAttorneyProperty, warrant != null ? warrant.TitName : string.Empty);
                list.Add(info);
            }

            // The read-only flag is restored so that callers receive a list they cannot modify.
            SetIsReadOnly(list, true);
            return list;
        }
    }
}
