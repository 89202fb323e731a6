/*
 * Saves a list of workflow edits inside one database transaction, writing each new item as a file
 * row plus a workflow document row that points to it. Update first handles the list's deleted
 * items, then inserts new items and updates dirty ones among those with IsSave set, saves,
 * commits, and only then marks those items old. InsertObject asks for the manager under the same
 * name as Update, so it shares Update's context, and its rows are written by Update's SaveChanges.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Security;
using Csla.Core;
using DrasaVex.Domain.Workflow;
using DrasaVex.Domain.Workflow.Edit;
using DrasaVex.Server.Factory.Main.SqlServer.Workflow;

namespace DrasaVex.Server.Factory.Main.SqlServer.Workflow.Edit
{
    public class WorkflowEditListFactory : ObjectFactory
    {
        #region CreateDal

        [RunLocal]
        public WorkflowEditList Update(WorkflowEditList obj)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var res = obj;
                // If SaveChanges or any step before Commit throws, the transaction is disposed
                // without a commit, so none of its rows are kept.
                using (var transaction = ctx.DbContext.Database.BeginTransaction())
                {
                        var deleted = GetDeletedList<WorkflowEdit>(obj);
                        foreach (var item in deleted)
                            Delete(item);
                        // Clearing the deleted list after processing keeps those items from being
                        // handled again on a later save.
                        deleted.Clear();

                        res.RaiseListChangedEvents = false;
                        foreach (var item in obj.Where(o => o.IsSave))
                        {
                            if (item.IsNew)
                                InsertObject(item);
                            else if (item.IsDirty)
                                UpdateObject(item);
                        }
                        res.RaiseListChangedEvents = true;

                        //выгрузить все изменения в БД
                        ctx.DbContext.SaveChanges();
                        transaction.Commit();

                        // MarkOld runs only after Commit, so a failed save leaves items new or
                        // dirty and a retry sends them again; items without IsSave are never
                        // marked old.
                        foreach (var item in obj.Where(o => o.IsSave))
                            MarkOld(item);
                }
                // The result is res, the list that was passed in, its saved items marked old.
                return res;
            }
        }
        #endregion

        #region Fetch
        public WorkflowEditList Fetch(Guid id)
        {
            var items = new WorkflowEditList();

            return items;
        }
        #endregion

        #region Update - Insert - Delete
        private void UpdateObject(WorkflowEdit obj)
        {
        }
        private void InsertObject(WorkflowEdit obj)
        {
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The file row gets this fresh Guid, and the same value goes into DocFileId below,
                // which links the workflow document to its file.
                var fileId = Guid.NewGuid();

                var file = new B2NFile()
                {
                    Id = fileId,
                    DocumentId = obj.DocId,
                    AttachmentType = (int)obj.File.AttachmentType,
                    FileType = (int)obj.File.FileType,
                    FileData = obj.File.FileData,
                    FileName = obj.File.FileName,
                    SubFolder = obj.File.SubFolder,
                    IsArchived = 0,
                    Modified = obj.ReceiverDate,
                };

                ctx.DbContext.B2NFile.Add(file);

                var workflowRecord = new B2NWorkflowDocument
                {
                    DocId = obj.DocId,
                    Id = obj.Id,
                    DocFileId = fileId,
                    DocumentCode = obj.DocumentCode,
                    DocumentName = obj.DocumentName,
                    WorkflowCode = obj.WorkflowCode,
                    ParentWorkflowDocId = obj.ParentId,
                    LinkType = (byte)obj.LinkType,
                    Knd = obj.Knd_Code,
                    ReceiverDate = obj.ReceiverDate,
                };
                ctx.DbContext.B2NWorkflowDocument.Add(workflowRecord);
            }
        }
        private void Delete(WorkflowEdit obj)
        {
        }
        #endregion
    }
}
