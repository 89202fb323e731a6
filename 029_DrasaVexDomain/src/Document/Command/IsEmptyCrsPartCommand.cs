/*
 * Asks the server side a yes/no question about one document and returns the answer, using the CSLA
 * data portal and the factory named in the ObjectFactory attribute. Execute checks
 * CanExecuteCommand, builds the command with only DocumentId loaded, wraps the call in the empty
 * BeforeServer and AfterServer hooks, and returns Result from the instance the data portal
 * returns.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.CrsDocument.Massive;

namespace DrasaVex.Domain.Document.Command
{
    /// <summary>
    /// Команда проверки заполненности раздела документа.
    /// </summary> 
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.IsEmptyCrsPartCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsEmptyCrsPartCommand : CommandBase<IsEmptyCrsPartCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        

        #endregion

        #region Методы

        /// <summary>
        /// Проверка прав выполнения команды
        /// </summary>
        /// <returns></returns>
        public static bool CanExecuteCommand()
        {
            // Returns true for every caller. Execute throws SecurityException only when it returns
            // false.
            return true;
        }

        /// <summary>
        /// Выполнить команду
        /// </summary>
        public static bool Execute(Guid documentId)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            // Result is not loaded here, so it stays false unless the server side assigns it.
            var cmd = new IsEmptyCrsPartCommand(documentId);

            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();

            // Result is read from the returned cmd, because the instance built before the call
            // never has Result set in this class.
            return cmd.Result;
        }

        #region Конструкторы

        private IsEmptyCrsPartCommand(Guid documentId)
        {
            LoadProperty(DocumentIdProperty, documentId);
        }

        #endregion

        #region Поля


        /// <summary>
        /// The public setter lets code outside this class store the answer that Execute reads back.
        /// </summary>
        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        #endregion

        #region События

        private void BeforeServer() { }
        private void AfterServer() { }

        #endregion

        #endregion
    }
}
