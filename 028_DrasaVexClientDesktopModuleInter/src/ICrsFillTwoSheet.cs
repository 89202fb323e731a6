/*
 * Contract with a dialog that takes a document name and returns a bool, and a fill step keyed by
 * document Guid.
 */
using System;

namespace DrasaVex.Client.Desktop.Module.Interface
{
    public interface ICrsFillTwoSheet
    {
        bool ShowDialog(string docName);
        void Fill(Guid docId);
    }
}
