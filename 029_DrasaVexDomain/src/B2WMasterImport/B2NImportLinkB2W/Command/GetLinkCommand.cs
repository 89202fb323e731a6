using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command
{
    /// <summary>
    /// Finds the internal id linked to an external record by its id, type and context. The server
    /// factory named below fills IdB2N on the returned instance.
    /// </summary>
    [Serializable]
    [ObjectFactory(@"DrasaVex.Server.Factory.Main.SqlServer.B2WMasterImport.B2NImportLinkB2W.Command.GetLinkCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetLinkCommand : CommandBase<GetLinkCommand>
    {
        #region Свойства
        
        public static readonly PropertyInfo<int> B2WIdProperty = RegisterProperty<int>(c => c.B2WId);

        /// <summary>
        /// Код объекта в В2W
        /// </summary>
        public int B2WId
        {
            get { return ReadProperty(B2WIdProperty); }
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
            set { LoadProperty(IdB2NProperty, value); }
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

        /// <summary>
        /// Признак, требуется ли получить объект, который был объединен с найденным
        /// </summary>
        public static readonly PropertyInfo<bool> IsMergeProperty = RegisterProperty<bool>(c => c.IsMerge);

        /// <summary>
        /// Признак, требуется ли получить объект, который был объединен с найденным
        /// </summary>
        public bool IsMerge
        {
            get { return ReadProperty(IsMergeProperty); }
            set { LoadProperty(IsMergeProperty, value); }
        }
        #endregion
        #region Авторизация

        /// <summary>
        /// Может ли пользователь выполнить эту команду
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }
        #endregion
        #region Фабричные методы

        /// <summary>
        /// Returns null when the factory sets no IdB2N, so callers must treat null as "no link".
        /// isMerge defaults to false, which asks for the directly linked object.
        /// </summary>
        public static Guid? Execute(int b2wId, B2WObjectType objectType, string context, bool isMerge = false)
        {
            if (!CanExecuteCommand())
                throw new SecurityException(@"Недостаточно полномочий для выполнения команды");

            var findLinkCommand = new GetLinkCommand(b2wId, objectType, context, isMerge);
            
            // IdB2N is read from the instance the data portal returns, because the original local
            // object is never updated.
            findLinkCommand = DataPortal.Execute(findLinkCommand);

            return findLinkCommand.IdB2N;
        }
        /// <summary>
        /// IdB2N is not set here because it is the output of the command. Its setter is public,
        /// unlike those of the inputs.
        /// </summary>
        private GetLinkCommand(int b2wId, B2WObjectType objectType, string context, bool isMerge)
        {
            LoadProperty(B2WIdProperty, b2wId);
            LoadProperty(ObjectTypeProperty, objectType);
            LoadProperty(ContextProperty, context);
            LoadProperty(IsMergeProperty, isMerge);
        }
        #endregion
    }
}
