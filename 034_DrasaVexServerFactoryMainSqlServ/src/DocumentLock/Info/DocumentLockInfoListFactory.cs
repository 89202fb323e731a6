/*
 * Builds the read-only list of every lock recorded for one document. Lock rows are selected
 * through their document navigation and materialised inside the context. Each row is mapped to a
 * DocumentLockInfo the same way as in the single-item fetch. When the lock key is not an enum
 * member, the type falls back to None with the raw key as its name. A document with no locks gives
 * an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.DocumentLock.Info;
using Csla.Server;
using Csla.Data.EF6;
using Csla;
using DrasaVex.Domain.DocumentLock.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLock.Info
{
    /// <summary>
    /// Фабрика по инфо списка об блокировках документов (DocumentLockInfoListFactory)
    /// </summary>
    public class DocumentLockInfoListFactory : ObjectFactory
    {
        #region Пуб.методы

        /// <summary>
        /// Получение инфо объекта по ID документа
        /// </summary>
        /// <param name="docId">ID документа</param>
        public DocumentLockInfoList Fetch(Guid docId)
        {
            var result = new DocumentLockInfoList();
            // The list is made writable so that Add works, and it is made read-only again just
            // before it is returned.
            SetIsReadOnly(result, false);

            List<B2NDocumentLock> dbItems;
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // ToList runs the query before the context manager is disposed; Include loads each
                // lock's document together with it.
                dbItems = dbContextManager.DbContext.B2NDocumentLock
                    .Include(d=> d.B2NDocument)
                    .Where(e=> e.B2NDocument.Id == docId).ToList();
            }

            foreach (var dbItem in dbItems)
            {
                var item = new DocumentLockInfo();

                LoadProperty(item, DocumentLockInfo.IdProperty, dbItem.Id);
                LoadProperty(item, DocumentLockInfo.ComputerUserNameProperty, dbItem.UserName);
                LoadProperty(item, DocumentLockInfo.DomainProperty, dbItem.CompDomain);
                LoadProperty(item, DocumentLockInfo.IpAddressProperty, dbItem.IpAddress);
                LoadProperty(item, DocumentLockInfo.LockDateTimeProperty, dbItem.LockDatetime);
                LoadProperty(item, DocumentLockInfo.DocumentIdProperty, dbItem.DocumentId);
                LoadProperty(item, DocumentLockInfo.ComputerNameProperty, dbItem.CompName);

                LockDocumentCommand.LockDocumentType lockType;
                // The parse ignores case; on failure the type is None and the stored key becomes
                // the display name.
                bool isLockType = Enum.TryParse(dbItem.LockKey, true, out lockType);
                if (isLockType)
                {
                    LoadProperty(item, DocumentLockInfo.LockTypeProperty, lockType);
                    LoadProperty(item, DocumentLockInfo.LockTypeNameProperty, LockDocumentCommand.GetLockTypeName(lockType));
                }
                else
                {
                    LoadProperty(item, DocumentLockInfo.LockTypeProperty, LockDocumentCommand.LockDocumentType.None);
                    LoadProperty(item, DocumentLockInfo.LockTypeNameProperty, dbItem.LockKey);
                }

                // Items keep the order in which the query returned the rows, since no sort is
                // applied.
                result.Add(item);
            }
            SetIsReadOnly(result, true);

            return result;
        }

        #endregion
    }
}
