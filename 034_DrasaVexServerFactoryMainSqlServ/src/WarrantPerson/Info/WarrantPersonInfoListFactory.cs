/*
 * Builds a read-only list of the individuals and legal persons who may act for a representative
 * subject, each with its active warrant for the requested receiver type. It first looks for a
 * branch-office row that names the representative as child and, if one exists, takes that row's
 * parent. It then reads envoys of the representative or that parent in two passes, individuals
 * first and legal persons second, and turns each one kept into a WarrantPersonInfo. Individuals
 * are kept only when an employment record backs them. Every query shares one database context for
 * the whole fetch.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.CoreLib.Business;
using DrasaVex.Domain.Warrant.Command;
using DrasaVex.Domain.WarrantPerson.Criteria;
using DrasaVex.Domain.WarrantPerson.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.WarrantPerson.Info
{
    public class WarrantPersonInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// CSLA's RunLocal makes this fetch run in the calling process.
        /// </summary>
        [RunLocal]
        public WarrantPersonInfoList Fetch(WarrantPersonCriteria criteria)
        {
            var princeId = criteria.RepresentId;

            var list = new WarrantPersonInfoList();
            // The list must be writable while items are added, and each item is likewise unlocked
            // around its LoadProperty calls.
            SetIsReadOnly(list, false);
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // headId keeps this initial value unless a branch-office row names the
                // representative as child; it then becomes that row's parent, which brings the
                // parent's envoys into both passes.
                Guid? headId = Guid.Empty;
                var head = ctx.DbContext.B2NBranchOffice
                                        .Include(s => s.B2NSubject_ChildId.B2NTaxPayer)
                                        .Include(s => s.B2NSubject_ParentId.B2NEmployee)
                                        .Where(b => b.B2NSubject_ChildId.Id == criteria.RepresentId);
                if (head.Count() > 0)
                {
                    headId = head.FirstOrDefault().ParentId;
                }

                var envoy = ctx.DbContext.B2NEnvoy
                                         .Include(em => em.B2NSubject_SubjectId.B2NPrivatePerson)
                                         .Where(w => ((w.PrincipalId == criteria.RepresentId) || (w.PrincipalId == headId)) && ((B2NSubjectType)w.B2NSubject_SubjectId.Type == B2NSubjectType.Individual)).ToList();
                // isMain is true under the same condition that set headId, meaning the
                // representative appears as a branch child.
                var isMain = ctx.DbContext.B2NBranchOffice.Any(a => a.B2NSubject_ChildId.Id == criteria.RepresentId);
                foreach (var item in envoy.ToList())
                {
                    Guid Id = item.B2NSubject_SubjectId.B2NPrivatePerson.FirstOrDefault().Id;
                    // An individual envoy is backed only by an employee record of that same
                    // private person at the envoy's principal. For a parent-level principal the
                    // employee row must also have ShowInBranches set to true, so a parent envoy
                    // whose employee row holds null is dropped.
                    var employer = ctx.DbContext.B2NEmployee.Include(e => e.B2NEmployeePosition)
                                                            .Where(e => e.PrivatePersonId == Id && e.EmployerId == item.PrincipalId &&
                                                                ((e.EmployerId == criteria.RepresentId || (e.EmployerId == headId && e.ShowInBranches.HasValue && e.ShowInBranches.Value))))
                                                                .ToList();
                    if (employer.Count != 0)
                    {
                        var info = new WarrantPersonInfo();
                        SetIsReadOnly(info, false);
                        LoadProperty(info, WarrantPersonInfo.IdProperty, item.Id);
                        LoadProperty(info, WarrantPersonInfo.SubjectIdProperty, item.SubjectId);
                        LoadProperty(info, WarrantPersonInfo.InnProperty, item.B2NSubject_SubjectId.Inn);
                        LoadProperty(info, WarrantPersonInfo.KppProperty, item.B2NSubject_SubjectId.Kpp);
                        LoadProperty(info, WarrantPersonInfo.NameProperty, item.B2NSubject_SubjectId.FullName);
                        LoadProperty(info, WarrantPersonInfo.PersonTypeProperty, (int)item.B2NSubject_SubjectId.Type);
                        // When several employee rows match, the position comes from the first row
                        // returned.
                        LoadProperty(info, WarrantPersonInfo.PositionNameProperty, employer.FirstOrDefault().B2NEmployeePosition.ShortName);
                        LoadProperty(info, WarrantPersonInfo.PositionIdProperty, employer.FirstOrDefault().B2NEmployeePosition.Id);
                        LoadProperty(info, WarrantPersonInfo.PrivatePersonIdProperty, item.B2NSubject_SubjectId.B2NPrivatePerson.FirstOrDefault().Id);
                        // The label is "ОП" only when the representative is a branch and the envoy
                        // belongs to the representative itself. Envoys taken from the parent, and
                        // any envoy of a representative that is not a branch, get "ГО".
                        LoadProperty(info, WarrantPersonInfo.WorkPlaceProperty, isMain && item.PrincipalId == princeId ? "ОП" : "ГО");
                        // The command supplies only the active warrant's id, so the caption is
                        // read afterwards from the warrant table.
                        var warrant = GetActiveWarrantCommand.Execute(item.Id, criteria.DocFormReceiver, true, item.PrincipalId);
                        if (warrant != null)
                        {
                            LoadProperty(info, WarrantPersonInfo.ActiveWarrantIdProperty, warrant);
                            LoadProperty(info, WarrantPersonInfo.ActiveWarrantNameProperty, ctx.DbContext.B2NWarrant.FirstOrDefault(f => f.Id == warrant).Caption);
                        }
                        SetIsReadOnly(info, true);
                        list.Add(info);
                    }
                }
                //тут только для JU не компаний
                var jus = ctx.DbContext.B2NEnvoy.Include(su => su.B2NSubject_SubjectId)
                                                .Where(w => ((B2NSubjectType)w.B2NSubject_SubjectId.Type == B2NSubjectType.LegalPerson) &&
                                                            ((w.PrincipalId == criteria.RepresentId) || (w.PrincipalId == headId && w.ShowInBranches.HasValue && w.ShowInBranches.Value))).ToList();

                foreach (var item in jus.ToList())
                {
                    var info = new WarrantPersonInfo();
                    SetIsReadOnly(info, false);
                    LoadProperty(info, WarrantPersonInfo.IdProperty, item.Id);
                    LoadProperty(info, WarrantPersonInfo.SubjectIdProperty, item.SubjectId);
                    LoadProperty(info, WarrantPersonInfo.InnProperty, item.B2NSubject_SubjectId.Inn);
                    LoadProperty(info, WarrantPersonInfo.KppProperty, item.B2NSubject_SubjectId.Kpp);
                    LoadProperty(info, WarrantPersonInfo.NameProperty, item.B2NSubject_SubjectId.FullName);
                    LoadProperty(info, WarrantPersonInfo.WorkPlaceProperty, isMain && item.PrincipalId == princeId ? "ОП" : "ГО");
                    // Unlike the individual pass, the warrant is queried directly: the first
                    // active one for this subject, issued by the envoy's principal, whose
                    // ContoraType equals the requested receiver. Its guid is loaded as well.
                    var warrant = ctx.DbContext.B2NWarrant.FirstOrDefault(f => f.SubjectId == item.SubjectId && f.OriginSubjectId == item.PrincipalId && f.IsActive && (int)f.ContoraType == criteria.DocFormReceiver);
                    if (warrant != null)
                    {
                        LoadProperty(info, WarrantPersonInfo.ActiveWarrantIdProperty, warrant.Id);
                        LoadProperty(info, WarrantPersonInfo.ActiveWarrantNameProperty, warrant.Caption);
                        LoadProperty(info, WarrantPersonInfo.ActiveWarantGuidProperty, warrant.WarrantGuid);
                    }
                    SetIsReadOnly(info, true);
                    list.Add(info);
                }
            }
            return list;
        }
    }
}
