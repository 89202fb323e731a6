/*
 * Sends a document Guid, a source and a target DocumentStatus, and a short TksStatus through the
 * CSLA data portal to the server factory named in the ObjectFactory attribute. Static Execute
 * checks CanExecuteCommand, creates the command with the private constructor and runs it with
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
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Command.UpdateDocStatusCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UpdateDocStatusCommand : CommandBase<UpdateDocStatusCommand>
    {
        #region ----------------- Свойства ---------------
        /// <summary>
        /// TksStatus is a short, and callers who omit it in Execute send 0.
        /// </summary>
        public static readonly PropertyInfo<short> TksStatusProperty = RegisterProperty<short>(c => c.TksStatus);
        public short TksStatus
        {
            get { return ReadProperty(TksStatusProperty); }
            set { LoadProperty(TksStatusProperty, value); }
        }

        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            set { LoadProperty(DocumentIdProperty, value); }
        }

        public static readonly PropertyInfo<DocumentStatus> SourceStatusProperty = RegisterProperty<DocumentStatus>(c => c.SourceStatus);
        public DocumentStatus SourceStatus
        {
            get { return ReadProperty(SourceStatusProperty); }
            set { LoadProperty(SourceStatusProperty, value); }
        }

        /// <summary>
        /// The lambda c =&gt; c.TargerStatus registers the property under the name TargerStatus,
        /// the same spelling as the field and the public property.
        /// </summary>
        public static readonly PropertyInfo<DocumentStatus> TargerStatusProperty = RegisterProperty<DocumentStatus>(c => c.TargerStatus);
        public DocumentStatus TargerStatus
        {
            get { return ReadProperty(TargerStatusProperty); }
            set { LoadProperty(TargerStatusProperty, value); }
        }
        
        #endregion
        #region ----------------- Создание, сохранение, ... ------------------------
        /// <summary>
        /// Проверка возможности выполнения команды Изменение статуса документа В2Н
        /// </summary>
        public static new Boolean CanExecuteCommand()
        {
            // Always true, so the SecurityException in Execute is not thrown.
            return true;
        }

        /// <summary>
        /// Выполнение команды Изменение статуса документа В2Н
        /// </summary>
        public static void Execute(Guid documentId, DocumentStatus sourceStatus, DocumentStatus targerStatus, short tksStatus = 0)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            
            // tksStatus comes last in the constructor even though TksStatus is registered first,
            // since registration order and constructor order are independent. For example,
            // Execute(id, a, b) sends TksStatus 0.
            var command = new UpdateDocStatusCommand(documentId, sourceStatus, targerStatus, tksStatus);
            // The returned command is discarded.
            command = DataPortal.Execute(command);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        private UpdateDocStatusCommand(Guid documentId, DocumentStatus sourceStatus, DocumentStatus targerStatus, short tksStatus)
        {
            // Each value goes in via LoadProperty, which skips authorization and business rules.
            // sourceStatus and targerStatus share a type, so swapped arguments are not caught.
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(SourceStatusProperty, sourceStatus);
            LoadProperty(TargerStatusProperty, targerStatus);
            LoadProperty(TksStatusProperty, tksStatus);

        }

        #endregion
    }
}
