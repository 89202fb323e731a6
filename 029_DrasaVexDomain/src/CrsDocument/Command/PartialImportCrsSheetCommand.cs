/*
 * Filters a map of cell values down to known cell codes and sends what remains to the server in
 * batches through the CSLA data portal. Each key is read as a 12-character cell code followed by
 * an 8-character row number. Execute keeps only the keys whose code is in CrsList.AllCells and
 * finds the lowest and highest row. It then runs one command per window of oneQuerySize
 * consecutive rows, each command carrying its own slice as ListValues.
 */
using System;
using System.Security;
using Csla;
using Csla.Server;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.CrsDocument.List;

namespace DrasaVex.Domain.CrsDocument.Command
{
    /// <summary>
    /// Команда частичного импорта данных
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.PartialImportCrsSheetCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PartialImportCrsSheetCommand : CommandBase<PartialImportCrsSheetCommand>
    {
        #region Свойства

        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public static readonly PropertyInfo<Dictionary<string, string>> ListValuesProperty = RegisterProperty<Dictionary<string, string>>(c => c.ListValues);
        
        /// <summary>
        /// Width of one row window. Each data portal call covers at most this many row numbers.
        /// </summary>
        private const int oneQuerySize = 100000;
        #endregion

        #region Методы

        /// <summary>
        /// Проверка прав выполнения команды
        /// </summary>
        /// <returns></returns>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        /// <summary>
        /// Выполнить команду
        /// </summary>
        public static bool Execute(Guid documentId, Dictionary<string, string> listValues)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            // ToDictionary builds a new dictionary, so the caller's map is not filtered in place.
            // A key shorter than 12 characters makes Substring throw here.
            listValues = listValues.Where(lv => CrsList.AllCells.Contains(lv.Key.Substring(0, 12))).ToDictionary(k=>k.Key, v=>v.Value);
            if (listValues.Count == 0)
                return true;
            // If the filter leaves the dictionary empty, nothing is imported. A
            // row part that is not numeric makes Convert.ToInt32 throw.
            var min = listValues.Select(l => l.Key.Substring(12, 8)).Min(m => Convert.ToInt32(m));
            // Both scans parse every kept key again. A key shorter than 20 characters throws in
            // Substring(12, 8).
            var max = listValues.Select(l => l.Key.Substring(12, 8)).Max(m => Convert.ToInt32(m));
            var beg = min;

            // Example: with rows 5 to 250000, the windows are 5–100004, 100005–200004 and
            // 200005–300004, which gives three calls.
            var end = oneQuerySize + min - 1;

            do
            {
                // A window with no rows in it still yields a dictionary, which is empty, and a
                // call is still made for it. For example, if rows 1 and 250000 are the only ones
                // present, the middle window 100001–200000 is sent empty.
                var dict = listValues.Where(r =>
                {
                    var n = Convert.ToInt32(r.Key.Substring(12, 8));
                    return n >= beg && n <= end;
                }).ToDictionary(d => d.Key, d => d.Value);

                var cmd = new PartialImportCrsSheetCommand(documentId, dict);

                cmd.BeforeServer();
                cmd = DataPortal.Execute(cmd);
                cmd.AfterServer();
                // The windows stay contiguous and never overlap, so every kept key lands in
                // exactly one call.
                beg = end + 1;
                end += oneQuerySize;

            } while (beg <= max);

            // Returns true on every path that does not throw. Failures surface as exceptions from
            // parsing or from the data portal.
            return true;
        }

        #region Конструкторы

        private PartialImportCrsSheetCommand(Guid documentId, Dictionary<string, string> listValues)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(ListValuesProperty, listValues);
        }

        #endregion

        #region Поля

        public Guid DocumentId
        {
            get { return ReadProperty(DocumentIdProperty); }
            private set { LoadProperty(DocumentIdProperty, value); }
        }

        public Dictionary<string, string> ListValues
        {
            get { return ReadProperty(ListValuesProperty); }
            private set { LoadProperty(ListValuesProperty, value); }
        }
        
        #endregion

        #region События

        private void BeforeServer() { }
        private void AfterServer() { }

        #endregion

        #endregion
    }
}
