/*
 * Binds the generic SDRootBox base to RootRec, adding no members of its own.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017
{
    internal class RootBox_Base : SDRootBox<RootRec>
    {
        public RootBox_Base()
            : base()
        {
        }
    }
}
