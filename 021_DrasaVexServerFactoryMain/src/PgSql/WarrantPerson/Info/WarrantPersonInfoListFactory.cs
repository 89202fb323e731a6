/*
 * Builds a list of people who may act for a principal, using Entity Framework queries inside a
 * CSLA object factory. Fetch first checks whether the principal is a branch office and, if it is,
 * finds its head office. It then adds private-person envoys that have a matching employee record,
 * followed by envoys whose subject type is Envoy, each with its active warrant where one is found.
 * A single DbContext manager serves every query and is disposed in the finally block, whether or
 * not a query throws.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;

namespace DrasaVex.Server.Factory.Main.PgSql.WarrantPerson.Info
{
    using Domain.WarrantPerson.Criteria;
    using Domain.WarrantPerson.Info;

    public class WarrantPersonInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal tells the CSLA data portal to run this fetch in the calling process rather than
        /// through a remote server call.
        /// </summary>
        [RunLocal]
        public WarrantPersonInfoList Fetch(WarrantPersonCriteria criteria)
        {
            var result = new WarrantPersonInfoList();

            // Every filter below compares against this principal id, or against the head office
            // found for it.
            var princeId = criteria.RepresentId;

            // The new list is made writable so that result.Add can succeed inside both loops.
            SetIsReadOnly(result, false);

            var ctx = Csla.Data.EF6.DbContextManager<PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext");
            try {

                #region brach office
                // headId is replaced by the parent office id only when a branch-office row names
                // the principal as its child.
                var headId = Guid.Empty;

                var branches = ctx.DbContext.B2NBranchOffice
                    .Include(_ => _.Child.B2NTaxPayer)
                    .Include(_ => _.Parent.B2NEmployee)
                    .Where(b => b.Child.Id == princeId);

                // If several branch rows match, the parent of the first one returned is used.
                if (branches.Count() > 0)
                {
                    headId = branches.FirstOrDefault().ParentId;
                }
                #endregion

                // Subject.B2NPrivatePerson is included because each envoy's private-person id is
                // read from it in the loop.
                var envoys = ctx.DbContext.B2NEnvoy
                        .Include(_ => _.Subject.B2NPrivatePerson)
                        .Where(
                            w =>
                                (w.PrincipalId == princeId || w.PrincipalId == headId)
                                && (int)w.Subject.Type == (int)DrasaVex.Domain.Enums.SubjectType.PrivatePerson)
                               .ToList();

                // isBranch decides only the WorkPlace label set on each item.
                var isBranch = ctx.DbContext.B2NBranchOffice.Any(a => a.ChildId == princeId);

                foreach (var item in envoys)
                {
                    var Id = item.Subject.B2NPrivatePerson.FirstOrDefault().Id;
                    // The employer must be the envoy's own principal. If that principal is the
                    // head office, ShowInBranches must also be true. For example, when branch P
                    // belongs to head office H, an envoy with PrincipalId H appears only if that
                    // person's employee record at H has ShowInBranches set.
                    var emloyee = ctx.DbContext.B2NEmployee
                        .Include(_ => _.B2NEmployeePosition)
                        .Where(
                            e =>
                                e.PrivatePersonId == Id
                                && e.EmployerId == item.PrincipalId.Value
                                &&
                                (e.EmployerId == princeId
                                 ||
                                 (e.EmployerId == headId && e.ShowInBranches.HasValue
                                  && e.ShowInBranches.Value)
                                )
                        )
                        .ToList();
                    // Envoys with no qualifying employee record are left out of the list.
                    if (emloyee.Count == 0)
                    {
                        continue;
                    }

                    var infoItem = new WarrantPersonInfo();
                    // Each item is unlocked while LoadProperty fills it, and locked again before
                    // it is added.
                    SetIsReadOnly(infoItem, false);

                    #region Инфо
                    LoadProperty(infoItem, WarrantPersonInfo.IdProperty, item.Id);
                    LoadProperty(infoItem, WarrantPersonInfo.SubjectIdProperty, item.SubjectId);
                    LoadProperty(infoItem, WarrantPersonInfo.InnProperty, item.Subject.Inn);
                    LoadProperty(infoItem, WarrantPersonInfo.KppProperty, item.Subject.Kpp);
                    LoadProperty(infoItem, WarrantPersonInfo.NameProperty, item.Subject.FullName);
                    LoadProperty(infoItem, WarrantPersonInfo.PersonTypeProperty, (int) item.Subject.Type);
                    // Position name and id come from the first matching employee record.
                    LoadProperty(infoItem, WarrantPersonInfo.PositionNameProperty, emloyee.FirstOrDefault().B2NEmployeePosition.ShortName);
                    LoadProperty(infoItem, WarrantPersonInfo.PositionIdProperty, emloyee.FirstOrDefault().B2NEmployeePosition.Id);
                    LoadProperty(infoItem, WarrantPersonInfo.PrivatePersonIdProperty, item.Subject.B2NPrivatePerson.FirstOrDefault().Id);
                    // The label is "ОП" only when the principal is a branch and the envoy belongs
                    // to it directly. Envoys taken from the head office, and all envoys of a
                    // principal that is not a branch, get "ГО".
                    LoadProperty(infoItem, WarrantPersonInfo.WorkPlaceProperty,
                        isBranch && item.PrincipalId == princeId ? "ОП" : "ГО");

                    //инфо о доверенности контрагента
                    var warrantId = Domain.Warrant.Command.GetActiveWarrantCommand
                    .Execute(item.Id, criteria.DocFormReceiver, true,item.PrincipalId);


                    if (warrantId.HasValue)
                    {
                        // The warrant id comes from the command, and its caption is then looked up
                        // by that id.
                        LoadProperty(infoItem, WarrantPersonInfo.ActiveWarrantIdProperty, warrantId);

                        LoadProperty(infoItem, WarrantPersonInfo.ActiveWarrantNameProperty,
                            ctx.DbContext.B2NWarrant
                            .FirstOrDefault(f => f.Id == warrantId).Caption);
                    }
#endregion

                    SetIsReadOnly(infoItem, true);
                    result.Add(infoItem);
                }

                // Unlike the first loop, this one checks no employee record. ShowInBranches is
                // read from the envoy row itself.
                foreach (
                        var item in ctx.DbContext.B2NEnvoy.Include(su => su.Subject)
                        .Where(
                            w => ((int)w.Subject.Type == (int)DrasaVex.Domain.Enums.SubjectType.Envoy)
                         &&
                         (w.PrincipalId == princeId
                         ||
                         (w.PrincipalId == headId && w.ShowInBranches.HasValue
                          && w.ShowInBranches.Value)
                         )
                        ).ToList()
                    )
                {
                    var infoItem = new WarrantPersonInfo();
                    SetIsReadOnly(infoItem, false);

                    #region Инфо
                    LoadProperty(infoItem, WarrantPersonInfo.IdProperty, item.Id);
                    LoadProperty(infoItem, WarrantPersonInfo.SubjectIdProperty, item.SubjectId);
                    LoadProperty(infoItem, WarrantPersonInfo.InnProperty, item.Subject.Inn);
                    LoadProperty(infoItem, WarrantPersonInfo.KppProperty, item.Subject.Kpp);
                    LoadProperty(infoItem, WarrantPersonInfo.NameProperty, item.Subject.FullName);
                    LoadProperty(infoItem, WarrantPersonInfo.WorkPlaceProperty,
                          isBranch && item.PrincipalId == princeId ? "ОП" : "ГО");

                    //инфо о доверенности контрагента

                    // для получателя
                    var warrant = ctx.DbContext.B2NWarrant
                        .FirstOrDefault(f => f.Subjectid == item.SubjectId
                            && f.OriginSubjectId == item.PrincipalId && f.IsActive
                            && (int)f.ContoraType == criteria.DocFormReceiver
                            );

                    // The warrant is matched directly on subject, originating principal, active
                    // flag and ContoraType equal to DocFormReceiver. Here its WarrantGuid is
                    // loaded as well.
                    if (warrant != null)
                    {
                        LoadProperty(infoItem, WarrantPersonInfo.ActiveWarrantIdProperty, warrant.Id);
                        LoadProperty(infoItem, WarrantPersonInfo.ActiveWarrantNameProperty, warrant.Caption);
                        LoadProperty(infoItem, WarrantPersonInfo.ActiveWarantGuidProperty, warrant.WarrantGuid);

                    }

                    #endregion

                    SetIsReadOnly(infoItem, true);
                    result.Add(infoItem);
                }
            }
            finally
            {
                if (ctx != null)
                    ctx.Dispose();
            }

            // Private-person entries come first in the returned list, followed by Envoy-type
            // entries.
            return result;
        }
    }
}
