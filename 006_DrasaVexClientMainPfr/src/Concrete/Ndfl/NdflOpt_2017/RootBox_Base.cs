/*
 * Base root box bound to RootRec, adding nothing to SDRootBox.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2017
{
    #region Class: RootBox_Base
    class RootBox_Base : SDRootBox<RootRec>
    {
    }
    #endregion Class: RootBox_Base
}
