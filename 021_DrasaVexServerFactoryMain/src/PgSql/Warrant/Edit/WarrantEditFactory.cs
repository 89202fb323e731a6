/*
 * Saves an editable warrant object to the database through an Entity Framework context and reads
 * it back. Update looks at the object's deleted, new and dirty flags and sends it to Delete,
 * InsertObject or UpdateObject, then resets those flags so the next save takes the matching
 * branch. Each database method gets its context from DbContextManager under the same name,
 * "B2PgDbContext", and commits with a single SaveChanges. Fetch builds a fresh object from a row
 * by calling LoadProperty for each column, then marks it old so that saving it again goes down the
 * update branch.
 */
using System;
using System.Linq;
using Csla.Server;
using Csla.Data.EF6;
using System.Collections.Generic;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Warrant.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;

#region warrantEdit

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Edit
{
    /// <summary>
    /// Acts as the object factory for WarrantEdit: the data portal calls Update to save and Fetch
    /// to load, and the private helpers do the table work.
    /// </summary>
    public class WarrantEditFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal tells the data portal to run this save where it is called instead of sending it
        /// to a remote server. The same instance is returned with its state flags adjusted.
        /// </summary>
        [Csla.RunLocal]
        public WarrantEdit Update(WarrantEdit obj)
        {
            // An object that is both deleted and new was never written, so that case falls through
            // without any database access.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // Property checks are bypassed around each database call because the helpers
                    // may set properties on the object, as InsertObject does when it writes back
                    // the Id.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // After the row is removed, MarkNew makes the object count as unsaved again,
                    // so a later save would insert it rather than update a missing row.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
                // MarkOld clears the new and dirty flags, so a second save without edits hits none
                // of the branches.
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                // An object that is neither deleted, new nor dirty skips every branch and is
                // returned without touching the database.
                using (BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);

                }
                MarkOld(obj);
            }
            return obj;
        }

        private void Delete(System.Guid id)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // If no row has this id, nothing is removed and SaveChanges is never called.
                var warrant = ctx.DbContext.B2NWarrant.FirstOrDefault(f => f.Id == id);
                if (warrant != null)
                {
                    // Collects the eight subject links held on the warrant. A null link becomes
                    // Guid.Empty so the list keeps a fixed shape for the Contains query below.
                    var subjId = new List<Guid>();
                    subjId.Add(warrant.LagentSubjectid ?? Guid.Empty);
                    subjId.Add(warrant.NagentSubjectid ?? Guid.Empty);
                    subjId.Add(warrant.PrincipalLegalId ?? Guid.Empty);
                    subjId.Add(warrant.PrincipalPrivateId ?? Guid.Empty);
                    subjId.Add(warrant.LwitnessSubjectid ?? Guid.Empty);
                    subjId.Add(warrant.NwitnessSubjectid ?? Guid.Empty);
                    subjId.Add(warrant.RepresentLegalId ?? Guid.Empty);
                    subjId.Add(warrant.RepresentPrivateId ?? Guid.Empty);
                    // Contains over the local list becomes a single IN query, and RemoveRange only
                    // marks the matching subject rows for deletion until SaveChanges runs.
                    var delFound = ctx.DbContext.B2NWrntSubject.Where(item => subjId.Contains(item.Id));
                    ctx.DbContext.B2NWrntSubject.RemoveRange(delFound);
                    // ToList loads the power places into memory so each one's id can be used in
                    // its own power query inside the loop. Powers are marked before their places,
                    // and the places before the warrant.
                    var places = ctx.DbContext.B2NWrntPowerPlace.Where(w => w.WarrantId == warrant.Id).ToList();
                    foreach (var place1 in places)
                    {
                        var pows = ctx.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == place1.Id);
                        ctx.DbContext.B2NWrntPower.RemoveRange(pows);
                    }
                    ctx.DbContext.B2NWrntPowerPlace.RemoveRange(places);
                    ctx.DbContext.B2NWarrant.Remove(warrant);
                    // All removals queued above are written in this one SaveChanges call.
                    ctx.DbContext.SaveChanges();
                }
            }
        }

        private void InsertObject(WarrantEdit obj)
        {

            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // An empty Id on the object is replaced by a new Guid. ContoraType None is stored
                // as 1; Fetch also reads a stored 0 back as 1.
                var data = new B2NWarrant()
                {
                    Id = obj.Id == Guid.Empty ? Guid.NewGuid() : obj.Id,
                    Subjectid = obj.SubjectId,
                    IsActive = obj.IsActive,
                    Caption = obj.Caption,
                    WrntSeries = obj.WarrantSeries,
                    WrntNumber = obj.WarrantyNumber,
                    DateBegin = obj.BeginDate,
                    DateEnd = obj.EndDate,
                    AutoCaption = obj.AutoCaption,
                    OriginSubjectId = obj.OriginSubjectId,
                    SmartKppSusbst = obj.SmartKppSusbst,
                    SmartBranchData = obj.SmartBranchData,
                    ShowInBranch = obj.ShowInBranch,
                    NagentSubjectid = obj.NagentSubjectId,
                    NwitnessSubjectid = obj.NwitnessSubjectId,
                    LagentSubjectid = obj.LagentSubjectId,
                    LwitnessSubjectid = obj.LwitnessSubjetId,
                    PrincipalLegalId = obj.PrincipalLegalId,
                    PrincipalPrivateId = obj.PrincipalPrivateId,
                    RepresentLegalId = obj.RepresentLegalId,
                    RepresentPrivateId = obj.RepresentPrivateId,
                    WarrantType = (short)obj.WarrantType,
                    PrincipalType = (short)obj.PrincipalType,
                    AgentType = (short)obj.AgentType,
                    WitnessType = (short)obj.WitnessType,
                    WarrantGuid = obj.WarrantGuid,
                    ContoraType = obj.ContoraType == WarrantContoraType.None ? (short)1 : (short)obj.ContoraType,
                    FormatVersion = (short)obj.FormatVersion
                };

                // EmployeeId is only assigned when the object has one; otherwise the new entity
                // keeps its default.
                if (obj.EmployeeId.HasValue)
                    data.EmployeeId = obj.EmployeeId.Value;

                ctx.DbContext.B2NWarrant.Add(data);

                // This check queries saved rows, so it adds an envoy linking SubjectId to
                // OriginSubjectId only when no such pair exists yet. If obj.SubjectId is S and
                // OriginSubjectId is P and no row has that pair, one envoy row with a new Guid is
                // queued.
                var hasEnvoy = ctx.DbContext.B2NEnvoy.Any(a => a.SubjectId == obj.SubjectId && a.PrincipalId == obj.OriginSubjectId);
                if (!hasEnvoy)
                {
                    var envoy = new B2NEnvoy()
                    {
                        Id = Guid.NewGuid(),
                        SubjectId = obj.SubjectId,
                        PrincipalId = obj.OriginSubjectId
                    };

                    ctx.DbContext.B2NEnvoy.Add(envoy);
                }
                // Copies the chosen id back onto the object before saving, so a generated Guid is
                // not lost. Setting it depends on the bypass opened in Update.
                obj.Id = data.Id;
                ctx.DbContext.SaveChanges();
                // The object is marked old here, and Update marks it old again after this returns.
                MarkOld(obj);
            }
        }

        private void UpdateObject(WarrantEdit obj)
        {

            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // If the row is gone, no fields are copied and SaveChanges has nothing to write.
                var data = ctx.DbContext.B2NWarrant.FirstOrDefault(f => f.Id == obj.Id);

                if (data != null)
                {
                    data.Subjectid = obj.SubjectId;
                    data.IsActive = obj.IsActive;
                    data.Caption = obj.Caption;
                    data.WrntSeries = obj.WarrantSeries;
                    data.WrntNumber = obj.WarrantyNumber;
                    data.DateBegin = obj.BeginDate;
                    data.DateEnd = obj.EndDate;

                    data.AutoCaption = obj.AutoCaption;
                    data.OriginSubjectId = obj.OriginSubjectId;
                    data.SmartKppSusbst = obj.SmartKppSusbst;
                    data.SmartBranchData = obj.SmartBranchData;
                    data.ShowInBranch = obj.ShowInBranch;

                    data.NagentSubjectid = obj.NagentSubjectId;
                    data.NwitnessSubjectid = obj.NwitnessSubjectId;

                    data.LagentSubjectid = obj.LagentSubjectId;
                    data.LwitnessSubjectid = obj.LwitnessSubjetId;

                    data.PrincipalLegalId = obj.PrincipalLegalId;
                    data.PrincipalPrivateId = obj.PrincipalPrivateId;

                    data.RepresentLegalId = obj.RepresentLegalId;
                    data.RepresentPrivateId = obj.RepresentPrivateId;

                    data.WarrantType = (short)obj.WarrantType;
                    data.PrincipalType = (short)obj.PrincipalType;
                    data.AgentType = (short)obj.AgentType;
                    data.WitnessType = (short)obj.WitnessType;

                    // Unlike InsertObject, this assigns EmployeeId even when it is null.
                    data.EmployeeId = obj.EmployeeId;
                    data.WarrantGuid = obj.WarrantGuid;

                    // ContoraType is not copied on update, so the value stored at insert stays
                    // unchanged.
                    data.FormatVersion = (short)obj.FormatVersion;
                }

                ctx.DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Returns null when no row matches the id; otherwise returns a populated object that is
        /// marked old.
        /// </summary>
        public WarrantEdit Fetch(System.Guid id)
        {
            WarrantEdit result = null;

            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var data = ctx.DbContext.B2NWarrant.FirstOrDefault(f => f.Id == id);

                if (data != null)
                {
                    result = new WarrantEdit();
                    LoadProperty(result, WarrantEdit.IdProperty, data.Id);
                    LoadProperty(result, WarrantEdit.SubjectIdProperty, data.Subjectid);
                    LoadProperty(result, WarrantEdit.AutoCaptionProperty, data.AutoCaption);
                    LoadProperty(result, WarrantEdit.CaptionProperty, data.Caption);
                    LoadProperty(result, WarrantEdit.WarrantSeriesProperty, data.WrntSeries);
                    LoadProperty(result, WarrantEdit.WarrantyNumberProperty, data.WrntNumber);
                    LoadProperty(result, WarrantEdit.BeginDateProperty, data.DateBegin);
                    LoadProperty(result, WarrantEdit.EndDateProperty, data.DateEnd);
                    LoadProperty(result, WarrantEdit.IsActiveProperty, data.IsActive);
                    LoadProperty(result, WarrantEdit.OriginSubjectIdProperty, data.OriginSubjectId);
                    LoadProperty(result, WarrantEdit.SmartKppSusbstProperty, data.SmartKppSusbst);
                    LoadProperty(result, WarrantEdit.SmartBranchDataProperty, data.SmartBranchData);
                    LoadProperty(result, WarrantEdit.ShowInBranchProperty, data.ShowInBranch);
                    LoadProperty(result, WarrantEdit.NagentSubjectIdProperty, data.NagentSubjectid);
                    LoadProperty(result, WarrantEdit.NwitnessSubjectIdProperty, data.NwitnessSubjectid);
                    LoadProperty(result, WarrantEdit.LagentSubjectIdProperty, data.LagentSubjectid);
                    LoadProperty(result, WarrantEdit.LwitnessSubjetIdProperty, data.LwitnessSubjectid);

                    LoadProperty(result, WarrantEdit.PrincipalLegalIdProperty, data.PrincipalLegalId);
                    LoadProperty(result, WarrantEdit.PrincipalPrivateIdProperty, data.PrincipalPrivateId);

                    LoadProperty(result, WarrantEdit.RepresentLegalIdProperty, data.RepresentLegalId);
                    LoadProperty(result, WarrantEdit.RepresentPrivateIdProperty, data.RepresentPrivateId);

                    // The type columns are stored as short and widened to int to match the
                    // property types.
                    LoadProperty(result, WarrantEdit.WarrantTypeProperty, (int)data.WarrantType);
                    LoadProperty(result, WarrantEdit.PrincipalTypeProperty, (int)data.PrincipalType);
                    LoadProperty(result, WarrantEdit.AgentTypeProperty, (int)data.AgentType);
                    LoadProperty(result, WarrantEdit.WitnessTypeProperty, (int)data.WitnessType);
                    LoadProperty(result, WarrantEdit.EmployeeIdProperty, data.EmployeeId);
                    LoadProperty(result, WarrantEdit.WarrantGuidProperty, data.WarrantGuid);

                    // A stored 0 is read as 1, matching how InsertObject stores None; any other
                    // value is cast directly to WarrantContoraType.
                    LoadProperty(result, WarrantEdit.ContoraTypeProperty, (WarrantContoraType)(data.ContoraType == 0 ? 1 : data.ContoraType));
                    // A row stored without a format version reads as Empty («Не определен»).
                    LoadProperty(result, WarrantEdit.FormatVersionProperty, (WarrantFormatVersion)(data.FormatVersion ?? (short)WarrantFormatVersion.Empty));
                    // MarkOld clears the new and dirty flags that were set while loading, so a
                    // later Update runs UpdateObject only after the object is edited.
                    MarkOld(result);
                }
            }
            return result;
        }
    }
}
#endregion
