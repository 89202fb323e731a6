
/*
 * Provides a multi-file import progress host that never requests cancellation and discards every
 * progress notification, for imports that run without any progress display.
 */
namespace DrasaVex.Client.Main.Export.Import
{
    /// <summary>
    /// Most-basic implementation of the <see cref="IMultiFilesImportProgressHost"/>.
    /// 
    /// It doesn't do anything actually.
    /// </summary>
    class DummyMFImportProgressHost : IMultiFilesImportProgressHost
    {
        #region IMultiFilesImportProgressHost Members

        /// <summary>
        /// Implemented explicitly, so these members are reachable only through an interface
        /// reference.
        /// </summary>
        bool IMultiFilesImportProgressHost.IsCancelPressed()
        {
            // Always reports that no cancel was requested.
            return false;
        }

        /// <summary>
        /// Each notification below has an empty body, so results, file states and batch completion
        /// are ignored.
        /// </summary>
        void IMultiFilesImportProgressHost.ImportResultCreated(ImportResult aImResult)
        {
        }

        void IMultiFilesImportProgressHost.FileAdded(ImportedFile aImFile, EnMFImportFileState aState)
        {
        }

        void IMultiFilesImportProgressHost.FileRemoved(ImportedFile aImFile)
        {
        }

        void IMultiFilesImportProgressHost.FileChanged(ImportedFile aImFile, EnMFImportFileState aState)
        {
        }

        void IMultiFilesImportProgressHost.BatchCompleted()
        {
        }

        #endregion
    }
}
