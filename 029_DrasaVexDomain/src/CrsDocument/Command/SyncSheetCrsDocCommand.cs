/*
 * Creates, updates or copies one report sheet on the server through the CSLA data portal,
 * depending on a numeric mode. Both entry points pack the sheet, the mode and an optional donor id
 * into a private command and hand it to the server-side factory named in the attribute. Execute
 * waits for the server and returns the sheet Id read from the command the data portal returns.
 * ExecuteAsync only starts the call and returns the Id of the sheet the caller passed in.
 */
using System;
using System.Security;
using Csla;
using DrasaVex.Domain.CrsDocument.Massive;

namespace DrasaVex.Domain.CrsDocument.Command
{
    [Serializable]
    [Csla.Server.ObjectFactory(
        "DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.SyncSheetCrsDocCommandFactory, DrasaVex.Server.Factory.Main.SqlServer"
        )]
    public class SyncSheetCrsDocCommand : CommandBase<SyncSheetCrsDocCommand>
    {
        /// <summary> Values of Mode. </summary>
        public enum SyncMode { Create = 1, Update = 2, Delete = 3 }

        public static readonly PropertyInfo<CrsSheet> SheetProperty =
          RegisterProperty(c => c.Sheet);

        /// <summary>
        /// Mode is stored as the raw Int16 given. Nothing in this class maps it to SyncMode or
        /// checks its range, so its meaning is settled by the server factory.
        /// </summary>
        public static readonly PropertyInfo<Int16> ModeProperty =
          RegisterProperty(c => c.Mode);

        /// <summary>
        /// Null by default; the property's summary gives it a meaning only for the copy mode.
        /// </summary>
        public static readonly PropertyInfo<int?> CopyDataProperty =
         RegisterProperty(c => c.CopyData);

        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Метод размещения данных в электронном документе.
        /// </summary>
        /// <param name="sheet">Лист отчета.</param>
        /// <param name="mode">Cпособ синхронизации данных отчета: 0-Создать; 1-Обновить; 2-Скопировать.</param>
        /// <param name="copyData">Идентификатор донора в случае, если mode = 2.</param>
        /// <returns>Id листа отчета.</returns>
        public static int Execute(CrsSheet sheet, Int16 mode, int? copyData = null)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new SyncSheetCrsDocCommand(sheet, mode, copyData);
            cmd = DataPortal.Execute(cmd);
            // The Id is read from the sheet on the returned command, so any Id the server assigns
            // is what the caller receives.
            return cmd.Sheet.Id;
        }
        public static int ExecuteAsync(CrsSheet sheet, Int16 mode, int? copyData = null)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            var cmd = new SyncSheetCrsDocCommand(sheet, mode, copyData);
            // The return value of ExecuteAsync is not kept. This method therefore returns without
            // waiting for the server, and neither the server's result nor any failure reaches the
            // caller.
            DataPortal.ExecuteAsync(cmd);
            // The Id comes from the caller's own sheet argument, not from any result of the server
            // call.
            return sheet.Id;
        }


        private SyncSheetCrsDocCommand(CrsSheet sheet, Int16 mode, int? copyData)
        {
            LoadProperty(SheetProperty, sheet);
            LoadProperty(ModeProperty, mode);
            LoadProperty(CopyDataProperty, copyData);
        }
        /// <summary>
        /// Лист отчета.
        /// </summary>
        public CrsSheet Sheet
        {
            get { return ReadProperty(SheetProperty); }
            private set { LoadProperty(SheetProperty, value); }
        }

        /// <summary>
        /// Cпособ синхронизации данных отчета: 0-Создать; 1-Обновить; 2-Скопировать;
        /// </summary>
        public Int16 Mode
        {
            get { return ReadProperty(ModeProperty); }
            private set { LoadProperty(ModeProperty, value); }
        }

        /// <summary>
        /// Идентификатор донора в случае, если mode = 2.
        /// </summary>
        public int? CopyData
        {
            get { return ReadProperty(CopyDataProperty); }
            set { LoadProperty(CopyDataProperty, value); }
        }
    }
}
