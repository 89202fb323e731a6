/*
 * Closes the generic SDBox over AddRec into a named base class for AddBox.
 */
using System.Windows.Forms;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022
{
    class AddBox_Base : DrasaVex.Client.Main.Pfr.SDCore.SDBox<AddRec> { }
}
