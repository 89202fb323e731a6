/*
 * Carries one cell update (document id, string key and string value) plus two flags,
 * IsDynamicSheet and IsDynamicRow, to the server factory named in ObjectFactory through
 * DataPortal.Execute. Execute returns nothing. The flags default to false, so Execute(id, key,
 * "42") sends IsDynamicSheet = false and IsDynamicRow = false.
 */
using System;
using Csla;
using Csla.Server;

namespace DrasaVex.Domain.Document.Command
{
    /// <summary>
    /// Обновление ячейки документа
    /// </summary>
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Document.Command.UpdateCellCommandFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class UpdateCellCommand : CommandBase<UpdateCellCommand>
    {
        public static readonly PropertyInfo<Guid> DocIdProperty = RegisterProperty<Guid>(c => c.DocId);
        public Guid DocId
        {
            get { return ReadProperty(DocIdProperty); }
            set { LoadProperty(DocIdProperty, value); }
        }

        /// <summary>
        /// Key and Value are plain strings. This class does not validate them or check them for
        /// null.
        /// </summary>
        public static readonly PropertyInfo<string> KeyProperty = RegisterProperty<string>(c => c.Key);
        public string Key
        {
            get { return ReadProperty(KeyProperty); }
            set { LoadProperty(KeyProperty, value); }
        }

        public static readonly PropertyInfo<string> ValueProperty = RegisterProperty<string>(c => c.Value);
        public string Value
        {
            get { return ReadProperty(ValueProperty); }
            set { LoadProperty(ValueProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsDynamicRowProperty = RegisterProperty<bool>(c => c.IsDynamicRow);
        public bool IsDynamicRow
        {
            get { return ReadProperty(IsDynamicRowProperty); }
            set { LoadProperty(IsDynamicRowProperty, value); }
        }

        public static readonly PropertyInfo<bool> IsDynamicSheetProperty = RegisterProperty<bool>(c => c.IsDynamicSheet);
        public bool IsDynamicSheet
        {
            get { return ReadProperty(IsDynamicSheetProperty); }
            set { LoadProperty(IsDynamicSheetProperty, value); }
        }

        /// <summary>
        /// The parameter order is docId, key, val, isDynamicSheet, isDynamicRow. Execute passes its
        /// arguments through in the same positions, so swapping the two bools in either signature
        /// would silently swap the flags.
        /// </summary>
        private UpdateCellCommand(Guid docId, string key, string val, bool isDynamicSheet = false, bool isDynamicRow = false)
        {
            LoadProperty(DocIdProperty, docId);
            LoadProperty(KeyProperty, key);
            LoadProperty(ValueProperty, val);
            LoadProperty(IsDynamicSheetProperty, isDynamicSheet);
            LoadProperty(IsDynamicRowProperty, isDynamicRow);
        }
        

        /// <summary>
        /// Always returns true, so the throw in Execute cannot fire as written.
        /// </summary>
        public static bool CanExecuteCommand()
        {
            return true;
        }

        public static void Execute(Guid docId, string key, string val, bool isDynamicSheet = false, bool isDynamicRow = false)
        {
            if (!CanExecuteCommand())
                throw new Exception();

            var cmd = new UpdateCellCommand(docId, key, val, isDynamicSheet, isDynamicRow);
            BeforeServer();
            // The returned instance is assigned back to cmd but never read. Failures surface only
            // as exceptions from the portal.
            cmd = DataPortal.Execute(cmd);
            AfterServer();
        }

        /// <summary>
        /// AfterServer and BeforeServer are static and empty, and they have no access to the
        /// command.
        /// </summary>
        private static void AfterServer() { }

        private static void BeforeServer() { }
    }
}
