namespace DrasaVex.Client.Desktop.Warrant
{
    /// <summary>Format of an imported warrant file: FNS 5.01/5.02/5.03, the unified EMCHD_1, or neither (CoH).</summary>
    public enum WarrantImportFormat
    {
        CoH,
        FnsOne,
        FnsTwo,
        FnsThree,
        AllThree
    }
}
