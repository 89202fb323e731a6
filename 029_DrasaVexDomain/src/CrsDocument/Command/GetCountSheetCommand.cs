/*
 * Asks the server for the number of sheets in a document. Execute builds a command holding the
 * document id and the IsMain flag and sends it through the CSLA data portal. The factory named in
 * the ObjectFactory attribute does the server-side work and sets Result, which Execute reads from
 * the command the portal returns.
 */
using System;
using Csla;

namespace DrasaVex.Domain.CrsDocument.Command
{
	/// <summary>
	/// Класс команды получения количества листов документа
	/// </summary>
	[Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.GetCountSheetCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
	[Serializable()]
	public class GetCountSheetCommand : CommandBase<GetCountSheetCommand>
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
		public static int Execute(Guid docId, bool isMain=true)
		{
			// The constructor is private, so every command is created and run through this static
			// method and passes this permission check first.
			if (!CanExecuteCommand())
				throw new System.Security.SecurityException("Недостаточно прав для выполнения команды");

			var cmd = new GetCountSheetCommand(docId, isMain);
			cmd.BeforeServer();
			// Result is read from the object the portal returns, so the call's return value must
			// replace cmd before AfterServer runs and Result is returned.
			cmd = DataPortal.Execute(cmd);
			cmd.AfterServer();
			return cmd.Result;
		}
		#endregion

        #endregion

		#region Properties

		#region DocId
		/// <summary>
		/// Документ
		/// </summary>
		public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
		/// <summary>
		/// Документ
		/// </summary>
		public Guid DocId
		{
			get { return ReadProperty(DocIdProperty); }
			set { LoadProperty(DocIdProperty, value); }
		}
		#endregion

		#region IsMain
		/// <summary>
		/// Основной
		/// </summary>
		public static readonly PropertyInfo<bool> IsMainProperty = RegisterProperty<bool>(c => c.IsMain);
		/// <summary>
		/// Основной
		/// </summary>
		public bool IsMain
		{
			get { return ReadProperty(IsMainProperty); }
			set { LoadProperty(IsMainProperty, value); }
		}
		#endregion

		#region Result
		/// <summary>
		/// Результат выполнения команды (количество листов)
		/// </summary>
		public static readonly PropertyInfo<int> ResultProperty = RegisterProperty<int>(c => c.Result);
		/// <summary>
		/// Количество листов
		/// </summary>
		public int Result
		{
			get { return ReadProperty(ResultProperty); }
			// This public setter is how the server side stores the count. It goes through
			// LoadProperty, so no business rules or authorization checks run.
			set { LoadProperty(ResultProperty, value); }
		}
		#endregion

		#endregion

		#region Data Access

        #region Constructors

        /// <summary>
        /// LoadProperty sets the two inputs without the rule and authorization checks that a normal
        /// property setter would run. Result keeps its default until the server fills it.
        /// </summary>
        private GetCountSheetCommand(Guid docId, bool isMain)
		{
			LoadProperty(DocIdProperty, docId);
			LoadProperty(IsMainProperty, isMain);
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
