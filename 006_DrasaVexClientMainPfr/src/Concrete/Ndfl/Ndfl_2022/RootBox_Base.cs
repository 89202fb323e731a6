/*
 * Root box type for this form version, built on SDRootBox over RootRec.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
    internal class RootBox_Base : SDRootBox<RootRec>
    {
    }
}
