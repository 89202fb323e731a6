/*
 * Sends cell values for a dynamic sheet of a document to the server in batches. Each key of
 * listValues carries an eight-digit column number at positions 12 to 19. Execute finds the
 * smallest and largest of these, slices the dictionary into ranges of oneQuerySize columns, and
 * sends one command per range through the CSLA data portal. Each command carries the same
 * document, part code, row codes and addSheet flag.
 */
namespace DrasaVex.Domain.Document.Command {
    using System;
    using System.Linq;
    using System.Collections.Generic;
    
    
    /// <inheritdoc />
    [global::System.Serializable()]
    [global::Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.ImportDynamicSheetCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ImportDynamicSheetCommand : global::Csla.CommandBase<ImportDynamicSheetCommand> {
        
        /// <summary>
        /// This is the width of the column range sent per data portal call, not a count of entries:
        /// one range can hold many values for each column.
        /// </summary>
        private const int oneQuerySize = 1000;

        #region Свойства объекта
        
        public static readonly global::Csla.PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);
        
        public static readonly global::Csla.PropertyInfo<global::System.Guid> DocumentIdProperty = RegisterProperty<global::System.Guid>(c => c.DocumentId);
        
        public static readonly global::Csla.PropertyInfo<bool> addSheetProperty = RegisterProperty<bool>(c => c.addSheet);
        
        public static readonly global::Csla.PropertyInfo<string> PartCodeProperty = RegisterProperty<string>(c => c.PartCode);
        
        public static readonly global::Csla.PropertyInfo<global::System.Collections.Generic.Dictionary<string, string>> ListValuesProperty = RegisterProperty<global::System.Collections.Generic.Dictionary<string, string>>(c => c.ListValues);
        
        public static readonly global::Csla.PropertyInfo<global::System.Collections.Generic.List<string>> RowDynamicCodeProperty = RegisterProperty<global::System.Collections.Generic.List<string>>(c => c.RowDynamicCode);
        #endregion

        
        #region Методы объекта
        public static bool CanExecuteCommand() {
            return true;
        }
        
        public static bool Execute(global::System.Guid documentId, string partCode, global::System.Collections.Generic.List<string> rowDynamicCode, global::System.Collections.Generic.Dictionary<string, string> listValues, bool addSheet) {
            if (CanExecuteCommand() == false) {
                throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");
            }
            // An empty dictionary returns true without any server call; a null one makes Any throw
            // ArgumentNullException.
            if (listValues.Any() == false) {
                return true;
            }
            // Every key must be at least 20 characters long with digits at offset 12. Otherwise
            // Substring throws ArgumentOutOfRangeException or Convert.ToInt32 throws
            // FormatException before anything is sent. Keys are parsed again for the maximum and
            // for each batch filter.
            var minCol = listValues.Select(l => l.Key.Substring(12, 8)).Select(m => Convert.ToInt32(m)).Min();
            var maxCol = listValues.Select(l => l.Key.Substring(12, 8)).Select(m => Convert.ToInt32(m)).Max();
            var beg = minCol;
            // Example: minCol 5 and maxCol 2300 give the ranges 5–1004, 1005–2004 and 2005–3004.
            // After that beg becomes 3005 and the loop ends, making three calls.
            var end = oneQuerySize + minCol - 1;
            // The do-while guarantees at least one call, and a range with no matching columns
            // still sends a command with an empty dictionary.
            do {
                var listVal = listValues.Where(r => Convert.ToInt32(r.Key.Substring(12, 8)) >= beg && Convert.ToInt32(r.Key.Substring(12, 8)) <= end).ToDictionary(d => d.Key, d=>d.Value); 
                var cmd = new ImportDynamicSheetCommand(documentId, partCode, rowDynamicCode, listVal, addSheet);
                cmd.BeforeServer();
                // The returned command is kept in cmd but its Result is never read. The final true
                // only means every batch finished without an exception. An exception in a later
                // batch leaves the earlier batches already sent.
                cmd = global::Csla.DataPortal.Execute<ImportDynamicSheetCommand>(cmd);
                cmd.AfterServer();
                beg = end + 1;
                end = end + oneQuerySize;
            } while (beg <= maxCol);
            return true;

        }
        
        /// <summary>
        /// Private; each batch instance gets its own filtered dictionary, while the same
        /// rowDynamicCode argument is passed to every batch.
        /// </summary>
        private ImportDynamicSheetCommand(global::System.Guid documentId, string partCode, global::System.Collections.Generic.List<string> rowDynamicCode, global::System.Collections.Generic.Dictionary<string, string> listValues, bool addSheet) {
            this.LoadProperty(DocumentIdProperty, documentId);
            this.LoadProperty(PartCodeProperty, partCode);
            this.LoadProperty(ListValuesProperty, listValues);
            this.LoadProperty(RowDynamicCodeProperty, rowDynamicCode);
            this.LoadProperty(addSheetProperty, addSheet);
        }
        #endregion

        
        public bool Result {
            get {
                return this.ReadProperty(ResultProperty);
            }
            set {
                this.LoadProperty(ResultProperty, value);
            }
        }

        public global::System.Guid DocumentId {
            get {
                return this.ReadProperty(DocumentIdProperty);
            }
            private set {
                this.LoadProperty(DocumentIdProperty, value);
            }
        }
        
        public bool addSheet {
            get {
                return this.ReadProperty(addSheetProperty);
            }
            private set {
                this.LoadProperty(addSheetProperty, value);
            }
        }
        
        public string PartCode {
            get {
                return this.ReadProperty(PartCodeProperty);
            }
            private set {
                this.LoadProperty(PartCodeProperty, value);
            }
        }
        
        public global::System.Collections.Generic.Dictionary<string, string> ListValues {
            get {
                return this.ReadProperty(ListValuesProperty);
            }
            private set {
                this.LoadProperty(ListValuesProperty, value);
            }
        }
        
        public global::System.Collections.Generic.List<string> RowDynamicCode {
            get {
                return this.ReadProperty(RowDynamicCodeProperty);
            }
            private set {
                this.LoadProperty(RowDynamicCodeProperty, value);
            }
        }
        
        private void BeforeServer() {
        }
        
        private void AfterServer() {
        }
    }
}
