/*
 * Sends a block of linear rows for one document and part number to the server through the CSLA
 * data portal, and returns the server's boolean Result. The rows arrive either as a list of
 * B2BGLinearStruct or already as an OiDataTable. Both Execute overloads send them in OiLinearRows:
 * the list overload converts them with ConvertUtils and then empties LinearRows. The processing
 * itself happens in the factory class named by the ObjectFactory attribute.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Domain.BigData.Utils;
using DrasaVex.Domain.Security;

namespace DrasaVex.Domain.BigData.Command
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.ImportListBigDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class ImportListBigDataCommand : CommandBase<ImportListBigDataCommand>
    {
        #region Свойства

        /// <summary>
        /// Outcome flag that both Execute overloads read from the returned command; it reads false
        /// whenever nothing sets it.
        /// </summary>
        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public static readonly PropertyInfo<string> PartNoProperty = RegisterProperty<string>(p => p.PartNo);
        public static readonly PropertyInfo<List<B2BGLinearStruct>> LinearRowsProperty = RegisterProperty<List<B2BGLinearStruct>>(p => p.LinearRows);
        public static readonly PropertyInfo<OiDataTable> OiLinearRowsProperty = RegisterProperty<OiDataTable>(p => p.OiLinearRows);

        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
            private set { LoadProperty(DocIdProperty, value); }
        }

        public string PartNo
        {
            get { return ReadProperty(PartNoProperty); }
            set { LoadProperty(PartNoProperty, value); }
        }

        public List<B2BGLinearStruct> LinearRows
        {
            get { return ReadProperty(LinearRowsProperty); }
            set { LoadProperty(LinearRowsProperty, value); }
        }

        public OiDataTable OiLinearRows
        {
            get { return ReadProperty(OiLinearRowsProperty); }
            set { LoadProperty(OiLinearRowsProperty, value); }
        }

        #endregion

        #region Методы

        public static bool CanExecuteCommand()
        {
            // Returns true for every caller, so neither overload throws the SecurityException as
            // written.
            return true;
        }
       
        /// <summary>Выполнить команду</summary>
        public static bool Execute(Guid docId, string partNo, List<B2BGLinearStruct> linearRows)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            var cmd = new ImportListBigDataCommand(docId,partNo,linearRows);
            // The table is built from the linearRows argument first; LinearRows is then emptied,
            // so the command holds the rows only as the table, the same form the OiDataTable
            // overload sends.
            cmd.OiLinearRows = ConvertUtils.LinearStructToOiDataTable(linearRows);
            cmd.LinearRows.Clear();
            cmd.BeforeServer();
            // Result is read from the object the portal returns, so this reassignment is what lets
            // the return value reflect the server's work.
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd.Result;
        }

        /// <summary>Выполнить команду</summary>
        public static bool Execute(Guid docId, string partNo, OiDataTable linearRows)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            // Here the table is passed straight through, and LinearRows is never loaded, so only
            // OiLinearRows carries data.
            var cmd = new ImportListBigDataCommand(docId, partNo, linearRows);
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            return cmd.Result;
        }

        /// <summary>
        /// Used only by the list overload of Execute; a null list argument would make that
        /// overload's cmd.LinearRows.Clear() call throw.
        /// </summary>
        private ImportListBigDataCommand(Guid docId, string partNo, List<B2BGLinearStruct> linearRows)
        {
            LoadProperty(DocIdProperty, docId);
            LoadProperty(PartNoProperty, partNo);
            LoadProperty(LinearRowsProperty, linearRows);
        }

        private ImportListBigDataCommand(Guid docId, string partNo, OiDataTable listRows)
        {
            LoadProperty(DocIdProperty, docId);
            LoadProperty(PartNoProperty, partNo);
            LoadProperty(OiLinearRowsProperty, listRows);
        }

        private void BeforeServer()
        {
            
        }

        private void AfterServer()
        {
           
        }
        #endregion
    }
}
