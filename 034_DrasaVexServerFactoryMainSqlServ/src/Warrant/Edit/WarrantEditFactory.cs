/*
 * Persists and loads warrant edit objects against the B2NWarrant table. Update chooses delete,
 * insert or update from the object's IsDeleted, IsNew and IsDirty flags, then sets those flags
 * back through MarkNew or MarkOld. Each helper opens its own DbContextManager under the
 * "B2SqlDbContext" name and commits with a single SaveChanges. Delete also removes linked warrant
 * subjects, power places and powers. Insert may add an envoy row, and Fetch maps a stored row back
 * into a new WarrantEdit.
 */
namespace DrasaVex.Server.Factory.Main.SqlServer.Warrant.Edit
{
    using Csla;
    using Csla.Server;
    using Csla.Data.EF6;
    using Domain.Warrant.Edit;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class WarrantEditFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal keeps this data portal call on the calling side. The branch order matters: a
        /// deleted object is handled before the new check, and a clean, existing object falls
        /// through unchanged.
        /// </summary>
        [RunLocal]
        public WarrantEdit Update(WarrantEdit obj)
        {
            if (obj.IsDeleted)
            {
                // A deleted object that was never saved has no row, so there is nothing to remove
                // and its state is left as it is.
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // After the row is gone, the object is marked new so that saving it again
                    // would insert rather than update.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                // BypassPropertyChecks lets InsertObject write obj.Id without property rules or
                // authorization interfering.
                using (BypassPropertyChecks(obj))
                {
                    this.InsertObject(obj);
                }
                // MarkOld clears the new and dirty flags, so a later save with no edits skips
                // every branch.
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                {
                    this.UpdateObject(obj);
                }
                MarkOld(obj);
            }
            return obj;
        }

        /// <summary>
        /// Removes the warrant row and its dependents in one unit: the warrant's role subjects, its
        /// power places and each place's powers. If no warrant has this id, nothing is touched and
        /// nothing is saved.
        /// </summary>
        private void Delete(Guid id)
        {
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var warr = dbContextManager.DbContext.B2NWarrant.FirstOrDefault(f => f.Id == id);

                if (warr != null)
                {
                    // Gathers the eight role ids kept on the warrant (agents, witnesses,
                    // principals and representatives, each in an L/N or Legal/Private form). Unset
                    // ones are added as Guid.Empty so the list always has eight entries.
                    var subjId = new List<Guid>();
                    subjId.Add(warr.LAgentSubjectId ?? Guid.Empty);
                    subjId.Add(warr.NAgentSubjectId ?? Guid.Empty);
                    subjId.Add(warr.PrincipalLegalId ?? Guid.Empty);
                    subjId.Add(warr.PrincipalPrivateId ?? Guid.Empty);
                    subjId.Add(warr.LWitnessSubjectId ?? Guid.Empty);
                    subjId.Add(warr.NWitnessSubjectId ?? Guid.Empty);
                    subjId.Add(warr.RepresentLegalId ?? Guid.Empty);
                    subjId.Add(warr.RepresentPrivateId ?? Guid.Empty);

                    // Contains over the local list turns into an IN filter, so only B2NWrntSubject
                    // rows whose Id is one of the warrant's role ids are removed.
                    var warrSubj = dbContextManager.DbContext.B2NWrntSubject.Where(item => subjId.Contains(item.Id));
                    dbContextManager.DbContext.B2NWrntSubject.RemoveRange(warrSubj);


                    // The places are materialized first because the list is reused twice: to query
                    // each place's powers and then to remove the places themselves.
                    var places =
                        dbContextManager.DbContext.B2NWrntPowerPlace.Where(w => w.WarrantId == warr.Id).ToList();
                    foreach (var place in places)
                    {
                        // Copies the loop item so the query lambda captures this place's id.
                        var pl = place;
                        var powers = dbContextManager.DbContext.B2NWrntPower.Where(w => w.WrntPowerPlaceId == pl.Id);
                        dbContextManager.DbContext.B2NWrntPower.RemoveRange(powers);
                    }
                    dbContextManager.DbContext.B2NWrntPowerPlace.RemoveRange(places);


                    // Every removal above is only staged; this single SaveChanges sends the
                    // powers, places, subjects and the warrant together.
                    dbContextManager.DbContext.B2NWarrant.Remove(warr);
                    dbContextManager.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Builds a new B2NWarrant from the edit object and adds an envoy row when needed, then
        /// saves both in one SaveChanges. The final key is written back to obj.Id.
        /// </summary>
        private void InsertObject(WarrantEdit obj)
        {
            using (
                var dbContextManager =
                    DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // An empty Id on the object gets a fresh Guid, so callers may either supply a key
                // or leave it empty. Enum-typed values are stored as short, and ContoraType as
                // byte.
                var warr = new B2NWarrant
                           {
                               Id = obj.Id == Guid.Empty ? Guid.NewGuid() : obj.Id,
                               SubjectId = obj.SubjectId,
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
                               NAgentSubjectId = obj.NagentSubjectId,
                               NWitnessSubjectId = obj.NwitnessSubjectId,
                               LAgentSubjectId =  obj.LagentSubjectId,
                               LWitnessSubjectId = obj.LwitnessSubjetId,
                               PrincipalLegalId =  obj.PrincipalLegalId,
                               PrincipalPrivateId = obj.PrincipalPrivateId,
                               RepresentLegalId = obj.RepresentLegalId,
                               RepresentPrivateId = obj.RepresentPrivateId,
                               WarrantType = (short)obj.WarrantType,
                               PrincipalType = (short)obj.PrincipalType,
                               AgentType = (short)obj.AgentType,
                               WitnessType = (short) obj.WitnessType,
                               WarrantGuid = obj.WarrantGuid,
                               ContoraType = obj.ContoraType == Domain.Enums.WarrantContoraType.None ? (byte)Domain.Enums.WarrantContoraType.None : (byte)obj.ContoraType,
                               FormatVersion = (short)obj.FormatVersion
                           };

                // EmployeeId is copied only when set; otherwise the entity keeps its default
                // value.
                if (obj.EmployeeId != null)
                {
                    warr.EmployeeId = obj.EmployeeId.Value;
                }

                dbContextManager.DbContext.B2NWarrant.Add(warr);

                // An envoy pairs SubjectId with OriginSubjectId as its principal. A new one is
                // added only when no row for that pair exists yet, so repeated warrants for the
                // same pair share one envoy.
                var anyEnvoy = dbContextManager.DbContext.B2NEnvoy.Any(a => a.SubjectId == obj.SubjectId && a.PrincipalId == obj.OriginSubjectId);
                if (!anyEnvoy)
                {
                    var envoy = new B2NEnvoy()
                                {
                                    Id = Guid.NewGuid(),
                                    SubjectId = obj.SubjectId,
                                    PrincipalId = obj.OriginSubjectId
                                };
                    dbContextManager.DbContext.B2NEnvoy.Add(envoy);
                }

                // Written before SaveChanges so the caller sees the key even when it was generated
                // above.
                obj.Id = warr.Id;

                dbContextManager.DbContext.SaveChanges();
                MarkOld(obj);
            }
        }

        /// <summary>
        /// Copies the edit object's fields onto the stored row with the same id. When no row
        /// exists, nothing is assigned and SaveChanges has no changes to send.
        /// </summary>
        private void UpdateObject(WarrantEdit obj)
        {
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext")
                )
            {
                var warr = dbContextManager.DbContext.B2NWarrant.FirstOrDefault(f => f.Id == obj.Id);

                if (warr != null)
                {
                    warr.SubjectId = obj.SubjectId;
                    warr.IsActive = obj.IsActive;
                    warr.Caption = obj.Caption;
                    warr.WrntSeries = obj.WarrantSeries;
                    warr.WrntNumber = obj.WarrantyNumber;
                    warr.DateBegin = obj.BeginDate;
                    warr.DateEnd = obj.EndDate;
                    warr.AutoCaption = obj.AutoCaption;
                    warr.OriginSubjectId = obj.OriginSubjectId;
                    warr.SmartKppSusbst = obj.SmartKppSusbst;
                    warr.SmartBranchData = obj.SmartBranchData;
                    warr.ShowInBranch = obj.ShowInBranch;
                    warr.NAgentSubjectId = obj.NagentSubjectId;
                    warr.NWitnessSubjectId = obj.NwitnessSubjectId;
                    warr.LAgentSubjectId = obj.LagentSubjectId;
                    warr.LWitnessSubjectId = obj.LwitnessSubjetId;
                    warr.PrincipalLegalId = obj.PrincipalLegalId;
                    warr.PrincipalPrivateId = obj.PrincipalPrivateId;
                    warr.RepresentLegalId = obj.RepresentLegalId;
                    warr.RepresentPrivateId = obj.RepresentPrivateId;
                    warr.WarrantType = (short)obj.WarrantType;
                    warr.PrincipalType = (short)obj.PrincipalType;
                    warr.AgentType = (short)obj.AgentType;
                    warr.WitnessType = (short)obj.WitnessType;
                    // Unlike the insert path, EmployeeId is assigned directly here, so a null on
                    // the object is written as null.
                    warr.EmployeeId = obj.EmployeeId;
                    warr.WarrantGuid = obj.WarrantGuid;
                    warr.FormatVersion = (short)obj.FormatVersion;
                }

                dbContextManager.DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Returns a WarrantEdit filled from the row with this id, or null when no such row exists.
        /// </summary>
        public WarrantEdit Fetch(Guid id)
        {
            WarrantEdit obj = null;

            B2NWarrant warr;
            // The context is released right after the read; only scalar columns of the loaded
            // entity are used below.
            using (
                var dbContextManager =
                    DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                warr = dbContextManager.DbContext.B2NWarrant.FirstOrDefault(f => f.Id == id);
            }
            if (warr != null)
            {
                obj = new WarrantEdit();
                this.LoadProperty(obj, WarrantEdit.IdProperty, warr.Id);
                this.LoadProperty(obj, WarrantEdit.SubjectIdProperty, warr.SubjectId);
                this.LoadProperty(obj, WarrantEdit.AutoCaptionProperty, warr.AutoCaption);
                this.LoadProperty(obj, WarrantEdit.CaptionProperty, warr.Caption);
                this.LoadProperty(obj, WarrantEdit.WarrantSeriesProperty, warr.WrntSeries);
                this.LoadProperty(obj, WarrantEdit.WarrantyNumberProperty, warr.WrntNumber);
                this.LoadProperty(obj, WarrantEdit.BeginDateProperty, warr.DateBegin);
                this.LoadProperty(obj, WarrantEdit.EndDateProperty, warr.DateEnd);
                this.LoadProperty(obj, WarrantEdit.IsActiveProperty, warr.IsActive);
                this.LoadProperty(obj, WarrantEdit.OriginSubjectIdProperty, warr.OriginSubjectId);
                this.LoadProperty(obj, WarrantEdit.SmartKppSusbstProperty, warr.SmartKppSusbst);
                this.LoadProperty(obj, WarrantEdit.SmartBranchDataProperty, warr.SmartBranchData);
                this.LoadProperty(obj, WarrantEdit.ShowInBranchProperty, warr.ShowInBranch);
                this.LoadProperty(obj, WarrantEdit.NagentSubjectIdProperty, warr.NAgentSubjectId);
                this.LoadProperty(obj, WarrantEdit.NwitnessSubjectIdProperty, warr.NWitnessSubjectId);
                this.LoadProperty(obj, WarrantEdit.LagentSubjectIdProperty, warr.LAgentSubjectId);
                this.LoadProperty(obj, WarrantEdit.LwitnessSubjetIdProperty, warr.LWitnessSubjectId);
                this.LoadProperty(obj, WarrantEdit.PrincipalLegalIdProperty, warr.PrincipalLegalId);
                this.LoadProperty(obj, WarrantEdit.PrincipalPrivateIdProperty, warr.PrincipalPrivateId);
                this.LoadProperty(obj, WarrantEdit.RepresentLegalIdProperty, warr.RepresentLegalId);
                this.LoadProperty(obj, WarrantEdit.RepresentPrivateIdProperty, warr.RepresentPrivateId);
                // The short-typed columns are widened to int to match the edit object's property
                // types.
                this.LoadProperty(obj, WarrantEdit.WarrantTypeProperty, (int)warr.WarrantType);
                this.LoadProperty(obj, WarrantEdit.PrincipalTypeProperty, (int)warr.PrincipalType);
                this.LoadProperty(obj, WarrantEdit.AgentTypeProperty, (int)warr.AgentType);
                this.LoadProperty(obj, WarrantEdit.WitnessTypeProperty, (int)warr.WitnessType);
                this.LoadProperty(obj, WarrantEdit.EmployeeIdProperty, warr.EmployeeId);
                this.LoadProperty(obj, WarrantEdit.WarrantGuidProperty, warr.WarrantGuid);
                // A stored ContoraType of 0 reads as WarrantContoraType.None; any other byte is
                // cast to the enum as it is.
                this.LoadProperty(obj, WarrantEdit.ContoraTypeProperty, (Domain.Enums.WarrantContoraType)(warr.ContoraType == 0 ? (int)Domain.Enums.WarrantContoraType.None : warr.ContoraType));
                // FormatVersion is nullable in storage; a row stored without one reads as Empty («Не определен»).
                this.LoadProperty(obj, WarrantEdit.FormatVersionProperty, (Domain.Enums.WarrantFormatVersion)(warr.FormatVersion ?? (short)Domain.Enums.WarrantFormatVersion.Empty));

                // Marks the loaded object as existing and clean, so the next Update takes the
                // update branch only after an edit.
                MarkOld(obj);
            }

            return obj;
        }
    }
}
