/*
 * Sends a Kon_GUID string and a document Guid through the CSLA data portal to the server factory
 * named in the ObjectFactory attribute, and returns the DocumentId the factory leaves on the
 * command. Static Execute checks CanExecuteCommand, builds the command with the private
 * constructor, runs it with DataPortal.Execute and copies DocumentId back into the caller's ref
 * argument.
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

namespace DrasaVex.Domain.DocumentLight.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Command.GetB2NDocByKonGUIDCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetB2NDocByKonGUIDCommand : CommandBase<GetB2NDocByKonGUIDCommand>
    {
        #region ----------------- Свойства ---------------
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            set { LoadProperty(DocumentIdProperty, value); }
        }

        public static readonly PropertyInfo<String> KonGUIDProperty = RegisterProperty<String>(c => c.Kon_GUID);
        public String Kon_GUID
        {
            get { return ReadProperty(KonGUIDProperty); }
            set { LoadProperty(KonGUIDProperty, value); }
        }

        #endregion
        #region ----------------- Создание, сохранение, ... ------------------------
        /// <summary>
        /// Проверка возможности выполнения команды Получение ссылки на документ по Kon_GUID
        /// </summary>
        public static new Boolean CanExecuteCommand()
        {
            // Returns true unconditionally, so the SecurityException branch in Execute is not
            // taken.
            return true;
        }

        /// <summary>
        /// Выполнение команды Получение ссылки на документ по Kon_GUID
        /// </summary>
        public static void Execute(ref Guid documentId, String Kon_GUID)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            
            var command = new GetB2NDocByKonGUIDCommand(documentId, Kon_GUID);
            // The portal returns the command after the server has run it; with a remote portal
            // that is a deserialized copy, so the result must be read from the returned object and
            // not from the one sent.
            command = DataPortal.Execute(command);
            // The caller's variable is overwritten even when the factory left the incoming value
            // unchanged.
            documentId = command.DocumentId;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        private GetB2NDocByKonGUIDCommand(Guid documentId, String Kon_GUID)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(KonGUIDProperty, Kon_GUID);
        }
        #endregion
    }
}
