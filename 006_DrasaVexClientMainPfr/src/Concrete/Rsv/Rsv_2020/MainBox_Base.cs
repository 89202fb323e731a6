/*
 * Box type for MainRec records that adds no behavior of its own.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020
{
    class MainBox_Base: SDBox<MainRec>
    {

    }
}
