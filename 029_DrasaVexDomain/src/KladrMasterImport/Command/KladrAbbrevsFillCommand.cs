using System;
using System.Security.Principal;
using Csla;
using DrasaVex.Domain.KladrMasterImport.Info;

namespace DrasaVex.Domain.KladrMasterImport.Command
{
    /// <summary>
    /// Команда заполнения таблицы КЛАДР СОКРАЩЕНИЙ
    /// </summary> 
    [Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.KladrMasterImport.Command.KladrAbbrevsFillCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class KladrAbbrevsFillCommand : CommandBase<KladrAbbrevsFillCommand>
    {
        #region Свойства, объекты и примитивные переменные
        
        #region Сокращения КЛАДРа
        /// <summary>
        /// Сокращения КЛАДРа
        /// </summary>
        public static readonly PropertyInfo<KladrAbbrevsList> AbbrevsListProperty =
            RegisterProperty<KladrAbbrevsList>(c => c.AbbrevsList);
        /// <summary>
        /// Сокращения КЛАДРа
        /// </summary>
        public KladrAbbrevsList AbbrevsList
        {
            // Read-only from outside; the list is fixed by the constructor and carried to the
            // server with the command.
            get { return ReadProperty(AbbrevsListProperty); }
        } 
        #endregion
        
        #endregion

        #region Конструктор и Инициализация

        /// <summary>
        /// Создать новый объект
        /// </summary>
        public KladrAbbrevsFillCommand(KladrAbbrevsList list)
        {
            // Stored as given: a null list is not rejected here and reaches the server factory as
            // null.
            LoadProperty(AbbrevsListProperty, list);
        }

        #endregion

        #region Can-методы

        /// <summary>
        /// Возвращает истину, если текущий пользователь имеет право на выполнение команды KladrAbbrevsFillCommand.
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
        /// Выполнить команду KladrAbbrevsFillCommand
        /// </summary> 
        public static void Execute( KladrAbbrevsList list)
        {
            // CanExecuteCommand always returns true, so this check never throws as written.
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно полномочий для выполнения команды KladrAbbrevsFillCommand");
            var cmd = new KladrAbbrevsFillCommand(list);
            // The returned command is discarded, since this command carries no result back.
            DataPortal.Execute(cmd);
        }

        #endregion
    }
}
