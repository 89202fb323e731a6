using System;
using System.Security.Principal;
using Csla;
using DrasaVex.Domain.KladrMasterImport.Info;

namespace DrasaVex.Domain.KladrMasterImport.Command
{
    /// <summary>
    /// Команда заполнения таблицы КЛАДР ОБЪЕКТЫ
    /// </summary> 
    [Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.KladrMasterImport.Command.KladrObjectsFillCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class KladrObjectsFillCommand : CommandBase<KladrObjectsFillCommand>
    {
        #region Свойства, объекты и примитивные переменные
        
        #region Объекты КЛАДРа
        /// <summary>
        /// Объекты КЛАДРа
        /// </summary>
        public static readonly PropertyInfo<KladrObjectsList> ObjectsListProperty =
            RegisterProperty<KladrObjectsList>(c => c.ObjectsList);
        /// <summary>
        /// Объекты КЛАДРа
        /// </summary>
        public KladrObjectsList ObjectsList
        {
            // Read-only from outside; the list is fixed by the constructor and carried to the
            // server with the command.
            get { return ReadProperty(ObjectsListProperty); }
        } 
        #endregion
        
        #endregion

        #region Конструктор и Инициализация

        /// <summary>
        /// Создать новый объект
        /// </summary>
        public KladrObjectsFillCommand(KladrObjectsList list)
        {
            // Stored as given: a null list is not rejected here and reaches the server factory as
            // null.
            LoadProperty(ObjectsListProperty, list);
        }

        #endregion

        #region Can-методы

        /// <summary>
        /// Возвращает истину, если текущий пользователь имеет право на выполнение команды KladrObjectsFillCommand.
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
        /// Выполнить команду KladrObjectsFillCommand
        /// </summary> 
        public static void Execute(KladrObjectsList list)
        {
            // CanExecuteCommand always returns true, so this check never throws as written.
            if (!CanExecuteCommand())
                throw new System.Security.SecurityException("Недостаточно полномочий для выполнения команды KladrObjectsFillCommand");
            var cmd = new KladrObjectsFillCommand(list);
            // The returned command is discarded, since this command carries no result back.
            DataPortal.Execute(cmd);
        }

        #endregion
    }
}
