/*
 * An SDBox of MainRec records, adding nothing to its base class.
 */
using DrasaVex.Client.Main.Pfr.SDCore;


namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022
  {
  class MainBox_Base : SDBox<MainRec>
    {
    }
  }
