/*
 * Root box specialised to RootRec, with no members of its own.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    internal class RootBox_Base : SDRootBox<RootRec>
    {
        
    }
}
