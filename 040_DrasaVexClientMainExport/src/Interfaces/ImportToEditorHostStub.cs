
/*
 * Implements IImportToEditorHost by remembering whether a reload was requested and always agreeing
 * to save unsaved work first.
 */
namespace DrasaVex.Client.Main.Export.Interfaces
{
    internal class ImportToEditorHostStub : IImportToEditorHost
    {
        public bool WasNeedReloadTriggered;

        void IImportToEditorHost.ReloadDocumentNeeded()
        {
            WasNeedReloadTriggered = true;
        }

        public bool SaveUnsavedBeforeOperationNeeded() => true;
    }
}
