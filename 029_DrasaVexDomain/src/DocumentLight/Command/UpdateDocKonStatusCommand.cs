/*
 * Sends a document Guid with a source and a target DocumentKonStatus through the CSLA data portal
 * to the server factory named in the ObjectFactory attribute. Static Execute checks
 * CanExecuteCommand, creates the command with the private constructor and runs it with
 * DataPortal.Execute, and nothing from the returned command reaches the caller.
 */
using System;
using Csla;
using Csla.Server;
using DrasaVex.Domain;
using Csla.Reflection;
using System.Data.SqlClient;
using System.Transactions;
using Csla.Core;
using System.Security;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.DocumentLight.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Command.UpdateDocKonStatusCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UpdateDocKonStatusCommand : CommandBase<UpdateDocKonStatusCommand>
    {
        #region ----------------- Свойства ---------------
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            set { LoadProperty(DocumentIdProperty, value); }
        }

        public static readonly PropertyInfo<DocumentKonStatus> SourceStatusProperty = RegisterProperty<DocumentKonStatus>(c => c.SourceStatus);
        public DocumentKonStatus SourceStatus
        {
            get { return ReadProperty(SourceStatusProperty); }
            set { LoadProperty(SourceStatusProperty, value); }
        }

        /// <summary>
        /// SourceStatus and TargetStatus share the DocumentKonStatus type, so only their position
        /// in the constructor tells them apart.
        /// </summary>
        public static readonly PropertyInfo<DocumentKonStatus> TargetStatusProperty = RegisterProperty<DocumentKonStatus>(c => c.TargetStatus);
        public DocumentKonStatus TargetStatus
        {
            get { return ReadProperty(TargetStatusProperty); }
            set { LoadProperty(TargetStatusProperty, value); }
        }
        
        #endregion
        #region ----------------- Создание, сохранение, ... ------------------------
        /// <summary>
        /// Проверка возможности выполнения команды Обновление статуса документа КОН
        /// </summary>
        public static new Boolean CanExecuteCommand()
        {
            // Always true, so the SecurityException in Execute is not thrown.
            return true;
        }

        /// <summary>
        /// Выполнение команды Обновление статуса документа КОН
        /// </summary>
        public static void Execute(Guid documentId, DocumentKonStatus sourceStatus, DocumentKonStatus targetStatus)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            
            // Because both statuses have the same type, passing them in the wrong order compiles
            // and sends a reversed transition.
            var command = new UpdateDocKonStatusCommand(documentId, sourceStatus, targetStatus);
            // The returned command is discarded, so the caller gets no result from the factory.
            command = DataPortal.Execute(command);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        private UpdateDocKonStatusCommand(Guid documentId, DocumentKonStatus sourceStatus, DocumentKonStatus targetStatus)
        {
            // Each value is stored with LoadProperty, which skips authorization and business
            // rules.
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(SourceStatusProperty, sourceStatus);
            LoadProperty(TargetStatusProperty, targetStatus);
        }

        #endregion
    }
}
