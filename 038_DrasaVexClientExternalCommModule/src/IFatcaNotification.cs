/*
 * Contract for showing a notification, optionally owned by a Windows Forms window.
 */
using System.Windows.Forms;

namespace DrasaVex.Client.ExternalComm.Module.Interface
{
    public interface IFatcaNotification
    {
        void Show(IWin32Window owner = null);
    }
}
