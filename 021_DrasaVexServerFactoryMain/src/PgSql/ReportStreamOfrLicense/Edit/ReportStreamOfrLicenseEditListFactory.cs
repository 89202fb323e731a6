/*
 * Loads and saves the licenses attached to one report stream. Fetch reads the rows with their
 * license type and marks every item and the list as existing, so CSLA sees them as old and clean.
 * Update runs in one transaction: it removes deleted items, then inserts new ones and updates
 * dirty ones through the private helpers. The helpers only stage changes on the context that
 * GetManager hands them, and nothing is written until the single SaveChanges in Update.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.ReportStreamOfrLicense.Edit
{
  using System;
  using System.Collections.Generic;
  using System.Data.Entity;
  using System.Linq;
  using Csla;
  using Csla.Data.EF6;
  using DrasaVex.Domain.ReportStreamOfrLicense.Edit;
  using DrasaVex.Server.Factory.Main.PgSqlServer;

  [Serializable]
  public class ReportStreamOfrLicenseEditListFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Загрузка списка
    /// </summary>
    [RunLocal]
    public ReportStreamOfrLicenseEditList Fetch(Guid reportStreamId)
    {
      var result = new ReportStreamOfrLicenseEditList();
      SetIsReadOnly(result, false);
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        IList<B2NReportStreamLicense> results = ctx.DbContext.B2NReportStreamLicense.
          Include(i => i.B2NReportStreamOfrlictype).
          Where(w => w.ReportStreamId == reportStreamId).ToList();

        foreach (B2NReportStreamLicense item in results)
        {
          ReportStreamOfrLicenseEdit res = new ReportStreamOfrLicenseEdit();
          LoadProperty(res, ReportStreamOfrLicenseEdit.IdProperty, item.Id);
          LoadProperty(res, ReportStreamOfrLicenseEdit.ReportStreamIdProperty, item.ReportStreamId);

          LoadProperty(res, ReportStreamOfrLicenseEdit.ReportStreamOfrLicTypeIdProperty, item.ReportStreamOfrlictypeId);
          // The type's name and code are loaded only when the related type row exists; otherwise
          // those properties keep their defaults.
          if (item.B2NReportStreamOfrlictype != null)
          {
            LoadProperty(res, ReportStreamOfrLicenseEdit.ReportStreamOfrLicTypeNameProperty, item.B2NReportStreamOfrlictype.ShortName);
            LoadProperty(res, ReportStreamOfrLicenseEdit.ReportStreamOfrLicTypeCodeProperty, item.B2NReportStreamOfrlictype.Code);
          }
          LoadProperty(res, ReportStreamOfrLicenseEdit.LicenseNoProperty, item.LicenseNo);
          LoadProperty(res, ReportStreamOfrLicenseEdit.IssuerProperty, item.LicenseIssuer);
          LoadProperty(res, ReportStreamOfrLicenseEdit.BeginDateProperty, item.BeginDate);
          LoadProperty(res, ReportStreamOfrLicenseEdit.EndDateProperty, item.EndDate);
          // Without MarkOld a loaded item would count as new and the next Update would insert it
          // again.
          MarkOld(res);

          result.Add(res);
        }
      }
      SetIsReadOnly(result, true);
      MarkOld(result);
      return result;
    }

    /// <summary>
    /// Сохранение списка
    /// </summary>
    /// <param name="obj">Список</param>
    [RunLocal]
    public ReportStreamOfrLicenseEditList Update(ReportStreamOfrLicenseEditList obj)
    {
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // result is a fresh list; the loop below writes to the database and adds nothing to it.
        ReportStreamOfrLicenseEditList result = new ReportStreamOfrLicenseEditList();
        using (var tr = ctx.DbContext.Database.BeginTransaction())
        {
          //Обработка удаленных записей
          var deletedList = GetDeletedList<ReportStreamOfrLicenseEdit>(obj);
          foreach (ReportStreamOfrLicenseEdit deleted in deletedList)
          {
            this.Delete(deleted);
          }
          // Clearing the deleted list keeps the same items from being removed again on a later
          // save of this list.
          deletedList.Clear();

          result.RaiseListChangedEvents = false;

          // цикл по всем элементам
          foreach (ReportStreamOfrLicenseEdit item in obj)
          {
            // New items are inserted and changed existing items are updated; unchanged items are
            // skipped.
            if (item.IsNew)
              this.InsertObject(item);
            else if (item.IsDirty)
              this.UpdateObject(item);
          }

          result.RaiseListChangedEvents = true;
          // The helpers' Add, Remove and property edits reach the database only here, so they
          // depend on the helpers receiving the same context this manager opened. If anything
          // throws before Commit, the transaction is disposed uncommitted and rolled back.
          ctx.DbContext.SaveChanges();
          tr.Commit();
        }
        return result;
      }
    }

    /// <summary>
    /// Copies the editable fields onto the tracked entity; when no row has the item's Id, nothing
    /// changes and no error is raised.
    /// </summary>
    private void UpdateObject(ReportStreamOfrLicenseEdit obj)
    {
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        var result = ctx.DbContext.B2NReportStreamLicense.
          FirstOrDefault(f => f.Id == obj.Id);

        if (result != null)
        {
          result.BeginDate = obj.BeginDate;
          result.EndDate = obj.EndDate;
          result.LicenseIssuer = obj.Issuer;
          result.LicenseNo = obj.LicenseNo;
          result.ReportStreamId = obj.ReportStreamId;
          result.ReportStreamOfrlictypeId = obj.ReportStreamOfrLicTypeId;
        }
      }
    }

    private void InsertObject(ReportStreamOfrLicenseEdit obj)
    {
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // The new row gets a fresh Guid, and that id is not written back to the edit object.
        Guid id = Guid.NewGuid();
        var item = new B2NReportStreamLicense()
        {
          Id = id,
          BeginDate = obj.BeginDate,
          EndDate = obj.EndDate,
          ReportStreamId = obj.ReportStreamId,
          ReportStreamOfrlictypeId = obj.ReportStreamOfrLicTypeId,
          LicenseIssuer = obj.Issuer,
          LicenseNo = obj.LicenseNo
        };

        ctx.DbContext.B2NReportStreamLicense.Add(item);
      }
    }

    /// <summary>
    /// When no row has the item's Id, the call does nothing.
    /// </summary>
    private void Delete(ReportStreamOfrLicenseEdit obj)
    {
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        var result = ctx.DbContext.B2NReportStreamLicense.
          FirstOrDefault(f => f.Id == obj.Id);

        if (result != null)
          ctx.DbContext.B2NReportStreamLicense.Remove(result);
      }
    }
  }
}
