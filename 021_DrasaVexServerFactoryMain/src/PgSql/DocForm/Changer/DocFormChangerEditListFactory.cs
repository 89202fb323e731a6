/*
 * Loads documents chosen by id into an editable list of form-change rows, and later writes a
 * chosen new form back onto each document. Fetch reads the documents and their forms in one query,
 * then builds a child row for each document that has a report period. Update passes the deleted
 * rows, then every row with a chosen new form, to UpdateItem, which acts on the row's deleted, new
 * and dirty state. UpdateObject only edits tracked entities, so nothing reaches the database until
 * the single SaveChanges at the end of Update.
 */
using Csla;
using System.Linq;
using DrasaVex.Domain.DocForm.Changer;
using DrasaVex.Domain.DocForm.Criteria;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.ReportPeriod.Info;
using System;
using DrasaVex.Domain.DocForm.Info;
using DrasaVex.Domain.DocType.Info;
using System.Data.Entity;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Collections.Generic;
using DrasaVex.CoreLib;

namespace DrasaVex.Server.Factory.Main.PgSql.DocForm.Changer
{
    public partial class DocFormChangerEditListFactory : ObjectFactory
    {
        public DocFormChangerEditList Fetch(ChangeDocFormNumCriteria criteria)
        {
            DocFormChangerEditList list = new DocFormChangerEditList();
            // Stops the list from raising a change event for every Add while it is filled; events
            // are turned back on just before the list is returned.
            list.RaiseListChangedEvents = false;

            List<B2NDocument> docList = new List<B2NDocument>();
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // One query loads every document whose id is in the criteria list, with its form
                // loaded eagerly so that AltName can still be read after the context is disposed.
                docList = ctx.DbContext.B2NDocument
                    .Include(y => y.B2NDocForm)
                    .Where(d => criteria.DocIdList.Contains(d.Id)).ToList();
            }

            foreach (var doc in docList)
            {
                // A document without a report period gets no row, so the list can be shorter than
                // DocIdList.
                if (doc.ReportPeriodId.HasValue)
                {
                    // Each kept document costs one separate report period lookup.
                    ReportPeriodInfo rpInfo = ReportPeriodInfo.GetById(doc.ReportPeriodId.Value);
                    DocFormChangerEdit item = new DocFormChangerEdit();
                    LoadProperty(item, DocFormChangerEdit.CheckedProperty, true);
                    LoadProperty(item, DocFormChangerEdit.DocIdProperty, doc.Id);
                    LoadProperty(item, DocFormChangerEdit.DocFormIdProperty, doc.DocFormId);
                    LoadProperty(item, DocFormChangerEdit.DocFormNameProperty, doc.B2NDocForm.AltName);
                    LoadProperty(item, DocFormChangerEdit.CorrectionNumberProperty, doc.CorrectionNumber);
                    LoadProperty(item, DocFormChangerEdit.InstanceNumberProperty, doc.InstanceNumber);
                    // For example, a PeriodName of "Q1" and a PeriodAlias of "A" give "Q1 A".
                    LoadProperty(item, DocFormChangerEdit.PeriodNameProperty, string.Format("{0} {1}", rpInfo.PeriodName, rpInfo.PeriodAlias));
                    LoadProperty(item, DocFormChangerEdit.DocTypeIdProperty, doc.DocTypeId);
                    // Marking the row as old and as a child makes a later Update treat it as an
                    // existing record to modify, not as a new one to insert.
                    MarkOld(item);
                    MarkAsChild(item);
                    list.Add(item);
                }
            }
            list.RaiseListChangedEvents = true;
            return list;
        }

        /// <summary>
        /// Deleted rows are handled first and their list is then cleared; rows whose NewDocFormId
        /// is still Guid.Empty are skipped.
        /// </summary>
        [RunLocal]
        public DocFormChangerEditList Update(DocFormChangerEditList list)
        {
            list.RaiseListChangedEvents = false;

            using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                foreach (var change in GetDeletedList<DocFormChangerEdit>(list))
                    UpdateItem(change, mgr);
                GetDeletedList<DocFormChangerEdit>(list).Clear();
                foreach (var change in list.Where(d => d.NewDocFormId != Guid.Empty))
                    UpdateItem(change, mgr);
                // Сохраняем все за раз по возможности
                mgr.DbContext.SaveChanges();
            }
            list.RaiseListChangedEvents = true;
            return list;
        }

        private void UpdateItem(DocFormChangerEdit obj, DbContextManager<B2PgDbContext> man)
        {
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                        Delete();
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                    obj = InsertObject(obj);
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                    UpdateObject(obj, man);
                MarkOld(obj);
            }
        }

        /// <summary>
        /// Only the tracked entity is changed here. If no document matches DocId, nothing happens,
        /// and changes are saved by the SaveChanges call in Update.
        /// </summary>
        private void UpdateObject(DocFormChangerEdit obj, DbContextManager<B2PgDbContext> man)
        {
            B2NDocument doc = man.DbContext.B2NDocument.FirstOrDefault(p => p.Id == obj.DocId);
            if (doc != null)
            {
                doc.DocFormId = obj.NewDocFormId;
                doc.ObsoleteFormNotify = true;
            }
        }
    }
}
