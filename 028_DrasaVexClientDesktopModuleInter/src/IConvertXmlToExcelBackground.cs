/*
 * Contract for a background conversion from XML to Excel whose Proccess call returns a string.
 */
namespace DrasaVex.Client.Desktop.Module.Interface
{
    public interface IConvertXmlToExcelBackground
    {
        string Proccess();
    }
}
