/*
 * A CSLA object factory that builds the read-only list of workflow files for one document from the
 * PostgreSQL EF6 context. Fetch makes the new list writable and turns off its change events. It
 * then queries the workflow-document rows for the given id with their file rows, and adds one
 * read-only child per row, filled through LoadProperty. At the end it turns the events back on and
 * locks the list, so callers only ever receive a finished, read-only list.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Workflow.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.Workflow.Info
{
    public class WorkflowInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes the CSLA data portal run Fetch in the calling process rather than sending
        /// it to a remote data portal.
        /// </summary>
        [RunLocal]
        public WorkflowInfoList Fetch(Guid docId)
        {
            var result = new WorkflowInfoList();

            SetIsReadOnly(result, false);

            // Turned off so that each Add does not raise its own ListChanged event during loading.
            result.RaiseListChangedEvents = false;

            // The manager is looked up under this name, and the using block releases it once the
            // rows are read, so the query must be enumerated inside it.
            using (var dbManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Include fetches each row's B2NFile in the same SQL query, so the loop reads the
                // file without a second round trip; if no row matches, the list is returned empty.
                var query = from docImage in dbManager.DbContext.B2NWorkflowDocument.Include(tp => tp.B2NFile)
                            where docImage.DocId == docId
                            select docImage;

                foreach (var imageInfo in query)
                {
                    var fileInfo = new WorkflowInfo();

                    SetIsReadOnly(fileInfo, false);

                    // Id and FileId both come from the file's Id, while FileDate comes from the
                    // workflow row's ReceiverDate, not from the file.
                    LoadProperty(fileInfo, WorkflowInfo.IdProperty, imageInfo.B2NFile.Id);
                    LoadProperty(fileInfo, WorkflowInfo.FileNameProperty, imageInfo.B2NFile.FileName);
                    LoadProperty(fileInfo, WorkflowInfo.FileDateProperty, imageInfo.ReceiverDate);
                    LoadProperty(fileInfo, WorkflowInfo.SubFolderProperty, imageInfo.B2NFile.SubFolder);
                    LoadProperty(fileInfo, WorkflowInfo.ModifiedProperty, imageInfo.B2NFile.Modified);
                    LoadProperty(fileInfo, WorkflowInfo.FileIdProperty, imageInfo.B2NFile.Id);
                    // Each child is locked once its properties are loaded and before it is added
                    // to the list.
                    SetIsReadOnly(fileInfo, true);

                    result.Add(fileInfo);
                }

            }

            result.RaiseListChangedEvents = true;

            SetIsReadOnly(result, true);

            return result;
        }
    }
}
