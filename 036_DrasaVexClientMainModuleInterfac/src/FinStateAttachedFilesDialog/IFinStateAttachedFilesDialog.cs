/*
 * Declares an attached-files dialog for a document, with a read-only flag and an attachment set.
 */
using System;

namespace DrasaVex.Client.Main.Module.Interface.FinStateAttachedFilesDialog
{
    public interface IFinStateAttachedFilesDialog
    {
		void ShowDialog(Guid docId, bool isReadonly, int attachmentSet);
    }
}
