using System;
using System.Security;
using Csla;

namespace DrasaVex.Domain.ReportStream.Command
{
    /// <summary>
    /// Удаление документа отчетности.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Command.DeleteReportStreamCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DeleteReportStreamCommand : CommandBase<DeleteReportStreamCommand>
    {
        /// <summary>
        /// Выполняет удаление документа отчетности.
        /// </summary>
        /// <param name="reportStreamId">Id</param>
        public static void Execute(Guid reportStreamId)
        {
            // The permission check runs on the client before anything is sent. When it returns
            // false, a SecurityException is thrown and the server is never called.
            if (!CanExecuteCommand())
            {
                throw new SecurityException("Недостаточно прав для выполнения команды");
            }

            var cmd = new DeleteReportStreamCommand(reportStreamId);
            // The client-side hooks run in this fixed order around the server call. Both are empty
            // at present.
            cmd.BeforeServer();
            // DataPortal.Execute may return a different instance after crossing the wire. The
            // result is assigned back so that AfterServer runs on the returned copy.
            cmd = DataPortal.Execute<DeleteReportStreamCommand>(cmd);
            cmd.AfterServer();
        }

        /// <summary>
		/// Проверка наличия прав на выполнение команды.
		/// </summary>
		/// <returns>true - есть, false - нет.</returns>
		public static bool CanExecuteCommand()
		{
			return true;
		}

        /// <summary>
        /// The constructor is private, so the static Execute is the only way to build and run this
        /// command.
        /// </summary>
        private DeleteReportStreamCommand(Guid reportStreamId)
        {
            LoadProperty(ReportStreamIdProperty, reportStreamId);
        }

        #region - Свойства -

        public static readonly PropertyInfo<Guid> ReportStreamIdProperty = RegisterProperty<Guid>(c => c.ReportStreamId);
        /// <summary>
        /// Id.
        /// </summary>
        public Guid ReportStreamId
        {
            get { return ReadProperty(ReportStreamIdProperty); }
            // The setter uses LoadProperty, so the value is set without authorization or rule
            // checks.
            set { LoadProperty(ReportStreamIdProperty, value); }
        }

        #endregion

        #region - Операции -

        /// <summary>
        /// Подготовка команды перед передачей на сервер.
        /// </summary>
        /// <remarks>
        /// Этот метод вызывается на клиенте.
        /// </remarks>
        private void BeforeServer()
        {
        }

        /// <summary>
        /// Завершение обработки операции.
        /// </summary>
        /// <remarks>
        /// Этот метод вызывается на клиенте после возврата команды с сервера.
        /// </remarks>
        private void AfterServer()
        {
        }

        #endregion
    }
}
