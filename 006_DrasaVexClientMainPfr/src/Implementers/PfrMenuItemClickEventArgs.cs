/*
 * Event arguments that bundle the DevExpress item-click data with the clicked menu item, the
 * editor side and the popup menu context.
 */
using System;
using DevExpress.XtraBars;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Volume;

namespace DrasaVex.Client.Main.Pfr.Implementers
{
    internal class PfrMenuItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs DxEventArgs;
        public PfrMenuItem PfrItem;
        public PfrEditorSide Editor;
        public PopupMenuContext PopupContext;
    }
}
