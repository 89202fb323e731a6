/*
 * Builds read-only lists of employee summaries from Entity Framework rows. The first Fetch returns
 * the direct employees of one employer. The second also adds head-office employees flagged for
 * branch display, marks each row with a workplace code and attaches the employee's active warrant.
 * Both unlock the new list, fill it through LoadProperty so that no business rules or
 * authorization run, and lock it again before returning it.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.Employee.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.Employee.Info
{
    public class EmployeeInfoListFactory : ObjectFactory
    {
        [RunLocal]
        public EmployeeInfoList Fetch(Guid employerSubjectId)
        {
            var listResult = new EmployeeInfoList();
            // Unlocked so that Add can run while the list is filled; it is locked again before the
            // method returns.
            SetIsReadOnly(listResult, false);

            List<B2NEmployee> employees;
            // ToList runs the query before the context is disposed, and the Include calls
            // eager-load the position and subject, so the loop below can read those navigation
            // properties without a live context.
            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                employees = context.DbContext.B2NEmployee
                    .Include(e => e.B2NEmployeePosition)
                    .Include(e => e.B2NPrivatePerson.B2NSubject)
                    .Where(e => e.EmployerId == employerSubjectId)
                    .ToList();

            // Each employee row becomes one item, in query order.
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

            // The context stays open for the whole loop because a warrant query runs for every
            // employee.
            using (var context = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var employees = context.DbContext.B2NEmployee
                                       .Include(e => e.B2NEmployeePosition)
                                       .Include(e => e.B2NPrivatePerson.B2NSubject)
                                       .Where(e => e.EmployerId == criteria.EmployerSubjId)
                                       .ToList();

                // Adds employees with ShowInBranches whose employer has a branch-office row naming
                // the requested subject as ChildId, that is, staff of the parent organisation who
                // are visible in this branch.
                employees.AddRange(context.DbContext.B2NEmployee.Include(e => e.B2NPrivatePerson.B2NSubject)
                                          .Include(e => e.B2NEmployeePosition)
                                          .Include(s => s.B2NSubject.B2NBranchOffice_ParentId)
                                          .Where(e => e.ShowInBranches == true
                                                      && e.B2NSubject.B2NBranchOffice_ParentId.Any(p => p.ChildId == criteria.EmployerSubjId))
                                          .ToList());

                // True when the requested subject appears as a child in any branch-office row,
                // meaning it is itself a branch.
                var isOffice = context.DbContext.B2NBranchOffice.Any(a=> a.B2NSubject_ChildId.Id == criteria.EmployerSubjId);
                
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
                    // Example: for branch B of head office H, B's own employees get "ОП" and H's
                    // branch-visible employees get "ГО"; when the requested subject is not a
                    // branch, every row gets "ГО".
                    LoadProperty(item, EmployeeInfo.WorkPlaceProperty, isOffice && dto.EmployerId == criteria.EmployerSubjId ? "ОП" : "ГО");

                    //Получить действующую доверенность для работника
                    var warrant = context.DbContext.B2NWarrant.FirstOrDefault(
                                                                              f =>
                                                                              f.SubjectId ==
                                                                              dto.B2NPrivatePerson.B2NSubject.Id
                                                                              && f.OriginSubjectId == dto.EmployerId
                                                                              && f.IsActive == true
                                                                              && (int) f.ContoraType ==
                                                                              criteria.WarrantContoraType);
                    // The warrant must belong to the employee's own employer rather than the
                    // requested subject, be active and match the requested type. FirstOrDefault
                    // has no ordering, so if several match, which one is used is not defined. With
                    // no match the three warrant properties keep their defaults.
                    if (warrant != null)
                    {
                        LoadProperty(item, EmployeeInfo.ActiveWarrantNameProperty, warrant.Caption);
                        LoadProperty(item, EmployeeInfo.ActivaWarantIdProperty, warrant.Id);
                        LoadProperty(item, EmployeeInfo.ActiveWarantGuidProperty, warrant.WarrantGuid);
                    }
                    listResult.Add(item);
                }
            }
            // Relocks the list so callers receive it read-only.
            SetIsReadOnly(listResult, true);
            return listResult;
        }
    }
}
