namespace DrasaVex.Client.Desktop.ConvertExcelXml
{
    /// <summary>Section of the CRS (716) workbook a checked value comes from.</summary>
    public enum Verify716Enum
    {
        AccountFl,
        AccountUl,
        ControlFl,
        ControlUl
    }
}
