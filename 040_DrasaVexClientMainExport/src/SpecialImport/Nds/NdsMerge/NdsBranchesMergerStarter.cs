/*
 * Starts the merge of branch declarations into a document opened in the editor. It loads and
 * checks the document, picks a merger class by the document's form number, and hands the document
 * to that merger, which does the actual merge. The six supported form numbers are listed twice, in
 * CanMergingBranchesImport and in GetMergerForDocForm, so a form added to one list must be added
 * to the other.
 */
using System;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.UserInterface;


namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.NdsMerge
{
    public class NdsBranchesMergerStarter
    {
        /// <summary>
        /// Caption shared by every message box this class shows, both for the error and for the
        /// info message.
        /// </summary>
        private const string cStdTitle = "Загрузка разделов 1-7 деклараций подразделений";
        //--------------------------------------------------------------------------
        public static bool AskAndImportToDocumentFromDocEditor(
            Guid aDocID, 
            IImportToEditorHost aHost = null, IWin32Window aOwner = null)
        {
            String errMsg;

            // A null result ends the import with false after showing errMsg, which the loader
            // fills in to explain the failure.
            DocSlot docSlot = Importer.CheckAndLoadDocumentForImport(aDocID, out errMsg);
            if (docSlot == null) { OiDialogs.ErrorMsgBox(errMsg, cStdTitle); return false; }

            // A null merger means the document's form has no merge rules, and the user is told
            // this kind of import is not available for it.
            NdsBranchesMerger merger = NdsBranchesMergerStarter.GetMergerForDocForm(docSlot.DocForm.FormNum);
            if (merger == null) 
            {
                OiDialogs.InfoMsgBox(
                    "Возможность загрузки данного вида в документ данной отчетной формы отсутствует.",
                    cStdTitle);
                return false; 
            }

            // The result is whatever the merger reports. The host and owner pass through unchanged
            // and may be null.
            return merger.DoAskAndImportToDocumentFromDocEditor(docSlot, aHost, aOwner);
        }
        //--------------------------------------------------------------------------
        public static bool CanMergingBranchesImport(int aFormNum)
        {
            // Must list exactly the forms for which GetMergerForDocForm returns a merger.
            // Otherwise a form could be offered for import and then refused with the "not
            // available" message.
            switch (aFormNum)
            {
                case 751: 
                    return true;

                case 1053: 
                    return true;

                case 1083:
                    return true;

                case 752: 
                    return true;

                case 1054: 
                    return true;

                case 1084:
                    return true;

                default: return false;
            }
        }
        //--------------------------------------------------------------------------
        internal static NdsBranchesMerger GetMergerForDocForm(int aFormNum)
        {
            // Builds a new merger on every call. Forms 751 and 752 share the 2019 merger, 1053 and
            // 1054 share the 2025 one, and 1083 and 1084 share the 2026 one. Any other number
            // gives null.
            switch (aFormNum)
            {
                case 751: return new NdsBranchesMerger_2019();
                case 1053: return new NdsBranchesMerger_2025();
                case 1083: return new NdsBranchesMerger_2026();

                case 752: return new NdsBranchesMerger_2019();
                case 1054: return new NdsBranchesMerger_2025();
                case 1084: return new NdsBranchesMerger_2026();

                default: return null;
            }
        }
        //--------------------------------------------------------------------------
    }
}
