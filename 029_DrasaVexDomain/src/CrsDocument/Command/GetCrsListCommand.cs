/*
 * Fetches a range of a document's rows from the server as an OiDataTable. Execute packs the
 * document id and the start and end row numbers into a command. It runs the command through the
 * CSLA data portal so the factory named in the ObjectFactory attribute can fill Srows, then
 * returns that table from the command the portal sends back. The three inputs have no setters and
 * are set only in the private constructor. Srows is the only property that can be written from
 * outside.
 */
using System;
using System.Data;
using Csla;
using DrasaVex.CoreLib.Data;

namespace DrasaVex.Domain.CrsDocument.Command
{
	/// <summary>
	/// Класс команды получения строк документа
	/// </summary>
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.GetCrsListCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	[Serializable()]
	public class GetCrsListCommand : CommandBase<GetCrsListCommand>
	{

		#region Methods


		#region CanExecuteCommand

		/// <summary>
		/// Проверка возможности выполнения команды
		/// </summary>
		/// <returns></returns>
		public static new bool CanExecuteCommand()
		{
			return true;
		}

		#endregion

		#region Execute

		/// <summary>
		/// Выполнение команды
		/// </summary>
		public static OiDataTable Execute(Guid documentId, int startId, int begId)
		{
			if (!CanExecuteCommand())
				throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

			// The third argument, named begId here, is stored as EndId. Callers therefore pass the
			// last row number of the range in that position.
			var cmd = new GetCrsListCommand(documentId, startId, begId);
			cmd.BeforeServer();
			// Srows must be read from the command the portal returns, which is why the call's
			// result replaces cmd.
			cmd = DataPortal.Execute(cmd);
			cmd.AfterServer();
			return cmd.Srows;
		}
		#endregion

        #endregion

		#region Properties

        #region DocumentId
		/// <summary>
		/// Id Документа
		/// </summary>
		public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
		/// <summary>
		/// Id Документа
		/// </summary>
		public Guid DocumentId
		{
			get { return ReadProperty(DocumentIdProperty); }
		}
		#endregion
        #region StartId
        /// <summary>
        /// Начальный номер строки
        /// </summary>
        public static readonly PropertyInfo<int> StartIdProperty = RegisterProperty<int>(c => c.StartId);
        /// <summary>
        /// Начальный номер строки
        /// </summary>
        public int StartId
        {
            get { return ReadProperty(StartIdProperty); }
        }
        #endregion
        #region EndId
        /// <summary>
        /// Конечный номер строки
        /// </summary>
        public static readonly PropertyInfo<int> EndIdProperty = RegisterProperty<int>(c => c.EndId);
        /// <summary>
        /// Конечный номер строки
        /// </summary>
        public int EndId
        {
            // This property has no setter. Its value comes only from the constructor's third
            // argument, which Execute supplies from begId.
            get { return ReadProperty(EndIdProperty); }
        }
        #endregion
        #region Srows
        /// <summary>
        /// DataTable для возврата результатов выборки
        /// </summary>
        public static readonly PropertyInfo<OiDataTable> SrowsProperty = RegisterProperty<OiDataTable>(c => c.Srows);
        /// <summary>
        /// Строки документа
        /// </summary>
        public OiDataTable Srows
        {
            get { return ReadProperty(SrowsProperty); }
            set { LoadProperty(SrowsProperty, value); }
        }
        #endregion
		#endregion

		#region Data Access

		#region Constructors

		/// <summary>
		/// LoadProperty writes all three inputs directly. The public properties have no setters, so
		/// this is the only place they get values, and no rule or authorization checks run.
		/// </summary>
		private GetCrsListCommand(Guid documentId, int startId, int endId)
		{
			LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(StartIdProperty, startId);
            LoadProperty(EndIdProperty, endId);
		}
		#endregion

		#endregion

		#region Extensibility Method Declaration

		private void BeforeServer()
		{
		}

		private void AfterServer()
		{
		}

		#endregion

	}

}
