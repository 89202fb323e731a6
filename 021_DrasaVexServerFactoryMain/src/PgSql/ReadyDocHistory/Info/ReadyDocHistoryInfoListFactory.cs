/*
 * Builds the read-only list of file versions for one document. It reads the document's file rows
 * of type 19 from the PostgreSQL context, newest first, and closes the context. It then copies
 * each row's id, name and modification time into a list item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.ReadyDocHistory.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.ReadyDocHistory.Info {

  /// <summary>
  /// Контроллер для получения списка версий файлов документа
  /// </summary>
  public class ReadyDocHistoryInfoListFactory : ObjectFactory
  {
    ///<summary>
    /// Получить все файлы документа
    ///</summary>
    public ReadyDocHistoryInfoList Fetch(Guid docId)
    {
      var result = new ReadyDocHistoryInfoList();
      // The list is read-only to callers, so it is unlocked only while it is filled and locked
      // again before it is returned; list-changed events stay off until all items are added.
      this.SetIsReadOnly(result, false);
      result.RaiseListChangedEvents = false;
      List<B2NFile> rr;
      using (var db = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
        rr = db.DbContext.B2NFile.Where(f => f.DocumentId == docId && f.FileType == 19)
          .OrderByDescending(f => f.Modified).ToList();
      foreach (var docRegistration in rr)
      {
        var item = new ReadyDocHistoryInfo();
        LoadProperty(item, ReadyDocHistoryInfo.FileIdProperty, docRegistration.Id);
        LoadProperty(item, ReadyDocHistoryInfo.FileNameProperty, docRegistration.FileName);
        LoadProperty(item, ReadyDocHistoryInfo.ModifiedProperty, docRegistration.Modified);
        result.Add(item);
      }
      result.RaiseListChangedEvents = true;
      this.SetIsReadOnly(result, true);
      return result;
    }
  }
}
