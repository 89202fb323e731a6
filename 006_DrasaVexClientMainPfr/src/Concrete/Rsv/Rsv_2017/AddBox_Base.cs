/*
 * Empty box for AddRec records; all behaviour comes from SDBox<AddRec>.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017 {
	class AddBox_Base: SDBox<AddRec> {
	}
}
