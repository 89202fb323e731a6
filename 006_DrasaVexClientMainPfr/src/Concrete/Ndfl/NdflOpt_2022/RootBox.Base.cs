/*
 * Closes the generic SDRootBox over RootRec so RootBox can derive from it.
 */
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2022;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2022
{
    internal class RootBox_Base : DrasaVex.Client.Main.Pfr.SDCore.SDRootBox<RootRec>
    {
    }
}
