/*
 * Loads the lock records of one document into a read-only list, one DocumentLockInfo per lock row.
 * Rows are read through Entity Framework with their document eagerly included, then each row is
 * copied property by property. The stored lock key is parsed into LockDocumentType; when it does
 * not parse, the row is shown as an ordinary Lock carrying the raw key as its name.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla.Server;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.DocumentLock.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

#endregion

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLock.Info
{
    public class DocumentLockInfoListFactory : ObjectFactory
    {
        public DocumentLockInfoList Fetch(Guid docId)
        {
            var result = new DocumentLockInfoList();
            // The list is unlocked so items can be added, and locked again before returning.
            SetIsReadOnly(result, false);
            List<B2NDocumentLock> list;
            using (var cnt = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // ToList runs the query while the context is still open; filtering goes through
                // the included document, so locks for other documents are excluded.
                list =
                    cnt.DbContext.B2NDocumentLock.Include(d => d.B2NDocument)
                        .Where(e => e.B2NDocument.Id == docId)
                        .ToList();
            }
            foreach (var i in list)
            {
                var info = new DocumentLockInfo();
                LoadProperty(info, DocumentLockInfo.IdProperty, i.Id);
                LoadProperty(info, DocumentLockInfo.ComputerUserNameProperty, i.UserName);
                LoadProperty(info, DocumentLockInfo.DomainProperty, i.CompDomain);
                LoadProperty(info, DocumentLockInfo.IpAddressProperty, i.IpAddress);
                LoadProperty(info, DocumentLockInfo.LockDateTimeProperty, i.LockDatetime);
                LoadProperty(info, DocumentLockInfo.DocumentIdProperty, i.DocumentId);
                LoadProperty(info, DocumentLockInfo.ComputerNameProperty, i.CompName);


                LockDocumentCommand.LockDocumentType lockType;
                // Parsing ignores case, so "lock" and "LOCK" give the same value; a numeric string
                // such as "2" also parses even when no member has that value.
                bool isValid = Enum.TryParse(i.LockKey, true, out lockType);
                if (isValid)
                {
                    LoadProperty(info, DocumentLockInfo.LockTypeProperty, lockType);
                    LoadProperty(info, DocumentLockInfo.LockTypeNameProperty,
                        LockDocumentCommand.GetLockTypeName(lockType));
                }
                else
                {
                    // Unparseable keys fall back to Lock, but the displayed name keeps the
                    // original text, so unknown keys remain visible to the user.
                    LoadProperty(info, DocumentLockInfo.LockTypeProperty, LockDocumentCommand.LockDocumentType.Lock);
                    LoadProperty(info, DocumentLockInfo.LockTypeNameProperty, i.LockKey);
                }

                result.Add(info);
            }
            SetIsReadOnly(result, true);
            return result;
        }
    }
}
