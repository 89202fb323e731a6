/*
 * Enumerates three file-format choices, with None as the zero default value.
 */
namespace DrasaVex.Client.Main.Export.ExcelConnectors
{
    internal enum ExconFileFormat
    {
        None,
        Official,
        Raw
    }
}
