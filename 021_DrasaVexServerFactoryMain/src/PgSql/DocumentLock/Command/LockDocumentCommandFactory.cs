/*
 * Tries to place a lock on a document for the caller, working inside one EF6 context obtained from
 * the CSLA context manager. It first checks that the document exists. It then narrows the
 * document's existing locks to the lock kinds in the command's LocTypeList, and marks for deletion
 * those whose owning client has no active record or was last active more than 65 seconds ago.
 * Finally it either reports the remaining locks as a conflict or inserts a new lock row, writing
 * the outcome back onto the command as LockResult, plus LockInfo or Id.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.DocumentLock.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Server;

#endregion

  namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLock.Command
{
  public class LockDocumentCommandFactory : ObjectFactory
  {
public DrasaVex.Domain.DocumentLock.Command.LockDocumentCommand Execute(
      DrasaVex.Domain.DocumentLock.Command.LockDocumentCommand cmd)
    {
      using (Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext> dbContextManager =
        Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // An unknown document returns at once with DocumentNotFound, and nothing further is read
        // or written.
        if (!dbContextManager.DbContext.B2NDocument.Any(d => d.Id == cmd.DocumentId))
        {
          cmd.LockResult = LockDocumentCommand.LockDocumentResult.DocumentNotFound;
          return cmd;
        }
        // Lock kinds are compared as the enum's integer value in text form, the same form in which
        // LockKey is written when the new lock is created below.
        var list = new List<string>();
        if (cmd.LocTypeList != null)
          list = cmd.LocTypeList.Select(s => ((int) s).ToString()).ToList();
        var lockList = dbContextManager.DbContext.B2NDocumentLock.Where(l => l.DocumentId == cmd.DocumentId).ToList();
        // Removal walks a copy while index tracks the position in the live list; e.g. keys
        // {"1","3"} over locks 1,2,3 keep 1 (index becomes 1), remove 2 at index 1, then keep 3 at
        // index 1. A null or empty LocTypeList clears the list, so no existing lock can conflict.
        if (list.Count > 0)
        {
          int index = 0;
          foreach (var item in lockList.ToList())
          {
            if (!list.Contains(item.LockKey))
              lockList.RemoveAt(index);
            else
              index++;
          }
        }
        else
          lockList.Clear();
        DrasaVex.Server.Factory.Main.PgSqlServer.B2NActiveClient client = null;
        if ((lockList != null && lockList.Count() > 0))
        {
          foreach (DrasaVex.Server.Factory.Main.PgSqlServer.B2NDocumentLock itm in lockList.ToList())
          {
            var l = itm;
            // The owner is matched by computer name and user name only, not by document.
            var owner = dbContextManager.DbContext.B2NActiveClient.FirstOrDefault(
                a => a.CompName == l.CompName && a.UserName == l.UserName);
            // A lock is stale when there is no active-client row or more than 65 seconds have
            // passed since LastActiveTime in UTC; the deletion is only written by the SaveChanges
            // further down.
            if ((owner == null) ||
                (DateTime.UtcNow.Subtract(owner.LastActiveTime).TotalSeconds>65))
            {
              dbContextManager.DbContext.B2NDocumentLock.Remove(itm);
            }
            else
              // Client is set only for a live owner, so after the loop it is non-null if any
              // checked lock's owner is live.
              client = owner;
          }
        }
        
        // The document's locks are read again and narrowed with the same key filter before
        // deciding on a conflict.
        lockList = dbContextManager.DbContext.B2NDocumentLock.Where(l => l.DocumentId == cmd.DocumentId).ToList();
        if (list.Count > 0)
        {
          int index = 0;
          foreach (var item in lockList.ToList())
          {
            if (!list.Contains(item.LockKey))
              lockList.RemoveAt(index);
            else
              index++;
          }
        }
        else
          lockList.Clear();

        // Conflicting locks are reported when the owner of any checked lock is live.
        if (lockList != null && lockList.Count() > 0 && client != null)
        {
          var lockInfoList = new List<DocumentLockInfo>();
          foreach (DrasaVex.Server.Factory.Main.PgSqlServer.B2NDocumentLock itm in lockList.ToList())
          {
            var info = new DocumentLockInfo();
            LoadProperty(info, DocumentLockInfo.IdProperty, itm.Id);
            LoadProperty(info, DocumentLockInfo.ComputerUserNameProperty, itm.UserName);
            LoadProperty(info, DocumentLockInfo.DomainProperty, itm.CompDomain);
            LoadProperty(info, DocumentLockInfo.IpAddressProperty, itm.IpAddress);
            LoadProperty(info, DocumentLockInfo.LockDateTimeProperty, itm.LockDatetime);
            LoadProperty(info, DocumentLockInfo.ComputerNameProperty, itm.CompName);
            LoadProperty(info, (DocumentLockInfo.DocumentIdProperty), itm.DocumentId);
              LockDocumentCommand.LockDocumentType tmpLockType = LockDocumentCommand.LockDocumentType.Edit;
            // LockKey holds a number as text; the parse result is not checked, so a key that fails
            // to parse leaves tmpLockType at the enum's default value.
            Enum.TryParse(itm.LockKey, true, out tmpLockType);
            LoadProperty(info, DocumentLockInfo.LockTypeProperty, tmpLockType);

            lockInfoList.Add(info);
          }
          // All remaining locks of the requested kinds are reported, and this path returns before
          // any SaveChanges.
          cmd.LockInfo = lockInfoList;
          cmd.LockResult = LockDocumentCommand.LockDocumentResult.AlreadyLocked;
          return cmd;
        }
        
        // ok, we're good to go. Create the lock.
        DrasaVex.Server.Factory.Main.PgSqlServer.B2NDocumentLock newLock =
           dbContextManager.DbContext.B2NDocumentLock.Create();
        newLock.Id = Guid.NewGuid();
        newLock.CompDomain = cmd.Domain;
        newLock.DocumentId = cmd.DocumentId;
        newLock.IpAddress = cmd.IpAddress;
        newLock.LockDatetime = cmd.LockDateTime;
        newLock.UserName = cmd.ComputerUserName;
        newLock.CompName = cmd.ComputerName;
        // The kind is stored as the integer of LocType, matching the form the filters above
        // compare against.
        newLock.LockKey = ((int) cmd.LocType).ToString();

        dbContextManager.DbContext.B2NDocumentLock.Add(newLock);
        // This single SaveChanges commits both the stale-lock deletions and the new lock.
        dbContextManager.DbContext.SaveChanges();

        cmd.LockResult = LockDocumentCommand.LockDocumentResult.OK;
        cmd.Id = newLock.Id;
      }
      return cmd;
    }
  }
}
