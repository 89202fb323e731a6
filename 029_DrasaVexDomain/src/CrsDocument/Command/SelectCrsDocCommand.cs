using System;
using System.Security;
using Csla;
using DrasaVex.Domain.CrsDocument.Massive;

namespace DrasaVex.Domain.CrsDocument.Command
{
    /// <summary>
    /// CSLA command that reads sheets of one document through the server factory named in the
    /// attribute.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.SelectCrsDocCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SelectCrsDocCommand : CommandBase<SelectCrsDocCommand>
    {
        public static readonly PropertyInfo<Guid> DocumentIdProperty =
          RegisterProperty(c => c.DocumentId);

        public static readonly PropertyInfo<CrsSheetList> ListSheetProperty =
          RegisterProperty(c => c.ListSheet);

        public static readonly PropertyInfo<int ?> SheetIdProperty =
          RegisterProperty(c => c.SheetId);

        public static readonly PropertyInfo<bool> OnlyCahgedProperty =
          RegisterProperty(c => c.OnlyCahged);

        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Метод получения данных об электронном документе.
        /// </summary>
        /// <param name="documentId">Id документа</param>
        /// <param name="onlyChanged">Если TRUE - выбирать только измененные.</param>
        /// <param name="sheetId">Id листа электронного документа.(Если не NULL - Возвращает только ОДИН лист).</param>
        /// <returns>Возвращает список Данных полученных в результате запроса.</returns>
        public static CrsSheetList Execute(Guid documentId, bool onlyChanged = false, int? sheetId = null)
        {
            // CanExecuteCommand currently returns true, so this check never throws.
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            // onlyChanged and sheetId travel to the server unchanged; a null sheetId is passed as
            // null rather than replaced with a default.
            var cmd = new SelectCrsDocCommand(documentId, onlyChanged, sheetId);
            cmd.BeforeServer();

            // DataPortal.Execute returns the command object that came back from the server, so
            // ListSheet must be read from this returned instance and not from the one created
            // above.
            cmd = DataPortal.Execute(cmd);

            cmd.AfterServer();
            // Whatever the server factory put into ListSheet is returned as it is, including null.
            return cmd.ListSheet;
        }

        private void BeforeServer()
        {
        }
        private void AfterServer()
        {
        }

        private SelectCrsDocCommand(Guid documentId, bool onlyChanged, int? sheetId = null)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(SheetIdProperty, sheetId);
            LoadProperty(OnlyCahgedProperty, onlyChanged);
        }
        /// <summary>
        /// Электронный идентификатор документа.
        /// </summary>
        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        /// <summary>
        /// Список полученных листов электронного документа и прочей информацьии.
        /// </summary>
        public CrsSheetList ListSheet
        {
            get { return ReadProperty(ListSheetProperty); }
            set { LoadProperty(ListSheetProperty, value); }
        }

        /// <summary>
        /// Уникальный идентификатор листа открытого электронного документа.
        /// </summary>
        public int? SheetId
        {
            get { return ReadProperty(SheetIdProperty); }
            set { LoadProperty(SheetIdProperty, value); }
        }

        /// <summary>
        /// Если TRUE -выбирать только измененные.
        /// </summary>
        public bool OnlyCahged
        {
            get { return ReadProperty(OnlyCahgedProperty); }
            set { LoadProperty(OnlyCahgedProperty, value); }
        }
    }
}
