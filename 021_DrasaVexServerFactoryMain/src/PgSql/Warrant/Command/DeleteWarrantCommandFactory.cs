/*
 * Deletes one warrant together with the subject records it references, its power places and their
 * powers, then re-picks which warrant stays active among those sharing its subject, origin
 * subject, type and employee. It first commits the deletions and then reads the remaining
 * warrants. All of them are cleared to inactive, and the one with the latest begin date is set
 * active again. That second change is saved only by the outermost context owner.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Warrant.Command;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Command
{
    public class DeleteWarrantCommandFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the data portal run Execute where it is called instead of sending it to a
        /// remote server.
        /// </summary>
        [RunLocal]
        public DeleteWarrantCommand Execute(DeleteWarrantCommand obj)
        {
            // The manager shares one named context with nested callers; RefCount later shows
            // whether this call opened it.
            using (var helper = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // An unknown WarrantId skips all work, and the command is returned unchanged.
                var warrant = helper.DbContext.B2NWarrant.FirstOrDefault(f => f.Id == obj.WarrantId);
                if (warrant != null)
                {
                    // These keys are read before the warrant is removed, because they define the
                    // group of sibling warrants handled afterwards.
                    Guid subjectId = warrant.Subjectid;
                    Guid? originSubjectId = warrant.OriginSubjectId;
                    Guid? employeeId = warrant.EmployeeId;
                    Int16 cType = warrant.ContoraType;
                    // A null reference becomes Guid.Empty, so the list always holds eight entries.
                    List<Guid> subjId = new List<Guid> { warrant.LagentSubjectid.HasValue ? warrant.LagentSubjectid.GetValueOrDefault() : Guid.Empty, warrant.NagentSubjectid.HasValue ? warrant.NagentSubjectid.GetValueOrDefault() : Guid.Empty,
                                                            warrant.PrincipalLegalId.HasValue ? warrant.PrincipalLegalId.GetValueOrDefault() : Guid.Empty, warrant.PrincipalPrivateId.HasValue ? warrant.PrincipalPrivateId.GetValueOrDefault() : Guid.Empty,
                                                            warrant.LwitnessSubjectid.HasValue ? warrant.LwitnessSubjectid.GetValueOrDefault() : Guid.Empty, warrant.NwitnessSubjectid.HasValue ? warrant.NwitnessSubjectid.GetValueOrDefault() : Guid.Empty,
                                                           warrant.RepresentLegalId.HasValue ? warrant.RepresentLegalId.GetValueOrDefault() : Guid.Empty, warrant.RepresentPrivateId.HasValue ? warrant.RepresentPrivateId.GetValueOrDefault() : Guid.Empty};
                    var subjs = helper.DbContext.B2NWrntSubject.Where(item => subjId.Contains(item.Id));
                    helper.DbContext.B2NWrntSubject.RemoveRange(subjs);

                    // ToList loads the places before the loop runs one power query per place.
                    var placeList = helper.DbContext.B2NWrntPowerPlace.Where(w => w.WarrantId == obj.WarrantId).ToList();
                    foreach (var place in placeList)
                    {
                        var powerList = helper.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == place.Id);
                        helper.DbContext.B2NWrntPower.RemoveRange(powerList);
                    }
                    helper.DbContext.B2NWrntPowerPlace.RemoveRange(placeList);
                    helper.DbContext.B2NWarrant.Remove(warrant);
                    // The deletions are committed here, so the queries below no longer see the
                    // removed warrant.
                    helper.DbContext.SaveChanges();


                    // A warrant with no employee is counted in the group whatever employeeId is.
                    var wrns = helper.DbContext.B2NWarrant.Where(w => w.IsActive == true && w.Subjectid == subjectId
                    && w.OriginSubjectId == originSubjectId && ((w.EmployeeId.HasValue == false) || w.EmployeeId == employeeId)
                    && (Int16)w.ContoraType == cType);
                    foreach (var wrn in wrns)
                        wrn.IsActive = false;

                    // The latest begin date is taken over the whole group, inactive warrants
                    // included.
                    var maxDate = helper.DbContext.B2NWarrant.Where(w => w.Subjectid == subjectId
                   && w.OriginSubjectId == originSubjectId && (Int16)w.ContoraType == cType && ((w.EmployeeId.HasValue == false) || w.EmployeeId == employeeId)).Max(m => m.DateBegin);

                    // With remaining begin dates on days 1 and 5, the day-5 warrant is chosen. It
                    // is the same tracked entity the loop cleared, so setting it true replaces
                    // that change.
                    var wrn1 = helper.DbContext.B2NWarrant.Where(f => f.DateBegin
                                                                                == maxDate
                                                                                && f.Subjectid == subjectId
                                                                                && f.OriginSubjectId == originSubjectId && (Int16)f.ContoraType == cType && ((f.EmployeeId.HasValue == false) || f.EmployeeId == employeeId)).FirstOrDefault();
                    if (wrn1 != null)
                        wrn1.IsActive = true;

                    // When RefCount is above 1, an outer caller owns the context and must save
                    // these changes.
                    if (helper.RefCount == 1)
                        helper.DbContext.SaveChanges();
                }
                return obj;
            }
        }
    }
}
