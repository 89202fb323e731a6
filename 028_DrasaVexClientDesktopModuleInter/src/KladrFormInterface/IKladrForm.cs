/*
 * Contract for a modal dialog over an AddressEdit that returns a DialogResult, with an optional
 * extended-address flag.
 */
using DrasaVex.Domain.Address.Edit;
using System;
using System.Windows.Forms;

namespace DrasaVex.Client.Desktop.Module.Interface.KladrFormInterface
{
    public interface IKladrForm
    {
        DialogResult ShowKladrDialog(AddressEdit address, Boolean extendedAddr = false);
    }
}
