/*
 * Root box type specialized for RootRec through SDRootBox, adding no members.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    class RootBox_Base : SDRootBox<RootRec>
    {
    }
}
