namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{
    /// <summary>Decimal places for CellMath rounding: Graphic is the money form's kopecks.</summary>
    internal static class RoundType
    {
        public const int Graphic = 2;
    }
}
