namespace DrasaVex.Client.Main.Export.Cells
{
    /// <summary>Sheet numbers of a form's sections, as the old cell keys begin ("01...", "02...", "04...").</summary>
    public static class KprCellsStorageSections
    {
        public const int S1 = 1;
        public const int S2 = 2;
        public const int S3 = 3;
        public const int S4 = 4;
    }
}
