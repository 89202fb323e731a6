/*
 * Builds read-only EnvoyInfo objects from envoy rows. The fetch by id and the fetch by employee
 * take the first matching row and pass it to LoadFromDto, which copies only the envoy's own key
 * columns. The criteria fetch also reads the principal's active warrant for the envoy's subject to
 * fill the warrant captions. After its context is closed, it pulls the subject and then, by the
 * subject's type, the private person and employee or the warrant's person through further
 * DataPortal fetches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Envoy.Criteria;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Envoy.Info;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.Subject.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.Envoy.Info
{
    class EnvoyInfoFactory : ObjectFactory
    {
        [RunLocal]
        public EnvoyInfo Fetch(Guid aID)
        {
            B2NEnvoy dDto = null;
            using (var dbm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The manager is disposed before mapping; LoadFromDto reads only scalar columns of
                // the row.
                dDto = dbm.DbContext.B2NEnvoy.FirstOrDefault(a => a.Id == aID);
            }

            return (LoadFromDto(dDto));
           
        }
        public EnvoyInfo Fetch(EnvoyByEmployeeIdCriteria criteria)
        {
            B2NEnvoy dDto = null;
            using (var dbm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // There is no ordering, so if several envoys share the employee, the row returned
                // is whichever the database yields first.
                dDto = dbm.DbContext.B2NEnvoy.FirstOrDefault(a => a.EmployeeId == criteria.EmployeeId);
            }

            return (LoadFromDto(dDto));

        }

        private EnvoyInfo LoadFromDto(DrasaVex.Server.Factory.Main.PgSqlServer.B2NEnvoy aDto)
        {
            // Both simple fetches pass a missing row through, so an unknown envoy yields null.
            if (aDto == null) return null;

            EnvoyInfo res = new EnvoyInfo();

            LoadProperty(res, EnvoyInfo.IdProperty, aDto.Id);
            LoadProperty(res, EnvoyInfo.SubjectIdProperty, aDto.SubjectId);
            LoadProperty(res, EnvoyInfo.PrincipalIdProperty, aDto.PrincipalId);
            LoadProperty(res, EnvoyInfo.EnvoyCertIdProperty, aDto.EnvoyCertId);
            LoadProperty(res, EnvoyInfo.EmployeIdProperty, aDto.EmployeeId);

            return res;
        }

        [RunLocal]
        public EnvoyInfo Fetch(EnvoyByIdCriteria critic)
        {
            // Unlike the other fetches, this one returns an empty EnvoyInfo, not null, when no
            // envoy matches.
            var res = new EnvoyInfo();

            B2NEnvoy dDto = null;
            List<B2NWrntSubject> wrSubject = null;
            // These defaults reach EnvoyInfo unchanged when no warrant is found: caption, GUID and
            // id stay null and the print caption stays empty.
            var caption = (string)null;
            var wrntPrintCaption = string.Empty;
            var warrantId = (Guid?)null;
            var warrantGuid = (string)null;

            using (var dbm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                dDto = dbm.DbContext.B2NEnvoy.FirstOrDefault(
                    a => a.Id == critic.Id);

            // доверенность по предоставлению полномочий
            var warrant = dDto == null ? null : dbm.DbContext.B2NWarrant.FirstOrDefault(
                f => f.OriginSubjectId == dDto.PrincipalId
                     && f.Subjectid == dDto.SubjectId
                     && f.IsActive);

                // The warrant must be active and link the envoy's principal, as origin, with the
                // envoy's subject; if several match, FirstOrDefault takes whichever comes first.
                if (warrant != null)
                {
                    // Only the subjects named by the warrant's NagentSubjectid and
                    // PrincipalPrivateId are loaded; the agent's subject comes first.
                    wrSubject =
                        dbm.DbContext.B2NWrntSubject.Where(w => w.Id == warrant.NagentSubjectid || w.Id == warrant.PrincipalPrivateId).
                            AsEnumerable().OrderBy(w => w.Id == warrant.NagentSubjectid ? 0 : 1).ToList();
                    caption = warrant.Caption;

                    // Series and begin date each carry their own spacing and are left out when
                    // absent, so series AB, number 12 and no begin date give "Доверенность AB 12".
                    var wrntSeries = string.IsNullOrEmpty(warrant.WrntSeries) ? string.Empty : (warrant.WrntSeries + " ");
                    var dateBegin = warrant.DateBegin.HasValue
                        ? " от " + warrant.DateBegin.Value.ToString("dd.MM.yyyy")
                        : string.Empty;
                    wrntPrintCaption = string.Format("Доверенность {0}{1}{2}", wrntSeries,
                        warrant.WrntNumber,
                        dateBegin);

                    // сохраняем для того, чтобы при сохранении на клиенте установить связь с доверенностью
                    warrantId = warrant.Id;
                    warrantGuid = warrant.WarrantGuid;
                }
            }




            if (dDto != null)
            {

                LoadProperty(res, EnvoyInfo.IdProperty, dDto.Id);

                LoadProperty(res, EnvoyInfo.SubjectIdProperty, dDto.SubjectId);
                LoadProperty(res, EnvoyInfo.PrincipalIdProperty, dDto.PrincipalId);
                LoadProperty(res, EnvoyInfo.EnvoyCertIdProperty, dDto.EnvoyCertId);
                LoadProperty(res, EnvoyInfo.WrntCaptionProperty, caption);
                LoadProperty(res, EnvoyInfo.WrntPrintCaptionProperty, wrntPrintCaption);
                LoadProperty(res, EnvoyInfo.WrntGuidProperty, warrantGuid);
                LoadProperty(res, EnvoyInfo.ActiveWarantIdProperty, warrantId);

                LoadProperty(res, EnvoyInfo.EmployeIdProperty, dDto.EmployeeId);

                // An envoy without a subject gets no subject data, and IsLegal keeps its default.
                if (dDto.SubjectId != null)
                {
                    // Subject, person and employee data come from separate DataPortal fetches made
                    // after the context above is closed; subject types other than the two handled
                    // below set only Subject.
                    var baseNagent = DataPortal.Fetch<SubjectInfo>(dDto.SubjectId);
                    LoadProperty(res, EnvoyInfo.SubjectProperty, baseNagent);

                    // A private person is not legal: its person and position are loaded. A legal
                    // person is: the person acting for it comes from the warrant.
                    if (baseNagent.Type == SubjectType.PrivatePerson)
                    {
                        LoadProperty(res, EnvoyInfo.IsLegalProperty, false);
                        LoadProperty(res, EnvoyInfo.PrivatePersonProperty,  DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonBySubjectID(dDto.SubjectId.Value)));
                        EmployeeInfo envoy;
                                // The employee is found by the envoy's EmployeeId when set,
                                // otherwise by the subject alone, with employer and id left null.
                                if (dDto.EmployeeId != null)
                                    envoy = DataPortal.Fetch<EmployeeInfo>(dDto.EmployeeId);
                                else
                                    envoy =
                                        DataPortal.Fetch<EmployeeInfo>(new FindEmployeeCriteria
                                        {
                                            EmployerID = null,
                                            ID = null,
                                            SubjectID = dDto.SubjectId.Value
                                        });

                                // Only the employee's position name is kept on the EnvoyInfo.
                                LoadProperty(res, EnvoyInfo.PositionProperty, envoy.PositionName);

                    }

                    else if (baseNagent.Type == SubjectType.LegalPerson)
                    {
                        LoadProperty(res, EnvoyInfo.IsLegalProperty, true);
                        
                            // Only the first warrant subject is used: the agent's when the
                            // warrant names one.
                            if (wrSubject != null)
                                if (wrSubject.Count > 0)
                                {
                                    // Reached only when a warrant matched and at least one of its
                                    // subjects was found; otherwise EnvoyPrivatePerson stays
                                    // unset.
                                    PrivatePersonInfo prPers =
                                        DataPortal.Fetch<PrivatePersonInfo>(
                                            new PrPersFromWarrantSubject(wrSubject[0].Id));
                                    LoadProperty(res, EnvoyInfo.EnvoyPrivatePersonProperty, prPers);

                                }

                    }


                }
            }

            return res;
        }
    }
}
