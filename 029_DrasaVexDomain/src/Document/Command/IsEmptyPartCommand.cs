using System;
using System.Security;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Document.Command
{
    /// <summary>Определяет, есть ли в документе часть по указанному коду </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.IsEmptyPartCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class IsEmptyPartCommand : CommandBase<IsEmptyPartCommand>
    {
        /// <summary>Возвращает true если часть есть</summary>
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);

        /// <summary>Возвращает true если часть есть</summary>
        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            // The setter is public so the server factory can store the answer on the command it
            // returns.
            set { LoadProperty(ResultProperty, value); }
        }
        
        /// <summary>Идентификатор проверяемого документа</summary>
        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);

        /// <summary>Идентификатор проверяемого документа</summary>
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }
        
        /// <summary>Код части, наличие которой необходимо проверить</summary>
        public static readonly PropertyInfo<string> PartCodeProperty = RegisterProperty<string>(c => c.PartCode);
        
        /// <summary>Код части, наличие которой необходимо проверить</summary>
        public string PartCode
        {
            get { return ReadProperty(PartCodeProperty); }
            private set { LoadProperty(PartCodeProperty, value); }
        }
        
        /// <summary>Определяет возможность выполнения команды</summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>Выполняет проверку наличия части в указанном документе</summary>
        /// <param name="documentId">Идентификатор документа</param>
        /// <param name="partCode">Код части</param>
        public static bool Execute(Guid documentId, string partCode = null)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            
            // The constructor is private, so Execute is the only way to build and run this
            // command.
            var result = new IsEmptyPartCommand(documentId, partCode);
            
            result.BeforeServer();
            
            // DataPortal.Execute returns a separate instance from the server, so Result must be
            // read from the returned object, not from the one that was sent.
            result = DataPortal.Execute<IsEmptyPartCommand>(result);
            
            result.AfterServer();
            
            return result.Result;
        }

        
        private IsEmptyPartCommand(Guid documentId, string partCode)
        {
            LoadProperty(DocumentIdProperty, documentId);
            // partCode defaults to null in Execute and is passed on unchanged, so the server
            // factory receives null when no code is given.
            LoadProperty(PartCodeProperty, partCode);
        }

        
        private void BeforeServer()
        { }
        
        private void AfterServer()
        { }
    }
}
