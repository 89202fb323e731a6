/*
 * Opens a modal KladrForm over the given address and returns the result the user closed it with;
 * the form is disposed as soon as the dialog ends.
 */
using System.Windows.Forms;
using DrasaVex.Client.Desktop.Module.Interface.KladrFormInterface;
using DrasaVex.Domain.Address.Edit;

namespace DrasaVex.Client.Desktop.Forms.Kladr
{
    /// <summary>Shows the address dialog (KladrForm) for an address.</summary>
    public class KladrFormService : IKladrForm
    {
        public DialogResult ShowKladrDialog(AddressEdit address, bool extendedAddr = false)
        {
            using (var form = new KladrForm(address, extendedAddr))
                return form.ShowDialog();
        }
    }
}
