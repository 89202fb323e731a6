/*
 * Loads read-only EmployeeInfo objects from employee rows through Entity Framework. The three
 * Fetch overloads find a row by id, by chief-executive, position and employer criteria, or by
 * optional employer, subject and id filters. Each returns null when no row matches. A matching row
 * is mapped by dtoToEmployeeInfo, which unlocks the object, loads its properties, fills in an
 * active warrant if one is found, and locks the object again.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Server.Factory.Main.SqlServer;
using DrasaVex.Domain.PrivatePerson.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.Employee.Info
{
    public class EmployeeInfoFactory : ObjectFactory
    {
        [RunLocalAttribute()]
        public EmployeeInfo Fetch(Guid employeeId) {
            EmployeeInfo employee = null;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The position and the person's subject are included because dtoToEmployeeInfo
                // reads both.
                B2NEmployee dto = ctx.DbContext.B2NEmployee
                    .Include(e => e.B2NEmployeePosition)
                    .Include(e => e.B2NPrivatePerson.B2NSubject)
                    .FirstOrDefault(e => e.Id == employeeId);

                // dtoToEmployeeInfo dereferences dto, so it is only called when a match is found.
                if (dto != null)
                {
                    employee = dtoToEmployeeInfo(dto);
                }
            }
            return employee;
        }

        [RunLocalAttribute()]
        public EmployeeInfo Fetch(SpecialEmployeeCriteria special)
        {
            EmployeeInfo employee = null;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // An empty Position matches any position; IsHead must equal IsChiefExecutive and
                // the employer must equal SubjectId. Example: IsHead true, Position "", SubjectId
                // X returns the first chief executive of employer X.
                B2NEmployee dto = ctx.DbContext.B2NEmployee
                    .Include(s => s.B2NEmployeePosition)
                    .FirstOrDefault(w => w.IsChiefExecutive == special.IsHead && (special.Position == string.Empty || w.B2NEmployeePosition.ShortName == special.Position) && w.EmployerId == (Guid?)special.SubjectId);
                if (dto != null)
                {
                    var employeeID = dto.Id;
                    // This query includes only the position, so the row is fetched again by id
                    // through the overload that includes what the mapper needs.
                    employee = Fetch(employeeID);
                }
            }
            return employee;
        }

        [RunLocalAttribute()]
        public EmployeeInfo Fetch(FindEmployeeCriteria criteria) {
            EmployeeInfo employee = null;

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {

                // Filters are added one by one and combine with AND; a null criterion adds no
                // filter, so with all three null the first employee returned by the database is
                // used.
                var employees = ctx.DbContext.B2NEmployee
                  .Include(e => e.B2NEmployeePosition)
                  .Include(pp => pp.B2NPrivatePerson);

                if (criteria.EmployerID != null)
                {
                    employees = employees.Where(e => e.EmployerId == criteria.EmployerID.Value);
                }

                if (criteria.SubjectID != null)
                {
                    // SubjectID is matched against the private person's subject, not against the
                    // employer.
                    employees = employees.Where(s => s.B2NPrivatePerson.SubjectId == criteria.SubjectID.Value);
                }

                if (criteria.ID != null)
                {
                    employees = employees.Where(s => s.Id == criteria.ID.Value);
                }

                // All matching rows are loaded into memory, and only the first is mapped.
                var dtoEmployees = employees.ToList();

                var dto = dtoEmployees.FirstOrDefault();
                if (dto != null)
                {
                    employee = dtoToEmployeeInfo(dto);
                }

            return employee;
            }
        }

        private EmployeeInfo dtoToEmployeeInfo(B2NEmployee dto)
        {
            EmployeeInfo employee = new EmployeeInfo();
            // The object is unlocked for loading and locked again before it is returned.
            SetIsReadOnly(employee, false);
            LoadProperty(employee, EmployeeInfo.IdProperty, dto.Id);
            LoadProperty(employee, EmployeeInfo.PositionIdProperty, dto.PositionId);
            LoadProperty(employee, EmployeeInfo.PositionNameProperty, dto.B2NEmployeePosition.ShortName);
            LoadProperty(employee, EmployeeInfo.ShortNameProperty, dto.B2NPrivatePerson.B2NSubject.ShortName);
            LoadProperty(employee, EmployeeInfo.FullNameProperty, dto.B2NPrivatePerson.B2NSubject.FullName);
            LoadProperty(employee, EmployeeInfo.SubjectIdProperty, dto.B2NPrivatePerson.B2NSubject.Id);
            LoadProperty(employee, EmployeeInfo.PhoneProperty, dto.Phone);
            LoadProperty(employee, EmployeeInfo.EmailProperty, dto.Email);
            LoadProperty(employee, EmployeeInfo.FaxProperty, dto.Fax);
            // The private person is a separate data-portal fetch with its own query.
            LoadProperty(employee, EmployeeInfo.PrivatePersonProperty, DataPortal.Fetch<PrivatePersonInfo>(dto.PrivatePersonId));
            LoadProperty(employee, EmployeeInfo.EmployerIdProperty, dto.EmployerId);
            LoadProperty(employee, EmployeeInfo.IsBossProperty, dto.IsChiefExecutive);

            // The warrant must be active, issued to the employee's own subject, and originate from
            // the employer; the first match is used, and with none the warrant properties keep
            // their defaults.
            B2NWarrant activeWarrant = dto.B2NWarrant.FirstOrDefault(f =>
            f.IsActive &&
            f.SubjectId == dto.B2NPrivatePerson.B2NSubject.Id &&
            f.OriginSubjectId == dto.EmployerId);

            if (activeWarrant != null)
            {
                LoadProperty(employee, EmployeeInfo.ActivaWarantIdProperty, activeWarrant.Id);
                LoadProperty(employee, EmployeeInfo.ActiveWarrantNameProperty, activeWarrant.Caption);
                LoadProperty(employee, EmployeeInfo.ActiveWarantGuidProperty, activeWarrant.WarrantGuid);
                // The organisation name is loaded only when RepresentLegalId is set; the legal
                // subject's FullName is preferred, then the private subject's.
                if (activeWarrant.RepresentLegalId != null)
                {
                    if (activeWarrant.B2NWrntSubject_RepresentLegalId != null)
                    {
                        LoadProperty(employee, EmployeeInfo.ActiveWarrantOrgProperty, activeWarrant.B2NWrntSubject_RepresentLegalId.FullName);
                    }
                    else if (activeWarrant.B2NWrntSubject_RepresentPrivateId != null)
                    {
                        LoadProperty(employee, EmployeeInfo.ActiveWarrantOrgProperty, activeWarrant.B2NWrntSubject_RepresentPrivateId.FullName);
                    }
                }
            }

            SetIsReadOnly(employee, true);

            return employee;
        }
    }
}
