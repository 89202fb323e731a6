using System;
using System.Security.Principal;
using Csla;
using DrasaVex.Domain.KladrMasterImport.Info;

namespace DrasaVex.Domain.KladrMasterImport.Command
{
    /// <summary>
    /// Содержит ли таблицы? Команда
    /// </summary> 
    [Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.KladrMasterImport.Command.KladrContainCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class KladrContainCommand : CommandBase<KladrContainCommand>
    {
        #region Свойства, объекты и примитивные переменные
        
        #region Результат
        /// <summary>
        /// Результат
        /// </summary>
        public static readonly PropertyInfo<bool> ResultProperty =
            RegisterProperty<bool>(c => c.Result);
        /// <summary>
        /// Результат
        /// </summary>
        public bool Result
        {
            // Filled on the server; stays false on the instance the caller built until the
            // returned copy replaces it.
            get { return ReadProperty(ResultProperty); }
        } 
        #endregion
        
        #endregion

        #region Конструктор и Инициализация

        /// <summary>
        /// Создать новый объект
        /// </summary>
        public KladrContainCommand()
        {
        }
        #endregion

        #region Can-методы

        /// <summary>
        /// Возвращает истину, если текущий пользователь имеет право на выполнение команды KladrContainCommand.
        /// <remarks>
        /// Выполняется вне зависимости от доступных БД, серверов и т.п.
        /// </remarks>
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        #endregion

        #region Методы

        /// <summary>
        /// Выполнить команду KladrContainCommand
        /// </summary> 
        public static bool Execute()
        {
            // CanExecuteCommand always returns true, so this check never throws as written.
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно полномочий для выполнения команды KladrContainCommand");
            var cmd = new KladrContainCommand();
            // Reassigned because the result is on the instance sent back, not on the one passed
            // in.
            cmd = DataPortal.Execute(cmd);
            return cmd.Result;
        }

        #endregion
    }
}
