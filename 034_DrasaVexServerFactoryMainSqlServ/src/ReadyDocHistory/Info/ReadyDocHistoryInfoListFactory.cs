/*
 * Builds the list of stored files for one document: it queries files of that document with
 * FileType 19, newest Modified first, and loads each file's id, name and modified time into a
 * ReadyDocHistoryInfo. The read-only flag is lifted and list-changed events are muted while the
 * list is filled, and both are restored before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.ReadyDocHistory.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReadyDocHistory.Info
{
    public class ReadyDocHistoryInfoListFactory : ObjectFactory
    {
        public ReadyDocHistoryInfoList Fetch(Guid docId)
        {
            var result = new ReadyDocHistoryInfoList();
            SetIsReadOnly(result, false);
            result.RaiseListChangedEvents = false;
            List<B2NFile> files;

            using (var db = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // ToList runs the query inside the using block, so the context is still open while
                // rows are read; the loop afterwards works on the in-memory list.
                files = db.DbContext.B2NFile
                    .Where(f => f.DocumentId == docId && f.FileType == 19)
                    .OrderByDescending(f => f.Modified).ToList();
            }
            ReadyDocHistoryInfo info;
            foreach (B2NFile file in files)
            {
                info = new ReadyDocHistoryInfo();
                LoadProperty(info, ReadyDocHistoryInfo.FileIdProperty, file.Id);
                LoadProperty(info, ReadyDocHistoryInfo.FileNameProperty, file.FileName);
                LoadProperty(info, ReadyDocHistoryInfo.ModifiedProperty, file.Modified);
                result.Add(info);
            }
            result.RaiseListChangedEvents = true;
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
