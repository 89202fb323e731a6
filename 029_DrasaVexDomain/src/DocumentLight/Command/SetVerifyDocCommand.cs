/*
 * Sends a document Guid and a verification flag through the CSLA data portal to the server factory
 * named in the ObjectFactory attribute. Static Execute checks CanExecuteCommand, builds the
 * command with the private constructor and runs it with DataPortal.Execute; nothing is returned,
 * so a caller learns of a failure only through an exception raised by the portal.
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
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Command.SetVerifyDocCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SetVerifyDocCommand : CommandBase<SetVerifyDocCommand>
    {
        #region ----------------- Свойства ---------------
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            set { LoadProperty(DocumentIdProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsVerifyProperty = RegisterProperty<bool>(c => c.IsVerify);
        public bool IsVerify
        {
            get { return ReadProperty(IsVerifyProperty); }
            set { LoadProperty(IsVerifyProperty, value); }
        }

        #endregion
        #region ----------------- Создание, сохранение, ... ------------------------
        /// <summary>
        /// Проверка возможности выполнения команды
        /// </summary>
        public static new Boolean CanExecuteCommand()
        {
            // Always true, so Execute never throws its SecurityException.
            return true;
        }

        /// <summary>
        /// Выполнение команды 
        /// </summary>
        public static void Execute(Guid documentId, bool isVerify)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            
            var command = new SetVerifyDocCommand(documentId,  isVerify);
            // The returned command is assigned but not read, so any values the factory sets on it
            // do not reach the caller.
            command = DataPortal.Execute(command);

        }

        /// <summary>
        /// Конструктор
        /// </summary>
        private SetVerifyDocCommand(Guid documentId, bool isVerify)
        {
            // LoadProperty stores the values directly, without running authorization or business
            // rules.
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(IsVerifyProperty, isVerify);
        }

        #endregion
    }
}
