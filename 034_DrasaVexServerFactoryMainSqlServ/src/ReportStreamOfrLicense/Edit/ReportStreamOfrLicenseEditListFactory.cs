/*
 * Reads and saves the licenses attached to one report stream. Fetch loads the license rows with
 * their license type and maps them to ReportStreamOfrLicenseEdit children marked as existing.
 * Update opens one transaction, then runs Delete for removed children, InsertObject for new ones
 * and UpdateObject for changed ones. These helpers only stage entity changes on the shared
 * context, and Update's single SaveChanges and Commit write them all together.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Csla.Server;
using DrasaVex.Domain.ReportStreamOfrLicense.Edit;
using DrasaVex.CoreLib;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStreamOfrLicense.Edit
{
    [Serializable]
    public class ReportStreamOfrLicenseEditListFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the data portal run this method in the calling process, not on a remote
        /// server.
        /// </summary>
        [RunLocal]
        public ReportStreamOfrLicenseEditList Fetch(Guid reportStreamId)
        {
            var result = new ReportStreamOfrLicenseEditList();
            SetIsReadOnly(result, false);
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Include loads each row's license type in the same query, so the null check below
                // only covers licenses that have no type.
                var list = ctx.DbContext.B2NReportStreamLicense
                                .Include(i => i.B2NReportStreamOfrlictype)
                                .Where(w => w.ReportStreamId == reportStreamId)
                                .ToList();
                ReportStreamOfrLicenseEdit obj;
                foreach (var item in list)
                {
                    obj = new ReportStreamOfrLicenseEdit();
                    LoadProperty(obj, ReportStreamOfrLicenseEdit.IdProperty, item.Id);
                    LoadProperty(obj, ReportStreamOfrLicenseEdit.ReportStreamIdProperty, item.ReportStreamId);
                    LoadProperty(obj, ReportStreamOfrLicenseEdit.ReportStreamOfrLicTypeIdProperty, item.ReportStreamOfrlictypeId);
                    // A license without a linked type keeps the type name and code properties at
                    // their defaults.
                    if(item.B2NReportStreamOfrlictype != null)
                    {
                        LoadProperty(obj, ReportStreamOfrLicenseEdit.ReportStreamOfrLicTypeNameProperty, item.B2NReportStreamOfrlictype.ShortName);
                        LoadProperty(obj, ReportStreamOfrLicenseEdit.ReportStreamOfrLicTypeCodeProperty, item.B2NReportStreamOfrlictype.Code);
                    }
                    LoadProperty(obj, ReportStreamOfrLicenseEdit.LicenseNoProperty, item.LicenseNo);
                    LoadProperty(obj, ReportStreamOfrLicenseEdit.IssuerProperty, item.LicenseIssuer);
                    LoadProperty(obj, ReportStreamOfrLicenseEdit.BeginDateProperty, item.BeginDate);
                    LoadProperty(obj, ReportStreamOfrLicenseEdit.EndDateProperty, item.EndDate);
                    // MarkOld flags the child as existing and clean, so Update treats it as
                    // neither new nor dirty until it is edited.
                    MarkOld(obj);
                    result.Add(obj);
                }
            }
            // The list is locked once filled, and MarkOld clears the list's own new and dirty
            // state.
            SetIsReadOnly(result, true);
            MarkOld(result);
            return result;
        }

        [RunLocal]
        public ReportStreamOfrLicenseEditList Update(ReportStreamOfrLicenseEditList obj)
        {
            ReportStreamOfrLicenseEditList result;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                result = new ReportStreamOfrLicenseEditList();
                // Every delete, insert and update runs inside this transaction. If anything throws
                // before Commit, disposing the transaction rolls it back.
                using (var transaction = ctx.DbContext.Database.BeginTransaction())
                {
                    // Deletes run first. GetDeletedList yields the children removed from the list,
                    // and Clear empties it so they are no longer reported as removed.
                    var deletedList = GetDeletedList<ReportStreamOfrLicenseEdit>(obj);
                    foreach (ReportStreamOfrLicenseEdit item in deletedList)
                        Delete(item);
                    deletedList.Clear();
                    result.RaiseListChangedEvents = false;
                    // IsNew is checked before IsDirty because a new child is also dirty. Clean
                    // existing children are skipped.
                    foreach (ReportStreamOfrLicenseEdit item in obj)
                    {
                        if (item.IsNew)
                            InsertObject(item);
                        else if (item.IsDirty)
                            UpdateObject(item);
                    }
                    result.RaiseListChangedEvents = true;
                    // The helpers only changed tracked entities; this one SaveChanges writes them
                    // all.
                    ctx.DbContext.SaveChanges();
                    transaction.Commit();
                }
            }
            return result;
        }
        #region Private methods

        /// <summary>
        /// DbContextManager returns the already open context for the same name, so the entity
        /// edited here is tracked by Update's context and saved there. If no row has obj.Id,
        /// nothing changes.
        /// </summary>
        private void UpdateObject(ReportStreamOfrLicenseEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var entity = ctx.DbContext.B2NReportStreamLicense.FirstOrDefault(f => f.Id == obj.Id);
                if (entity != null)
                {
                    entity.BeginDate = obj.BeginDate;
                    entity.EndDate = obj.EndDate;
                    entity.LicenseIssuer = obj.Issuer;
                    entity.LicenseNo = obj.LicenseNo;
                    entity.ReportStreamId = obj.ReportStreamId;
                    entity.ReportStreamOfrlictypeId = obj.ReportStreamOfrLicTypeId;
                }
            }
        }

        /// <summary>
        /// A new Guid becomes the row key. The entity is only added to the context here and is
        /// written by Update's SaveChanges.
        /// </summary>
        private void InsertObject(ReportStreamOfrLicenseEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var newId = Guid.NewGuid();
                var entity = new B2NReportStreamLicense()
                {
                    Id = newId,
                    BeginDate = obj.BeginDate,
                    EndDate = obj.EndDate,
                    ReportStreamId = obj.ReportStreamId,
                    ReportStreamOfrlictypeId = obj.ReportStreamOfrLicTypeId,
                    LicenseIssuer = obj.Issuer,
                    LicenseNo = obj.LicenseNo
                };
                ctx.DbContext.B2NReportStreamLicense.Add(entity);
            }
        }

        /// <summary>
        /// Finds the row by obj.Id and marks it for removal on the shared context; a missing row is
        /// ignored.
        /// </summary>
        private void Delete(ReportStreamOfrLicenseEdit obj)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var entity = ctx.DbContext.B2NReportStreamLicense.FirstOrDefault(f => f.Id == obj.Id);
                if (entity != null)
                    ctx.DbContext.B2NReportStreamLicense.Remove(entity);
            }
        }

        #endregion
    }
}
