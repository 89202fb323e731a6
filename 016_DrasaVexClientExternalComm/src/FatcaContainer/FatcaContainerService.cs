/*
 * Implements IFatcaContainer by building a FatcaForm from the given paths and tax period and
 * showing it modally.
 */
namespace DrasaVex.Client.ExternalComm.FatcaContainer
{
    using DrasaVex.Client.ExternalComm.Module.Interface;

    public class FatcaContainerService : IFatcaContainer
    {
        public void ShowDialog(string xmlPath, string taxPeriod, string outputPath)
        {
            FatcaForm fatcaForm = new FatcaForm(xmlPath, taxPeriod, outputPath);
            // Blocks the caller until the user closes the form.
            fatcaForm.ShowDialog();
        }
    }
}
