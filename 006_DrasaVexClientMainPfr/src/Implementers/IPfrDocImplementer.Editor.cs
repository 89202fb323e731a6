using DrasaVex.Client.Main.Pfr.Editor;

namespace DrasaVex.Client.Main.Pfr.Implementers
{
    internal partial interface IPfrDocImplementer
    {
        void OnEditorOpen(PfrEditorSide aEditor);
        void OnEditorClosing(PfrEditorSide aEditor);
    }
}
