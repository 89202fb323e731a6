/*
 * Builds a read-only list of the files attached to one document's workflow rows, one entry per
 * row, taking values from the row and its included B2NFile.
 */
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.Workflow.Info
{
    public class WorkflowInfoListFactory : Csla.Server.ObjectFactory
    {
        [Csla.RunLocalAttribute]
        public Domain.Workflow.Info.WorkflowInfoList Fetch(System.Guid docId)
        {
            var res = new Domain.Workflow.Info.WorkflowInfoList();
            // The list and each entry are unlocked with SetIsReadOnly(false) so LoadProperty and
            // Add can fill them, and locked again before the list is returned.
            SetIsReadOnly(res, false);
            res.RaiseListChangedEvents = false;

            using (var ctx = Csla.Data.EF6.DbContextManager<SqlServer.B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var records = ctx.DbContext.B2NWorkflowDocument.Include(tp => tp.B2NFile).Where(d => d.DocId == docId);
                foreach (var item in records)
                {
                    var docInfo = new Domain.Workflow.Info.WorkflowInfo();
                    SetIsReadOnly(docInfo, false);
                    // Both Id and FileId take the file's Id, while FileDate comes from the
                    // workflow row's ReceiverDate rather than from the file.
                    LoadProperty(docInfo, Domain.Workflow.Info.WorkflowInfo.IdProperty, item.B2NFile.Id);
                    LoadProperty(docInfo, Domain.Workflow.Info.WorkflowInfo.FileNameProperty, item.B2NFile.FileName);
                    LoadProperty(docInfo, Domain.Workflow.Info.WorkflowInfo.FileDateProperty, item.ReceiverDate);
                    LoadProperty(docInfo, Domain.Workflow.Info.WorkflowInfo.SubFolderProperty, item.B2NFile.SubFolder);
                    LoadProperty(docInfo, Domain.Workflow.Info.WorkflowInfo.ModifiedProperty, item.B2NFile.Modified);
                    LoadProperty(docInfo, Domain.Workflow.Info.WorkflowInfo.FileIdProperty, item.B2NFile.Id);
                    SetIsReadOnly(docInfo, true);

                    res.Add(docInfo);
                }
            }

            res.RaiseListChangedEvents = true;
            SetIsReadOnly(res, true);
            return res;
        }
    }
}
