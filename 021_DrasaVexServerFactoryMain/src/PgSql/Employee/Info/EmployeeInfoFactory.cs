/*
 * Builds read-only EmployeeInfo business objects from employee rows in the PostgreSQL Entity
 * Framework context, acting as a CSLA object factory. Each Fetch overload picks at most one
 * employee row, by id, by chief and position criteria, or by optional filters, and returns null
 * when nothing matches. The id and filter overloads copy the row into the business object through
 * dtoToEmployeeInfo. The criteria overload only looks up the matching id and then calls the id
 * overload for the full load.
 */
using System;
using Csla.Server;
using DrasaVex.Domain.Employee.Info;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Employee.Criteria;
using System.Data.Entity;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using domain = DrasaVex.Domain.Employee.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.Employee.Info
{
    public class EmployeeInfoFactory : ObjectFactory
    {
        [RunLocal]
        public domain.EmployeeInfo Fetch(Guid employeeId)
        {
            domain.EmployeeInfo retVal = null;
            using (var ctxManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Loads the position and the private person's subject together with the employee,
                // because dtoToEmployeeInfo reads names from both.
                var dto = ctxManager.DbContext.B2NEmployee
                .Include(e => e.B2NEmployeePosition)
                .Include(e => e.B2NPrivatePerson.B2NSubject)
                .FirstOrDefault(e => e.Id == employeeId);
                if (dto != null)
                    retVal = dtoToEmployeeInfo(dto);
            }
            return retVal;
        }

        [RunLocal]
        public domain.EmployeeInfo Fetch(SpecialEmployeeCriteria special)
        {
            domain.EmployeeInfo retVal = null;
            using (var ctxManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Matches rows whose chief flag equals IsHead and whose employer equals SubjectId;
                // an empty Position skips the position check, otherwise the position short name
                // must equal it exactly.
                var dto = ctxManager.DbContext.B2NEmployee.Include(s => s.B2NEmployeePosition).
                    FirstOrDefault(w =>
                    (w.IsChiefExecutive == special.IsHead && (special.Position == String.Empty || w.B2NEmployeePosition.ShortName == special.Position)) && w.EmployerId == (Guid?)special.SubjectId);

                if (dto != null)
                {
                    Guid id = dto.Id;
                    // Re-fetches by id because this query includes only the position, while the
                    // mapping also needs the private person's subject.
                    retVal = Fetch(id);
                }
            }
            return retVal;
        }

        [RunLocal]
        public domain.EmployeeInfo Fetch(FindEmployeeCriteria criteria)
        {
            domain.EmployeeInfo retVal = null;
            using (var ctxManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Filters are added only for criteria values that are set and are combined with
                // AND; with none set, any employee row may come back.
                IQueryable<B2NEmployee> query = ctxManager.DbContext.B2NEmployee
                    .Include(e => e.B2NEmployeePosition)
                    .Include(pp => pp.B2NPrivatePerson);
                if (criteria.EmployerID.HasValue)
                    query = query.Where(e => e.EmployerId == criteria.EmployerID.Value);
                if (criteria.SubjectID.HasValue)
                    query = query.Where(s => s.B2NPrivatePerson.SubjectId == criteria.SubjectID.Value);
                if (criteria.ID.HasValue)
                    query = query.Where(s => s.Id == criteria.ID.Value);

                // ToList loads every matching row into memory before the first one is taken.
                var dto = query.ToList().FirstOrDefault();
                if (dto != null)
                    retVal = dtoToEmployeeInfo(dto);
            }
            return retVal;
        }

        private domain.EmployeeInfo dtoToEmployeeInfo(B2NEmployee dto)
        {
            var result = new domain.EmployeeInfo();
            // The object is opened for loading here and made read-only again only after all
            // properties and warrant fields are set.
            SetIsReadOnly(result, false);
            this.LoadProperty(result, domain.EmployeeInfo.IdProperty, dto.Id);
            this.LoadProperty(result, domain.EmployeeInfo.PositionIdProperty, dto.PositionId);
            this.LoadProperty(result, domain.EmployeeInfo.PositionNameProperty, dto.B2NEmployeePosition.ShortName);            
            this.LoadProperty(result, domain.EmployeeInfo.ShortNameProperty, dto.B2NPrivatePerson.B2NSubject.ShortName);
            this.LoadProperty(result, domain.EmployeeInfo.FullNameProperty, dto.B2NPrivatePerson.B2NSubject.FullName);
            this.LoadProperty(result, domain.EmployeeInfo.SubjectIdProperty, dto.B2NPrivatePerson.B2NSubject.Id);
            this.LoadProperty(result, domain.EmployeeInfo.PhoneProperty, dto.Phone);
            this.LoadProperty(result, domain.EmployeeInfo.EmailProperty, dto.Email);
            this.LoadProperty(result, domain.EmployeeInfo.FaxProperty, dto.Fax);
            // The private person is loaded through a separate data portal fetch by
            // PrivatePersonId, not from the included navigation.
            this.LoadProperty(result, domain.EmployeeInfo.PrivatePersonProperty, 
                DataPortal.Fetch<DrasaVex.Domain.PrivatePerson.Info.PrivatePersonInfo>(dto.PrivatePersonId));
            this.LoadProperty(result, domain.EmployeeInfo.EmployerIdProperty, dto.EmployerId);
            this.LoadProperty(result, domain.EmployeeInfo.IsBossProperty, dto.IsChiefExecutive);

            // Picks the first active warrant issued by the employer to this employee's own
            // subject; with no such warrant, the warrant properties stay unset.
            var w = dto.B2NWarrant.FirstOrDefault(f => f.IsActive && f.Subjectid == dto.B2NPrivatePerson.B2NSubject.Id && f.OriginSubjectId == dto.EmployerId);
            if (null != w)
            {
                this.LoadProperty(result, domain.EmployeeInfo.ActivaWarantIdProperty, w.Id);
                this.LoadProperty(result, domain.EmployeeInfo.ActiveWarrantNameProperty, w.Caption);
                this.LoadProperty(result, domain.EmployeeInfo.ActiveWarantGuidProperty, w.WarrantGuid);
                // The organisation name is set only when RepresentLegalId has a value; the legal
                // entity's full name wins, and the private representative's name is used only when
                // that entity is null.
                if (w.RepresentLegalId.HasValue)
                {
                    if (null != w.RepresentLegal)
                        this.LoadProperty(result, domain.EmployeeInfo.ActiveWarrantOrgProperty, w.RepresentLegal.Fullname);
                    else
                        if (null != w.RepresentPrivate)
                            this.LoadProperty(result, domain.EmployeeInfo.ActiveWarrantOrgProperty, w.RepresentPrivate.Fullname);
                }
            }
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
