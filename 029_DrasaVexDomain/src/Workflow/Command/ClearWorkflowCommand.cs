using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using System.Security;

namespace DrasaVex.Domain.Workflow.Command
{
    /// <summary>
    /// Команда очистки маршрута документа (CommandBase)
    /// </summary>
    /// <module>Главная - Электронный документооборот</module>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Workflow.Command.ClearWorkflowCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ClearWorkflowCommand : CommandBase<ClearWorkflowCommand>
    {
        #region Свойства Dependency Property

        #region DocumentId

        /// <summary>
        /// Документ
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentIdProperty =
            RegisterProperty<Guid>(c => c.DocumentId);

        /// <summary>
        /// Документ
        /// </summary>
        public Guid DocumentId
        {
            // ReadProperty and LoadProperty bypass authorization and rule checks, so the id can be
            // read on either side of the data portal without permissions.
            get { return ReadProperty(DocumentIdProperty); }
            // The setter is private because the id is fixed once by the constructor and travels
            // with the command to the server.
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        #endregion

        #endregion

        #region Методы

        /// <summary>
        /// Запуск команды на выполнение
        /// </summary>
        /// <module>Главная - Электронный документооборот</module>
        /// <param name="documentId"></param>
        public static void Execute(Guid documentId)
        {
            // The permission check runs before any object is built, so a refused caller never
            // reaches the data portal.
            if (!CanExecuteCommand())
                throw new SecurityException(@"Недостаточно прав для выполнения команды");
            
            var result = new ClearWorkflowCommand(documentId);

            // BeforeServer and AfterServer are empty hooks, kept so client-side steps can be added
            // around the server call without changing Execute.
            result.BeforeServer();
            // DataPortal.Execute returns the command as it comes back from the server, so the
            // variable must be reassigned before AfterServer runs.
            result = DataPortal.Execute(result);
            result.AfterServer();
        }

        /// <summary>
        /// Проверка полномочий для запуска команды.
        ///             <para>При отсутствии прав в команде необходимо выбрасывать исключение SecurityException.</para>
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Конструктор команды
        /// </summary>
        /// <module>Главная - Электронный документооборот</module>
        /// <param name="documentId"></param>
        private ClearWorkflowCommand(Guid documentId)
        {
            LoadProperty(DocumentIdProperty, documentId);
        }

        #region Действия до и после обращения к серверу

        private void BeforeServer()
        {
        }

        private void AfterServer()
        {
        }

        #endregion

        #endregion
    }
}
