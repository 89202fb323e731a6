/*
 * Sends string key/value pairs for one document to a server-side factory in batches through CSLA's
 * data portal. Execute keeps only the keys whose first 12 characters appear in CrsList.AllCells2.
 * It reads characters 12 to 19 of each remaining key as an integer and sends one command per
 * window of 100000 consecutive values of that integer, from the smallest to the largest. Each
 * batch runs BeforeServer, the data portal call and AfterServer in order.
 */
namespace DrasaVex.Domain.CrsDocument.Command
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security;
    using Csla;
    using Csla.Server;
    using DrasaVex.Domain.CrsDocument.List;

    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.CrsDocument.Command.EncorePartialImportCrsSheetCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class EncorePartialImportCrsSheetCommand : CommandBase<EncorePartialImportCrsSheetCommand>
    {
        /// <summary>
        /// This is the width of each batch window in values of the numeric key part, not a count of
        /// entries.
        /// </summary>
        private const int oneQuerySize = 100000;

        public static readonly PropertyInfo<Guid> DocumentIdProperty = RegisterProperty<Guid>(c => c.DocumentId);
        public static readonly PropertyInfo<Dictionary<string, string>> ListValuesProperty = RegisterProperty<Dictionary<string, string>>(c => c.ListValues);
        
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static bool Execute(Guid documentId, Dictionary<string, string> listValues)
        {
            if (!CanExecuteCommand())
                throw new SecurityException("Недостаточно прав для выполнения команды");

            // Keys shorter than 12 characters make Substring throw here. Keys that pass also need
            // at least 20 characters and a numeric part at positions 12 to 19, or the parsing
            // below throws.
            listValues = listValues.Where(lv => CrsList.AllCells2.Contains(lv.Key.Substring(0, 12))).ToDictionary(k => k.Key, v => v.Value);
            // If no key survives the filter there is nothing to import, so no server call is made.
            if (listValues.Count == 0)
                return true;
            // For example, numeric parts 5 and 250004 give a min of 5 and a max of 250004.
            int min = listValues.Select(l => l.Key.Substring(12, 8)).Min(m => Convert.ToInt32(m));
            int max = listValues.Select(l => l.Key.Substring(12, 8)).Max(m => Convert.ToInt32(m));

            int beg = min;
            // With a min of 5 the first window runs from 5 to 100004; the -1 keeps the window
            // exactly oneQuerySize values wide.
            int end = oneQuerySize + min -1;

            Dictionary<string, string> part;
            do
            {
                // Both window bounds are inclusive and windows never overlap, so each key lands in
                // exactly one batch.
                part = listValues.Where(r =>
                        Convert.ToInt32(r.Key.Substring(12, 8)) >= beg
                        && Convert.ToInt32(r.Key.Substring(12, 8)) <= end
                ).ToDictionary(d => d.Key, d => d.Value);
                
                var cmd = new EncorePartialImportCrsSheetCommand(documentId, part);
                cmd.BeforeServer();
                cmd = DataPortal.Execute(cmd);
                cmd.AfterServer();
                
                // In the example the next windows are 100005 to 200004 and 200005 to 300004. The
                // loop stops once beg passes max, so three server calls are made, and a window
                // that holds no keys still sends a command with an empty dictionary.
                beg = end + 1;
                end = end + oneQuerySize;

            } while (beg <= max);
            // Every path that does not throw returns true.
            return true;
        }

        
        private EncorePartialImportCrsSheetCommand(Guid documentId, Dictionary<string, string> listValues)
        {
            LoadProperty(DocumentIdProperty, documentId);
            LoadProperty(ListValuesProperty, listValues);
        }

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
        
        private void BeforeServer()
        {

        }

        private void AfterServer()
        {

        }

        #region data access

        #endregion


    }
}
