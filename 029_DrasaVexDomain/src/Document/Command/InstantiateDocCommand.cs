/*
 * Creates a document on the server from a client-side DocumentEdit, optionally tied to an earlier
 * document, with a flag saying whether to copy that document's data. Execute packs the three
 * values into a command and runs it through the CSLA data portal to the factory named in the
 * ObjectFactory attribute. It returns the Id of the Document found on the returned command.
 */
namespace DrasaVex.Domain.Document.Command {
    
    
    /// <inheritdoc />
    [global::System.Serializable()]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.InstantiateDocCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class InstantiateDocCommand : global::Csla.CommandBase<InstantiateDocCommand> {
        
        /// <summary>
        /// Carries the document both ways: the object passed to Execute goes out, and the one read
        /// back after the portal call supplies the returned Id.
        /// </summary>
        public static global::Csla.PropertyInfo<global::DrasaVex.Domain.Document.Edit.DocumentEdit> DocumentProperty = RegisterProperty<global::DrasaVex.Domain.Document.Edit.DocumentEdit>(c => c.Document);
        
        #region Свойства объекта
        
        /// <summary>
        /// Execute accepts null here and passes it through unchanged.
        /// </summary>
        public static readonly global::Csla.PropertyInfo<System.Nullable<global::System.Guid>> OrigDocIdProperty = RegisterProperty<System.Nullable<global::System.Guid>>(c => c.OrigDocId);
        
        public static readonly global::Csla.PropertyInfo<bool> IsCopyPrevDataProperty = RegisterProperty<bool>(c => c.IsCopyPrevData);
        #endregion

        
        #region Методы объекта
        public static bool CanExecuteCommand() {
            return true;
        }
        
        /// <summary>
        /// Метод вызова команды для выполнения операции
        /// </summary>
        /// <param name="obj">Документ создание которого начинает выполнятся</param>
        /// <param name="origDocId">Идентификатор документа который ввлся первычен для корректировки или добавления додополнительного</param>
        /// <param name="isCopyPrevData">Флаг указывает на необходимость копирования данных первичного отчета в корректирующий</param>
        /// <returns>Идентификатор созданного документа</returns>
        public static global::System.Guid Execute(global::DrasaVex.Domain.Document.Edit.DocumentEdit obj, System.Nullable<global::System.Guid> origDocId, bool isCopyPrevData) {
            if ((CanExecuteCommand() == false)) {
                throw new global::System.Security.SecurityException("Недостаточно полномочий для выполнения команды.");
            }
            InstantiateDocCommand cmd = new InstantiateDocCommand(obj, origDocId, isCopyPrevData);
            cmd.BeforeServer();
            // The reassignment is required because the Id is read from the Document on the command
            // the portal returns, where the factory's result lives. If that Document is null, the
            // next line throws NullReferenceException.
            cmd = global::Csla.DataPortal.Execute<InstantiateDocCommand>(cmd);
            cmd.AfterServer();
            return cmd.Document.Id;
        }
        
        /// <summary>
        /// Private constructor used only by Execute; LoadProperty stores the three arguments
        /// without running rule checks.
        /// </summary>
        private InstantiateDocCommand(global::DrasaVex.Domain.Document.Edit.DocumentEdit obj, System.Nullable<global::System.Guid> origDocId, bool isCopyPrevData) {
            this.LoadProperty(DocumentProperty, obj);
            this.LoadProperty(OrigDocIdProperty, origDocId);
            this.LoadProperty(IsCopyPrevDataProperty, isCopyPrevData);
        }
        #endregion

        
        public global::DrasaVex.Domain.Document.Edit.DocumentEdit Document {
            get {
                return this.ReadProperty(DocumentProperty);
            }
            set {
                this.LoadProperty(DocumentProperty, value);
            }
        }
        
        public System.Nullable<global::System.Guid> OrigDocId {
            get {
                return this.ReadProperty(OrigDocIdProperty);
            }
            set {
                this.LoadProperty(OrigDocIdProperty, value);
            }
        }
        
        public bool IsCopyPrevData {
            get {
                return this.ReadProperty(IsCopyPrevDataProperty);
            }
            set {
                this.LoadProperty(IsCopyPrevDataProperty, value);
            }
        }
        
        /// <summary>
        /// Empty hooks called on the client side around the portal call in Execute; anything added
        /// here runs on every execution.
        /// </summary>
        private void BeforeServer() {
        }
        
        private void AfterServer() {
        }
    }
}
