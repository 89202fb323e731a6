/*
 * Declares an internal SDBox of SheetRec that adds no members beyond a parameterless constructor.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024 {

  using DrasaVex.Client.Main.Pfr.SDCore;

  internal class SheetBox_Base : SDBox<SheetRec> {
    public SheetBox_Base() : base() { }
  }
}
