/*
 * Runs a RowCellBigDataCriteria on the server through the CSLA data portal and the factory named
 * in the ObjectFactory attribute. It returns a boolean Result, and may also return a row id and a
 * cell id. Execute passes those ids back through ref parameters, overwriting each one only when
 * the returned command carries a value for it.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using DrasaVex.Domain.BigData.Criteria;
using DrasaVex.Domain.Security;

namespace DrasaVex.Domain.BigData.Command
{
	[Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.BigData.Command.RowCellBigDataCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	public class RowCellBigDataCommand : CommandBase<RowCellBigDataCommand>
	{
        #region Свойства

        public static readonly PropertyInfo<bool> ResultProperty = RegisterProperty<bool>(p => p.Result);
        public static readonly PropertyInfo<RowCellBigDataCriteria> CriteriaProperty = RegisterProperty<RowCellBigDataCriteria>(c => c.Criteria);
        /// <summary>
        /// Nullable so that null can mean no id came back; Execute relies on this to leave the
        /// caller's variable untouched.
        /// </summary>
        public static readonly PropertyInfo<Int32?> RowIDProperty = RegisterProperty<Int32?>(p => p.RowID);
        public static readonly PropertyInfo<Int64?> CellIDProperty = RegisterProperty<Int64?>(p => p.CellID);

        public bool Result
        {
            get { return ReadProperty(ResultProperty); }
            set { LoadProperty(ResultProperty, value); }
        }

        public RowCellBigDataCriteria Criteria
        {
            get { return ReadProperty(CriteriaProperty); }
            private set { LoadProperty(CriteriaProperty, value); }
        }

        public Int32? RowID
        {
            get { return ReadProperty(RowIDProperty); }
            set { LoadProperty(RowIDProperty, value); }
        }

        public Int64? CellID
        {
            get { return ReadProperty(CellIDProperty); }
            set { LoadProperty(CellIDProperty, value); }
        }

        #endregion

        #region Методы

        public static bool CanExecuteCommand()
        {
            return true;
        }

	    /// <summary>Выполнить команду</summary>
	    public static bool Execute(RowCellBigDataCriteria criteria, ref Int32? rowId, ref Int64? cellId)
	    {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");
            // Only the criteria go to the server; the incoming rowId and cellId are not placed on
            // the command.
            var cmd = new RowCellBigDataCommand(criteria);
            cmd.BeforeServer();
            cmd = DataPortal.Execute(cmd);
            cmd.AfterServer();
            // Example: the caller passes rowId = 5 and cellId = null; if the returned command has
            // RowID null and CellID 42, rowId stays 5 and cellId becomes 42.
            if (cmd.RowID != null) rowId = cmd.RowID;
            if (cmd.CellID != null) cellId = cmd.CellID;
            return cmd.Result;
	    }

        private RowCellBigDataCommand(RowCellBigDataCriteria criteria)
        {
            LoadProperty(CriteriaProperty, criteria);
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
