/*
 * Reads the lock record of a document and turns it into a DocumentLockInfo. The Guid argument is
 * matched against DocumentId, not against the lock's own Id, and the first matching row is used.
 * Each column is copied into its CSLA property, and the stored lock key is parsed into
 * LockDocumentType where possible. Returns null when the document has no lock.
 */
using System;
using System.Linq;
using DrasaVex.Domain.DocumentLock.Info;
using Csla.Server;
using Csla.Data.EF6;
using Csla;
using DrasaVex.Domain.DocumentLock.Command;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLock.Info
{
    /// <summary>
    /// Фабрика по инфо об блокировке документов (DocumentLockInfoFactory)
    /// </summary>
    public class DocumentLockInfoFactory : ObjectFactory
    {
        #region Пуб.методы

        /// <summary>
        /// Получение инфо объекта по ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [RunLocal]
        public DocumentLockInfo Fetch(Guid id)
        {
            DocumentLockInfo result = null;
            B2NDocumentLock dbItem;

            // The row is read inside the context, and the info object is built only after the
            // context is disposed.
            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Чтение объекта
                dbItem = dbContextManager.DbContext.B2NDocumentLock.FirstOrDefault(l => l.DocumentId == id);
            }

            // Заполнение объекта
            if (dbItem != null)
            {
                // LoadProperty sets the values without running business rules or authorization
                // checks.
                result = new DocumentLockInfo();
                LoadProperty(result, DocumentLockInfo.IdProperty, dbItem.Id);
                LoadProperty(result, DocumentLockInfo.ComputerUserNameProperty, dbItem.UserName);
                LoadProperty(result, DocumentLockInfo.DomainProperty, dbItem.CompDomain);
                LoadProperty(result, DocumentLockInfo.IpAddressProperty, dbItem.IpAddress);
                LoadProperty(result, DocumentLockInfo.LockDateTimeProperty, dbItem.LockDatetime);
                LoadProperty(result, DocumentLockInfo.DocumentIdProperty, dbItem.DocumentId);
                LoadProperty(result, DocumentLockInfo.ComputerNameProperty, dbItem.CompName);

                LockDocumentCommand.LockDocumentType lockType;
                // Parsing ignores case; a key that names no enum member still yields an info
                // object, with the type None and the raw key as its type name.
                bool isLockType = Enum.TryParse(dbItem.LockKey, true, out lockType);
                if (isLockType)
                {
                    LoadProperty(result, DocumentLockInfo.LockTypeProperty, lockType);
                    LoadProperty(result, DocumentLockInfo.LockTypeNameProperty, LockDocumentCommand.GetLockTypeName(lockType));
                }
                else
                {
                    LoadProperty(result, DocumentLockInfo.LockTypeProperty, LockDocumentCommand.LockDocumentType.None);
                    LoadProperty(result, DocumentLockInfo.LockTypeNameProperty, dbItem.LockKey);
                }
            }
            return result;
        }

        #endregion
    }
}
