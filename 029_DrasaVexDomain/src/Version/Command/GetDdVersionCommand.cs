using System;
using System.Security;
using Csla;
using Csla.Server;
namespace DrasaVex.Domain.Version.Command
{
    /// <summary>
    /// Получение номера версии БД
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Version.GetDdVersionCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetDdVersionCommand : CommandBase<GetDdVersionCommand>
    {
        #region Properties

        /// <summary>
        /// Номер версии БД
        /// </summary>
        public static readonly PropertyInfo<string> VersionNumberProperty = RegisterProperty<string>(p => p.VersionNumber);
        /// <summary>
        /// Номер версии БД
        /// </summary>
        public string VersionNumber
        {
            get { return ReadProperty(VersionNumberProperty); }
            // LoadProperty lets the server factory set the value without running rules.
            set { LoadProperty(VersionNumberProperty, value); }
        }


        #endregion
        #region Members

        /// <summary>
        /// Проверка политики безопасности
        /// </summary>
        /// <returns></returns>
        public static bool CanExecuteCommand()
        {
            return true;
        } // CanExecuteCommand

        /// <summary>
        /// Вызов команды
        /// </summary>
        /// <returns>Номер версии</returns>
        public static string Execute()
        {
            // CanExecuteCommand is public so the UI can run the same check before calling.
            if (!CanExecuteCommand())
            {
                throw new SecurityException("Недостаточно полномочий для выполнения команды.");
            }
            var cmd = new GetDdVersionCommand();
            cmd.BeforeServer();
            // The data portal returns a separate instance, so cmd must be reassigned to read the
            // value filled in on the server.
            cmd = DataPortal.Execute(cmd);
            // Runs on the returned instance, not the one sent to the server.
            cmd.AfterServer();
            return cmd.VersionNumber;

        }  // Execute

        /// <summary>
        /// Выполняется перед вызовом сервера
        /// </summary>
        private void BeforeServer()
        {
        }

        /// <summary>
        /// Выполняется после вызова сервера
        /// </summary>
        private void AfterServer()
        {
        }

        /// <summary>
        /// Закрытый конструктор
        /// </summary>
        private GetDdVersionCommand()
        {
        }

        #endregion
    }
}
