/*
 * Implements the notification interface by opening a new NotificationForm as a modal dialog,
 * optionally over the given owner window.
 */
using DrasaVex.Client.ExternalComm.FatcaContainer.Helpers;
using DrasaVex.Client.ExternalComm.Module.Interface;
using System.Windows.Forms;

namespace DrasaVex.Client.ExternalComm.FatcaContainer
{
    public class FatcaNotificationService : IFatcaNotification
    {
        public void Show(IWin32Window owner = null) {
            var form = new NotificationForm();
            form.ShowDialog(owner);
        }
    }
}
