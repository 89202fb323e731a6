/*
 * Asks the server to activate a warrant for a given receiver type and returns nothing to the
 * caller. Execute builds the command from the warrant id and a WarrantContoraType, then passes it
 * through DataPortal.Execute to the object factory named in the attribute. Unlike the other
 * commands, this one discards the returned instance. As a result, nothing set during execution
 * reaches the caller, who learns of a failure only if the portal throws.
 */
using System;
using System.Security;
using DrasaVex.Domain.Enums;
using Csla;
using Csla.Security;
using Csla.Serialization;
using Csla.Server;

namespace DrasaVex.Domain.Warrant.Command
{
    /// <summary>
    /// Команда. Активировать доверенность
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Warrant.Command.MakeActiveWarrantCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class MakeActiveWarrantCommand : CommandBase<MakeActiveWarrantCommand>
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
        /// Тип получателя контоуры для присоединяемых доверенностей
        /// </summary>
        public static readonly PropertyInfo<WarrantContoraType> ContoraTypeProperty = RegisterProperty<WarrantContoraType>(c => c.ContoraType);
        /// <summary>
        /// Тип получателя контоуры для присоединяемых доверенностей
        /// </summary>
        public WarrantContoraType ContoraType
        {
            get { return ReadProperty(ContoraTypeProperty); }
            // LoadProperty stores the value directly, skipping CSLA rules and authorization.
            set { LoadProperty(ContoraTypeProperty, value); }
        }
        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор.
        /// </summary>
        public MakeActiveWarrantCommand(Guid id, WarrantContoraType cType)
        {
            // Both inputs are loaded directly, because WarrantId has no setter.
            LoadProperty(WarrantIdProperty, id);
            LoadProperty(ContoraTypeProperty, cType);
        }
        #endregion

        #region Правила авторизации
        /// <summary>
        /// Проерка прав доступа к команде
        /// </summary>
        public static bool CanExecuteCommand()
        {
            // Returns true for every call, so Execute never raises the SecurityException.
            return true;
        }

        #endregion

        #region Выполнение команды

        /// <summary>
        /// Выполнение команды
        /// </summary>
        public static void Execute(Guid id, WarrantContoraType cType)
        {
            if (!CanExecuteCommand())
                throw new SecurityException(@"Недостаточно полномочий для выполнения команды MakeActiveWarrantCommand");

            var cmd = new MakeActiveWarrantCommand(id, cType);

            // The returned command is ignored, since this command yields no result.
            DataPortal.Execute(cmd);
        }
        #endregion
    }
}
