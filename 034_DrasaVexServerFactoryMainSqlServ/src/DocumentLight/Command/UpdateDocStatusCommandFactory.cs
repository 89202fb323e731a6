/*
 * Moves one B2N document from the command's SourceStatus to its TargerStatus through the shared
 * Entity Framework context named B2SqlDbContext. It also updates the TKS fields and the signing
 * date when the command asks for it.
 */
using System;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Command
{
    /// <summary>
    /// Фабрика обновления статуса  документа
    /// </summary>
    public class UpdateDocStatusCommandFactory : Csla.Server.ObjectFactory
    {
        public UpdateDocStatusCommand Execute(UpdateDocStatusCommand obj)
        {
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Ищем документ.
                var  doc = manager.DbContext.B2NDocument.FirstOrDefault(a => a.Id == obj.DocumentId && a.Status == (short)obj.SourceStatus);

                // The lookup matches both the ID and the current status, so a document already in
                // another status is left as it is. In that case the command comes back without an
                // error.
                if (doc != null)
                {
                    // Изменяем статус и прочие поля.
                    doc.Status = (short)obj.TargerStatus;
                    // A TksStatus of 0 leaves the TKS fields as they are. Any other value is
                    // stored with today's date, with no time part.
                    if (obj.TksStatus != 0)
                    {
                        doc.TksStatus = obj.TksStatus;
                        doc.TksStatusDate = DateTime.Today;
                    }
                    if (obj.TargerStatus == DocumentStatus.DocAccepted)
                        doc.SigningDate = null;
                    
                    // Only the outermost user of the shared context saves. Nested callers leave
                    // their changes pending for that user to save.
                    if (manager.RefCount == 1)
                    {
                        // Если в транзакции последнего пользователя тогда фиксируем транзакцию.
                        manager.DbContext.SaveChanges();
                    }
                }
            }
            return obj;
        }
    }
}
