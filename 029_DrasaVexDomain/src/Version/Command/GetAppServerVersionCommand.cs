/*
 * Fetches application-server and database version details by sending an empty command through the
 * CSLA data portal. The ObjectFactory attribute routes that call to the named server factory. The
 * four read-only string properties are then read from the command instance that Execute returns.
 */
using System;
using System.Reflection;
using System.Security;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Version.Command
{
    /// <summary>
    /// Команда получения сведений о версии приложения и БД
    /// </summary>
    [Serializable()]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Version.GetAppServerVersionCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetAppServerVersionCommand :
        CommandBase<GetAppServerVersionCommand>
    {
        #region Свойства и поля

        /// <summary>
        /// These properties are registered with CSLA so that their values travel with the object
        /// across the data portal. The getters below have no setter, so nothing in this class
        /// writes these values.
        /// </summary>
        public static readonly PropertyInfo<string> AppServerVersionProperty = RegisterProperty<string>(p => p.AppServerVersion);
        /// <summary>
        /// Версия
        /// </summary>
        public string AppServerVersion
        {
            get { return ReadProperty(AppServerVersionProperty); }
        }

        public static readonly PropertyInfo<string> DbVersionProperty = RegisterProperty<string>(p => p.DbVersion);
        /// <summary>
        /// Версия
        /// </summary>
        public string DbVersion
        {
            get { return ReadProperty(DbVersionProperty); }
        }

        public static readonly PropertyInfo<string> НоstAssemblyNameProperty = RegisterProperty<string>(p => p.НоstAssemblyName);
        public string НоstAssemblyName
        {
            get { return ReadProperty(НоstAssemblyNameProperty); }
        }

        public static readonly PropertyInfo<string> DbNameProperty = RegisterProperty<string>(p => p.DbName);
        /// <summary>
        /// Наименование базы
        /// </summary>
        public string DbName
        {
            get { return ReadProperty(DbNameProperty); }
        }

        #endregion

        /// <summary>
        /// Проверить возможность выполнения команды
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Выполнить команду
        /// </summary>
        public static GetAppServerVersionCommand Execute()
        {
            // CanExecuteCommand returns true, so this SecurityException branch is not reached by
            // the code shown.
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно полномочий для выполнения команды GetAppServerVersionCommand");

            var command = new GetAppServerVersionCommand();

            // The result must be taken from the returned object rather than the one sent in,
            // because the version properties are read from what the portal hands back.
            command = DataPortal.Execute(command);

            return command;
        }
    }
}
