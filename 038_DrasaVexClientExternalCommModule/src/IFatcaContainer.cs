/*
 * Contract for a dialog that takes an XML path, tax period and output path.
 */
namespace DrasaVex.Client.ExternalComm.Module.Interface
{
    public interface IFatcaContainer
    {
        void ShowDialog(string xmlPath, string taxPeriod, string outputPath);
    }
}
