/*
 * Asks the server for the next correction number for a given source document. Execute wraps the
 * Guid in a command, passes it through the CSLA data portal to the factory named in the
 * ObjectFactory attribute, and returns the integer Result that comes back. OrigDocId is nullable,
 * but Execute always fills it from a non-nullable Guid.
 */
namespace DrasaVex.Domain.Document.Command {
    
    
    /// <inheritdoc />
    /// <summary>
	/// Получить новый номер корректировки для указанного документа/корректировки
	/// </summary>
    [global::System.Serializable()]
    [global::Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.GetInstanceNoCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetInstanceNoCommand : global::Csla.CommandBase<GetInstanceNoCommand> {
        
        #region Свойства объекта
        
        /// <summary>
        /// Ид исходного документа (документ, для которого вводится корректировка)
        /// </summary>
        public static readonly global::Csla.PropertyInfo<System.Nullable<global::System.Guid>> OrigDocIdProperty = RegisterProperty<System.Nullable<global::System.Guid>>(c => c.OrigDocId);
        
        /// <summary>
        /// Номер корректировки (для нового - 1, исходя из ограничения на показатели, верхняя граница 32767)
        /// </summary>
        public static readonly global::Csla.PropertyInfo<int> ResultProperty = RegisterProperty<int>(c => c.Result);
        #endregion

        
        #region Методы объекта
        
        /// <summary>
        /// Безусловное отключение режима выполенения команды
        /// </summary>
        public static bool CanExecuteCommand() {
            return true;
        }
        
        public static int Execute(global::System.Guid origDocId) {
            if ((CanExecuteCommand() == false)) {
                throw new global::System.Security.SecurityException("Недостаточно полномочий для выполнения команды.");
            }
            GetInstanceNoCommand cmd = new GetInstanceNoCommand(origDocId);
            cmd.BeforeServer();
            // cmd is replaced by the returned object because only that one carries the Result set
            // by the factory; the local instance still holds 0.
            cmd = global::Csla.DataPortal.Execute<GetInstanceNoCommand>(cmd);
            cmd.AfterServer();
            return cmd.Result;
        }
        
        /// <summary>
        /// Private constructor reached only through Execute; the non-null documentId is stored into
        /// the nullable OrigDocId.
        /// </summary>
        private GetInstanceNoCommand(global::System.Guid documentId) {
            this.LoadProperty(OrigDocIdProperty, documentId);
        }
        #endregion

        
        public System.Nullable<global::System.Guid> OrigDocId {
            get {
                return this.ReadProperty(OrigDocIdProperty);
            }
            set {
                this.LoadProperty(OrigDocIdProperty, value);
            }
        }
        
        /// <summary>
        /// An int, so if the factory never loads it the caller receives 0 rather than an error.
        /// </summary>
        public int Result {
            get {
                return this.ReadProperty(ResultProperty);
            }
            set {
                this.LoadProperty(ResultProperty, value);
            }
        }

        private void BeforeServer() {
        }
        
        private void AfterServer() {
        }
    }
}
