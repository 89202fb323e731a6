/*
 * Declares an internal SDBox subclass over SheetRec that adds no members.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    internal class SheetBox_Base : SDCore.SDBox<SheetRec>
    {
        /// <summary>
        /// Only the base class's parameterless constructor runs here.
        /// </summary>
        public SheetBox_Base()
        {

        }


    }
}
