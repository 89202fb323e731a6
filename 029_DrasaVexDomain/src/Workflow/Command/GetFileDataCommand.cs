using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using System.Security;

namespace DrasaVex.Domain.Workflow.Command
{
    /// <summary>
    /// Команда получения бинарных данных файла (CommandBase)
    /// </summary>
    /// <module>Главная - Электронный документооборот</module>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Workflow.Command.GetFileDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetFileDataCommand : CommandBase<GetFileDataCommand>
    {
        #region Свойства Dependency Property

        #region FileId

        /// <summary>
        /// Файл
        /// </summary>
        public static readonly PropertyInfo<Guid> FileIdProperty =
            RegisterProperty<Guid>(c => c.FileId);

        /// <summary>
        /// Файл
        /// </summary>
        public Guid FileId
        {
            // The file id is set only through the constructor, before the command is sent to the
            // server.
            get { return ReadProperty(FileIdProperty); }
            private set { LoadProperty(FileIdProperty, value); }
        }

        #endregion

        #region FielData

        /// <summary>
        /// Бинарные данные файла
        /// </summary>
        public static readonly PropertyInfo<byte[]> FielDataProperty =
            RegisterProperty<byte[]>(c => c.FielData);

        /// <summary>
        /// Данные файла
        /// </summary>
        public byte[] FielData
        {
            // FielData is the only output of the command, and it is expected to be filled by the
            // server-side factory named in the ObjectFactory attribute.
            get { return ReadProperty(FielDataProperty); }
            // LoadProperty stores the bytes without raising change notifications or running rules.
            set { LoadProperty(FielDataProperty, value); }
        }

        #endregion

        #endregion

        #region Методы

        /// <summary>
        /// Запуск команды на выполнение
        /// </summary>
        /// <module>Главная - Электронный документооборот</module>
        /// <returns>Бинарные данные файла</returns>
        public static byte[] Execute(Guid fileId)
        {
            // A refused caller gets a SecurityException before any server round trip.
            if (!CanExecuteCommand())
                throw new SecurityException(@"Недостаточно прав для выполнения команды");

            var result = new GetFileDataCommand(fileId);

            result.BeforeServer();
            // The returned instance replaces the local one because only the server copy carries
            // the file bytes.
            result = DataPortal.Execute(result);
            result.AfterServer();

            // The byte array comes straight from the returned command, so a file the server did
            // not fill yields null rather than an empty array.
            return result.FielData;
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
        /// <param name="fileId">Файл</param>
        private GetFileDataCommand(Guid fileId)
        {
            LoadProperty(FileIdProperty, fileId);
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
