/*
 * Specializes SDRootBox for RootRec without adding members or behavior.
 */
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Core;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026 {
    class RootBox_Base : SDRootBox<RootRec>
    {
        /// <summary>
        /// Has no body, so all setup runs in SDRootBox's parameterless constructor.
        /// </summary>
        public RootBox_Base()
        {
        }
    }
}
