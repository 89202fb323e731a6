/*
 * Declares a signing dialog for a document Guid that returns a Windows Forms DialogResult.
 */
using System;
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Module.Interface.DocumentSigning
{
    public interface IDocumentSigning
    {
        DialogResult ShowSigningDialog(Guid docId, bool subscribeOnly);
    }
}
