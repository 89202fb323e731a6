/*
 * Fetches the context string linked to a B2N Guid by sending a command through the CSLA data
 * portal to the factory type named in its ObjectFactory attribute. The static Execute method runs
 * the permission check, builds the command with only the identifier loaded, executes it and
 * returns whatever Context holds on the command the portal hands back.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command
{
    [Serializable]
    [ObjectFactory(@"DrasaVex.Server.Factory.Main.SqlServer.B2WMasterImport.B2NImportLinkB2W.Command.GetContextFromLinkCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetContextFromLinkCommand : CommandBase<GetContextFromLinkCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<Guid> B2NIdProperty = RegisterProperty<Guid>(c => c.B2NId);

        /// <summary>
        /// Идентификатор в В2NNavigation
        /// </summary>
        public Guid B2NId
        {
            get { return ReadProperty(B2NIdProperty); }
            private set { LoadProperty(B2NIdProperty, value); }
        }

        /// <summary>
        /// Идентификатор контекста в В2NNavigation
        /// </summary>
        public static readonly PropertyInfo<string> ContextProperty = RegisterProperty<string>(c => c.Context);

        /// <summary>
        /// Идентификатор контекста в В2NNavigation
        /// </summary>
        public string Context
        {
            get { return ReadProperty(ContextProperty); }
            // Context is the command's output; B2NId is its only input.
            set { LoadProperty(ContextProperty, value); }
        }
        #endregion
        #region Авторизация

        /// <summary>
        /// Может ли пользователь выполнить эту команду
        /// </summary>
        public static bool CanExecuteCommand()
        {
            // Returns true unconditionally, so Execute goes straight to the data portal.
            return true;
        }
        #endregion
        #region Фабричные методы

        public static string Execute(Guid b2NId)
        {
            if (!CanExecuteCommand())
                throw new SecurityException(@"Недостаточно полномочий для выполнения команды");

            var findLinkCommand = new GetContextFromLinkCommand(b2NId);
            
            // The portal can return a different instance than the one it was given, for example
            // after serialization to a remote server, so Context has to be read from the returned
            // object rather than the original.
            findLinkCommand = DataPortal.Execute(findLinkCommand);
            return findLinkCommand.Context;
        }
        private GetContextFromLinkCommand(Guid b2NId)
        {
            LoadProperty(B2NIdProperty, b2NId);
        }
        #endregion
    }
}
