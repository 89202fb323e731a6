/*
 * Builds read-only EnvoyInfo objects from the B2NEnvoy table through the EF6 context named
 * B2SqlDbContext. The two lighter Fetch overloads look up one row, by id or by employee id, and
 * map five columns through LoadFromDto, returning null when no row matches. The EnvoyByIdCriteria
 * overload also reads the active warrant that links the envoy's subject to the principal and
 * composes its captions. Depending on the subject type, it then fetches the subject, the private
 * person, the employee position or the warrant's agent person through further DataPortal calls.
 * Every database read ends with its using block before any of those DataPortal fetches run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Core;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Envoy.Criteria;
using DrasaVex.Domain.Envoy.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Employee.Criteria;
using DrasaVex.Domain.PrivatePerson.Info;
using DrasaVex.Domain.PrivatePerson.Criteria;
using DrasaVex.Domain.Subject.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.Envoy.Info
{
    /// <summary>
    /// Фабрика для получения информации о доверенном лице
    /// </summary>
    class EnvoyInfoFactory : ObjectFactory
    {

        [RunLocal]
        public EnvoyInfo Fetch(Guid aID)
        {
            B2NEnvoy lEnvoyDTO;

            using (var lDb = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                lEnvoyDTO = lDb.DbContext.B2NEnvoy.FirstOrDefault(a=>a.Id==aID);
            }

            // LoadFromDto turns a missing row into a null result rather than an empty object.
            return LoadFromDto(lEnvoyDTO);
        }

        public EnvoyInfo Fetch(EnvoyByEmployeeIdCriteria criteria)
        {
            B2NEnvoy lEnvoyDTO;

            using (var lDb = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Matches on EmployeeId alone; if several envoys share an employee, the first row
                // returned is used, with no ordering applied.
                lEnvoyDTO = lDb.DbContext.B2NEnvoy.FirstOrDefault(a=>a.EmployeeId== criteria.EmployeeId);
            }

            return LoadFromDto(lEnvoyDTO);
        }

        /// <summary>
        /// Copies only Id, SubjectId, PrincipalId, EnvoyCertId and EmployeeId onto a new EnvoyInfo;
        /// the warrant, subject and person properties stay unset, unlike in the EnvoyByIdCriteria
        /// overload.
        /// </summary>
        private EnvoyInfo LoadFromDto(B2NEnvoy aDto)
        {
            if (aDto == null)
                return null;

            var lInfo = new EnvoyInfo();
            LoadProperty(lInfo, EnvoyInfo.IdProperty, aDto.Id);
            LoadProperty(lInfo, EnvoyInfo.SubjectIdProperty, aDto.SubjectId);
            LoadProperty(lInfo, EnvoyInfo.PrincipalIdProperty, aDto.PrincipalId);
            LoadProperty(lInfo, EnvoyInfo.EnvoyCertIdProperty, aDto.EnvoyCertId);
            LoadProperty(lInfo, EnvoyInfo.EmployeIdProperty, aDto.EmployeeId);


            return lInfo;
        }

        /// <summary>
        /// Unlike the other overloads, this one returns an empty EnvoyInfo rather than null when no
        /// envoy has the requested id.
        /// </summary>
        [RunLocal]
        public EnvoyInfo Fetch(EnvoyByIdCriteria critic)
        {
            #region Создаем объект
            EnvoyInfo lNew = new EnvoyInfo();
            #endregion

            #region Переменный для работы с данными
            B2NEnvoy lEnvoyDTO = null;
            List<B2NWrntSubject> lWrntSubject = null;
            string lWrntCaption = null;
            // The print caption starts empty while the plain caption starts null, so an envoy
            // without an active warrant gets an empty print caption and a null caption.
            string lWrntPrintCaption = string.Empty;
            Guid? aWrntId = null;
            string aWarrantGuid = null;
            #endregion

            #region Получение данных
            using (var lDB = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Выполняем проекцию объекта
                lEnvoyDTO = lDB.DbContext.B2NEnvoy.FirstOrDefault(a => a.Id == critic.Id);

                // Looks for an active warrant issued by the envoy's principal to the envoy's
                // subject; when several match, the first returned is taken, with no ordering. The
                // query is skipped when the envoy row is missing.
                var lEmplWarrant = lEnvoyDTO == null ? null : lDB.DbContext.B2NWarrant.FirstOrDefault( f=>
                    f.OriginSubjectId == lEnvoyDTO.PrincipalId &&
                    f.SubjectId == lEnvoyDTO.SubjectId &&
                    f.IsActive);

                if (lEmplWarrant!=null)
                {

                    // Loads the warrant subjects for the agent and for the principal private
                    // person; the agent's subject comes first.
                    lWrntSubject = lDB.DbContext.B2NWrntSubject.Where(w => w.Id == lEmplWarrant.NAgentSubjectId ||
                            w.Id == lEmplWarrant.PrincipalPrivateId).AsEnumerable()
                        .OrderBy(w => w.Id == lEmplWarrant.NAgentSubjectId ? 0 : 1).ToList();

                    lWrntCaption = lEmplWarrant.Caption;

                    // A non-empty series gets a trailing space, and a missing begin date adds no
                    // date part; for series AB and number 7 with no begin date the caption becomes
                    // Доверенность AB 7, and with an empty series it is just Доверенность 7.
                    var lSeries = string.IsNullOrEmpty(lEmplWarrant.WrntSeries)?string.Empty:lEmplWarrant.WrntSeries +" ";
                    var lDate = lEmplWarrant.DateBegin!=null? " от " +lEmplWarrant.DateBegin.Value.ToString("dd.MM.yyyy"):string.Empty; 

                    lWrntPrintCaption = string.Format("Доверенность {0}{1}{2}", lSeries, lEmplWarrant.WrntNumber, lDate);
                    aWrntId = lEmplWarrant.Id;
                    aWarrantGuid = lEmplWarrant.WarrantGuid;
                }
            }           
            #endregion

            if (lEnvoyDTO != null)
            {
                #region Загружаем объект
                LoadProperty(lNew, EnvoyInfo.IdProperty, lEnvoyDTO.Id);
                LoadProperty(lNew, EnvoyInfo.SubjectIdProperty, lEnvoyDTO.SubjectId);
                LoadProperty(lNew, EnvoyInfo.PrincipalIdProperty, lEnvoyDTO.PrincipalId);
                LoadProperty(lNew, EnvoyInfo.EnvoyCertIdProperty, lEnvoyDTO.EnvoyCertId);
                LoadProperty(lNew, EnvoyInfo.WrntCaptionProperty, lWrntCaption);
                LoadProperty(lNew, EnvoyInfo.WrntPrintCaptionProperty, lWrntPrintCaption);
                LoadProperty(lNew, EnvoyInfo.WrntGuidProperty, aWarrantGuid);
                LoadProperty(lNew, EnvoyInfo.ActiveWarantIdProperty, aWrntId);
                LoadProperty(lNew, EnvoyInfo.EmployeIdProperty, lEnvoyDTO.EmployeeId);
                #endregion

                // Without a SubjectId the envoy keeps only the flat properties and the warrant
                // data; the subject, IsLegal, person and position stay unloaded.
                if (lEnvoyDTO.SubjectId.HasValue)
                {

                    // загружаем субъект
                    var lSuject = DataPortal.Fetch<SubjectInfo>(lEnvoyDTO.SubjectId);
                    LoadProperty(lNew, EnvoyInfo.SubjectProperty, lSuject);

                    // Subject types other than private person and legal person take neither
                    // branch, which leaves IsLegal at its default.
                    if (lSuject.Type == SubjectType.PrivatePerson)
                    {
                        LoadProperty(lNew, EnvoyInfo.IsLegalProperty, false);
                        LoadProperty(lNew, EnvoyInfo.PrivatePersonProperty, DataPortal.Fetch<PrivatePersonInfo>(new PrivatePersonBySubjectID(lEnvoyDTO.SubjectId.Value)));

                        #region Загрузка информации о должности

                        EmployeeInfo lEmployee;

                        // Prefers the envoy's stored employee id; otherwise it searches employees
                        // by subject alone, with the employer and id criteria left null.
                        if (lEnvoyDTO.EmployeeId != null)
                            lEmployee = DataPortal.Fetch<EmployeeInfo>(lEnvoyDTO.EmployeeId);
                        else
                        {
                            var lCrit = new FindEmployeeCriteria
                                            {
                                                EmployerID = null,
                                                ID = null,
                                                SubjectID = lEnvoyDTO.SubjectId.Value
                                            };
                            lEmployee = DataPortal.Fetch<EmployeeInfo>(lCrit);
                        }


                        LoadProperty(lNew, EnvoyInfo.PositionProperty, lEmployee.PositionName);

                        #endregion
                    }
                    else if (lSuject.Type == SubjectType.LegalPerson)
                    {
                        LoadProperty(lNew, EnvoyInfo.IsLegalProperty, true);
                        // lWrntSubject is non-null only when an active warrant was found; its
                        // first element is the agent subject when that row exists, otherwise it is
                        // the principal private person row.
                        if ((lWrntSubject != null) && lWrntSubject.Any())
                        {
                            var lPPInfo = DataPortal.Fetch<PrivatePersonInfo>(new PrPersFromWarrantSubject(lWrntSubject[0].Id));
                            LoadProperty(lNew, EnvoyInfo.EnvoyPrivatePersonProperty, lPPInfo);
                        }
                    }
                }
            }

            return lNew;
        }
    }
}
