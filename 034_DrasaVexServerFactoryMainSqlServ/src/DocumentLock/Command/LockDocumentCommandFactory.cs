/*
 * Tries to place a lock of one type on a document and reports Ok, RecordNotFound or AlreadyLocked
 * back on the command. Lock types are stored as their integer values in text form. Only existing
 * locks whose key appears in the command's lock type list are considered. Among those, locks whose
 * owner has not been active for more than 65 seconds are removed from the context. If a lock owned
 * by a recently active client is still there, the remaining locks are returned as a conflict.
 * Otherwise a new lock row is added and saved.
 */
using System;
using System.Linq;
using System.Collections.Generic;


using Csla;

using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.DocumentLock.Info;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLock.Command
{
    public class LockDocumentCommandFactory : ObjectFactory
    {
        public LockDocumentCommand Execute(LockDocumentCommand cmd)
        {
            using (var ctx2 = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var ctx = ctx2.DbContext;

                // An Id with no document row ends the call here with RecordNotFound and writes
                // nothing.
                var nExMain = ctx.B2NDocument.Any(d => d.Id == cmd.DocumentId);

                if (!nExMain)
                {
                    cmd.LockResult = LockDocumentCommand.LockDocumentResult.RecordNotFound;
                    return cmd;
                }

                // Each lock type is turned into its integer as text, so a type with value 2
                // becomes "2", which is the format stored in LockKey.
                var lockType = new List<string>();
                if (cmd.LocTypeList != null)
                {
                    lockType = cmd.LocTypeList.Select(s =>
                    {
                        return ((int)s).ToString();
                    }).ToList();
                }

                var lockProps = ctx.B2NDocumentLock.Where(l => l.DocumentId == cmd.DocumentId).ToList();
                // The loop walks a copy and removes from the original at a running index, so the
                // index only advances past kept items; for keys ["1","5","2"] and types ["2"], it
                // removes at 0, removes at 0 again, and keeps "2". An empty type list clears
                // everything, so no conflict can be found and a lock is always created.
                if (lockType.Count > 0)
                {
                    int index = 0;
                    foreach (var item in lockProps.ToList())
                    {
                        if (!lockType.Contains(item.LockKey))
                        {
                            lockProps.RemoveAt(index);
                        }
                        else
                        {
                            index++;
                        }
                    }
                }
                else
                {
                    lockProps.Clear();
                }
               //- удалить не активные

                B2NActiveClient activeUser = null;
                if (lockProps != null && lockProps.Count() > 0)
                {
                    foreach (var item in lockProps.ToList())
                    {
                        // The owner is matched by computer name and user name; a lock with no
                        // matching active client is removed as stale.
                        var owner = ctx.B2NActiveClient.FirstOrDefault(a => a.CompName == item.CompName && a.UserName == item.UserName);
                        if (owner != null)
                        {
                            // For example, a client last active 40 seconds ago keeps its lock and
                            // marks a conflict candidate, while one last active 90 seconds ago
                            // falls through to the removal.
                            if ((DateTime.UtcNow.Subtract(owner.LastActiveTime).TotalSeconds <= 65)) { activeUser = owner; continue; }
                        }
                        // Remove only marks the entity in the context; the SaveChanges call
                        // further down commits these removals together with the new lock.
                        ctx.B2NDocumentLock.Remove(item);
                    }
                }
                //- проверка занята ли запись
                lockProps = ctx.B2NDocumentLock.Where(l => l.DocumentId == cmd.DocumentId).ToList();
                // This applies the same key filter as above to the fresh query, so only locks of
                // the requested types are checked for a conflict.
                if (lockType.Count > 0)
                {
                    int index = 0;
                    foreach (var item in lockProps.ToList())
                    {
                        if (!lockType.Contains(item.LockKey))
                        {
                            lockProps.RemoveAt(index);
                        }
                        else
                        {
                            index++;
                        }
                    }
                }
                else
                {
                    lockProps.Clear();
                }
                // A conflict is reported only when activeUser is set, which means a lock checked
                // belonged to a client active within 65 seconds.
                if (lockProps != null && lockProps.Count() > 0
                    && activeUser != null)
                {
                    var res = new List<DocumentLockInfo>();
                    foreach (var item in lockProps.ToList())
                    {
                        var lockInfoItem = new DocumentLockInfo();
                        LoadProperty(lockInfoItem, DocumentLockInfo.IdProperty, item.Id);
                        LoadProperty(lockInfoItem, DocumentLockInfo.ComputerUserNameProperty, item.UserName);
                        LoadProperty(lockInfoItem, DocumentLockInfo.DomainProperty, item.CompDomain);
                        LoadProperty(lockInfoItem, DocumentLockInfo.IpAddressProperty, item.IpAddress);
                        LoadProperty(lockInfoItem, DocumentLockInfo.LockDateTimeProperty, item.LockDatetime);
                        LoadProperty(lockInfoItem, DocumentLockInfo.ComputerNameProperty, item.CompName);
                        LoadProperty(lockInfoItem, DocumentLockInfo.DocumentIdProperty, item.DocumentId);
                        LockDocumentCommand.LockDocumentType lockType2;
                        // If the stored key cannot be parsed, lockType2 keeps its default value
                        // instead of throwing.
                        Enum.TryParse(item.LockKey, true, out lockType2);
                        LoadProperty(lockInfoItem, DocumentLockInfo.LockTypeProperty, lockType2);
                        res.Add(lockInfoItem);

                    }
                    cmd.LockInfo = res;
                    cmd.LockResult = LockDocumentCommand.LockDocumentResult.AlreadyLocked;
                    return cmd;//- отправить сообщение о том, что запись уже занята и завершить процесс
                }
               
                var recBlock = ctx.B2NDocumentLock.Create();
                // The lock Id is generated here rather than by the database, and it is passed back
                // on cmd.Id so the caller can refer to this lock.
                recBlock.Id = Guid.NewGuid();
                recBlock.CompDomain = cmd.Domain;

                recBlock.DocumentId = cmd.DocumentId;
                recBlock.IpAddress = cmd.IpAddress;
                recBlock.LockDatetime = cmd.LockDateTime;
                recBlock.UserName = cmd.ComputerUserName;
                recBlock.CompName = cmd.ComputerName;
                // The new lock is recorded under the single LocType, which may differ from the
                // types in LocTypeList that were checked for conflicts.
                recBlock.LockKey = ((int)cmd.LocType).ToString();       

                ctx.B2NDocumentLock.Add(recBlock);
                ctx.SaveChanges();

                cmd.LockResult = LockDocumentCommand.LockDocumentResult.Ok;

                cmd.Id = recBlock.Id;
            }
            return cmd;
        }
    }
}
