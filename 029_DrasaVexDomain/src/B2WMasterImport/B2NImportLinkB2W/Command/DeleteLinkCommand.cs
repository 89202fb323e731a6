/*
 * Carries a B2W integer code, a B2W object type, an optional B2N Guid and a context string to the
 * server side through the CSLA data portal, as a command whose work is done by the factory type
 * named in its ObjectFactory attribute. The static Execute method checks the permission hook,
 * builds the command through the private constructor, which loads all four values, and passes it
 * to DataPortal.Execute. Nothing is handed back to the caller.
 */
using System;
using System.Data.SqlClient;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command
{
    [Serializable]
    [ObjectFactory(@"DrasaVex.Server.Factory.Main.SqlServer.B2WMasterImport.B2NImportLinkB2W.Command.DeleteLinkCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DeleteLinkCommand : CommandBase<DeleteLinkCommand>
    {
        #region Свойства

        /// <summary>
        /// Registering through RegisterProperty lets ReadProperty and LoadProperty keep the value
        /// in CSLA's managed field manager, which serializes it with the command when it crosses
        /// the data portal.
        /// </summary>
        public static readonly PropertyInfo<int> B2WIdProperty = RegisterProperty<int>(c => c.B2WId);

        /// <summary>
        /// Код объекта в В2W
        /// </summary>
        public int B2WId
        {
            get { return ReadProperty(B2WIdProperty); }
            // Private setter, so outside code cannot change the code after construction; values
            // arrive only through the constructor.
            private set { LoadProperty(B2WIdProperty, value); }
        }

        /// <summary>
        /// Тип объекта в В2W
        /// </summary>
        public static readonly PropertyInfo<B2WObjectType> ObjectTypeProperty = RegisterProperty<B2WObjectType>(c => c.ObjectType);

        /// <summary>
        /// Тип объекта в В2W
        /// </summary>
        public B2WObjectType ObjectType
        {
            get { return ReadProperty(ObjectTypeProperty); }
            private set { LoadProperty(ObjectTypeProperty, value); }
        }

        /// <summary>
        /// Уникальный код
        /// </summary>
        public static readonly PropertyInfo<Guid?> IdB2NProperty = RegisterProperty<Guid?>(c => c.IdB2N);

        /// <summary>
        /// Уникальный код
        /// </summary>
        public Guid? IdB2N
        {
            get { return ReadProperty(IdB2NProperty); }
            // Nullable, so a caller may pass no B2N identifier; a null argument is stored as is.
            private set { LoadProperty(IdB2NProperty, value); }
        }

        /// <summary>
        /// Идентификатор контекста в В2NNavigation
        /// </summary>
        public static readonly PropertyInfo<string> ContextProperty = RegisterProperty<string>(c => c.Context);

        /// <summary>
        /// Идентификатор контекста в В2NNavigation
        /// </summary>
        public string Context
        {
            get { return ReadProperty(ContextProperty); }
            set { LoadProperty(ContextProperty, value); }
        }
        #endregion
        #region Авторизация

        /// <summary>
        /// Может ли пользователь выполнить эту команду
        /// </summary>
        public static bool CanExecuteCommand()
        {
            // Returns true unconditionally, so the SecurityException branch in Execute is not
            // reached.
            return true;
        }
        #endregion
        #region Фабричные методы

        public static void Execute(int b2wId, B2WObjectType objectType, Guid? b2nId, string context)
        {
            if (!CanExecuteCommand())
                throw new SecurityException(@"Недостаточно полномочий для выполнения команды");

            var deleteLinkCommand = new DeleteLinkCommand(b2wId, objectType, b2nId, context);
            
            deleteLinkCommand = DataPortal.Execute(deleteLinkCommand);
        }
        private DeleteLinkCommand(int b2wId, B2WObjectType objectType, Guid? b2nId, string context)
        {
            // LoadProperty writes the field directly without running authorization or business
            // rules, so building the command triggers no validation.
            LoadProperty(B2WIdProperty, b2wId);
            LoadProperty(ObjectTypeProperty, objectType);
            LoadProperty(IdB2NProperty, b2nId);
            LoadProperty(ContextProperty, context);
        }
        #endregion
    }
}
