/*
 * Lists four attribute value kinds: string, date, integer and decimal.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Common
{
    internal enum AttributeType
    {
        atString,
        atDate,
        atInteger,
        atDecimal
    }
}
