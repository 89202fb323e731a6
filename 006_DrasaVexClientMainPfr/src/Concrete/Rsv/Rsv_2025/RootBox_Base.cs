/*
 * Binds the generic SDRootBox base to RootRec and adds no behaviour of its own.
 */
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025
{
    class RootBox_Base : Pfr.SDCore.SDRootBox<RootRec>
    {
        public RootBox_Base() : base()
        {
        }
    }
}
