/*
 * Reads one lock row for a document and maps it onto a DocumentLockInfo, returning null when the
 * document has no lock.
 */
#region

using System;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.DocumentLock.Info;
using Csla.Server;

#endregion

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLock.Info
{
    public class DocumentLockInfoFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal makes CSLA run this fetch in the calling process rather than through a remote
        /// data portal.
        /// </summary>
        [Csla.RunLocal]
        public DrasaVex.Domain.DocumentLock.Info.DocumentLockInfo Fetch(Guid id)
        {
          DrasaVex.Domain.DocumentLock.Info.DocumentLockInfo d = null;
          DrasaVex.Server.Factory.Main.PgSqlServer.B2NDocumentLock dl = null;

          using (
            Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext> dbContextManager =
              Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager(
                "B2PgDbContext"))
          {
            // The id is matched against DocumentId, not the lock's own Id, and FirstOrDefault
            // takes a single lock if several exist; only scalar values are read after the context
            // is disposed.
            dl = dbContextManager.DbContext.B2NDocumentLock.FirstOrDefault(l => l.DocumentId == id);
          }

          if (dl != null)
          {
            d = new DrasaVex.Domain.DocumentLock.Info.DocumentLockInfo();

            LoadProperty(d, DocumentLockInfo.IdProperty, dl.Id);
            LoadProperty(d, DocumentLockInfo.ComputerUserNameProperty, dl.UserName);
            LoadProperty(d, DocumentLockInfo.DomainProperty, dl.CompDomain);
            LoadProperty(d, DocumentLockInfo.IpAddressProperty, dl.IpAddress);
            LoadProperty(d, DocumentLockInfo.LockDateTimeProperty, dl.LockDatetime);
            LoadProperty(d, DocumentLockInfo.DocumentIdProperty, dl.DocumentId);
            LoadProperty(d, DocumentLockInfo.ComputerNameProperty, dl.CompName);
            LockDocumentCommand.LockDocumentType tmpLockType = LockDocumentCommand.LockDocumentType.Edit;
            // When LockKey parses (numeric text parses too), both the type and the display name
            // come from the enum; otherwise the type falls back to Edit and the raw key is shown
            // as the name.
            if (Enum.TryParse(dl.LockKey, true, out tmpLockType))
            {
              LoadProperty(d, DocumentLockInfo.LockTypeProperty, tmpLockType);
              LoadProperty(d, DocumentLockInfo.LockTypeNameProperty, LockDocumentCommand.GetLockTypeName(tmpLockType));
            }
            else
            {
              LoadProperty(d, DocumentLockInfo.LockTypeProperty,
                LockDocumentCommand.LockDocumentType.Edit);
              LoadProperty(d, DocumentLockInfo.LockTypeNameProperty, dl.LockKey);
            }
          }
          return d;
        }
    }
}
