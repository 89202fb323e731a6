/*
 * Sends a document Guid with a source and a target DocumentFssStatus through the CSLA data portal
 * to the server factory named in the ObjectFactory attribute. Static Execute is the only way to
 * create the command, because the constructor is private; it checks CanExecuteCommand, builds the
 * command and runs it with DataPortal.Execute, and returns nothing to the caller.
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
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Command.UpdateDocFssStatusCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UpdateDocFssStatusCommand : CommandBase<UpdateDocFssStatusCommand>
    {
        #region ----------------- Свойства ---------------
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            set { LoadProperty(DocumentIdProperty, value); }
        }

        public static readonly PropertyInfo<DocumentFssStatus> SourceStatusProperty = RegisterProperty<DocumentFssStatus>(c => c.SourceStatus);
        public DocumentFssStatus SourceStatus
        {
            get { return ReadProperty(SourceStatusProperty); }
            set { LoadProperty(SourceStatusProperty, value); }
        }

        /// <summary>
        /// The field is named TargerStatusProperty, but the lambda registers it under the property
        /// name TargetStatus, so TargetStatus is the registered name.
        /// </summary>
        public static readonly PropertyInfo<DocumentFssStatus> TargerStatusProperty = RegisterProperty<DocumentFssStatus>(c => c.TargetStatus);
        public DocumentFssStatus TargetStatus
        {
            get { return ReadProperty(TargerStatusProperty); }
            set { LoadProperty(TargerStatusProperty, value); }
        }
        
        #endregion
        #region ----------------- Создание, сохранение, ... ------------------------
        /// <summary>
        /// Проверка возможности выполнения команды Изменение статуса документа ФСС
        /// </summary>
        public static new Boolean CanExecuteCommand()
        {
            // Always true, so the SecurityException in Execute is not thrown.
            return true;
        }

        /// <summary>
        /// Выполнение команды Изменение статуса документа ФСС
        /// </summary>
        public static void Execute(Guid documentId, DocumentFssStatus sourceStatus, DocumentFssStatus targetStatus)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            
            // Source and target have the same enum type, so swapped arguments still compile and
            // send a reversed transition without any error.
            var command = new UpdateDocFssStatusCommand(documentId, sourceStatus, targetStatus);
            // The returned command is discarded, so the caller gets no result from the factory.
            command = DataPortal.Execute(command);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        private UpdateDocFssStatusCommand(Guid documentId, DocumentFssStatus sourceStatus, DocumentFssStatus targerStatus)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(SourceStatusProperty, sourceStatus);
            // The constructor parameter targerStatus is stored in TargetStatus.
            LoadProperty(TargerStatusProperty, targerStatus);
        }

        #endregion
    }
}
