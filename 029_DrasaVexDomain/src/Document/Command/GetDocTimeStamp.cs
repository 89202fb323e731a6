/*
 * Fetches the stored version bytes of one document by its Guid. Execute builds a command holding
 * only the Id and sends it through the CSLA data portal to the factory named in the ObjectFactory
 * attribute. It then returns the DocVersion carried back on the resulting object, with the empty
 * BeforeServer and AfterServer hooks running on the calling side around the portal call.
 */
namespace DrasaVex.Domain.Document.Command {
    
    
    /// <inheritdoc />
    [global::System.Serializable()]
    [global::Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.GetDocTimeStampFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetDocTimeStamp : global::Csla.CommandBase<GetDocTimeStamp> {

        #region Свойства объекта
        
        /// <summary>
        /// Версия документа
        /// </summary>
        public static readonly global::Csla.PropertyInfo<byte[]> DocVersionProperty = RegisterProperty<byte[]>(c => c.DocVersion);
        
        /// <summary>
        /// Идентификатор отчета
        /// </summary>
        public static readonly global::Csla.PropertyInfo<global::System.Guid> IdProperty = RegisterProperty<global::System.Guid>(c => c.Id);
        
        /// <summary>
        /// Версия документа
        /// </summary>
        public byte[] DocVersion {
            get {
                return this.ReadProperty(DocVersionProperty);
            }
        }
        
        /// <summary>
        /// Идентификатор отчета
        /// </summary>
        public global::System.Guid Id {
            get {
                return this.ReadProperty(IdProperty);
            }
        }
        #endregion


        #region Методы объекта
        
        /// <summary>
        /// Private, so instances are created only through Execute; LoadProperty stores the Id
        /// without running CSLA business rules.
        /// </summary>
        private GetDocTimeStamp(global::System.Guid id) {
            this.LoadProperty(IdProperty, id);
        }
        
        /// <summary>
        /// Безусловное отключение режима выполенения команды
        /// </summary>
        public static bool CanExecuteCommand() {
            // Because this returns true, the guard in Execute never reaches its throw.
            return true;
        }
        
        public static byte[] Execute(global::System.Guid Id) {
            if ((CanExecuteCommand() == false)) {
                throw new System.Exception();
            }
            GetDocTimeStamp cmd = new GetDocTimeStamp(Id);
            BeforeServer();
            // The reassignment matters: the portal returns the command as processed by the
            // factory, and only that instance holds DocVersion, so reading it from the original
            // object would not see the server's value.
            cmd = global::Csla.DataPortal.Execute<GetDocTimeStamp>(cmd);
            AfterServer();
            return cmd.DocVersion;
        }
        #endregion


        #region Пользовательский код
        
        private static void AfterServer() {
        }
        
        private static void BeforeServer() {
        }
        #endregion
    }
}
