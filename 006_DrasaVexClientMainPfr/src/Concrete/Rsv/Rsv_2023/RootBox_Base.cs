/*
 * Closes the generic SDRootBox base over RootRec and adds no members of its own.
 */
using DrasaVex.Client.Main.Pfr;
using DrasaVex.Client.Solver;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023
{
    internal class RootBox_Base : DrasaVex.Client.Main.Pfr.SDCore.SDRootBox<RootRec>
    {
    }
}
