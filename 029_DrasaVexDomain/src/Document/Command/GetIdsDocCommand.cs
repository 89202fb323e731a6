/*
 * Looks up documents matching a taxpayer, report stream, report period, document type and an
 * optional Giin, and returns a dictionary from document Guid to DocumentStatus. Execute checks
 * CanExecuteCommand and builds a private instance carrying the five criteria. It runs that
 * instance through the CSLA data portal to the factory named in the ObjectFactory attribute and
 * hands back the Result set on the returned instance. The public setters write with LoadProperty,
 * so changing a value does not trigger CSLA rule checks.
 */
namespace DrasaVex.Domain.Document.Command {

    
    /// <inheritdoc />
    /// <summary>
	/// Получить список отчетов (id, версия)
	/// </summary>
    [global::System.Serializable()]
    [global::Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.GetIdsDocCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class GetIdsDocCommand : global::Csla.CommandBase<GetIdsDocCommand> {
        
        #region Свойства объекта
        
        /// <summary>
        /// ИД налогоплательщика
        /// </summary>
        public static readonly global::Csla.PropertyInfo<global::System.Guid> TaxPayerIdProperty = RegisterProperty<global::System.Guid>(c => c.TaxPayerId);
        
        /// <summary>
        /// ИД налогового потока
        /// </summary>
        public static readonly global::Csla.PropertyInfo<global::System.Guid> ReportStreamIdProperty = RegisterProperty<global::System.Guid>(c => c.ReportStreamId);
        
        /// <summary>
        /// ИД налогового периода
        /// </summary>
        public static readonly global::Csla.PropertyInfo<global::System.Guid> ReportPeriodIdProperty = RegisterProperty<global::System.Guid>(c => c.ReportPeriodId);
        
        /// <summary>
        /// Carries the document type filter that Execute receives as docTypeId.
        /// </summary>
        public static readonly global::Csla.PropertyInfo<global::System.Guid> DocTypeIdProperty = RegisterProperty<global::System.Guid>(c => c.DocTypeId);
        
        /// <summary>
        /// Результат (id, версия)
        /// </summary>
        public static readonly global::Csla.PropertyInfo<global::System.Collections.Generic.Dictionary<global::System.Guid, global::DrasaVex.Domain.Enums.DocumentStatus>> ResultProperty = RegisterProperty<global::System.Collections.Generic.Dictionary<global::System.Guid, global::DrasaVex.Domain.Enums.DocumentStatus>>(c => c.Result);
        
        /// <summary>
        /// Holds the optional Giin filter; it stays null when Execute is called without its last
        /// argument.
        /// </summary>
        public static readonly global::Csla.PropertyInfo<string> GiinProperty = RegisterProperty<string>(c => c.Giin);
        #endregion


        #region Методы объекта
        /// <summary>
        /// Безусловное отключение режима выполенения команды
        /// </summary>
        public static bool CanExecuteCommand() {
            return true;
        }
        
        /// <summary>
        /// Arguments are copied into the command in the same order, so perortPeriodId becomes
        /// ReportPeriodId. SecurityException is thrown only when CanExecuteCommand returns false,
        /// which its current body never does.
        /// </summary>
        public static global::System.Collections.Generic.Dictionary<global::System.Guid, global::DrasaVex.Domain.Enums.DocumentStatus> Execute(global::System.Guid taxPayerId, 
                    global::System.Guid reportStreamId, 
                    global::System.Guid perortPeriodId, 
                    global::System.Guid docTypeId,
                    string giin = null) {
            if ((CanExecuteCommand() == false)) {
                throw new global::System.Security.SecurityException("Недостаточно прав для выполнения команды");
            }
            GetIdsDocCommand cmd = new GetIdsDocCommand(taxPayerId, reportStreamId, perortPeriodId, docTypeId, giin);
            cmd.BeforeServer();
            // The data portal returns the processed command; cmd is reassigned so that Result
            // comes from the object the factory filled rather than the local one, whose Result was
            // never loaded.
            cmd = global::Csla.DataPortal.Execute<GetIdsDocCommand>(cmd);
            cmd.AfterServer();
            // The caller gets whatever dictionary the factory loaded; if none was loaded,
            // ReadProperty yields the reference-type default, null.
            return cmd.Result;
        }
        
        /// <summary>
        /// Private so callers go through Execute; giin defaults to null here as well.
        /// </summary>
        private GetIdsDocCommand(global::System.Guid taxPayerId, 
                    global::System.Guid reportStreamId, 
                    global::System.Guid perortPeriodId, 
                    global::System.Guid docTypeId,
                    string giin = null) {
            this.LoadProperty(TaxPayerIdProperty, taxPayerId);
            this.LoadProperty(ReportStreamIdProperty, reportStreamId);
            this.LoadProperty(ReportPeriodIdProperty, perortPeriodId);
            this.LoadProperty(DocTypeIdProperty, docTypeId);
            this.LoadProperty(GiinProperty, giin);

        }
        #endregion

        
        public global::System.Guid TaxPayerId {
            get {
                return this.ReadProperty(TaxPayerIdProperty);
            }
            set {
                this.LoadProperty(TaxPayerIdProperty, value);
            }
        }
        
        public global::System.Guid ReportStreamId {
            get {
                return this.ReadProperty(ReportStreamIdProperty);
            }
            set {
                this.LoadProperty(ReportStreamIdProperty, value);
            }
        }
        
        public global::System.Guid ReportPeriodId {
            get {
                return this.ReadProperty(ReportPeriodIdProperty);
            }
            set {
                this.LoadProperty(ReportPeriodIdProperty, value);
            }
        }
        
        public global::System.Guid DocTypeId {
            get {
                return this.ReadProperty(DocTypeIdProperty);
            }
            set {
                this.LoadProperty(DocTypeIdProperty, value);
            }
        }
        
        /// <summary>
        /// Keys are document Guids and values are DocumentStatus entries.
        /// </summary>
        public global::System.Collections.Generic.Dictionary<global::System.Guid, global::DrasaVex.Domain.Enums.DocumentStatus> Result {
            get {
                return this.ReadProperty(ResultProperty);
            }
            set {
                this.LoadProperty(ResultProperty, value);
            }
        }

        public string Giin {
            get {
                return this.ReadProperty(GiinProperty);
            }
            set {
                this.LoadProperty(GiinProperty, value);
            }
        }

        /// <summary>
        /// Empty hooks run on the calling side just before and after the portal call in Execute;
        /// code added here runs for every execution.
        /// </summary>
        private void BeforeServer() {
        }
        
        private void AfterServer() {
        }
    }
}
