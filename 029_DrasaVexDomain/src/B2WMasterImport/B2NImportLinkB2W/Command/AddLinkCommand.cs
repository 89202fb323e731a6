/*
 * Sends a link record to the server factory named by the ObjectFactory attribute. The record is an
 * integer id, a B2WObjectType, an optional Guid and a context string. Execute checks permission,
 * builds the command through the private constructor and runs it through the data portal. It
 * returns nothing, so the caller gets no confirmation beyond the absence of an exception.
 */
namespace DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Command
{
    using System;
    using System.Security;
    using Csla;
    using Csla.Server;
    using Enums;
    using Security;

    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.B2WMasterImport.B2NImportLinkB2W.Command.AddLinkCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class AddLinkCommand : CommandBase<AddLinkCommand>
    {
        #region Свойства и поля

        #region B2WId
        public static readonly PropertyInfo<int> B2WIdProperty =
            RegisterProperty<int>(c => c.B2WId);

        public int B2WId
        {
            get { return ReadProperty(B2WIdProperty); }
            private set { LoadProperty(B2WIdProperty, value); }
        }
        #endregion

        #region ObjectType
        public static readonly PropertyInfo<B2WObjectType> ObjectTypeProperty =
            RegisterProperty<B2WObjectType>(c => c.ObjectType);

        public B2WObjectType ObjectType
        {
            get { return ReadProperty(ObjectTypeProperty); }
            private set { LoadProperty(ObjectTypeProperty, value); }
        }
        #endregion
        
        #region IdB2N
        public static readonly PropertyInfo<Guid?> IdB2NProperty =
            RegisterProperty<Guid?>(c => c.IdB2N);

        /// <summary>
        /// The Guid is nullable, so a link can be sent without a B2N-side identifier.
        /// </summary>
        public Guid? IdB2N
        {
            get { return ReadProperty(IdB2NProperty); }
            private set { LoadProperty(IdB2NProperty, value); }
        }
        #endregion

        #region Context
        public static readonly PropertyInfo<string> ContextProperty =
            RegisterProperty<string>(c => c.Context);

        /// <summary>
        /// Unlike the other inputs, Context has a public setter, but Execute still sets it only
        /// through the constructor.
        /// </summary>
        public string Context
        {
            get { return ReadProperty(ContextProperty); }
            set { LoadProperty(ContextProperty, value); }
        }
        #endregion   

        #endregion

        #region Методы

        #region Execute

        /// <summary>
        /// Execute checks this before building the command; as written it always returns true.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// The inputs are passed on unvalidated, so a null context or a zero id reaches the factory
        /// as it is.
        /// </summary>
        public static void Execute(int b2wId, B2WObjectType objectType, Guid? b2nId ,string context)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно полномочий для выполнения команды");

            var cmd = new AddLinkCommand(b2wId, objectType, b2nId, context);
            // The returned command is stored in cmd but never read, so only an exception from the
            // portal tells the caller that something failed.
            cmd = DataPortal.Execute(cmd);
        }

        #endregion

        #endregion
     
        #region Конструкторы и деструкторы

        /// <summary>
        /// LoadProperty sets each input directly, with no authorization or rule checks.
        /// </summary>
        private AddLinkCommand(int b2wId, B2WObjectType objectType, Guid? b2nId, string context)
        {
            LoadProperty(B2WIdProperty, b2wId);
            LoadProperty(ObjectTypeProperty, objectType);
            LoadProperty(IdB2NProperty, b2nId);
            LoadProperty(ContextProperty, context);
        }

        #endregion
    }
}
