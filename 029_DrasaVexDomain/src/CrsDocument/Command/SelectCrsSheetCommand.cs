/*
 * Fetches the cells of one sheet by its numeric id. Execute wraps the id in a private command and
 * sends it through the CSLA data portal to the server-side factory named in the attribute. It then
 * returns the ListSheet that the factory filled on the returned command.
 */
using System;
using System.Collections.Generic;
using System.Security;
using Csla;
using DrasaVex.Domain.CrsDocument.Massive;

namespace DrasaVex.Domain.CrsDocument.Command
{
    /// <summary>
    /// Serializable so the data portal can move the command to the server and back. ListSheet has a
    /// public setter so the factory can store its result.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.SelectCrsSheetCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class SelectCrsSheetCommand : CommandBase<SelectCrsSheetCommand>
    {
        public static readonly PropertyInfo<int> SheetIdProperty =
          RegisterProperty(c => c.SheetId);

        public static readonly PropertyInfo<List<CrsCell>> ListSheetProperty =
          RegisterProperty(c => c.ListSheet);

        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Метод получения данных об электронном документе.
        /// </summary>
        /// <param name="numSheet">Уникальный идентификатор листа открытого электронного документа.</param>
        /// <returns>Список ячеек листа.</returns>
        public static List<CrsCell> Execute(int  numSheet)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new SelectCrsSheetCommand(numSheet);
            cmd.BeforeServer();

            // The data portal hands back a command object, and the result is read from that object
            // rather than from the one built above.
            cmd = DataPortal.Execute(cmd);

            cmd.AfterServer();

            // Returns the list the server placed on the returned command, with no copy made here.
            return cmd.ListSheet;
        }

        private void BeforeServer()
        {
        }
        private void AfterServer()
        {
        }

        private SelectCrsSheetCommand(int  numSheet)
        {
            
            // numSheet is stored as SheetId, the only input the server receives.
            LoadProperty(SheetIdProperty, numSheet);
            
        }
        /// <summary>
        /// Уникальный идентификатор листа открытого электронного документа.
        /// </summary>
        public int SheetId
        {
            get { return ReadProperty(SheetIdProperty); }
            private set { LoadProperty(SheetIdProperty, value); }
        }

        /// <summary>
        /// Список ячеек листа.
        /// </summary>
        public List<CrsCell> ListSheet
        {
            get { return ReadProperty(ListSheetProperty); }
            set { LoadProperty(ListSheetProperty, value); }
        }
    }
}
