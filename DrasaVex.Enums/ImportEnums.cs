using System;

namespace DrasaVex.Enums
{
    /// <summary>What an import does with a part (KPR) of the document.</summary>
    public enum EnKprPartImportAction { None, Nothing, Load, Append }

    /// <summary>How imported rows of a part join the rows already there.</summary>
    public enum EnKprPartAppendingImportType { None, ClearAndLoadFirst, ClearAndAppendAll, AppendToExisting }

    public enum EnPfrPartAppendingImportType { None, ClearAndAppendAll, AppendToExisting }

    /// <summary>Whether an import may ask the user.</summary>
    public enum EnSilentMode { Interactive, Silent }

    /// <summary>Mass import of several files: into one document or each into the document it belongs to.</summary>
    public enum ImMassMultiMode { ToOneDoc, LinkToDocs }

    public enum EnPfrImporterMode { ToDocument, MassImport }

    /// <summary>Where a check reads the document: the saved one or the one open in the editor.</summary>
    public enum EnDocDataSource { DataBase, EditorMemory }

    public enum ViewMode { toVmView }

    /// <summary>An imported file that cannot be read at all.</summary>
    [Serializable]
    public class ExchangeCriticalFileErrorException : Exception
    {
        public ExchangeCriticalFileErrorException(string message) : base(message) { }
    }
}
