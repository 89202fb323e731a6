/*
 * Contract for getting private LN data either from explicit numbers or through a dialog under an
 * owner window, and for parsing a Reestr file.
 */
using System.Windows.Forms;

namespace DrasaVex.Client.ExternalComm.Module.Interface.Eln
{
    public interface IElnService
    {
        GetPrivateLnDataResult GetPrivateLnData(string fssRegNumber, string lnNumber, string snils);
        GetPrivateLnDataResult GetPrivateLnDataGui(string fssRegNumber, IWin32Window owner);
        ParsReestrResult ParseReestrFile(string fssRegNumber);
    }
}
