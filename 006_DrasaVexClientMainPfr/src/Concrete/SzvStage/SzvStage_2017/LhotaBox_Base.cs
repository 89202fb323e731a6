/*
 * Specializes the generic SDBox base for LhotaRec, adding only an empty public constructor.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    internal class LhotaBox_Base : SDBox<LhotaRec>
    {
        public LhotaBox_Base() { }
    }
}
