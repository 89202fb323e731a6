/*
 * Generic sub-document root box bound to 2015-form RootRec records.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    internal class RootBox_Base : SDRootBox<RootRec>
    {
    }
}
