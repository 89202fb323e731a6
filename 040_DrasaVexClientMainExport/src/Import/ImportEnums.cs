/*
 * Declares import choices and a callback contract for multi-file import progress: imported file
 * type, per-file state, the action taken when an origin or the document already exists, and
 * imported document status.
 */
namespace DrasaVex.Client.Main.Export.Import
{
    public enum EnImportedFileType
    {
        None,
        MainFile,
        SubFile
    }

    internal enum EnMFImportFileState
    {
        None,
        Importing,
        Saving,
        Completed
    }

    /// <summary>
    /// An implementer receives result creation, file added, changed and removed notifications and
    /// batch completion, and answers a cancel query; FileAdded and FileChanged carry an
    /// EnMFImportFileState with each file.
    /// </summary>
    internal interface IMultiFilesImportProgressHost
    {
        bool IsCancelPressed();

        void ImportResultCreated(ImportResult aImResult);

        void FileAdded(ImportedFile aImFile, EnMFImportFileState aState);

        void FileRemoved(ImportedFile aImFile);

        void FileChanged(ImportedFile aImFile, EnMFImportFileState aState);

        void BatchCompleted();
    }

    public enum ImportCorrectionWhenOriginExistsAction
    {
        None,
        DontImport,
        AskUser,
        ImportForDeliveredOrigin,
        ImportForCompletedOrigin,
        ImportForAnyOrigin
    }

    public enum ImportDocAlreadyExistsAction
    {
        None,
        DontImport,
        AskUser,
        OverwriteInworking
    }

    public enum ImportedDocStatus
    {
        None,
        Inworking,
        Completed,
        Delivered
    }
}
