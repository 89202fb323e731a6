/*
 * Declares SheetBox_Base as an SDBox<SheetRec> subclass that adds no members beyond a
 * parameterless constructor.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
    internal class SheetBox_Base : SDBox<SheetRec>
    {
        public SheetBox_Base()
        {
        }
    }
}
