/*
 * Saves a list of workflow edit items. Each new item flagged IsSave becomes a file row plus a
 * workflow document row that points to it. All rows are written by one SaveChanges inside a
 * database transaction on the shared B2PgDbContext manager. Fetch only hands back a new list.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.Workflow.Edit;
using DrasaVex.Server.Factory.Main.PgSql.WcfQueries;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;
using System.Linq.Expressions;

namespace DrasaVex.Server.Factory.Main.PgSql.Workflow.Edit
{
  public class WorkflowEditListFactory : ObjectFactory
  {
    [RunLocal]
    public WorkflowEditList Update(WorkflowEditList obj)
    {
      using (var outCtxMan = DbContextManager<PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        WorkflowEditList result = obj;

        // The transaction covers the SaveChanges below, so the inserted file and document rows are
        // committed together or not at all.
        using (var transaction = outCtxMan.DbContext.Database.BeginTransaction())
        {
          var WorkflowEditDeleted = GetDeletedList<WorkflowEdit>(obj);
          foreach (WorkflowEdit entity in WorkflowEditDeleted)
            Delete(entity);
          WorkflowEditDeleted.Clear();

          // Change notifications are switched off while the items are processed and switched back
          // on before saving.
          result.RaiseListChangedEvents = false;
          foreach (WorkflowEdit entity in obj.Where(o => o.IsSave))
          {
            // Only items with IsSave set are visited; a new item is inserted, and an existing one
            // is passed on only when it is dirty.
            if (entity.IsNew) this.InsertObject(entity);
            else if (entity.IsDirty) this.UpdateObject(entity);
          }
          result.RaiseListChangedEvents = true;

          outCtxMan.DbContext.SaveChanges();
          transaction.Commit();

          // Items are marked old only after Commit, so if saving or committing throws they stay
          // new or dirty.
          foreach (WorkflowEdit entity in obj.Where(o => o.IsSave))
            MarkOld(entity);
        }
        // The result is the saved list itself, its saved items marked old.
        return result;
      }
    }

    /// <summary>
    /// Возвращает пустой список
    /// </summary>
    public WorkflowEditList Fetch(Guid id)
    {
      WorkflowEditList obj = new WorkflowEditList();

      return obj;
    }

    #region Update

    private void UpdateObject(WorkflowEdit obj)
    {
    }

    private void InsertObject(WorkflowEdit obj)
    {
      // GetManager with the same name returns the manager that Update already opened, so the added
      // entities go into its context and are saved by Update's SaveChanges.
      using (var outCtxMan = DbContextManager<PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // This id links the two rows: it becomes the file's Id and the document's DocFileId.
        Guid fileId = Guid.NewGuid();

        // Enum values are stored as ints, and ReceiverDate doubles as the file's Modified time.
        B2NFile file = new B2NFile
        {
          Id = fileId,
          DocumentId = obj.DocId,
          AttachmentType = Convert.ToInt32(obj.File.AttachmentType),
          FileType = Convert.ToInt32(obj.File.FileType),
          FileData = obj.File.FileData,
          FileName = obj.File.FileName,
          IsArchived = 0,
          SubFolder = obj.File.SubFolder,
          Modified = obj.ReceiverDate
        };
        outCtxMan.DbContext.B2NFile.Add(file);

        B2NWorkflowDocument doc = new B2NWorkflowDocument
        {
          DocId = obj.DocId,
          Id = obj.Id,
          DocFileId = fileId,
          DocumentCode = obj.DocumentCode,
          DocumentName = obj.DocumentName,
          WorkflowCode = obj.WorkflowCode,
          ParentWorkflowDocId = obj.ParentId,
          LinkType = obj.LinkType,
          Knd = obj.Knd_Code,
          ReceiverDate = obj.ReceiverDate
        };
        outCtxMan.DbContext.B2NWorkflowDocument.Add(doc);
      }
    }

    private void Delete(WorkflowEdit obj)
    {
    }

    #endregion
  }
}
