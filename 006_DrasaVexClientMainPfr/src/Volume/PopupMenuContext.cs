/*
 * Pairs a PfrVolumeControl with a selection snapshot from that control, with no logic of its own.
 */
namespace DrasaVex.Client.Main.Pfr.Volume {

    //==========================================================================
    // PopupMenuContext
    //==========================================================================
    internal class PopupMenuContext {
        public PfrVolumeControl Control;
        public PfrVolumeControl.SelectionInfo Selection;
    }
}
