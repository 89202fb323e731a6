using System;
using System.Security.Principal;
using Csla;
using DrasaVex.Domain.KladrMasterImport.Info;

namespace DrasaVex.Domain.KladrMasterImport.Command
{
    /// <summary>
    /// Команда очистки КЛАДР таблиц
    /// </summary> 
    [Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.KladrMasterImport.Command.KladrClearTablesCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class KladrClearTablesCommand : CommandBase<KladrClearTablesCommand>
    {
        #region Свойства, объекты и примитивные переменные
        
        #region Результат
        /// <summary>
        /// Результат. Если тру, то таблицы освобождены.
        /// </summary>
        public static readonly PropertyInfo<bool> ResultProperty =
            RegisterProperty<bool>(c => c.Result);
        /// <summary>
        /// Результат. Если тру, то таблицы освобождены.
        /// </summary>
        public bool Result
        {
            // Only set on the server by the factory; on the client it is read from the command
            // returned by the data portal.
            get { return ReadProperty(ResultProperty); }
        } 
        #endregion
        

        #endregion

        #region Конструктор и Инициализация

        /// <summary>
        /// Создать новый объект
        /// </summary>
        public KladrClearTablesCommand()
        {
        }

        #endregion

        #region Can-методы

        /// <summary>
        /// Возвращает истину, если текущий пользователь имеет право на выполнение команды KladrClearTablesCommand.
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
        /// Выполнить команду KladrClearTablesCommand
        /// </summary> 
        public static bool Execute()
        {
            // CanExecuteCommand always returns true, so this check never throws as written.
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно полномочий для выполнения команды KladrClearTablesCommand");
            var cmd = new KladrClearTablesCommand();
            // The data portal returns a new instance after the server round trip; the reassignment
            // is needed, or Result would stay false.
            cmd = DataPortal.Execute(cmd);
            return cmd.Result;
        }

        #endregion
    }
}
