/*
 * Sends a document Guid and a Kon_GUID string through the CSLA data portal to the server factory
 * named in the ObjectFactory attribute, with no result returned. Static Execute checks
 * CanExecuteCommand, creates the command through the private constructor and runs it with
 * DataPortal.Execute.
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
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Command.UpdateDocKonGUIDCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UpdateDocKonGUIDCommand : CommandBase<UpdateDocKonGUIDCommand>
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
        /// Проверка возможности выполнения команды Обновление Kon_GUID документа
        /// </summary>
        public static new Boolean CanExecuteCommand()
        {
            // Returns true unconditionally, so the SecurityException branch in Execute is never
            // reached.
            return true;
        }

        /// <summary>
        /// Выполнение команды Обновление Kon_GUID документа
        /// </summary>
        public static void Execute(Guid documentId, String Kon_GUID)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            
            // Kon_GUID is passed on as given, and a null or empty string is not rejected here.
            var command = new UpdateDocKonGUIDCommand(documentId, Kon_GUID);
            // The command returned by the portal is assigned but not read, so any values the
            // factory sets on it are lost.
            command = DataPortal.Execute(command);
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        private UpdateDocKonGUIDCommand(Guid documentId, String Kon_GUID)
        {
            // LoadProperty stores the values without authorization or rule checks.
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(KonGUIDProperty, Kon_GUID);
        }
        #endregion
    }
}
