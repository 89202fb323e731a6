/*
 * Server-side factories that load read-only employee lists from the PostgreSQL context. One list
 * covers an employer's own staff. The other, for document signing, also adds head-office staff
 * flagged to show in branches. For each signing entry it reports whether the person works at the
 * branch or the head office, and attaches a matching active warrant if there is one. Each list is
 * opened for adding, filled and then locked read-only again.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Server;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.Employee.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.Employee.Info
{
    /// <summary>
    /// Builds EmployeeInfoList objects for the data portal.
    /// </summary>
    public class EmployeeInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public EmployeeInfoList Fetch(Guid employerSubjectId)
        {
            var listResult = new EmployeeInfoList();
            // The list must be writable while items are added; it is locked again before
            // returning.
            SetIsReadOnly(listResult, false);

            List<B2NEmployee> employees;
            // The related position and subject are eagerly included, so the loop below reads them
            // after the context is released.
            using (var context = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
                employees = context.DbContext.B2NEmployee
                    .Include(e => e.B2NEmployeePosition)
                    .Include(e => e.B2NPrivatePerson.B2NSubject)
                    .Where(e => e.EmployerId == employerSubjectId)
                    .ToList();

            foreach (var dto in employees)
            {
                var item = new EmployeeInfo();
                LoadProperty(item, EmployeeInfo.IdProperty, dto.Id);
                LoadProperty(item, EmployeeInfo.PositionIdProperty, dto.PositionId);
                LoadProperty(item, EmployeeInfo.PositionNameProperty, dto.B2NEmployeePosition.ShortName);
                LoadProperty(item, EmployeeInfo.ShortNameProperty, dto.B2NPrivatePerson.B2NSubject.ShortName);
                LoadProperty(item, EmployeeInfo.FullNameProperty, dto.B2NPrivatePerson.B2NSubject.FullName);
                LoadProperty(item, EmployeeInfo.IsBossProperty, dto.IsChiefExecutive);
                LoadProperty(item, EmployeeInfo.PrivatePersonIdProperty, dto.PrivatePersonId);
                listResult.Add(item);
            }

            SetIsReadOnly(listResult, true);
            return listResult;
        }

        [RunLocal]
        public EmployeeInfoList Fetch(DocSignCriteria criteria)
        {
            var listResult = new EmployeeInfoList();
            SetIsReadOnly(listResult, false);

            using (var context = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var employees = context.DbContext.B2NEmployee
                                       .Include(e => e.B2NEmployeePosition)
                                       .Include(e => e.B2NPrivatePerson.B2NSubject)
                                       .Where(e => e.EmployerId == criteria.EmployerSubjId)
                                       .ToList();

                // Adds employees flagged ShowInBranches whose employer has a branch-office link
                // with the requested subject as child, that is, the parent organisation's staff.
                employees.AddRange(context.DbContext.B2NEmployee.Include(e => e.B2NPrivatePerson.B2NSubject)
                                          .Include(e => e.B2NEmployeePosition)
                                          .Include(s => s.B2NSubject.B2NBranchOffice_ParentId)
                                          .Where(e => e.ShowInBranches == true
                                                      && e.B2NSubject.B2NBranchOffice_ParentId.Any(p => p.ChildId == criteria.EmployerSubjId))
                                          .ToList());

                // True when the requested subject is itself a branch, being the child of some
                // branch-office link.
                var isOffice = context.DbContext.B2NBranchOffice.Any(a=> a.ChildId == criteria.EmployerSubjId);

                foreach (var dto in employees)
                {
                    var item = new EmployeeInfo();
                    LoadProperty(item, EmployeeInfo.IdProperty, dto.Id);
                    LoadProperty(item, EmployeeInfo.PositionIdProperty, dto.PositionId);
                    LoadProperty(item, EmployeeInfo.PositionNameProperty, dto.B2NEmployeePosition.ShortName);
                    LoadProperty(item, EmployeeInfo.ShortNameProperty, dto.B2NPrivatePerson.B2NSubject.ShortName);
                    LoadProperty(item, EmployeeInfo.FullNameProperty, dto.B2NPrivatePerson.B2NSubject.FullName);
                    LoadProperty(item, EmployeeInfo.SubjectIdProperty, dto.B2NPrivatePerson.B2NSubject.Id);
                    LoadProperty(item, EmployeeInfo.IsBossProperty, dto.IsChiefExecutive);
                    LoadProperty(item, EmployeeInfo.PrivatePersonIdProperty, dto.PrivatePersonId);
                    // "ОП" only for the branch's own staff. Parent staff added above, and all
                    // staff of a non-branch subject, get "ГО".
                    LoadProperty(item, EmployeeInfo.WorkPlaceProperty, isOffice && dto.EmployerId == criteria.EmployerSubjId ? "ОП" : "ГО");

                    // One query per employee, inside the open context. It matches an active
                    // warrant for the person's subject, issued by the employee's employer, whose
                    // contora type equals the criteria value. Only one such warrant is loaded.
                    var warrant = context.DbContext.B2NWarrant.FirstOrDefault(
                                                                              f =>
                                                                              f.Subjectid ==
                                                                              dto.B2NPrivatePerson.B2NSubject.Id
                                                                              && f.OriginSubjectId == dto.EmployerId
                                                                              && f.IsActive == true
                                                                              && (int) f.ContoraType ==
                                                                              criteria.WarrantContoraType);
                    // Without a warrant, the three warrant properties keep their defaults.
                    if (warrant != null)
                    {
                        LoadProperty(item, EmployeeInfo.ActiveWarrantNameProperty, warrant.Caption);
                        LoadProperty(item, EmployeeInfo.ActivaWarantIdProperty, warrant.Id);
                        LoadProperty(item, EmployeeInfo.ActiveWarantGuidProperty, warrant.WarrantGuid);
                    }
                    listResult.Add(item);
                }
            }
            SetIsReadOnly(listResult, true);
            return listResult;
        }
    }
}
