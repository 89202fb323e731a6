/*
 * Adds the editor hooks: menu item clicks, with a ref flag for whether the click was handled, and
 * editor open and closing.
 */
using DrasaVex.Client.Main.Pfr.Editor;

namespace DrasaVex.Client.Main.Pfr.Implementers
{
    internal partial interface IPfrDocImplementer
    {
        void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled);
        void OnEditorOpen(PfrEditorSide aEditor);
        void OnEditorClosing(PfrEditorSide aEditor);
    }
}
