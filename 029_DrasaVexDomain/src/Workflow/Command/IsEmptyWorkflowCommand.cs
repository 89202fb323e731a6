using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using System.Security;

namespace DrasaVex.Domain.Workflow.Command
{
    /// <summary>
    /// Команда проверки отсутствия маршрута документа (CommandBase)
    /// </summary>
    /// <module>Главная - Электронный документооборот</module>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Workflow.Command.IsEmptyWorkflowCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsEmptyWorkflowCommand : CommandBase<IsEmptyWorkflowCommand>
    {
        #region Свойства Dependency Property

        #region Result

        /// <summary>
        /// Результат выполнения команды
        /// </summary>
        public static readonly PropertyInfo<bool> ResultProperty =
            RegisterProperty<bool>(p => p.Result);

        /// <summary>
        /// Результат выполнения команды
        /// </summary>
        public bool Result
        {
            // Result defaults to false until the server sets it, so false is also what comes back
            // if the server never assigns it.
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        #endregion

        #region DocumentId

        /// <summary>
        /// Ид документа
        /// </summary>
        public static readonly PropertyInfo<Guid> DocumentIdProperty =
            RegisterProperty<Guid>(c => c.DocumentId);

        /// <summary>
        /// Ид документа
        /// </summary>
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        #endregion

        #region FileType

        /// <summary>
        /// Тип файла
        /// </summary>
        public static readonly PropertyInfo<Enums.AttachedFileType?> FileTypeProperty =
            RegisterProperty<Enums.AttachedFileType?>(c => c.FileType);

        /// <summary>
        /// Тип файла
        /// </summary>
        public Enums.AttachedFileType? FileType
        {
            // A null FileType is sent to the server as is, and what the factory then does with it
            // cannot be seen from this class.
            get { return ReadProperty(FileTypeProperty); }
            private set { LoadProperty(FileTypeProperty, value); }
        }

        #endregion

        #endregion

        #region Методы

        /// <summary>
        /// Запуск команды на выполнение
        /// </summary>
        /// <returns>Результат выполнения</returns>
        public static bool Execute(Guid documentId, Enums.AttachedFileType? fileType = null)
        {
            // The permission check comes first, so no command is built for a refused caller.
            if (!CanExecuteCommand())
                throw new SecurityException(@"Недостаточно прав для выполнения команды");

            // fileType defaults to null, so a caller that passes only the document id sends no
            // file-type filter.
            var result = new IsEmptyWorkflowCommand(documentId, fileType);

            result.BeforeServer();
            // The command is reassigned from the data portal result because only the returned copy
            // holds the Result value set on the server.
            result = DataPortal.Execute(result);
            result.AfterServer();

            return result.Result;
        }

        /// <summary>
        /// Проверка полномочий для запуска команды.
        /// При отсутствии прав в команде необходимо выбрасывать исключение SecurityException.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Конструктор команды
        /// </summary>
        private IsEmptyWorkflowCommand(Guid documentId, Enums.AttachedFileType? fileType)
        {
            LoadProperty(DocumentIdProperty, documentId);
            // Both inputs are loaded here and both setters are private, so they cannot change
            // between construction and execution.
            LoadProperty(FileTypeProperty, fileType);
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
