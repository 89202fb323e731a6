/*
 * An empty SDBox subclass for SheetRec that adds no members of its own.
 */
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
    internal class SheetBox_Base : SDBox<SheetRec>
    {
    }
}
