/*
 * Loads selected documents as editable rows for changing their document form, and writes the
 * chosen new form back to those documents. Fetch reads the documents by id, skips those without a
 * report period, and fills a list of child rows that are already marked old. Update later takes
 * that list and runs the deleted rows, and each row that carries a new form id, through
 * UpdateItem. It then saves all changes with one SaveChanges call on the same context manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Csla.Server;
using Csla.Data.EF6;
using Csla.Serialization.Mobile;

using DrasaVex.Domain;
using DrasaVex.Domain.DocForm.Criteria;
using DrasaVex.Domain.DocForm.Changer;

using DrasaVex.Domain.ReportPeriod.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocForm.Changer
{
  public partial class DocFormChangerEditListFactory : ObjectFactory
  {
    public DrasaVex.Domain.DocForm.Changer.DocFormChangerEditList Fetch(DrasaVex.Domain.DocForm.Criteria.ChangeDocFormNumCriteria criteria)
    {
      var result = new Domain.DocForm.Changer.DocFormChangerEditList();
      result.RaiseListChangedEvents = false;
      List<B2NDocument> docList = null;
      using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // Include loads each document's form in the same query, because the loop below reads
        // doc.B2NDocForm.AltName after the context manager has been disposed.
        docList = man.DbContext.B2NDocument.Include(s => s.B2NDocForm).Where(d => criteria.DocIdList.Contains(d.Id)).ToList();

      }
      foreach (var doc in docList)
      {
        // Documents without a report period produce no row, so the result can hold fewer items
        // than criteria.DocIdList.
        if(doc.ReportPeriodId != null)
        {
          // One period lookup is made per document, and the period text shown is built from it as
          // "PeriodName PeriodAlias".
          var reportPeriod = DrasaVex.Domain.ReportPeriod.Info.ReportPeriodInfo.GetById(doc.ReportPeriodId.Value);
          var docFormChange = new DrasaVex.Domain.DocForm.Changer.DocFormChangerEdit();
          LoadProperty(docFormChange, DocFormChangerEdit.CheckedProperty, true);
          LoadProperty(docFormChange, DocFormChangerEdit.DocIdProperty, doc.Id);
          LoadProperty(docFormChange, DocFormChangerEdit.DocFormIdProperty, doc.DocFormId);
          LoadProperty(docFormChange, DocFormChangerEdit.DocFormNameProperty, doc.B2NDocForm.AltName);
          LoadProperty(docFormChange, DocFormChangerEdit.CorrectionNumberProperty, doc.CorrectionNumber);
          LoadProperty(docFormChange, DocFormChangerEdit.InstanceNumberProperty, doc.InstanceNumber);
          LoadProperty(docFormChange, DocFormChangerEdit.PeriodNameProperty, string.Format("{0} {1}", reportPeriod.PeriodName, reportPeriod.PeriodAlias));
          LoadProperty(docFormChange, DocFormChangerEdit.DocTypeIdProperty, doc.DocTypeId);
          // Marked old so the row counts as existing data rather than a new insert when the list
          // is saved.
          MarkOld(docFormChange);
          MarkAsChild(docFormChange);
          result.Add(docFormChange);
        }
      }
      result.RaiseListChangedEvents = true;
      
      return result;
    }

    [Csla.RunLocal]
    public Domain.DocForm.Changer.DocFormChangerEditList Update(Domain.DocForm.Changer.DocFormChangerEditList list)
    {
      list.RaiseListChangedEvents = false;
      using (var man = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        
        foreach (var item in GetDeletedList(list))
        {
          UpdateItem(item, man);
        }
        // Cleared after the loop so the deleted rows, once processed, are not carried in the list
        // that is returned.
        GetDeletedList(list).Clear();
        // Rows whose NewDocFormId is still Guid.Empty are skipped, so a document changes only when
        // a new form was chosen for it.
        foreach (var item in list.Where(d => d.NewDocFormId != Guid.Empty))
        {
          UpdateItem(item, man);
        }
        // A single save at the end writes every document change made through this context
        // together.
        man.DbContext.SaveChanges();
      }
      list.RaiseListChangedEvents = true;
      return list;
    }

    private void UpdateItem(DrasaVex.Domain.DocForm.Changer.DocFormChangerEdit obj, DbContextManager<B2SqlDbContext> man)
    {
      // The action follows the row state: a deleted row that already existed is removed and marked
      // new, a new row is inserted, and an existing row is written only when dirty. A clean
      // existing row is left untouched even if it has a new form id.
      if (obj.IsDeleted)
      {
        if (!obj.IsNew)
        {
          using (BypassPropertyChecks(obj))
          {
            Delete();
          }
          MarkNew(obj);
        }
      }
      else
      {
        if (obj.IsNew)
        {
          using (BypassPropertyChecks(obj))
          {
            obj = InsertObject(obj);
          }
          MarkOld(obj);
        }
        else if (obj.IsDirty)
        {
          using (BypassPropertyChecks(obj))
          {
            UpdateObject(obj, man);
          }
          MarkOld(obj);
        }
      }
    }

    private void UpdateObject(Domain.DocForm.Changer.DocFormChangerEdit obj, DbContextManager<B2SqlDbContext> man)
    {
      
      // A document that no longer exists is skipped without error. Otherwise its form is replaced
      // by the chosen one and ObsoleteFormNotify is set.
      B2NDocument doc = man.DbContext.B2NDocument.FirstOrDefault(p => p.Id == obj.DocId);
      if(doc != null)
      {
        doc.DocFormId = obj.NewDocFormId;
        doc.ObsoleteFormNotify = true;
      }

    }
  }
}
