/*
 * Asks the server whether the warrant with a given Guid is in use and returns the answer as a
 * bool. Execute wraps the id in a command, sends it through DataPortal.Execute to the factory
 * named in the attribute, and returns Result from the instance the portal hands back. Result has
 * no setter and is never loaded here, so it stays false unless set during execution.
 */
using System;
using System.Security;

using Csla;
using Csla.Security;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.Warrant.Command
{
    /// <summary>
    /// Команда. Проверить доверенность на использование (действия по ней)
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Command.IsUsedWarrantCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsUsedWarrantCommand : CommandBase<IsUsedWarrantCommand>
    {

        #region Свойства

        /// <summary>
        /// Идентификатор доверенности
        /// </summary>
        public static readonly PropertyInfo<Guid> WarrantIdProperty = RegisterProperty<Guid>(c => c.WarrantId);
        /// <summary>
        /// Идентификатор доверенности
        /// </summary>
        public Guid WarrantId
        {
            get { return ReadProperty(WarrantIdProperty); }
        }

        /// <summary>
        /// Результат выполнения
        /// </summary>
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(c => c.Result);
        /// <summary>
        /// Результат выполнения
        /// </summary>
        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
        }

        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор.
        /// </summary>
        public IsUsedWarrantCommand(Guid id)
        {
            // Only the warrant id is loaded, so Result starts at its default of false.
            LoadProperty(WarrantIdProperty, id);
        }
        #endregion

        #region Правила авторизации
        /// <summary>
        /// Проерка прав доступа к команде
        /// </summary>
        public static bool CanExecuteCommand()
        {
            // Returns true for every call, so the check in Execute never throws.
            return true;
        }

        #endregion

        #region Выполнение команды

        /// <summary>
        /// Выполнение команды
        /// </summary>
        public static bool Execute(Guid id)
        {
            if (!CanExecuteCommand())
                throw new SecurityException(@"Недостаточно полномочий для выполнения команды IsUsedWarrantCommand");

            var cmd = new IsUsedWarrantCommand(id);

            // The result is read from the reassigned instance, because the portal may return a
            // different object than the one sent.
            cmd = DataPortal.Execute(cmd);
            return cmd.Result;
        }
        #endregion
    }
}
