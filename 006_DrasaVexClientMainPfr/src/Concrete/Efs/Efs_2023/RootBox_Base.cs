/*
 * Binds the generic SDRootBox to RootRec, adding nothing beyond an empty constructor.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023 {
    class RootBox_Base:SDRootBox<RootRec> {
        public RootBox_Base() {
        }
    }
}
