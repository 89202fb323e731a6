/*
 * Contract for a modal dialog about obsolete document forms for a period, which returns the
 * DialogResult and reports the chosen action through an out parameter.
 */
using System;
using System.Windows.Forms;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.Module.Interface
{
    public interface IObsoleteDocFormService
    {
        DialogResult CreateAndShowDialog(IWin32Window owner, Guid? docFormType, Guid? docForm, Guid period, out ObsoleteDocFormActions action);
    }
}
